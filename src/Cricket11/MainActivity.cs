/*
 * Shows a list of matches fetched from a scoreboard web service, and opens the Teams activity for
 * the match the user taps, putting an interstitial ad in between when one is loaded. OnCreate
 * fetches the list on a thread-pool thread via GetSpacecrafts, wraps it in a CustomAdapter, and
 * then wires up the tap and swipe-to-refresh handlers. A refresh repeats the fetch and swaps in a
 * new adapter. The tapped match name is kept in a field so the ad-closed handler, which fires
 * later, can pass it on as the "MyData" extra. The activity also creates the notification channel,
 * sends the Firebase token and loads a banner ad.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Android.Gms.Common;
using Android.Content;
using Android.Views;
using Android.Gms.Ads;
using Android.Text;
using Android.Graphics;
using Android.Gms.Common.Apis;
using Firebase;
using Android.Media;
using Firebase.Common;
using System.Collections.Generic;
using AndroidX.SwipeRefreshLayout.Widget;
using System;
using DreamCricket;
using DreamCricket.Model;
using RestSharp;
using Cricket11.Model;
using System.Threading.Tasks;
using MyProj;
using AndroidX.Core.App;
using static Android.App.ActionBar;
using System.Threading;
using Android.Util;

namespace Cricket11
{
    [Activity(Label = "D-Sports", Theme = "@style/AppTheme.NoActionBar", MainLauncher = true, Icon = "@drawable/ic_launcher")]

    public class MainActivity : AppCompatActivity
    {
        ListView lv;
        SynchronizationContext scvehi;
        SwipeRefreshLayout swipeRefreshLayout;
        private AdView mAdView;
        private InterstitialAd interstitialAd;
        static readonly string TAG = "MainActivity";
        internal static readonly string CHANNEL_ID = "my_notification_channel";
        internal static readonly int NOTIFICATION_ID = 100;
        /// <summary>
        /// Name of the last tapped match. Intlistener_AdClosed reads it after the interstitial
        /// closes, so it must be set before Show is called.
        /// </summary>
        private string tappedMatchName;
        ProgressBar prog;
        private CustomAdapter adapter;
        /// <summary>
        /// Holds the list built by the most recent GetSpacecrafts call; each call replaces it with
        /// a new list instead of clearing the old one.
        /// </summary>
        Android.Runtime.JavaList<Spacecraft> spacecrafts;
        /// <summary>
        /// The tap and refresh handlers are attached only after the first fetch completes and
        /// adapter is assigned, so Lv_ItemClick never sees a null adapter.
        /// </summary>
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.activity_main);

            prog = FindViewById<ProgressBar>(Resource.Id.progress_spinner);
            prog.Visibility = Android.Views.ViewStates.Gone;
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            swipeRefreshLayout = FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout);
            lv = FindViewById<ListView>(Resource.Id.vehicategory);
            IsPlayServicesAvailable();
            CreateNotificationChannel();

            toolbar.Title = "";
            SetSupportActionBar(toolbar);
            // The spinner shows only while the first fetch runs; after the await, execution
            // resumes here on the UI thread.
            prog.Visibility = Android.Views.ViewStates.Visible;
            adapter = new CustomAdapter(this, await Task.Run(() => GetSpacecrafts()));
            prog.Visibility = Android.Views.ViewStates.Gone;
            lv.Adapter = adapter;
            swipeRefreshLayout.Refresh += SwipeRefreshLayout_Refresh;
            lv.ItemClick += Lv_ItemClick;
            // Calling OnTokenRefresh directly sends the current token on every launch, not only
            // when Firebase reports a new one.
            new MyFirebaseIIDService().OnTokenRefresh();
            MobileAds.Initialize(this, "ca-app-pub-0000000000000000~0000000000");
            mAdView = FindViewById<AdView>(Resource.Id.adView);
            var adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);

            interstitialAd = AdWrapper.ConstructFullPageAd(this, "ca-app-pub-0000000000000000/0000000000");

            adlistener intlistener = new adlistener();
            intlistener.AdLoaded += () => { };
            // When the ad closes, the navigation that the tap put off goes ahead with the stored
            // match name.
            intlistener.AdClosed += Intlistener_AdClosed;
            interstitialAd.AdListener = intlistener;
            AdWrapper.CustomBuild(interstitialAd);
        }

        /// <summary>
        /// Does the same as the else branch of Lv_ItemClick, so both paths open Teams with the same
        /// extra.
        /// </summary>
        private void Intlistener_AdClosed()
        {
            var intent = new Intent(this, typeof(Teams));
            intent.PutExtra("MyData", tappedMatchName);
            this.StartActivity(intent);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.menu_main, menu);
            return base.OnCreateOptionsMenu(menu);
        }
        /// <summary>
        /// Returns true for the About and Contact items; every other item, Up included, is passed
        /// to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.btn_About:
                    var aboutintent = new Intent(this, typeof(about));
                    this.StartActivity(aboutintent);
                    return true;
                case Resource.Id.btn_Contact:
                    var contactintent = new Intent(this, typeof(contact));
                    this.StartActivity(contactintent);
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// On a Play services error the user cannot resolve, the activity finishes; both failure
        /// cases return false, and OnCreate does not read the result.
        /// </summary>
        public bool IsPlayServicesAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                if (!GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                    Finish();

                return false;
            }
            return true;
        }

        private void CreateNotificationChannel()
        {
            // Notification channels exist only from Android O (API 26); on older versions nothing
            // is created here.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var channel = new NotificationChannel(CHANNEL_ID, "FCM Notifications", NotificationImportance.Default)
                {
                    Description = "Firebase Cloud Messages appear in this channel"
                };

                var notificationManager = (NotificationManager)GetSystemService(NotificationService);
                notificationManager.CreateNotificationChannel(channel);
            }

        }
        private async void Lv_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // This reads the adapter that the list shows, which a refresh replaces only once its
            // list is fetched, so a tap during a refresh still names the row that was tapped.
            tappedMatchName = ((Spacecraft)adapter.GetItem(e.Position)).Name;

            // If the interstitial is ready, it is shown and navigation waits for AdClosed;
            // otherwise Teams opens at once.
            if (interstitialAd.IsLoaded)
            {
                interstitialAd.Show();
            }
            else
            {
                var intent = new Intent(this, typeof(Teams));
                intent.PutExtra("MyData", tappedMatchName);
                this.StartActivity(intent);
            }

        }
        /// <summary>
        /// Runs a blocking GET for the match list and turns each ScoreboardData into a Spacecraft
        /// holding the match name and one fixed drawable, so three matches give three rows with the
        /// same image. The result is never null: spacecrafts is created before the try block, so on
        /// an exception, such as a null response.Data making the foreach throw, the method returns
        /// whatever was added so far, possibly nothing.
        /// </summary>
        private Android.Runtime.JavaList<Spacecraft> GetSpacecrafts()
        {
            // The base URL comes from the SCOREBOARD_URL environment variable when it is set, and
            // from a built-in default otherwise.
            IRestClient restClient = new RestClient(System.Environment.GetEnvironmentVariable("SCOREBOARD_URL") ?? "https://api.scoreboard.example/");
            IRestRequest restRequest = new RestRequest("ndssapi/tuckshopapi/api/category/getTestOne", Method.GET);
            spacecrafts = new Android.Runtime.JavaList<Spacecraft>();
            try
            {
                IRestResponse<List<ScoreboardData>> response = restClient.Execute<List<ScoreboardData>>(restRequest);
                foreach (ScoreboardData match in response.Data)
                {
                    Spacecraft spacecraft = new Spacecraft(match.MatchName, Resource.Drawable.chennai2019);
                    spacecrafts.Add(spacecraft);
                }
                // An empty result hides the list view entirely.
                if (spacecrafts.Count > 0)
                {
                    lv.Visibility = ViewStates.Visible;
                    lv.Adapter = adapter;
                }
                else
                {
                    lv.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception e)
            {
                // A failure is only logged, so callers cannot tell it apart from an empty match
                // list.
                Log.Error(TAG, "Loading the matches failed: " + e.Message);
            }
            // Refreshing is reset whatever happened in the try block.
            swipeRefreshLayout.Refreshing = false;
            return spacecrafts;

        }
        private async void SwipeRefreshLayout_Refresh(object sender, EventArgs e)
        {
            // On refresh too, GetSpacecrafts runs on a thread-pool thread, not on the UI thread.
            adapter = new CustomAdapter(this, await Task.Run(() => GetSpacecrafts()));
            lv.Adapter = adapter;
        }
    }
}
