/*
 * Base class for the xUnit tests. xUnit builds a new instance for each test, so its constructor
 * puts the static engine state back first. Its helpers then build tagged and wired objects, run
 * frames and read results.
 */
using System;
using System.IO;
using Game;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts each test in a fresh "Level1" with no saved settings, and builds the objects a level's
/// scene would hold, wired as the editor would.
/// </summary>
public class GameTest {

	/// <summary>
	/// Loading Level1 in single mode destroys every object a previous test left unkept, and
	/// DeleteAll drops saved settings. timeScale is reset because an ad test leaves it changed.
	/// </summary>
	public GameTest () {
		SceneManager.scenes = new [] { "Level1", "Level2", "Main Menu" };
		SceneManager.LoadScene ("Level1");
		PlayerPrefs.DeleteAll ();
		// Half-second frames keep the timing numbers round: two frames make one second.
		Time.unscaledDeltaTime = 0.5f;
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.WindowsPlayer;
		Input.axes.Clear ();
		Input.acceleration = Vector3.zero;
	}

	/// <summary>
	/// Each object is named after its tag and stands at height 0.
	/// </summary>
	protected static GameObject Make (string tag, float x = 0, float z = 0) {
		GameObject gameObject = new GameObject (tag);
		gameObject.tag = tag;
		gameObject.transform.position = new Vector3 (x, 0, z);
		gameObject.AddComponent<Collider> ();
		return gameObject;
	}

	protected static PlayerController Ball (bool packFin = false) {
		// The spawn point at x 2, z 3 is where the tests expect resets to put the ball.
		Make ("Spawn Point", 2, 3);
		GameObject ball = Make ("Player");
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<Renderer> ();
		ball.AddComponent<MeshFilter> ();
		PlayerController player = ball.AddComponent<PlayerController> ();
		player.speed = 10;
		player.PackFin = packFin;
		player.DestroyPickUp = ball.AddComponent<AudioSource> ();
		return player;
	}

	protected static InGameMenus Menus () {
		GameObject menus = Make ("Menus");
		InGameMenus inGameMenus = menus.AddComponent<InGameMenus> ();
		inGameMenus.PauseButton = Make ("Pause Button");
		inGameMenus.PauseMenu = Make ("Pause Menu");
		inGameMenus.PauseMenu.SetActive (false);
		inGameMenus.PlayButton = Make ("Play Button").AddComponent<Button> ();
		inGameMenus.NextLevel = Make ("Next Level Button").AddComponent<Button> ();
		inGameMenus.Packselect = Make ("Pack Select Button").AddComponent<Button> ();
		inGameMenus.timer = inGameMenus.AdScript = menus;
		menus.AddComponent<AdManager> ();
		menus.AddComponent<Timer> ();
		menus.AddComponent<LevelFuntions> ().timer = menus;
		return inGameMenus;
	}

	protected static void Frames (int count) {
		for (int frame = 0; frame < count; frame++) {
			Engine.Frame ();
		}
	}

	protected static Vector3 Velocity (PlayerController player) {
		return player.GetComponent<Rigidbody> ().velocity;
	}

	protected static float Best (string scene = "Level1") {
		return PlayerPrefs.GetFloat (scene + " Best Time", -1);
	}

	/// <summary>
	/// Console.Out is swapped for a StringWriter while the action runs and put back in finally,
	/// even if the action throws. This captures the stub's Debug.Log output.
	/// </summary>
	protected static string Log (Action action) {
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ();
	}
}
