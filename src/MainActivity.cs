/*
 * Main launcher screen for a cartoon album catalogue. OnCreate first checks connectivity and
 * closes the app when offline. Otherwise it builds the toolbar and navigation drawer, a banner ad,
 * a three-column grid of albums with a search filter, and an auto-playing rotator over the first
 * five albums. The grid, the rotator and MAdapter_ItemClick all read the one CartoonAlbum in
 * mCartoonAlbum, so it must be created before the adapter and rotator. A tap in the grid or the
 * rotator opens SectionsActivity with the album's key and image URL, and three global handlers
 * send any unhandled exception to the Android log.
 */
using System;
using System.Net;
using Android.Content;
using Android.Net;
using Android;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Com.Syncfusion.Rotator;
using Android.Graphics;
using System.Threading.Tasks;
using System.Collections.Generic;
using Syncfusion.Licensing;
using Firebase.Iid;
using Android.Util;
using Android.Gms.Ads;
using System.Security.Cryptography.X509Certificates;
using Xamarin.Essentials;
using Google.Android.Material.Navigation;
using AndroidX.AppCompat.Widget;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using Google.Android.Material.Snackbar;
using AndroidX.RecyclerView.Widget;
using AndroidX.Core.View;
using Square.Picasso;

namespace IslamicCartoon
{
    [Activity(Label = "@string/Title", Theme = "@style/AppTheme.NoActionBar", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : AppCompatActivity, NavigationView.IOnNavigationItemSelectedListener
    {
        RecyclerView mRecyclerView;
        RecyclerView.LayoutManager mLayoutManager;

        /// <summary>
        /// Holds the album list shared by the grid adapter, the rotator and the grid click handler;
        /// indexes into listCartoons must match the adapter's positions.
        /// </summary>
        CartoonAlbum mCartoonAlbum;
        CartoonAlbumAdapter mAdapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
            base.OnCreate(savedInstanceState);
            // When offline, FinishAffinity closes this activity and any below it in the task, and
            // none of the setup in the else branch runs.
            if (!Global.IsInternet(this))
            {
                FinishAffinity();
            }
            else
            {
                // Xamarin.Essentials needs this before its APIs are used; the permission callback
                // at the bottom of the class depends on it too.
                Platform.Init(this, savedInstanceState);
                SetContentView(Resource.Layout.activity_home);

                AndroidX.AppCompat.Widget.Toolbar toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
                SetSupportActionBar(toolbar);

                AndroidX.DrawerLayout.Widget.DrawerLayout drawer = FindViewById<AndroidX.DrawerLayout.Widget.DrawerLayout>(Resource.Id.drawer_layout);
                // The toggle ties the toolbar's menu button to the drawer; SyncState matches the
                // icon to the drawer's current open or closed state.
                AndroidX.AppCompat.App.ActionBarDrawerToggle toggle = new AndroidX.AppCompat.App.ActionBarDrawerToggle(this, drawer, toolbar, Resource.String.navigation_drawer_open, Resource.String.navigation_drawer_close);
                drawer.AddDrawerListener(toggle);
                toggle.SyncState();

                NavigationView navigationView = FindViewById<NavigationView>(Resource.Id.nav_view);
                navigationView.SetNavigationItemSelectedListener(this);

                mCartoonAlbum = new CartoonAlbum();
                // Forces a right-to-left layout for the whole window, whatever the device locale
                // is.
                Window.DecorView.LayoutDirection = LayoutDirection.Rtl;
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);//خطا غير متوقع
                TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;//خطا غير متوقع  تسك
                AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;//خطا غير متوقع 
                Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);


                System.String LicenseKey = this.Resources.GetString(Resource.String.key_licence);


                AdView adView = FindViewById<AdView>(Resource.Id.adView);
                var adRequest = new AdRequest.Builder().Build();
                adView.LoadAd(adRequest);

                mRecyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView1);
                // Three columns, scrolling vertically, not reversed, so albums fill rows left to
                // right under the RTL direction set above.
                mLayoutManager = new GridLayoutManager(this, 3, GridLayoutManager.Vertical, false);
                mRecyclerView.SetLayoutManager(mLayoutManager);
                mAdapter = new CartoonAlbumAdapter(mCartoonAlbum);
                // Subscribed before SetAdapter so that taps on the first bound items already reach
                // the handler.
                mAdapter.ItemClick += MAdapter_ItemClick;
                mRecyclerView.SetAdapter(mAdapter);

                if (!GetString(Resource.String.googleAppid).Equals("YOUR_GOOGLE_APP_ID"))
                {
                    throw new Exception("Invalid Json file");
                }


                // Runs off the UI thread because deleting the instance ID and requesting a token
                // are blocking network calls; the token is only written to the debug log.
                Task.Run(() =>
                { //حذف توكن سابق

                    var instanceID = FirebaseInstanceId.Instance;
                    instanceID.DeleteInstanceId();
                    Android.Util.Log.Debug("TAG", "{0} {1}", instanceID.Token,
                   instanceID.GetToken(GetString(Resource.String.sendid), "FCM")); //توليد جديد
                });
                LinearLayout linearLayout = FindViewById<LinearLayout>(Resource.Id.linearLayout1);
                SfRotator rotator = new SfRotator(this);
                List<SfRotatorItem> list = new List<SfRotatorItem>();
                // Takes albums 0 to 4, so listCartoons must hold at least five entries when the
                // activity is created.
                for (int i = 0; i < 5; i++)
                {
                    SfRotatorItem item = new SfRotatorItem(this);

                    ImageView imageView = new ImageView(this);
                    imageView.SetScaleType(ImageView.ScaleType.FitXy);
                    imageView.SetPadding(5, 5, 5, 55);

                    // Picasso loads the image asynchronously, shows the placeholder until it
                    // arrives, and shows the error drawable if the load fails.
                    Picasso.Get()
                        .Load(mCartoonAlbum.listCartoons[i].CartoonImageURL)
                        .Placeholder(Resource.Drawable.sample_image)
                        .Error(Resource.Drawable.error)
                        .Fit()
                        .Into(imageView);

                    imageView.Click += ImageView_Click;
                    // Packs the key and URL into one string joined by '|'; ImageView_Click splits
                    // on that character, so a key must not contain '|'.
                    imageView.Tag = mCartoonAlbum.listCartoons[i].CartoonKey + "|" +
                        mCartoonAlbum.listCartoons[i].CartoonImageURL;
                    item.Content = imageView;
                    list.Add(item);
                }
                rotator.DataSource = list;
                // With five items, index 2 starts the rotator on the middle image; it then
                // auto-advances every 5000 ms.
                rotator.SelectedIndex = 2;
                rotator.EnableAutoPlay = true;
                rotator.NavigationDelay = 5000;
                linearLayout.AddView(rotator);
            }
        }


        /// <summary>
        /// A tap while offline does nothing. Otherwise the Tag set in OnCreate is split back into
        /// key and URL and sent as the same extras the grid handler uses.
        /// </summary>
        private void ImageView_Click(object sender, EventArgs e)
        {
            if (!Global.IsInternet(Android.App.Application.Context))
            {

            }
            else
            {
                ImageView imageView = (ImageView)sender;
                string[] str = imageView.Tag.ToString().Split('|');
                Intent intent = new Intent(this, typeof(SectionsActivity));
                intent.PutExtra("CartoonKey", str[0]);
                intent.PutExtra("CartoonImageURL", str[1]);
                StartActivity(intent);
            }
        }

        /// <summary>
        /// Downloads synchronously on the calling thread and returns null when no bytes come back
        /// or they can't be decoded into a bitmap.
        /// </summary>
        private Bitmap getImageBitmapFromUrl(string url)
        {

            Bitmap bm = null;
            using (WebClient webClient = new WebClient())
            {
                var img = webClient.DownloadData(url);
                if (img != null && img.Length > 0)
                {
                    bm = BitmapFactory.DecodeByteArray(img, 0, img.Length);
                }
            }
            return bm;

        }

        /// <summary>
        /// Each of the three handlers wraps the original exception as the inner exception of a new
        /// one. The new message names the source, so the log shows which hook fired.
        /// </summary>
        public void AndroidEnvironment_UnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
            var newExc = new Exception("AndroidEnvironmentUnhandledExceptionRaiser", e.Exception);
            LogUnhandledException(newExc);
        }

        public void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            var newExc = new Exception("TaskSchedulerOnUnobservedTaskException", e.Exception);
            LogUnhandledException(newExc);
        }

        public void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed object; the as cast gives a null inner exception when the
            // thrown object is not an Exception.
            var newExc = new Exception("CurrentDomainOnUnhandledException", e.ExceptionObject as Exception);
            LogUnhandledException(newExc);
        }

        /// <summary>
        /// Any exception raised while the message is built or written is swallowed, so logging
        /// never throws from inside a crash handler.
        /// </summary>
        private void LogUnhandledException(Exception exception)
        {

            try
            {
                string message = string.Format("Time: {0}\r\nError: Unhandled Exception\r\n{1}\n{2}\n{3}",
                DateTime.Now, exception.ToString(),
                exception.Message,
                exception.InnerException.ToString());
                Android.Util.Log.Error("Crash Report", message);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The int argument is the tapped position in the adapter and is used directly as an index
        /// into listCartoons. Taps while offline are ignored, and any exception here is swallowed.
        /// </summary>
        void MAdapter_ItemClick(object sender, int e)
        {
            try
            {
                if (!Global.IsInternet(Android.App.Application.Context))
                {

                }
                else
                {
                    Intent intent = new Intent(this, typeof(SectionsActivity));
                    intent.PutExtra("CartoonKey", mCartoonAlbum.listCartoons[e].CartoonKey);
                    intent.PutExtra("CartoonImageURL", mCartoonAlbum.listCartoons[e].CartoonImageURL);
                    StartActivity(intent);
                }
                
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Back first closes an open drawer; only when the drawer is already closed does the
        /// default back behaviour run.
        /// </summary>
        public override void OnBackPressed()
        {
            AndroidX.DrawerLayout.Widget.DrawerLayout drawer = FindViewById<AndroidX.DrawerLayout.Widget.DrawerLayout>(Resource.Id.drawer_layout);
            if (drawer.IsDrawerOpen(GravityCompat.Start))
            {
                drawer.CloseDrawer(GravityCompat.Start);
            }
            else
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// The search item's action view is cast to the AppCompat SearchView. The menu resource
        /// must declare that class, or the cast fails.
        /// </summary>
        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.options_menu, menu);
            var item = menu.FindItem(Resource.Id.action_search);
            var searchView = (AndroidX.AppCompat.Widget.SearchView)item.ActionView;
            searchView.QueryHint = "بحث";
            searchView.QueryTextChange += SearchView_QueryTextChange;

            return true;
        }

        void SearchView_QueryTextChange(object sender, AndroidX.AppCompat.Widget.SearchView.QueryTextChangeEventArgs e)
        {
            // Each keystroke re-runs the adapter's filter with the full current text, so clearing
            // the box restores the unfiltered list.
            mAdapter.Filter.InvokeFilter(e.NewText);
        }

        /// <summary>
        /// Shows a long Snackbar whose action has a null listener, so tapping the action only
        /// dismisses it.
        /// </summary>
        void FabOnClick(object sender, EventArgs eventArgs)
        {
            View view = (View)sender;
            global::Google.Android.Material.Snackbar.Snackbar.Make(view, "Replace with your own action", Google.Android.Material.Snackbar.Snackbar.LengthLong)
                .SetAction("Action", (View.IOnClickListener)null).Show();
        }

        public bool OnNavigationItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            // Rate opens the store page for this app's own package name through an ACTION_VIEW
            // intent.
            if (id == Resource.Id.nav_Rate)
            {
                string appPackageName = this.PackageName; // getPackageName() from Context or Activity object
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id="
                + appPackageName)));
            }
            else if (id == Resource.Id.nav_Myapp)
            {
                StartActivity(typeof(MyAppsActivity));
            }
            else if (id == Resource.Id.nav_Contac)
            {
                StartActivity(typeof(SendEmailActivity));
            }

            // The drawer closes after any item, including ids that match no branch, and returning
            // true marks the selection as handled.
            AndroidX.DrawerLayout.Widget.DrawerLayout drawer = FindViewById<AndroidX.DrawerLayout.Widget.DrawerLayout>(Resource.Id.drawer_layout);
            drawer.CloseDrawer(GravityCompat.Start);

            return true;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Forwards the result to Xamarin.Essentials first, so its pending permission requests
            // complete before the base activity handles the result.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
