// Stand-in for the ad plug-ins (Unity Ads and Google Mobile Ads): no network, each call prints one
// line saying what was asked.
using System;

namespace UnityEngine.Advertisements {
    public static class Advertisement {
        public static void Show() => Console.WriteLine("ad: interstitial shown");
    }
}

namespace GoogleMobileAds.Api {
    public class AdSize {
        readonly string name;
        AdSize(string name) { this.name = name; }
        /// <summary>
        /// Here Banner holds only a name for printing, whereas in Google Mobile Ads it is the 320 x
        /// 50 size.
        /// </summary>
        public static readonly AdSize Banner = new AdSize("Banner");
        public override string ToString() => name;
    }

    public class AdRequest {
        public class Builder {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView {
        readonly string adUnitId;
        readonly AdSize adSize;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => Console.WriteLine($"ad: banner {adUnitId} {adSize} {position}");

        public void Destroy() => Console.WriteLine("ad: banner destroyed");
    }
}
