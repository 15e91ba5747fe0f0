using GoogleMobileAds.Api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QCfull : MonoBehaviour {
    InterstitialAd inte;
    // Use this for initialization
    void Start()
    {
        // Kept across scene loads so the loaded interstitial stays available to later scenes.
        DontDestroyOnLoad(this.gameObject);
        StartCoroutine(LoadddAD());
    }
    IEnumerator LoadddAD()
    {
        // Short delay before the first request; Show before it runs would hit a null inte.
        yield return new WaitForSeconds(0.5f);
        RequestAD();
    }

    private void RequestAD()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        this.inte = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        this.inte.LoadAd(request);
    }

    public void Show()
    {
        // Shows only once loading has finished; otherwise the call does nothing. An interstitial
        // shows once, so the next one is requested as this one shows.
        if (this.inte.IsLoaded())
        {
            this.inte.Show();
            RequestAD();
        }
    }

}
