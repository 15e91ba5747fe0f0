// Stand-in for the Google Mobile Ads service (not the service): no network and no ads. It records
// what was loaded, shown, hidden and destroyed, for the host to read back.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        /// <summary>Read-back for the host: every banner made, oldest first.</summary>
        public static readonly List<BannerView> Made = new List<BannerView>();

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
            Made.Add(this);
        }

        public string adUnitId { get; }
        public AdPosition position { get; }
        public bool loaded { get; private set; }
        public bool shown { get; private set; }
        public bool destroyed { get; private set; }

        /// <summary>The banner then shows at its position.</summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            shown = true;
        }

        public void Hide()
        {
            shown = false;
        }

        public void Destroy()
        {
            shown = false;
            destroyed = true;
        }
    }

    public class InterstitialAd
    {
        /// <summary>Read-back for the host: every interstitial made, oldest first.</summary>
        public static readonly List<InterstitialAd> Made = new List<InterstitialAd>();
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
            Made.Add(this);
        }

        public string adUnitId { get; }
        public int timesShown { get; private set; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>An interstitial shows once: it is then no longer loaded.</summary>
        public void Show()
        {
            timesShown++;
            loaded = false;
        }
    }
}
