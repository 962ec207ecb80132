/*
 * Holds the fixed level table: the Id enum numbers the levels, getLevelTitle turns an Id into
 * display text, getObjective returns the three objectives for a level, and getNextLevelId maps a
 * stored level number to the level after it. nextLevelEligibilityCheck joins these with the saved
 * statistics, comparing each objective's target against the PlayerPrefs value matching its type
 * and life, and grants the next level when at least two of the three are met. The class keeps no
 * state, so the shown callers simply create a new instance each time.
 */
using UnityEngine;

public class Level {

	/// <summary>
	/// Level0 pins the numbering so each value equals its level number, which lets an int read from
	/// PlayerPrefs be cast straight to an Id or passed to getNextLevelId.
	/// </summary>
	public enum Id {

		Level0 = 0,
		Level1,
		Level2,
		Level3,
		Level4,
		Level5,
		Level6,
		Level7,
		Level8,
		Level9,
		Level10,
		Level11,
		Level12,
		Level13,
		Level14,
		Level15,
		Level16,
		Level17,
		Level18,
		Level19,
		Level20    
	}

	/// <summary>
	/// Returns the title through a switch over every named level; Level0 and any cast value outside
	/// 1 to 20 fall to the default and read Level 1.
	/// </summary>
	public string getLevelTitle(Level.Id id) {

		string title;

		switch(id) {

		case Id.Level1: 
			title="Level 1";
			break;

		case Id.Level2: 
			title="Level 2";
			break;

		case Id.Level3: 
			title="Level 3";
			break;

		case Id.Level4: 
			title="Level 4";
			break;

		case Id.Level5: 
			title="Level 5";
			break;

		case Id.Level6: 
			title="Level 6";
			break;

		case Id.Level7: 
			title="Level 7";
			break;

		case Id.Level8: 
			title="Level 8";
			break;

		case Id.Level9: 
			title="Level 9";
			break;

		case Id.Level10: 
			title="Level 10";
			break;

		case Id.Level11: 
			title="Level 11";
			break;

		case Id.Level12: 
			title="Level 12";
			break;

		case Id.Level13: 
			title="Level 13";
			break;

		case Id.Level14: 
			title="Level 14";
			break;

		case Id.Level15: 
			title="Level 15";
			break;

		case Id.Level16: 
			title="Level 16";
			break;

		case Id.Level17: 
			title="Level 17";
			break;

		case Id.Level18: 
			title="Level 18";
			break;

		case Id.Level19: 
			title="Level 19";
			break;

		case Id.Level20: 
			title="Level 20";
			break;

		// For example (Level.Id)0 or (Level.Id)25 both reach here.
		default:
			title="Level 1";
			break;

		}

		return title;

	}

