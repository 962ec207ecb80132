using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the score of the last game.
/// </summary>
public class HighScoreManager : MonoBehaviour {

	public Text txtScore;

	// Use this for initialization
	void Start () {
	
		// Reads 0 if no game has stored "LastScore" yet.
		txtScore.text = PlayerPrefs.GetInt ("LastScore").ToString("N0");

	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown(KeyCode.Escape)) {
			SceneManager.LoadScene("Game Play");
		}
	}

	public void PlayAgain() {
		SceneManager.LoadScene ("Game Play");
	}
}
