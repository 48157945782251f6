// Stand-in for the Easy Mobile ad plug-in: no ad is fetched or shown; each call prints what a
// player would see.
using System;

namespace EasyMobile
{
    public enum BannerAdPosition { BottomRight }

    public enum BannerAdSize { Banner }

    public static class AdManager
    {
        static bool showingBanner;

        public static void ShowBannerAd(BannerAdPosition position, BannerAdSize size)
        {
            showingBanner = true;
            Console.WriteLine("  ad: banner shown");
        }

        public static void HideBannerAd()
        {
            showingBanner = false;
            Console.WriteLine("  ad: banner hidden");
        }

        public static bool IsShowingBannerAd() { return showingBanner; }

        public static void ShowInterstitialAd() { Console.WriteLine("  ad: interstitial"); }
    }
}
