using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the host at Menu with empty PlayerPrefs, and types commands as the player would.
/// </summary>
public abstract class Play {

	protected StringWriter output = new StringWriter ();
	protected Host host;

	protected Play () {
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.GetTempFileName ());
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Console.SetOut (output);
		host = new Host ();
	}

	/// <summary>
	/// Types the commands and gives all that they printed.
	/// </summary>
	protected string Type (params string[] commands) {
		output.GetStringBuilder ().Clear ();
		foreach (string command in commands)
			host.Do (command);
		return output.ToString ();
	}

	protected string Open (string scene) {
		SceneManager.LoadScene (scene);
		return Type ("wait 0.02");
	}

	protected static T Find<T> () where T : Component {
		return Engine.objects.Select (o => o.GetComponent<T> ()).First (c => c != null);
	}

	protected static PlasmaController Ball {
		get { return Find<PlasmaController> (); }
	}

	/// <summary>
	/// The ball touches the fence part of its own colour.
	/// </summary>
	protected string Pass () {
		return Type ("hit " + Ball.currentColor);
	}
}
