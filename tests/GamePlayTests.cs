/*
 * xUnit tests that drive the game with command helpers inherited from Play. They check the text
 * Type returns, the live objects in Engine.objects, PlasmaController's fields and statics, and
 * PlayerPrefs. Each "wait s" runs Math.Round(s / 0.02) frames, so "wait 0.5" is 25 frames. The
 * private score is set by reflection to reach stages, gems and level thresholds without playing up
 * to them. Several tests set PlasmaController.stage before hitting a changer, so that the next
 * fence is of a known kind.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GamePlayTests : Play {

	/// <summary>
	/// Gives the highest y among live objects with that tag; Max throws when none is left, so call
	/// it only while one exists.
	/// </summary>
	static float Height (string tag) {
		return Engine.objects.Where (o => o.tag == tag).Max (o => o.transform.position.y);
	}

	/// <summary>
	/// Counts live objects only; prefabs are out of Engine.objects and never count.
	/// </summary>
	static int Count (string tag) {
		return Engine.objects.Count (o => o.tag == tag);
	}

	/// <summary>
	/// Any colour other than the ball's; touching a part of that colour is a wrong fence.
	/// </summary>
	static string OtherColour () {
		return Ball.currentColor == "Green" ? "Red" : "Green";
	}

	/// <summary>
	/// Writes the private points field through reflection, so renaming that field breaks these
	/// tests.
	/// </summary>
	static void SetPoints (int points) {
		typeof(PlasmaController).GetField ("points", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (Ball, points);
	}

	[Fact]
	public void ATapSendsTheBallUpAndTheCameraFollows () {
		// The banner prints before the first screen, and the score shows as nine digits.
		Assert.Contains ("ad: a banner at the Bottom\n[Game Play]\ntxtPoints: 000000000\n", Type ("click Play"));
		Type ("tap");
		Assert.Equal (Ball.jumpForce, Ball.GetComponent<Rigidbody2D> ().velocity.y);
		// After 25 frames the camera sits at the ball's height.
		Type ("wait 0.5");
		Transform camera = Find<FollowPlayer> ().transform;
		Assert.Equal (Ball.transform.position.y, camera.position.y);
		float top = camera.position.y;
		// After 75 more frames the ball has fallen below that height, while the camera has risen
		// above it.
		Type ("wait 1.5");
		Assert.True (Ball.transform.position.y < top);
		Assert.True (camera.position.y > top);
		Assert.Contains ("[Menu]", Type ("back"));
	}

	[Fact]
	public void AFenceScoresOnceAndItsChangerBuildsTheNext () {
		Type ("click Play");
		string colour = Ball.currentColor;
		// Two hits on the right colour score 50 only once, with one pass sound.
		Assert.Contains ("sound: pass\n[Game Play]\ntxtPoints: 000000050\n", Type ("hit " + colour, "hit " + colour));
		Assert.Equal (1, Count ("Changer"));
		Assert.Equal (6, Height ("Changer"), 0.1f);
		// The score was 0 when the changer was placed: eight coins, 2 above it.
		Assert.Equal (8, Count ("GoldCoin"));
		// This is the highest of the eight coins, about 12.9.
		Assert.Equal (12.9f, Height ("GoldCoin"), 0.1f);
		// The changer adds 5 and changes the ball's colour; the part of the new colour in the next
		// fence sits at about 9.
		Assert.Contains ("txtPoints: 000000055", Type ("hit Changer"));
		Assert.NotEqual (colour, Ball.currentColor);
		Assert.Equal (9, Height (Ball.currentColor), 0.1f);
		Assert.Equal (0, Count ("Changer"));
		// At 1500 points a gem comes 6 above the changer instead of coins.
		SetPoints (1500);
		Pass ();
		Assert.Equal (1, Count ("Gem"));
		// About 18, 6 above the changer; the 8 coins counted are the first changer's.
		Assert.Equal (18, Height ("Gem"), 0.2f);
		Assert.Equal (8, Count ("GoldCoin"));
	}

	[Fact]
	public void DualAndC1FencesCountAsPasses () {
		Type ("click Play");
		Pass ();
		// Set before the changer is hit, so the fence it builds is C1, whose child collider can
		// then be hit for 50.
		PlasmaController.stage = PlasmaController.Stage.Stage5;
		Assert.Contains ("C1Collider at", Type ("hit Changer"));
		Assert.Contains ("txtPoints: 000000105", Type ("hit C1Collider"));
		// Stage4 builds a dual fence one time in eight.
		for (int i = 0; i < 200 && GameObject.FindGameObjectWithTag ("Dual") == null; i++) {
			Open ("Game Play");
			Pass ();
			PlasmaController.stage = PlasmaController.Stage.Stage4;
			Type ("hit Changer");
		}
		float fence = Height ("Dual");
		Assert.Contains ("txtPoints: 000000055", Pass ());
		// A tap and 20 frames carry the ball through the dual fence for 200 more points, 55 to
		// 255.
		Assert.Contains ("txtPoints: 000000255", Type ("tap", "wait 0.4"));
		Assert.Equal (fence + 5, Height ("Changer"), 0.1f);
	}

	[Fact]
	public void CoinsAndGemsScoreThenFadeAway () {
		Type ("click Play");
		// Copies of the prefabs, put into the live scene at heights 2 and 4.
		Object.Instantiate (Ball.goldCoin, new Vector3 (0, 2), Quaternion.identity);
		Object.Instantiate (Ball.gem, new Vector3 (0, 4), Quaternion.identity);
		// A coin scores 10 and a gem 500.
		Assert.Contains ("sound: getFortune\n[Game Play]\ntxtPoints: 000000010\n", Type ("hit GoldCoin"));
		Assert.Contains ("sound: getFortune\n[Game Play]\ntxtPoints: 000000510\n", Type ("hit Gem"));
		Object.Instantiate (Ball.goldCoin, new Vector3 (0, 2), Quaternion.identity);
		Object.Instantiate (Ball.gem, new Vector3 (0, 4), Quaternion.identity);
		// After 45 frames one coin is still there; 190 more remove it while the gem stays at 4.
		Type ("wait 0.9");
		Assert.Equal (1, Count ("GoldCoin"));
		Type ("wait 3.8");
		Assert.Equal (0, Count ("GoldCoin"));
		Assert.Equal (4, Height ("Gem"));
		// 150 frames later the gem has risen, and 450 more clear it.
		Type ("wait 3");
		Assert.True (Height ("Gem") > 4);
		Type ("wait 9");
		Assert.Equal (0, Count ("Gem"));
	}

	[Fact]
	public void TheStageFollowsTheScoreAndPicksTheFences () {
		Type ("click Play");
		// Each pair is a score and the stage it must give; 170 is still Stage1 and 171 is Stage2.
		var stages = new[] { (170, PlasmaController.Stage.Stage1), (171, PlasmaController.Stage.Stage2), (1001, PlasmaController.Stage.Stage3),
			(2001, PlasmaController.Stage.Stage4), (4001, PlasmaController.Stage.Stage5), (5001, PlasmaController.Stage.Stage6) };
		foreach (var (points, stage) in stages) {
			SetPoints (points);
			// One frame, in which the controller sets the stage from the score.
			Type ("wait 0.02");
			Assert.Equal (stage, PlasmaController.stage);
		}
		PlasmaController.stage = PlasmaController.Stage.Stage1;
		// Sixty draws miss a given one of the three kinds with odds of about (2/3)^60 ≈ 3e-11.
		var stage1 = Enumerable.Range (0, 60).Select (i => FenceManager.buildNextFence (10)).ToList ();
		Assert.Equal (new[] { "plasmaFenceA4", "plasmaFenceA5", "plasmaFenceB4" }, stage1.Select (f => f.name).Distinct ().OrderBy (n => n));
		Assert.All (stage1, f => Assert.Equal (Quaternion.identity, f.transform.rotation));
		PlasmaController.stage = PlasmaController.Stage.Stage5;
		Assert.All (Enumerable.Range (0, 20), i => Assert.Equal ("plasmaFenceC1", FenceManager.buildNextFence (10).name));
	}

	[Fact]
	public void DeathSavesTheRunAndEndsOnTheRightScreen () {
		// A first run that beats no level: a new best score.
		Type ("click Play", "tap", "tap");
		Pass ();
		Type ("hit Changer");
		// A wrong colour explodes the ball: its sprite is off and the score stays at 55.
		Assert.Contains ("sound: explosion\n[Game Play]\ntxtPoints: 000000055\nball: " + Ball.currentColor + " (exploded)", Type ("hit " + OtherColour ()));
		// Fifty frames later the run has ended on HighScore, with 55 as the best score so far.
		Assert.Contains ("[HighScore]\ntxtScore: 55\n", Type ("wait 1"));
		// The two taps give a jump count of 2, with one fence and no coins.
		Assert.Equal (new[] { 55, 1, 2, 0, 55, 1, 2, 55 }, new[] { "LastScore", "LastFenceCount", "LastJumpCount", "LastGoldCoinCount",
			"HighestScore", "HighestFenceCount", "HighestJumpCount", "LifeTimeScore" }.Select (PlayerPrefs.GetInt));
		// A worse run ends on QuickStat and adds to the lifetime totals.
		Type ("click PlayAgain");
		Pass ();
		// 50 is under the best of 55, so this run ends on QuickStat.
		Assert.Contains ("[QuickStat]\ntxtScore: 50\n", Type ("hit " + OtherColour (), "wait 1"));
		Assert.Equal (105, PlayerPrefs.GetInt ("LifeTimeScore"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LifeTimeFenceCount"));
		// Two coins and two fences meet two of Level2's objectives.
		Type ("click PlayAgain");
		Pass ();
		Type ("hit GoldCoin", "hit GoldCoin", "hit Changer");
		Pass ();
		Type ("hit Changer");
		Assert.Contains ("[NewLevel]\ntxtLevel: Level 2\n", Type ("hit " + OtherColour (), "wait 1"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		// 50 + 10 + 10 + 5 + 50 + 5 = 130: two passes, two coins and two changers.
		Assert.Equal (130, PlayerPrefs.GetInt ("HighestScore"));
	}

	[Fact]
	public void FiveIdleSecondsAfterAPassExplodeTheBall () {
		// Six idle seconds before the first tap don't explode the ball.
		Assert.DoesNotContain ("explosion", Type ("click Play", "wait 6", "tap"));
		Pass ();
		Assert.DoesNotContain ("explosion", Type ("wait 4.9"));
		string frame = "";
		// Up to five single frames past 4.9 s, so the explosion must come at about five seconds.
		for (int i = 0; i < 5 && !frame.Contains ("sound: explosion"); i++)
			frame = Type ("wait 0.02");
		Assert.Contains ("sound: explosion", frame);
		// A wrong fence touched as the idle ball explodes doesn't save the run twice.
		Type ("hit " + OtherColour ());
		Assert.Contains ("[HighScore]", Type ("wait 1"));
		// The run is saved once, so the lifetime total holds just its 50.
		Assert.Equal (50, PlayerPrefs.GetInt ("LifeTimeScore"));
	}

	[Fact]
	public void MoversTurnBackAtTheirBounds () {
		Type ("click Play");
		FenceManager fences = Find<FenceManager> ();
		// Copies at heights 20, 30, 40 and 50, clear of each other.
		Transform a4 = Object.Instantiate (fences.plasmaFenceA4, new Vector3 (0, 20), Quaternion.identity).transform;
		Transform dual = Object.Instantiate (fences.plasmaFenceDualA, new Vector3 (0, 30), Quaternion.identity).transform;
		Transform c1 = Object.Instantiate (fences.plasmaFenceC1, new Vector3 (0, 40), Quaternion.identity).transform;
		Transform changer = Object.Instantiate (Ball.changer, new Vector3 (0, 50), Quaternion.identity).transform;
		Transform a5 = Find<rotateFenceA5> ().transform;
		// After 140 frames the changer has risen by about 0.56.
		Type ("wait 2.8");
		Assert.Equal (50.56f, changer.position.y, 0.05f);
		Type ("wait 1.2");
		// C1's rotation z after 200 frames, the reference for the swing back.
		float swing = c1.rotation.z;
		Type ("wait 2");
		// The C1 fence swung up to 90 degrees and back; the changer is back down.
		Assert.InRange (c1.rotation.z, 0.1f, swing - 0.1f);
		Assert.Equal (50, changer.position.y, 0.05f);
		// After 6 s at 0.05 a frame, A4 went from 0 to 10 and half way back; so did the dual's first row.
		Assert.Equal (5, a4.position.x, 0.2f);
		Assert.Equal (5, dual.Find ("plasmaFenceA41").position.x, 0.2f);
		Type ("wait 2");
		Assert.Equal (10, a5.position.x, 0.2f);

		Open ("Menu");
		Transform background = Find<RotateBackground> ().transform;
		// 69 frames move the background to about 0.56, and 75 more bring it back to 0.
		Type ("wait 1.38");
		Assert.Equal (0.56f, background.position.x, 0.02f);
		Type ("wait 1.5");
		Assert.Equal (0, background.position.x, 0.05f);

		Open ("HowToPlay");
		Transform finger = Find<FingerManager> ().transform;
		// 19 frames grow the finger to 1.08, and 25 more take it back to 1.
		Type ("wait 0.38");
		Assert.Equal (1.08f, finger.localScale.x, 0.01f);
		Type ("wait 0.5");
		Assert.Equal (1, finger.localScale.x, 0.03f);
	}
}
