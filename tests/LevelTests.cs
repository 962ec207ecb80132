/*
 * Tests Level's unlock check and its next-level and title lookups against stored PlayerPrefs
 * counters. Each test gets a fresh Level and the empty prefs file that Play sets up, so only the
 * keys a test sets count.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play {

	Level level = new Level ();

	[Fact]
	public void TwoOfThreeObjectivesUnlockTheLevel () {
		// Level3: a best of 700 points, 8 coins and 5 fences in one game.
		PlayerPrefs.SetInt ("HighestScore", 700);
		PlayerPrefs.SetInt ("HighestGoldCoinCount", 7);
		// 700 points meets the score goal, but 7 coins is one short of 8, so only one objective
		// holds.
		Assert.False (level.nextLevelEligibilityCheck (Level.Id.Level3));
		PlayerPrefs.SetInt ("HighestFenceCount", 5);
		// Five fences makes a second objective, enough to unlock.
		Assert.True (level.nextLevelEligibilityCheck (Level.Id.Level3));
	}

	[Fact]
	public void EachObjectiveReadsTheCounterItNames () {
		// Level4: 2500 lifetime points, 15 coins in one game, 10 lifetime fences.
		PlayerPrefs.SetInt ("HighestScore", 2500);
		PlayerPrefs.SetInt ("HighestFenceCount", 10);
		PlayerPrefs.SetInt ("LifeTimeGoldCoinCount", 15);
		// The single-game Highest keys do not count for lifetime goals, so 15 lifetime coins is
		// the only objective met.
		Assert.False (level.nextLevelEligibilityCheck (Level.Id.Level4));
		PlayerPrefs.SetInt ("LifeTimeScore", 2500);
		PlayerPrefs.SetInt ("LifeTimeFenceCount", 10);
		Assert.True (level.nextLevelEligibilityCheck (Level.Id.Level4));
		// Level5: 30 lifetime coins and 20 lifetime fences.
		Assert.False (level.nextLevelEligibilityCheck (Level.Id.Level5));
		PlayerPrefs.SetInt ("LifeTimeGoldCoinCount", 30);
		PlayerPrefs.SetInt ("LifeTimeFenceCount", 20);
		Assert.True (level.nextLevelEligibilityCheck (Level.Id.Level5));
	}

	[Fact]
	public void NextLevelsAndTitlesFallToTheirDefaults () {
		// Ids 1 to 19 map to the following level, while 0 and 20 fall back to Level2.
		Assert.Equal (Level.Id.Level2, level.getNextLevelId (1));
		Assert.Equal (Level.Id.Level20, level.getNextLevelId (19));
		Assert.Equal (Level.Id.Level2, level.getNextLevelId (0));
		Assert.Equal (Level.Id.Level2, level.getNextLevelId (20));
		Assert.Equal ("Level 20", level.getLevelTitle (Level.Id.Level20));
		// Level0 and an unnamed id such as 21 both get the title of level 1.
		Assert.Equal ("Level 1", level.getLevelTitle (Level.Id.Level0));
		Assert.Equal ("Level 1", level.getLevelTitle ((Level.Id)21));
	}
}
