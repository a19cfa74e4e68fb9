/*
 * Opens a mail composer through an ACTION_SENDTO mailto URI addressed to the email string
 * resource, then finishes at once so this screen never stays open.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;

namespace IslamicCartoon
{
    [Activity(Label = "@string/Title", Theme = "@style/AppTheme.NoActionBar")]
    public class SendEmailActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            StartActivity(new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:" + GetString(Resource.String.email))));
            Finish();
        }
    }
}
