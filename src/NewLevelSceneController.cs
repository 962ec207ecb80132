/*
 * Shows the title of the level saved under Level, with buttons and Escape leading to gameplay or
 * the objectives screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NewLevelSceneController : MonoBehaviour {

	public Text txtLevel;



	// Use this for initialization
	void Start () {

		Level level = new Level ();
		// A stored 0 or a value above 20 shows Level 1.
		txtLevel.text = level.getLevelTitle ((Level.Id)(PlayerPrefs.GetInt ("Level")));
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape)) {
			SceneManager.LoadScene ("Game Play");
		}
	}

	public void PlayAgain() {
		SceneManager.LoadScene ("Game Play");
	}

	public void Objectives() {
		SceneManager.LoadScene ("Objectives");
	}
}
