/*
 * Shows the objectives for the level after the one saved under Level. It asks Level for the next
 * id, reads the PlayerPrefs value matching each objective's type and life, and fills three fixed
 * heading, text and bar slots. The lookup mirrors the one in Level.nextLevelEligibilityCheck, so
 * the progress shown agrees with the eligibility test only while both use the same keys.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ObjectivesController : MonoBehaviour {

	// GUI Elements
	public Text txtLevel;
	public Text txtObj1Heading;
	public Text txtObj1Text;
	public Text txtObj2Heading;
	public Text txtObj2Text;
	public Text txtObj3Heading;
	public Text txtObj3Text;
	public Image imgObj1Done;
	public Image imgObj2Done;
	public Image imgObj3Done;

	// Use this for initialization
	void Start () {

		int[] done = new int[3];

		Level level = new Level ();
		// getNextLevelId never returns Level0 or Level1, so every objective shown here has a
		// Target above 0.
		Level.Id nextLevelId = level.getNextLevelId (PlayerPrefs.GetInt ("Level"));
		txtLevel.text = level.getLevelTitle (nextLevelId);

		Objective[] objs = level.getObjective (nextLevelId);

		for (int i = 0; i < 3; i++) {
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
				// Unlisted Type and Life pairs fall back to the best single-game score, as in
				// Level.
				done [i] = PlayerPrefs.GetInt ("HighestScore");
			}

		}

		//Set text properties for Objective Texts and Objective Icon sizes
		txtObj1Heading.text = objs [0].Title;
		// Slot order follows the array: index 0 is the Point objective, 1 is Coin and 2 is Fence.
		setObjText (done [0], objs [0].Target, txtObj1Text);
		setObjDoneBar (done [0], objs [0].Target, imgObj1Done);

		txtObj2Heading.text = objs [1].Title;
		setObjText (done [1], objs [1].Target, txtObj2Text);
		setObjDoneBar (done [1], objs [1].Target, imgObj2Done);

		txtObj3Heading.text = objs [2].Title;
		setObjText (done [2], objs [2].Target, txtObj3Text);
		setObjDoneBar (done [2], objs [2].Target, imgObj3Done);
	}

	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape)) {
			SceneManager.LoadScene ("Game Play");
		}

	}

	// Setting Objective Texts
	private void setObjText(int done, int target,Text objText ){

		if (done >= target) {
			objText.text = "Achieved";
		} else {
			// For example, done 3 and target 5 shows (3/5); reaching 5 or more shows Achieved
			// instead.
			objText.text = "(" + done + "/" + target + ")";
		}
	}

	// Setting Objective Icon sizes
	private void setObjDoneBar(int done, int target, Image bar){

		// The cast forces float division, so 3 of 5 gives 0.6 rather than an integer 0; the bar's
		// x scale is clamped at 1 once the target is met.
		float now = (float)done / target;

		if (now >= 1)
			bar.rectTransform.localScale = new Vector3 (1f, 1f, 1f);
		else
			bar.rectTransform.localScale = new Vector3 (now, 1f, 1f);

	}

	//On Start Game Button Pressed

	public void Play() {
		SceneManager.LoadScene ("Game Play");
	}


}
