// Stand-in for the Heyzap ads SDK (not Heyzap): no ad network, each ad is a printed line. Ads show only
// after HeyzapAds.Start. Fetch makes one rewarded video available; Show plays it, and when it closes,
// on the next frame, the display listener hears "incentivized_result_complete".
using System;
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        internal static bool started;

        public static void Start(string publisherId, int options)
        {
            started = true;
            Console.WriteLine("Heyzap started");
        }

        public static void ShowMediationTestSuite() => Console.WriteLine("Heyzap mediation test suite opened");
    }

    public class HZBannerShowOptions
    {
        public const string POSITION_BOTTOM = "bottom";
        public string Position = POSITION_BOTTOM;
    }

    public static class HZBannerAd
    {
        static bool showing;

        public static void ShowWithOptions(HZBannerShowOptions options)
        {
            if (!HeyzapAds.started || showing) return;
            showing = true;
            Console.WriteLine("banner ad shown at the " + options.Position);
        }

        public static void Hide()
        {
            if (!showing) return;
            showing = false;
            Console.WriteLine("banner ad hidden");
        }

        public static void Destroy() => Hide();
    }

    public static class HZInterstitialAd
    {
        public static void Show()
        {
            if (HeyzapAds.started) Console.WriteLine("interstitial ad shown");
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        static bool available;
        static AdDisplayListener listener;

        public static void Fetch() => available = HeyzapAds.started;
        public static bool IsAvailable() => available;
        public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;

        public static void Show()
        {
            if (!available) return;
            available = false;
            Console.WriteLine("rewarded video played");
            Engine.nextFrame.Add(() => listener?.Invoke("incentivized_result_complete", "default"));
        }
    }
}
