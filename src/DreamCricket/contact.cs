/*
 * Shows a Contact screen with a toolbar that has Up enabled, a heading text and a banner ad. Like
 * the About screen, it looks up its layout and views by numeric resource ids rather than Resource
 * constants.
 */
using Android.App;

using Android.Content;

using Android.OS;

using Android.Widget;

using AndroidX.AppCompat.App;
using Android.Views;
using Android.Net;
using Android.Graphics;
using Android.Gms.Ads;
using Cricket11;


namespace DreamCricket
{
    [Activity(Label = "contact")]

    public class contact : AppCompatActivity

    {
        TextView txtContact;
        private AdView mAdView;
        protected override void OnCreate(Bundle savedInstanceState)

        {

            base.OnCreate(savedInstanceState);

            this.SetContentView(2131427361);
            var toolbar = this.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(2131230779);
            txtContact = this.FindViewById<TextView>(2131230990);
            toolbar.Title = "";
            // The heading text is set in code, replacing the layout's own text for this view.
            txtContact.Text = "Contact Us";
            SetSupportActionBar(toolbar);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);

            // Each screen initialises MobileAds itself and then loads its own banner request.
            MobileAds.Initialize(this, "ca-app-pub-0000000000000000~0000000000");
            mAdView = FindViewById<AdView>(2131230783);
            var adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);

        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Any menu item, Up included, finishes this one and returns to the MainActivity that
            // opened it.
            Finish();
            return true;
        }
    }
}
