/*
 * Drives each screen by typing clicks and back through the Play host, which starts at Menu with
 * empty PlayerPrefs. Tests seed counters first, then check the printed text fields, the ad lines
 * and the bracketed scene name a screen prints on load. Open reloads a screen between commands,
 * because each click or back leaves it.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Play {

	[Fact]
	public void MenuOpensScreensAndStorePagesAndBackQuits () {
		// The banner comes from Menu starting in the constructor, before any Type clears the
		// output.
		Assert.Contains ("ad: a banner at the Bottom", output.ToString ());
		foreach (var (button, scene) in new[] { ("Play", "Game Play"), ("HowTo", "HowToPlay"), ("Stat", "FullStat"), ("Objectives", "Objectives") }) {
			Open ("Menu");
			Assert.Contains ("[" + scene + "]", Type ("click " + button));
		}
		Open ("Menu");
		// Both clicks run in one Type, so the Avatar click must leave Menu open; otherwise the
		// second click would print "no button" instead of a page.
		string pages = Type ("click Avatar", "click MoreGames");
		Assert.Contains ("opens https://play.google.com/store/apps/details?id=com.example.avatar", pages);
		Assert.Contains ("opens https://play.google.com/store/apps/dev?id=", pages);
		// Back on Menu quits the application instead of changing scene.
		Type ("back");
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void AWrongCommandSaysSoAndChangesNothing () {
		// Each bad command prints one line and leaves the scene alone. "wait soon" fails because
		// its argument is not a number, and "wait 0" then shows that Menu is still the scene.
		Assert.Equal ("no button Fly here\nnothing tagged Red to hit here\nunknown command: jump\nunknown command: wait soon\n[Menu]\n",
			Type ("click Fly", "hit Red", "jump", "wait soon", "wait 0"));
	}

	[Fact]
	public void QuickStatShowsTheLastRunAndLeadsOn () {
		PlayerPrefs.SetInt ("LastScore", 12345);
		PlayerPrefs.SetInt ("LastFenceCount", 7);
		PlayerPrefs.SetInt ("LastGoldCoinCount", 1000);
		PlayerPrefs.SetInt ("LastGemCount", 2);
		string screen = Open ("QuickStat");
		// The invariant culture set in Play gives thousands separators, for example 12345 becomes
		// "12,345".
		Assert.Contains ("txtScore: 12,345\ntxtFenceCount: 7\ntxtCoinsCount: 1,000\ntxtGemsCount: 2\n", screen);
		foreach (string command in new[] { "click PlayAgain", "back" }) {
			Open ("QuickStat");
			// PlayAgain and back both show a full-screen ad, then the banner, before the game
			// loads.
			Assert.Contains ("ad: a full-screen interstitial\nad: a banner at the Bottom\n[Game Play]", Type (command));
		}
		foreach (var (button, scene) in new[] { ("FullStat", "FullStat"), ("HowToPlay", "HowToPlay"), ("Objectives", "Objectives"), ("watchDemoVideo", "DemoVideo") }) {
			Open ("QuickStat");
			Assert.Contains ("[" + scene + "]", Type ("click " + button));
		}
	}

	[Fact]
	public void HighScoreShowsTheLastScore () {
		PlayerPrefs.SetInt ("LastScore", 4321);
		Assert.Contains ("txtScore: 4,321", Open ("HighScore"));
		Assert.Contains ("[Game Play]", Type ("click PlayAgain"));
		Open ("HighScore");
		Assert.Contains ("[Game Play]", Type ("back"));
	}

	[Fact]
	public void FullStatShowsBestAndLifetimeTotals () {
		string[] keys = { "HighestScore", "HighestFenceCount", "HighestJumpCount", "HighestGoldCoinCount", "HighestGemCoinCount",
			"LifeTimeScore", "LifeTimeFenceCount", "LifeTimeJumpCount", "LifeTimeGoldCoinCount", "LifeTimeGemCount" };
		for (int i = 0; i < keys.Length; i++)
			PlayerPrefs.SetInt (keys [i], 1000 * i + i);
		string screen = Open ("FullStat");
		Assert.Contains ("ad: a full-screen interstitial", screen);
		Assert.Contains ("txtHighestScore: 0\ntxtMostFencePassCount: 1,001\ntxtMostJumps: 2,002\ntxtMostCoins: 3,003\ntxtMostGems: 4,004\n"
			+ "txtTotalScore: 5,005\ntxtTotalFencePassCount: 6,006\ntxtTotalJumps: 7,007\ntxtTotalCoins: 8,008\ntxtTotalGems: 9,009\n", screen);
		Assert.Contains ("[Game Play]", Type ("click Play"));
		Open ("FullStat");
		Assert.Contains ("[Game Play]", Type ("back"));
	}

	[Fact]
	public void ObjectivesShowTheProgressTowardsTheNextLevel () {
		// Level3 comes after the stored Level2: 700 points, 8 coins and 5 fences in one game.
		PlayerPrefs.SetInt ("Level", 2);
		// 350 of 700 points gives a bar at scale 0.50. Nine coins passes the goal of 8, so it
		// reads Achieved at 1.00. No stored fences gives (0/5) and 0.00.
		PlayerPrefs.SetInt ("HighestScore", 350);
		PlayerPrefs.SetInt ("HighestGoldCoinCount", 9);
		string screen = Open ("Objectives");
		Assert.Contains ("txtLevel: Level 3\n"
			+ "txtObj1Heading: Scorer / Single Game\ntxtObj1Text: (350/700)\n"
			+ "txtObj2Heading: Coin Collector / Single Game\ntxtObj2Text: Achieved\n"
			+ "txtObj3Heading: Fence Passer / Single Game\ntxtObj3Text: (0/5)\n"
			+ "imgObj1Done: x scale 0.50\nimgObj2Done: x scale 1.00\nimgObj3Done: x scale 0.00\n", screen);
		Assert.Contains ("[Game Play]", Type ("click Play"));
		Open ("Objectives");
		Assert.Contains ("[Game Play]", Type ("back"));
	}

	[Fact]
	public void NewLevelShowsTheStoredLevel () {
		PlayerPrefs.SetInt ("Level", 5);
		// This screen shows the stored level itself, whereas Objectives shows the one after it.
		Assert.Contains ("txtLevel: Level 5", Open ("NewLevel"));
		Assert.Contains ("[Objectives]", Type ("click Objectives"));
		foreach (string command in new[] { "click PlayAgain", "back" }) {
			Open ("NewLevel");
			Assert.Contains ("[Game Play]", Type (command));
		}
	}

	[Fact]
	public void HowToPlayAndDemoVideoLeadToTheGame () {
		// No Open is needed here because each test starts at Menu.
		Type ("click HowTo");
		Assert.Contains ("[Game Play]", Type ("click Play"));
		Open ("DemoVideo");
		Assert.Contains ("[Game Play]", Type ("click Play"));
	}
}
