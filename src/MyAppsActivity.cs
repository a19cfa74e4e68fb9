/*
 * Acts as a pass-through screen: it opens the store developer page for the id in the developer_id
 * string resource, then finishes so it does not stay on the back stack.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;

namespace IslamicCartoon
{
    [Activity(Label = "@string/Title", Theme = "@style/AppTheme.NoActionBar")]
    public class MyAppsActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://play.google.com/store/apps/developer?id=" + GetString(Resource.String.developer_id))));
            Finish();
        }
    }
}
