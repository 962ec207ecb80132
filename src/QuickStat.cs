/*
 * Results screen: shows the last run's score, fences, coins and gems from PlayerPrefs and requests
 * an interstitial ad at start. Buttons and Escape load other scenes, and replaying first shows the
 * ad if it has finished loading.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class QuickStat : MonoBehaviour {

    public Text txtScore, txtFenceCount, txtCoinsCount, txtGemsCount;

    InterstitialAd interstitial;
    

    // Use this for initialization
    void Start () {
        // N0 adds group separators with no decimals, so 12500 shows as 12,500 in cultures that use
        // commas.
        txtScore.text = PlayerPrefs.GetInt("LastScore").ToString("N0");
        txtFenceCount.text = PlayerPrefs.GetInt("LastFenceCount").ToString("N0");
        txtCoinsCount.text = PlayerPrefs.GetInt("LastGoldCoinCount").ToString("N0");
        txtGemsCount.text = PlayerPrefs.GetInt("LastGemCount").ToString("N0");
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // IsLoaded keeps an ad that has not arrived from being shown; the game scene loads
            // either way.
            if (interstitial.IsLoaded())
                interstitial.Show();
            SceneManager.LoadScene("Game Play");
        }
    }

    // The ad is released when the screen closes.
    void OnDestroy()
    {
        interstitial.Destroy();
    }

    public void PlayAgain()
    {
        if (interstitial.IsLoaded())
            interstitial.Show();
        SceneManager.LoadScene("Game Play");
    }

    public void FullStat()
    {
        SceneManager.LoadScene("FullStat");
    }

    public void HowToPlay()
    {
        SceneManager.LoadScene("HowToPlay");
    }

    public void Objectives()
    {
        SceneManager.LoadScene("Objectives");
    }

    public void watchDemoVideo(){
		SceneManager.LoadScene ("DemoVideo");
	}
}
