/*
 * Shows one chosen cartoon, using the card layout as its whole screen. The title and image come
 * from the "CartoonKey" and "CartoonImageURL" intent extras.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using Square.Picasso;

namespace IslamicCartoon
{
    [Activity(Label = "@string/Title", Theme = "@style/AppTheme.NoActionBar")]
    public class SectionsActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.CartoonCardView);
            FindViewById<TextView>(Resource.Id.textView).Text = Intent.GetStringExtra("CartoonKey");
            // Unlike the grid cards, this image has no placeholder or error drawable.
            Picasso.Get().Load(Intent.GetStringExtra("CartoonImageURL")).Into(FindViewById<ImageView>(Resource.Id.imageView));
        }
    }
}
