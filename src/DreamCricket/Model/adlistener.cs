/*
 * Turns the ad listener's load and close callbacks into C# events; with no subscriber, each
 * callback does nothing.
 */
using System;
using Android.Gms.Ads;

namespace DreamCricket.Model
{
    class adlistener : AdListener
    {
        public event Action AdLoaded;
        public event Action AdClosed;

        public override void OnAdLoaded()
        {
            AdLoaded?.Invoke();
        }

        public override void OnAdClosed()
        {
            AdClosed?.Invoke();
        }
    }
}
