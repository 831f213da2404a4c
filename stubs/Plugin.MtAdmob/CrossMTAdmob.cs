// Stand-in for the MtAdmob plugin (ad service), which NuGet does not serve here: no ad is fetched.
// Showing an interstitial says so on the console, then raises OnInterstitialClosed as a user
// closing it would.
using System;

namespace MarcTron.Plugin
{
    public static class CrossMTAdmob
    {
        public static AdService Current { get; } = new AdService();
    }

    public class AdService
    {
        string interstitialAdUnitId;

        public event EventHandler OnInterstitialClosed;

        public bool UserPersonalizedAds { get; set; }

        public string AdsId { get; set; }

        public void LoadInterstitial(string adUnitId) => interstitialAdUnitId = adUnitId;

        public void ShowInterstitial()
        {
            Console.WriteLine($"[ad] interstitial {interstitialAdUnitId} shown");
            OnInterstitialClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : Xamarin.Forms.View
    {
    }
}
