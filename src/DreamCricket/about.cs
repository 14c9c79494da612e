/*
 * Shows an About screen with a toolbar that has Up enabled, a heading text and a banner ad. The
 * layout, toolbar, text and ad view are found by numeric resource ids rather than Resource
 * constants.
 */
using Android.App;

using Android.Content;

using Android.OS;

using Android.Views;

using Android.Widget;

using AndroidX.AppCompat.App;
using Android.Gms.Ads;
using Cricket11;

namespace DreamCricket
{
    [Activity(Label = "about")]

    public class about : AppCompatActivity
    {
        TextView txtabt;
        private AdView mAdView;
        protected override void OnCreate(Bundle savedInstanceState)

        {

            base.OnCreate(savedInstanceState);
            this.SetContentView(2131427356);
            var toolbar = this.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(2131230778);
            txtabt = this.FindViewById<TextView>(2131230989);
            toolbar.Title = "";
            // The heading is set in code and replaces whatever text the layout gives this view.
            txtabt.Text = "About Us";
            SetSupportActionBar(toolbar);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);

            // MobileAds is initialised again here before this screen's own banner is requested.
            MobileAds.Initialize(this, "ca-app-pub-0000000000000000~0000000000");
            mAdView = FindViewById<AdView>(2131230784);
            var adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Every menu item, including Up, finishes this one and goes back to the MainActivity
            // that opened it.
            Finish();

            return true;
        }
    }
}
