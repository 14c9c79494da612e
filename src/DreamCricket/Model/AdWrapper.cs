/*
 * Builds a full-page interstitial ad bound to an ad unit id, and separately loads any interstitial
 * with a plain, empty ad request.
 */
using Android.Content;
using Android.Gms.Ads;

namespace DreamCricket.Model
{
    class AdWrapper
    {
        public static InterstitialAd ConstructFullPageAd(Context context, string unitId)
        {
            var ad = new InterstitialAd(context);
            ad.AdUnitId = unitId;
            return ad;
        }

        public static void CustomBuild(InterstitialAd ad)
        {
            var adRequest = new AdRequest.Builder().Build();
            ad.LoadAd(adRequest);
        }
    }
}