	/// <summary>
	/// Builds three new Objective objects on each call, fills them from the case for the given id
	/// and returns them in a fresh array of length three, so callers never share objectives between
	/// calls.
	/// </summary>
	public Objective[] getObjective(Level.Id id) {

		Objective obj1 = new Objective();
		Objective obj2 = new Objective();
		Objective obj3 = new Objective();

		switch(id) {

		// Level1 sets nothing, so its objectives keep a null Title and a Target of 0. Level0 and
		// ids outside the table match no case and return the same unset objectives.
		case Level.Id.Level1: 
			break;

		// Every filled level lists a Point objective first, a Coin objective second and a Fence
		// objective third, and no level uses Gem; only Life and Target vary, with Life choosing
		// whether the best single game or the running total is compared.
		case Level.Id.Level2: 
			obj1.Title="Scorer / Single Game";
			// Single targets are met by the best one-game value, so a HighestScore of 150 meets
			// this target of 150.
			obj1.Target=150;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Single;

			obj2.Title="Coin Collector / Single Game";
			obj2.Target=2;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Single;

			obj3.Title="Fence Passer / Single Game";
			obj3.Target=2;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Single;
			break;

		case Level.Id.Level3: 
			obj1.Title="Scorer / Single Game";
			obj1.Target=700;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Single;

			obj2.Title="Coin Collector / Single Game";
			obj2.Target=8;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Single;

			obj3.Title="Fence Passer / Single Game";
			obj3.Target=5;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Single;

			break;

		// Lifetime targets are compared with running totals and can be met over many games, while
		// Single targets must be reached within one game.
		case Level.Id.Level4: 
			obj1.Title="Scorer / Lifetime";
			obj1.Target=2500;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Lifetime;

			obj2.Title="Coin Collector / Single Game";
			obj2.Target=15;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Single;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=10;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;

		case Level.Id.Level5: 
			obj1.Title="Scorer / Single Game";
			obj1.Target=1500;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Single;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=30;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=20;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;

		case Level.Id.Level6: 
			obj1.Title="Scorer / Lifetime";
			obj1.Target=6000;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Lifetime;

			obj2.Title="Coin Collector / Single Game";
			obj2.Target=30;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Single;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=40;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;

		case Level.Id.Level7: 
			obj1.Title="Scorer / Single Game";
			obj1.Target=2500;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Single;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=60;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Single Game";
			obj3.Target=15;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Single;

			break;

		case Level.Id.Level8: 
			obj1.Title="Scorer / Single Game";
			obj1.Target=4000;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Single;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=80;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=70;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;

			break;

		case Level.Id.Level9: 
			obj1.Title="Scorer / Lifetime";
			// Lifetime point targets rise steeply from here, from 25000 at Level9 to 2000000 at
			// Level20, against the LifeTimeScore total.
			obj1.Target=25000;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Lifetime;

			obj2.Title="Coin Collector / Single Game";
			obj2.Target=40;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Single;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=120;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;

			break;

		case Level.Id.Level10: 
			obj1.Title="Scorer / Single Game";
			obj1.Target=6500;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Single;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=140;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=200;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;

		// From Level11 on all three objectives are Lifetime ones, so progress only accumulates.
		case Level.Id.Level11: 
			obj1.Title="Scorer / Lifetime";
			obj1.Target=50000;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Lifetime;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=200;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=220;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;

		case Level.Id.Level12: 
			obj1.Title="Scorer / Lifetime";
			obj1.Target=75000;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Lifetime;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=250;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=240;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;

		case Level.Id.Level13: 
			obj1.Title="Scorer / Lifetime";
			obj1.Target=100000;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Lifetime;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=300;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=260;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;

		case Level.Id.Level14: 
			obj1.Title="Scorer / Lifetime";
			obj1.Target=150000;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Lifetime;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=400;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=300;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;

		case Level.Id.Level15: 
			obj1.Title="Scorer / Lifetime";
			obj1.Target=200000;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Lifetime;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=500;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=350;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;

		case Level.Id.Level16: 
			obj1.Title="Scorer / Lifetime";
			obj1.Target=300000;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Lifetime;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=600;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=400;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;

		case Level.Id.Level17: 
			obj1.Title="Scorer / Lifetime";
			obj1.Target=400000;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Lifetime;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=900;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=600;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;

		case Level.Id.Level18: 
			obj1.Title="Scorer / Lifetime";
			obj1.Target=500000;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Lifetime;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=1100;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=800;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;

		case Level.Id.Level19: 
			obj1.Title="Scorer / Lifetime";
			obj1.Target=1000000;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Lifetime;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=1500;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=1200;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;

		case Level.Id.Level20: 
			obj1.Title="Scorer / Lifetime";
			obj1.Target=2000000;
			obj1.Type=ObjectiveType.Point;
			obj1.Life=ObjectiveLife.Lifetime;

			obj2.Title="Coin Collector / Lifetime";
			obj2.Target=4000;
			obj2.Type=ObjectiveType.Coin;
			obj2.Life=ObjectiveLife.Lifetime;

			obj3.Title="Fence Passer / Lifetime";
			obj3.Target=2500;
			obj3.Type=ObjectiveType.Fence;
			obj3.Life=ObjectiveLife.Lifetime;
			break;
		}

		//Adding the objectives to array and return them

		Objective[] objs = new Objective[3];
		// The order matters: nextLevelEligibilityCheck and the objectives screen pair indexes 0, 1
		// and 2 with fixed slots.
		objs[0] = obj1;
		objs[1] = obj2;
		objs[2] = obj3;

		return objs;

	}

