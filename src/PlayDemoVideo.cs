/*
 * Loads the "Game Play" scene when the public Play method is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayDemoVideo : MonoBehaviour {

	public void Play(){
		SceneManager.LoadScene ("Game Play");
	}
}
