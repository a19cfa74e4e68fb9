namespace IslamicCartoon
{
    public class Resource
    {
        public class Drawable { public const int error = 0x7f080000, sample_image = 0x7f080001; }
        public class Id
        {
            public const int action_search = 0x7f0a0000, adView = 0x7f0a0001, drawer_layout = 0x7f0a0002, imageView = 0x7f0a0003,
                linearLayout1 = 0x7f0a0004, nav_Contac = 0x7f0a0005, nav_Myapp = 0x7f0a0006, nav_Rate = 0x7f0a0007,
                nav_view = 0x7f0a0008, recyclerView1 = 0x7f0a0009, textView = 0x7f0a000a, toolbar = 0x7f0a000b;
        }
        public class Layout { public const int activity_home = 0x7f0b0000, CartoonCardView = 0x7f0b0001; }
        public class Menu { public const int activity_home_drawer = 0x7f0c0000, options_menu = 0x7f0c0001; }
        public class String
        {
            public const int developer_id = 0x7f0f0000, email = 0x7f0f0001, googleAppid = 0x7f0f0002, key_licence = 0x7f0f0003,
                navigation_drawer_close = 0x7f0f0004, navigation_drawer_open = 0x7f0f0005, sendid = 0x7f0f0006;
        }
    }
}
