using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game: builds the scenes, runs the frames, and turns typed commands
/// into the player's taps, buttons and touches.
/// </summary>
public class Host {

	/// <summary>
	/// Starts at Menu.
	/// </summary>
	public Host () {
		Application.hasQuit = false;
		SceneManager.sceneNames = Scenes.names;
		SceneManager.sceneBuilder = Scenes.Build;
		SceneManager.LoadScene ("Menu");
		Step ();
	}

	static void Main () {
		Host host = new Host ();
		Console.Write (host.Screen ());
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null)
			host.Do (line);
	}

	/// <summary>
	/// One frame; after a scene load, one more, in which the new scene starts.
	/// </summary>
	void Step (bool tap = false, bool back = false) {
		if (Engine.Frame (tap, back))
			Engine.Frame ();
	}

	/// <summary>
	/// Carries out one typed command, then prints the screen.
	/// </summary>
	public void Do (string line) {
		string[] words = line.Trim ().Split (' ', 2);
		string argument = words.Length > 1 ? words [1] : "";
		if (words [0] == "tap") {
			Step (tap: true);
		} else if (words [0] == "back") {
			Step (back: true);
		} else if (words [0] == "click") {
			if (Scenes.controller?.GetType ().GetMethod (argument, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) == null) {
				Console.WriteLine ("no button " + argument + " here");
				return;
			}
			Engine.Call (Scenes.controller, argument);
			Step ();
		} else if (words [0] == "hit") {
			if (!Hit (argument)) {
				Console.WriteLine ("nothing tagged " + argument + " to hit here");
				return;
			}
			Step ();
		} else if (words [0] == "wait" && float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			for (int i = 0; i < Math.Round (seconds / Time.deltaTime) && !Application.hasQuit; i++)
				Step ();
		} else {
			Console.WriteLine ("unknown command: " + line);
			return;
		}
		Console.Write (Screen ());
	}

	/// <summary>
	/// The ball touches the nearest live object tagged so above it, else the nearest below.
	/// </summary>
	bool Hit (string tag) {
		GameObject ball = GameObject.FindGameObjectWithTag ("PlasmaMain");
		if (ball == null)
			return false;
		float y = ball.transform.position.y;
		GameObject target = Engine.objects
			.Where (o => o.tag == tag && o != ball && o.GetComponent<Collider2D> () != null)
			.OrderBy (o => o.transform.position.y < y)
			.ThenBy (o => Math.Abs (o.transform.position.y - y))
			.FirstOrDefault ();
		if (target == null)
			return false;
		ball.transform.position = new Vector3 (ball.transform.position.x, target.transform.position.y);
		ball.SendMessage ("OnTriggerEnter2D", target.GetComponent<Collider2D> ());
		target.SendMessage ("OnTriggerEnter2D", ball.GetComponent<Collider2D> ());
		return true;
	}

	/// <summary>
	/// The scene's name, its Texts and Images' x scales, and in Game Play the ball and each live
	/// tagged object with its height.
	/// </summary>
	public string Screen () {
		StringBuilder screen = new StringBuilder ("[" + SceneManager.GetActiveScene ().name + "]\n");
		foreach (Text text in Engine.objects.Select (o => o.GetComponent<Text> ()).Where (t => t != null))
			screen.AppendLine (text.gameObject.name + ": " + text.text);
		foreach (Image image in Engine.objects.Select (o => o.GetComponent<Image> ()).Where (i => i != null))
			screen.AppendLine (image.gameObject.name + ": x scale " + Height (image.rectTransform.localScale.x));
		GameObject ball = GameObject.FindGameObjectWithTag ("PlasmaMain");
		if (ball != null) {
			SpriteRenderer sprite = ball.GetComponent<SpriteRenderer> ();
			string color = Scenes.colors.FirstOrDefault (c => c.Value.Equals (sprite.color)).Key;
			screen.AppendLine ("ball: " + color + (sprite.enabled ? "" : " (exploded)") + " at " + Height (ball.transform.position.y));
			foreach (GameObject tagged in Engine.objects.Where (o => o.tag != "Untagged" && o != ball))
				screen.AppendLine (tagged.tag + " at " + Height (tagged.transform.position.y));
		}
		return screen.ToString ();
	}

	static string Height (float value) {
		return value.ToString ("0.00", CultureInfo.InvariantCulture);
	}
}
