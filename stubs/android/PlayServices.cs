// Stand-in for Google Play services (availability and ads): no network; ads load at once and are closed by the Device.
using Android.Content;
using Android.Views;

namespace Android.Gms.Common.Apis { }

namespace Android.Gms.Common
{
    public class ConnectionResult { public const int Success = 0; }

    public class GoogleApiAvailability
    {
        public static GoogleApiAvailability Instance { get; } = new();
        /// <summary>
        /// Always reports success; Play services checks the device.
        /// </summary>
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
        public bool IsUserResolvableError(int errorCode) => false;
    }
}

namespace Android.Gms.Ads
{
    public static class MobileAds { public static void Initialize(Context context, string applicationCode) { } }

    public class AdRequest
    {
        public class Builder { public AdRequest Build() => new(); }
    }

    public class AdListener : Java.Lang.Object
    {
        public virtual void OnAdLoaded() { }
        public virtual void OnAdClosed() { }
    }

    public class AdView : View
    {
        internal bool Loaded;
        public void LoadAd(AdRequest request) => Loaded = true;
    }

    public class InterstitialAd : Java.Lang.Object
    {
        internal static InterstitialAd Shown;
        public InterstitialAd(Context context) { }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }
        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request)
        {
            // Loads at once, calling OnAdLoaded inside LoadAd; the real SDK calls back after a
            // network load.
            IsLoaded = true;
            AdListener?.OnAdLoaded();
        }

        public void Show()
        {
            IsLoaded = false;
            Shown = this;
        }

        internal void Close()
        {
            Shown = null;
            AdListener?.OnAdClosed();
        }
    }
}
