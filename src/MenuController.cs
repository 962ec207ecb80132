/*
 * Routes the main menu buttons: each public method loads one scene by name or opens a store page,
 * and Update quits the application when Escape is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour {


	// Use this for initialization
	void Start () {

	}



	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape)) {
			// On Android the Escape key is the back button, so back on this screen exits.
			Application.Quit();
		}
	}

	public void Play() {
		SceneManager.LoadScene ("Game Play");
	}

	public void HowTo() {
		SceneManager.LoadScene ("HowToPlay");
	}

	public void Stat() {
		SceneManager.LoadScene ("FullStat");
	}

	public void Objectives() {
		SceneManager.LoadScene ("Objectives");
	}

	public void Avatar() {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.avatar");
	}

	public void MoreGames() {
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}

}
