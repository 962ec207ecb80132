/*
 * Fills the statistics screen with the best single-game and lifetime counts kept in PlayerPrefs,
 * each formatted with group separators, and loads an interstitial ad. Update shows the ad as soon
 * as it has loaded and sends Escape back to gameplay. Play shows a loaded ad before switching
 * scenes, and OnDestroy releases the ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GoogleMobileAds.Api;

public class FullStat : MonoBehaviour {

	// Text objects

	public Text txtHighestScore;
	public Text txtMostFencePassCount;
	public Text txtMostJumps;
	public Text txtMostCoins;
	public Text txtMostGems;

	public Text txtTotalScore;
	public Text txtTotalFencePassCount;
	public Text txtTotalJumps;
	public Text txtTotalCoins;
	public Text txtTotalGems;

	private InterstitialAd interstitial;

	// Use this for initialization
	void Start () {

		//Sets All Text Of The Stat Board , from PlayerPreferences

		txtHighestScore.text = PlayerPrefs.GetInt("HighestScore").ToString("N0");
		// GetInt returns 0 for keys never saved, so a new player sees 0 in every field.
		txtMostFencePassCount.text = PlayerPrefs.GetInt("HighestFenceCount").ToString("N0");
		txtMostJumps.text = PlayerPrefs.GetInt("HighestJumpCount").ToString("N0");
		txtMostCoins.text = PlayerPrefs.GetInt("HighestGoldCoinCount").ToString("N0");
		txtMostGems.text = PlayerPrefs.GetInt("HighestGemCoinCount").ToString("N0");

		txtTotalScore.text = PlayerPrefs.GetInt("LifeTimeScore").ToString("N0");
		txtTotalFencePassCount.text = PlayerPrefs.GetInt("LifeTimeFenceCount").ToString("N0");
		txtTotalJumps.text = PlayerPrefs.GetInt("LifeTimeJumpCount").ToString("N0");
		txtTotalCoins.text = PlayerPrefs.GetInt("LifeTimeGoldCoinCount").ToString("N0");
		txtTotalGems.text = PlayerPrefs.GetInt("LifeTimeGemCount").ToString("N0");

		string adUnitId = "ca-app-pub-0000000000000000/0000000000";

		this.interstitial = new InterstitialAd(adUnitId);

		// An empty builder request carries no targeting options.
		AdRequest request = new AdRequest.Builder().Build();
		this.interstitial.LoadAd(request);
	}

	// Update is called once per frame
	void Update () {

		// This runs every frame, so the ad appears on the first frame after loading finishes,
		// without any button press.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}

		if (Input.GetKeyDown(KeyCode.Escape)) {
			SceneManager.LoadScene("Game Play");
		}
	}



	public void Play() {

		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}

		SceneManager.LoadScene ("Game Play");
	}

	// The ad is released when the screen closes.
	void OnDestroy () {
		this.interstitial.Destroy();
	}
}
