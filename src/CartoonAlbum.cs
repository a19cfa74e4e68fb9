/*
 * Holds the fixed catalogue of cartoon sections, each pairing a display title with a bundled PNG
 * found through an android_asset file URL.
 */
using System.Collections.Generic;

namespace IslamicCartoon
{
    public class Cartoon
    {
        public string CartoonKey;
        public string CartoonImageURL;

        public Cartoon(string key, string asset)
        {
            CartoonKey = key;
            CartoonImageURL = "file:///android_asset/" + asset + ".png";
        }
    }

    public class CartoonAlbum
    {
        /// <summary>
        /// The adapter's search filter replaces this public list with a narrowed copy.
        /// </summary>
        public List<Cartoon> listCartoons = new List<Cartoon>
        {
            new Cartoon("قصص الأنبياء", "prophets"),
            new Cartoon("قصص القرآن", "quran"),
            new Cartoon("الصحابة", "companions"),
            new Cartoon("الأخلاق", "manners"),
            new Cartoon("الصلاة", "prayer"),
            new Cartoon("رمضان", "ramadan")
        };
    }
}
