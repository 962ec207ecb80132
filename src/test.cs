using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests a bottom banner ad when the scene starts.
/// </summary>
public class test : MonoBehaviour {

    // Use this for initialization
    void Start () {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

    }
	
	// Update is called once per frame
	void Update () {
        
	}
}