	/// <summary>
	/// Takes a plain int rather than an Id and returns the level one higher for 1 to 19. Anything
	/// else, including 0, 20 and negatives, falls to the default Level2, so it never returns Level0
	/// or Level1, and Level20 is followed by Level2.
	/// </summary>
	public Level.Id getNextLevelId(int currentId){
		Level.Id nextLevel;
		switch (currentId) {

		case 1: 
			nextLevel=Level.Id.Level2;
			break;

		case 2: 
			nextLevel=Level.Id.Level3;
			break;

		case 3: 
			nextLevel=Level.Id.Level4;
			break;

		case 4: 
			nextLevel=Level.Id.Level5;
			break;

		case 5: 
			nextLevel=Level.Id.Level6;
			break;

		case 6: 
			nextLevel=Level.Id.Level7;
			break;

		case 7: 
			nextLevel=Level.Id.Level8;
			break;

		case 8: 
			nextLevel=Level.Id.Level9;
			break;

		case 9: 
			nextLevel=Level.Id.Level10;
			break;

		case 10: 
			nextLevel=Level.Id.Level11;
			break;

		case 11: 
			nextLevel=Level.Id.Level12;
			break;

		case 12: 
			nextLevel=Level.Id.Level13;
			break;

		case 13: 
			nextLevel=Level.Id.Level14;
			break;

		case 14: 
			nextLevel=Level.Id.Level15;
			break;

		case 15: 
			nextLevel=Level.Id.Level16;
			break;

		case 16: 
			nextLevel=Level.Id.Level17;
			break;

		case 17: 
			nextLevel=Level.Id.Level18;
			break;

		case 18: 
			nextLevel=Level.Id.Level19;
			break;

		case 19: 
			nextLevel=Level.Id.Level20;
			break;

		default:
			// This default also catches a stored Level of 0, the value GetInt returns before any
			// level has been saved.
			nextLevel=Level.Id.Level2;
			break;
		}

		return nextLevel;
	}

	//This Function checks if the player is eligible for next level
	//It returns true if the player meets at least 2 objectives of the given Level ID
	public bool nextLevelEligibilityCheck(Level.Id nextLevelId) {

		bool success = false;
		// check records, per index, whether that objective's target is met.
		bool[] check= new bool[3];
		// done holds the player's current value for each objective, indexed the same as objs.
		int[] done = new int[3];

		//Get objectives of given Level ID
		Objective[] objs = getObjective (nextLevelId);

		//Fetching status of objectives
		for (int i = 0; i < 3; i++) {
			// Each Type and Life pair selects one PlayerPrefs key: Single reads the best value
			// from one game and Lifetime reads the running total. Keys never saved read as 0.
			if (objs [i].Type == ObjectiveType.Point && objs[i].Life==ObjectiveLife.Single ) {
				done [i] = PlayerPrefs.GetInt ("HighestScore");
			} else if (objs [i].Type == ObjectiveType.Point && objs[i].Life==ObjectiveLife.Lifetime ) {
				done [i] = PlayerPrefs.GetInt ("LifeTimeScore");
			} else if (objs [i].Type == ObjectiveType.Coin && objs[i].Life==ObjectiveLife.Single ) {
				done [i] = PlayerPrefs.GetInt ("HighestGoldCoinCount");
			} else if (objs [i].Type == ObjectiveType.Coin && objs[i].Life==ObjectiveLife.Lifetime ) {
				done [i] = PlayerPrefs.GetInt ("LifeTimeGoldCoinCount");
			} else if (objs [i].Type == ObjectiveType.Fence && objs[i].Life==ObjectiveLife.Single ) {
				done [i] = PlayerPrefs.GetInt ("HighestFenceCount");
			} else if (objs [i].Type == ObjectiveType.Fence && objs[i].Life==ObjectiveLife.Lifetime ) {
				done [i] = PlayerPrefs.GetInt ("LifeTimeFenceCount");
			} else if (objs [i].Type == ObjectiveType.Gem && objs[i].Life==ObjectiveLife.Single ) {
				done [i] = PlayerPrefs.GetInt ("HighestGemCoinCount");
			} else if (objs [i].Type == ObjectiveType.Gem && objs[i].Life==ObjectiveLife.Lifetime ) {
				done [i] = PlayerPrefs.GetInt ("LifeTimeGemCount");
			} else {
				// Any Type and Life pair not listed above falls back to the best single-game
				// score.
				done [i] = PlayerPrefs.GetInt ("HighestScore");
			}

		}

		//Setting status of each objective (done or not)
		for (int j = 0; j < 3; j++) {
			// Reaching the target exactly counts as met, since the test is greater-or-equal.
			if (done [j] >= objs [j].Target) {
				check [j] = true;
			} else {
				check [j] = false;
			}
		}

		//checking if player is eligible for next level
		if (check[0] && check[1] || check[1] && check[2] || check[0] && check[2]) {
			// At least two of the three must be met. For Level2, with HighestScore 200,
			// HighestGoldCoinCount 1 and HighestFenceCount 3, the checks are true, false, true, so
			// the pair check[0] and check[2] passes.
			success = true;
		}

		// Levels with unset objectives, such as Level1, pass whenever the stored values are not
		// negative, because every Target is 0.
		return success;


	}
}
