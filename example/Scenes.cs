/*
 * Builds each scene's objects in code when SceneManager hands a name to Build. Engine.Frame does
 * that only after killing every object of the old scene, so each build starts from an empty
 * Engine.objects. Build also sets controller, whose public methods Host's click command calls by
 * name. Screen fills a controller's Text and Image fields by reflection, and GamePlay wires the
 * ball's controller with colours, sounds and prefabs. Prefabs are taken out of Engine.objects, so
 * they run no frames until Object.Instantiate copies them into the scene.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's scene table: builds each scene's objects in code, in build order. Art is left out.
/// </summary>
public static class Scenes {

	/// <summary>
	/// This is the build order: LoadScene(int) indexes this array, and the active scene's
	/// buildIndex comes from Array.IndexOf on it.
	/// </summary>
	public static readonly string[] names = { "Menu", "Game Play", "HowToPlay", "FullStat", "Objectives", "NewLevel", "HighScore", "QuickStat", "DemoVideo" };
	/// <summary>
	/// The ball's five colours, under the tags of the fence parts.
	/// </summary>
	public static readonly Dictionary<string, Color> colors = new Dictionary<string, Color> {
		{ "Green", new Color (0, 1, 0) },
		{ "Red", new Color (1, 0, 0) },
		{ "Blue", new Color (0, 0, 1) },
		{ "Pink", new Color (1, 0.4f, 0.7f) },
		{ "Yellow", new Color (1, 1, 0) }
	};
	/// <summary>
	/// The script whose public methods are the scene's buttons.
	/// </summary>
	public static MonoBehaviour controller;

	public static void Build (string name) {
		// Reset first so that a scene which sets none, such as Game Play, leaves click with no
		// target; Host then prints "no button" instead of calling the old scene's killed
		// controller.
		controller = null;
		switch (name) {
		case "Menu":
			controller = Add<MenuController> ("MenuController");
			Add<RotateBackground> ("background");
			Add<test> ("banner");
			break;
		case "Game Play":
			GamePlay ();
			break;
		case "HowToPlay":
			Add<FingerManager> ("finger");
			controller = Add<PlayDemoVideo> ("PlayDemoVideo");
			break;
		case "FullStat":
			controller = Screen<FullStat> ();
			break;
		case "Objectives":
			controller = Screen<ObjectivesController> ();
			break;
		case "NewLevel":
			controller = Screen<NewLevelSceneController> ();
			break;
		case "HighScore":
			controller = Screen<HighScoreManager> ();
			break;
		case "QuickStat":
			controller = Screen<QuickStat> ();
			break;
		case "DemoVideo":
			// A bare object named video that holds only its Transform, made before the controller.
			new GameObject ("video");
			controller = Add<PlayDemoVideo> ("PlayDemoVideo");
			break;
		}
	}

	/// <summary>
	/// The new object joins Engine.objects at once; the default tag "Untagged" keeps it out of the
	/// tagged lines that Host's screen prints.
	/// </summary>
	static T Add<T> (string name, string tag = "Untagged") where T : Component, new() {
		return new GameObject (name) { tag = tag }.AddComponent<T> ();
	}

	/// <summary>
	/// The controller, with each Text and Image field filled by an object named as the field.
	/// </summary>
	static T Screen<T> () where T : MonoBehaviour, new() {
		T screen = Add<T> (typeof(T).Name);
		// GetFields with no flags gives the public fields. Each Text field gets its own object
		// named as the field, so the screen prints lines such as "txtScore: 55", Texts before
		// Images.
		foreach (FieldInfo field in typeof(T).GetFields ().Where (f => f.FieldType == typeof(Text)))
			field.SetValue (screen, Add<Text> (field.Name));
		foreach (FieldInfo field in typeof(T).GetFields ().Where (f => f.FieldType == typeof(Image)))
			field.SetValue (screen, Add<Image> (field.Name));
		return screen;
	}

	static void GamePlay () {
		// The PlasmaMain tag is what Host's hit and screen commands look the ball up by.
		PlasmaController plasma = Add<PlasmaController> ("ball", "PlasmaMain");
		GameObject ball = plasma.gameObject;
		// With a Rigidbody2D, each Engine frame takes 9.81 × 0.02 ≈ 0.196 from the ball's y
		// velocity.
		ball.AddComponent<Rigidbody2D> ();
		plasma.sr = ball.AddComponent<SpriteRenderer> ();
		// Taken from the table, so the screen can turn the sprite's colour back into its name by
		// comparing values.
		plasma.colorGreen = colors ["Green"];
		plasma.colorRed = colors ["Red"];
		plasma.colorBlue = colors ["Blue"];
		plasma.colorPink = colors ["Pink"];
		plasma.colorYellow = colors ["Yellow"];
		plasma.txtPoints = Add<Text> ("txtPoints");
		plasma.pass = new AudioClip { name = "pass" };
		plasma.explosion = new AudioClip { name = "explosion" };
		plasma.getFortune = new AudioClip { name = "getFortune" };
		// The changer, coin and gem leave Engine.objects as prefabs, so they get no Start or
		// Update and can't be hit until a copy is instantiated.
		plasma.changer = Engine.Prefab (Add<moveChanger> ("changer", "Changer").gameObject);
		plasma.goldCoin = Engine.Prefab (Add<coinManager> ("goldCoin", "GoldCoin").gameObject);
		plasma.gem = Engine.Prefab (Add<gemManager> ("gem", "Gem").gameObject);
		plasma.deathParticle = Engine.Prefab (new GameObject ("deathParticle"));
		// Hit only picks objects with a Collider2D; Instantiate recreates every component type, so
		// copies of these carry one too.
		foreach (GameObject touchable in new[] { ball, plasma.changer, plasma.goldCoin, plasma.gem })
			touchable.AddComponent<Collider2D> ();

		FenceManager fences = Add<FenceManager> ("FenceManager");
		rotateFenceA4 a4 = Add<rotateFenceA4> ("plasmaFenceA4");
		a4.sideMoveSpeed = 0.05f;
		fences.plasmaFenceA4 = Fence (a4.gameObject);
		rotateFenceA5 a5 = Add<rotateFenceA5> ("plasmaFenceA5");
		a5.sideMoveSpeed = 0.05f;
		fences.plasmaFenceA5 = Fence (a5.gameObject);
		fences.plasmaFenceB4 = Fence (new GameObject ("plasmaFenceB4"));
		GameObject c1 = Add<RotateFenceC1> ("plasmaFenceC1").gameObject;
		// Parented before Fence runs, so Prefab's walk over the children takes the collider out of
		// the scene along with the fence.
		Add<Collider2D> ("C1Collider", "C1Collider").transform.parent = c1.transform;
		fences.plasmaFenceC1 = Fence (c1);
		rotateFenceDualA dual = Add<rotateFenceDualA> ("plasmaFenceDualA", "Dual");
		dual.sideMoveSpeed1 = 0.05f;
		dual.sideMoveSpeed2 = 0.07f;
		// Each row is a full five-part fence that is already a prefab; the second Prefab walk over
		// the dual finds nothing left to remove.
		Fence (new GameObject ("plasmaFenceA41")).transform.parent = dual.transform;
		Fence (new GameObject ("plasmaFenceA42")).transform.parent = dual.transform;
		fences.plasmaFenceDualA = Engine.Prefab (dual.gameObject);

		Add<FollowPlayer> ("camera").player = ball.transform;
		// Set after Add, so the base sits at y = -3; it stays live and can be the target of "hit
		// Base".
		Add<Collider2D> ("base", "Base").transform.position = new Vector3 (0, -3);
	}

	/// <summary>
	/// A fence prefab: five parts tagged by the colours, side by side.
	/// </summary>
	static GameObject Fence (GameObject fence) {
		// Parts go at x = -4, -2, 0, 2 and 4 in the table's key order. Positions are set before
		// parenting, and a new fence sits at the origin, so they also read as offsets.
		int x = -4;
		foreach (string color in colors.Keys) {
			Component part = Add<Collider2D> (color, color);
			part.transform.position = new Vector3 (x, 0);
			part.transform.parent = fence.transform;
			x += 2;
		}
		return Engine.Prefab (fence);
	}
}
