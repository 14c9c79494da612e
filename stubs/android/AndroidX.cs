// Stand-in for AndroidX (AppCompat, SwipeRefreshLayout): only the types and members that the app and the Device call.
using System;
using Android.App;
using Android.Views;

namespace AndroidX.Core.App { }

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : ViewGroup { public string Title { get; set; } }
}

namespace AndroidX.AppCompat.App
{
    public class ActionBar
    {
        /// <summary>
        /// Both do nothing here; in AppCompat they show and enable the action bar's up button.
        /// </summary>
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
        public void SetHomeButtonEnabled(bool enabled) { }
    }

    public class AppCompatActivity : Activity
    {
        public ActionBar SupportActionBar { get; private set; }
        public void SetSupportActionBar(Widget.Toolbar toolbar) => SupportActionBar = new();
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public bool Refreshing { get; set; }
        public event EventHandler Refresh;

        internal void Pull()
        {
            if (Refreshing) return;
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }
}
