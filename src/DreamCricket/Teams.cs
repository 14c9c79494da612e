/*
 * Shows one piece of text handed over under the "MyData" extra, below a blank-titled toolbar with
 * an up button; any menu selection, up included, closes the screen and returns to the one below.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;

namespace DreamCricket
{
    [Activity(Label = "Teams")]
    public class Teams : AppCompatActivity
    {
        TextView txtTeams;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.teams);
            var toolbar = this.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            txtTeams = this.FindViewById<TextView>(Resource.Id.txtTeams);
            toolbar.Title = "";
            // A missing extra leaves the text null.
            txtTeams.Text = Intent.GetStringExtra("MyData");
            SetSupportActionBar(toolbar);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }
    }
}
