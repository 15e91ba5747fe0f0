using GoogleMobileAds.Api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bottom banner, requested one second after the scene starts.
/// </summary>
public class admmobb : MonoBehaviour {
    BannerView ban;
    // Use this for initialization
    void Start () {
        StartCoroutine(LoadddAD());
    }
    IEnumerator LoadddAD()
    {
        yield return new WaitForSeconds(1f);
        RequestBanner();
    }
    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        this.ban = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        this.ban.LoadAd(request);
    }
    /// <summary>
    /// Hides the banner; calling it before RequestBanner has run fails on a null ban.
    /// </summary>
    public void an()
    {
        this.ban.Hide();
    }
    /// <summary>
    /// Takes the banner down with the scene that made it, so banners don't pile up.
    /// </summary>
    void OnDestroy()
    {
        if (this.ban != null)
        {
            this.ban.Destroy();
        }
    }
}
