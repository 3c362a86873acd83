/*
 * Runs a scripted play-through of the game against the stubbed engine and prints what happened
 * after each step. It sets the engine's globals and builds the Boot scene. It then steps frames
 * while moving the intro video on, until a script loads another scene, and flips the music
 * setting. Next it builds Level1's objects by hand, wiring each public field, and drives them with
 * axis values, runs of frames and Touch and Leave calls. Each object has to exist before the
 * Engine.Frame that follows it, since that frame is where its behaviours get Awake and Start.
 */
using System;
using System.Reflection;
using Game;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Plays the engine's part: builds the objects each scene would hold, wires their fields as the
/// editor would, runs the frames and reports the triggers. Lines starting with "> " tell what the
/// game's classes did; the others are the game's own log.
/// </summary>
class Program {

	static void Main () {

		// Build order matters: a scene's buildIndex is its place in this array, LoadScene by index
		// reads it, and a name that is not listed gets -1.
		SceneManager.scenes = new [] { "Boot", "Main Menu", "Level1", "Level2" };
		// WindowsPlayer is one of the desktop platforms that the tests steer with the Horizontal
		// and Vertical axes, so the axis values set below move the ball.
		Application.platform = RuntimePlatform.WindowsPlayer;
		// While timeScale stays 1 each frame is 0.02 s, so Frames (25) is half a second and Frames
		// (50) is a whole one.
		Time.unscaledDeltaTime = 0.02f;
		// A fixed seed makes Random.Range give the same numbers on every run, so the ad rolls
		// below print the same each time.
		UnityEngine.Random.InitState (7);

		// A single-mode load makes "Boot" the active scene, which the loop below waits to see
		// change, and destroys every object that is not kept.
		SceneManager.LoadScene ("Boot");
		GameObject music = Make ("Music", "Audio Music");
		AudioSource musicSource = music.AddComponent<AudioSource> ();
		music.AddComponent<BGSoundScript> ();
		music.AddComponent<BGSoundVolume> ();
		Boot boot = Make ("Boot", "Untagged").AddComponent<Boot> ();
		boot.videoPlayer = Make ("Intro Video", "Untagged").AddComponent<VideoPlayer> ();
		boot.LoadingScren = Make ("Loading Screen", "Untagged");
		// The loading screen starts hidden; the tests expect it to be shown when the menu loads.
		boot.LoadingScren.SetActive (false);
		// Setting Music before the first frame lets the print below show whether the boot wiped
		// it: GetInt's default of -1 appears only once the key is gone.
		PlayerPrefs.SetInt ("Music", 1);
		// Each pass moves the video on one frame and then runs an engine frame. The tests expect
		// the switch to "Main Menu" at video frame 105, so the loop ends after 105 passes.
		while (SceneManager.GetActiveScene ().name == "Boot") {
			boot.videoPlayer.frame++;
			Engine.Frame ();
		}
		Print ("Intro video at frame " + boot.videoPlayer.frame + ": loading screen on " + boot.LoadingScren.activeSelf + ", scene \"" + SceneManager.GetActiveScene ().name + "\" loaded");
		// Count sees only active objects still in the scene list, so a music object that was not
		// kept is gone after the load.
		Print ("Settings wiped on first launch: Music " + PlayerPrefs.GetInt ("Music", -1) + "; music objects " + Count ("Audio Music") + "; screen sleep timeout " + Screen.sleepTimeout);
		PlayerPrefs.SetInt ("Music", 1);
		// A frame after each change lets the volume script read the setting; per the tests, 1
		// mutes and 0 unmutes.
		Engine.Frame ();
		Print ("Music 1: muted " + musicSource.mute);
		PlayerPrefs.SetInt ("Music", 0);
		Engine.Frame ();
		Print ("Music 0: muted " + musicSource.mute);

		// The main menu's skin and level buttons are not among the scripts: the host picks both.
		PlayerPrefs.SetInt ("Player Pref Player", 22);
		// This single-mode load destroys what the Boot stage built unless it was kept, as the
		// tests show the music object to be.
		SceneManager.LoadScene ("Level1");
		GameObject ball = Make ("Ball", "Player");
		Rigidbody body = ball.AddComponent<Rigidbody> ();
		Renderer ballRenderer = ball.AddComponent<Renderer> ();
		ball.AddComponent<MeshFilter> ();
		PlayerController player = ball.AddComponent<PlayerController> ();
		player.speed = 10;
		player.DestroyPickUp = ball.AddComponent<AudioSource> ();
		player.shader = new Shader { name = "Standard" };
		player.color = new Color (0.2f, 0.4f, 1);
		player.AballColor = new Color (1, 0.3f, 0.3f);
		// Each public field of PlayerController whose type is exactly Texture or Mesh gets a
		// placeholder named after the field, so the print after the first frame names the field
		// the saved skin picked.
		foreach (FieldInfo field in typeof (PlayerController).GetFields ()) {
			// Blank placeholders stand for the skins' art.
			if (field.FieldType == typeof (Texture)) {
				field.SetValue (player, new Texture { name = field.Name });
			}
			if (field.FieldType == typeof (Mesh)) {
				field.SetValue (player, new Mesh { name = field.Name });
			}
		}
		// Resets put the ball back on this spawn point; Make gives every object a height of 0.5.
		Make ("Spawn Point", "Spawn Point", 0, 0);
		GameObject[] pickups = { Make ("Pick Up 1", "Pick Up", 5, 0), Make ("Pick Up 2", "Pick Up", -5, 0), Make ("Pick Up 3", "Pick Up", 0, 5) };
		// Only the third pickup spins; the tests expect 15, 30 and 45 degrees a second.
		pickups[2].AddComponent<Rotator> ();
		GameObject reset = Make ("Reset", "Reset", 3, -3);
		GameObject hardReset = Make ("Hard Reset", "HardReset", -3, -3);
		GameObject outOfGame = Make ("Out Of Game", "OutOfGame", 0, -20);
		GameObject pad1 = Make ("Teleport Pad 1", "Teleport Pad 1", -6, 6);
		GameObject pad2 = Make ("Teleport Pad 2", "Teleport Pad 2", 6, 6);
		GameObject padA = Make ("Teleport Pad A", "Teleport Pad A", -6, -6);
		GameObject padB = Make ("Teleport Pad B", "Teleport Pad B", 6, -6);

		GameObject funalEnter = Make ("Funal Enter", "Untagged", 0, 10);
		GameObject funalExit = Make ("Funal Exit", "Untagged", 0, 16);
		FunalEnter enter = funalEnter.AddComponent<FunalEnter> ();
		FunalExit exit = funalExit.AddComponent<FunalExit> ();
		// Both ends of the funnel share one ball, one pair of blockers and both trigger objects,
		// and both point up.
		enter.PlayerScript = exit.PlayerScript = ball;
		enter.Blocker1 = exit.Blocker1 = Make ("Blocker 1", "Untagged", -1, 12);
		enter.Blocker2 = exit.Blocker2 = Make ("Blocker 2", "Untagged", 1, 12);
		enter.Enter = exit.Enter = funalEnter;
		enter.Exit = exit.Exit = funalExit;
		enter.Direction = FunalEnter.Directions.Up;
		exit.Direction = FunalExit.Directions.Up;

		GameObject wall = Make ("Glass Wall", "GlassWall", 8, 8);
		wall.AddComponent<Renderer> ();
		Glass glass = wall.AddComponent<Glass> ();
		glass.color = new Color (0, 1, 1, 0.5f);
		glass.PickUp = Make ("Glass Pick Up", "Untagged", 8, 4);
		glass.PickUp.AddComponent<Renderer> ();
		glass.PickUp.AddComponent<GlassPickup> ().GlassCode = wall;

		// The mower's forward starts as +z, and a speed of 2 moves it 2 units a second along it.
		LawnMower mower = Make ("Lawn Mower", "Untagged", -8, -8).AddComponent<LawnMower> ();
		mower.MovementSpeed = 2;
		CameraController view = Make ("Main Camera", "MainCamera").AddComponent<CameraController> ();
		view.player = ball;
		// With Follow at 1, the tests expect the camera to stand over the ball at height 20.
		view.Follow = 1;

		GameObject menus = Make ("Menus", "Untagged");
		InGameMenus inGameMenus = menus.AddComponent<InGameMenus> ();
		inGameMenus.PauseButton = Make ("Pause Button", "Untagged");
		inGameMenus.PauseMenu = Make ("Pause Menu", "Untagged");
		inGameMenus.PauseMenu.SetActive (false);
		inGameMenus.PlayButton = Make ("Play Button", "Untagged").AddComponent<Button> ();
		inGameMenus.NextLevel = Make ("Next Level Button", "Untagged").AddComponent<Button> ();
		inGameMenus.Packselect = Make ("Pack Select Button", "Untagged").AddComponent<Button> ();
		// Both fields point at the menus object itself, which gets the AdManager and Timer added
		// below.
		inGameMenus.timer = inGameMenus.AdScript = menus;
		AdManager ads = menus.AddComponent<AdManager> ();
		menus.AddComponent<Timer> ();
		LevelFuntions level = menus.AddComponent<LevelFuntions> ();
		level.timer = menus;
		menus.AddComponent<InGamePauseMenu> ().Player = body;

		// This first Level1 frame runs Awake and Start for every behaviour built since the load;
		// GetSceneAt (1) in the print exists only if a script added a scene during it.
		Engine.Frame ();
		Print ("Level1 started with \"" + SceneManager.GetSceneAt (1).name + "\" added; " + Count ("Pick Up") + " pickups; skin " + ballRenderer.material.mainTexture.name + ", mesh " + ball.GetComponent<MeshFilter> ().mesh.name + ", colour " + ballRenderer.material.color);
		Print ("Glass wall colour " + wall.GetComponent<Renderer> ().material.color + ", its pickup " + glass.PickUp.GetComponent<Renderer> ().material.color);

		Input.axes["Horizontal"] = 1;
		Frames (25);
		Input.axes["Horizontal"] = 0;
		Print ("Rolled right for half a second: ball " + body.position + ", camera " + view.transform.position);
		Print ("Spinning pickup turned " + pickups[2].transform.eulerAngles + "; lawn mower at " + mower.transform.position);

		Engine.Touch (ball, pickups[0]);
		Print ("Pickup taken: " + Count ("Pick Up") + " left, sound playing " + player.DestroyPickUp.isPlaying + ", picked up in all " + PlayerPrefs.GetInt ("Total amount of pick ups picked up"));
		Engine.Touch (ball, hardReset);
		Print ("Hard reset pad: " + Count ("Pick Up") + " pickups back, hard resets " + PlayerPrefs.GetInt ("Total amount of times being hard reset"));
		Engine.Touch (ball, reset);
		Print ("Reset pad: ball " + body.position + ", velocity " + body.velocity + ", resets " + PlayerPrefs.GetInt ("Total amount of times being reset"));

		// Per the tests, pad 1 moves the ball onto pad 2, and the arrival pad ignores the ball
		// until Leave reports that it has gone, hence the Leave calls between touches.
		Engine.Touch (ball, pad1);
		Print ("Teleport pad 1: ball " + body.position);
		Engine.Leave (ball, pad1);
		Engine.Touch (ball, pad2);
		Print ("Arrived on pad 2, not sent back: ball " + body.position);
		Engine.Leave (ball, pad2);
		Engine.Touch (ball, pad2);
		Print ("Pad 2 again after leaving it: ball " + body.position);
		Engine.Leave (ball, pad2);
		Engine.Touch (ball, padA);
		Print ("Teleport pad A: ball " + body.position + ", teleports " + PlayerPrefs.GetInt ("Total amount of times being teleported"));

		Engine.Touch (ball, funalEnter);
		Input.axes["Horizontal"] = 1;
		Frames (10);
		Print ("In the up vent, right arrow held: blockers on " + enter.Blocker1.activeSelf + ", exit trigger on " + funalExit.activeSelf + ", enter trigger on " + funalEnter.activeSelf + ", velocity " + body.velocity);
		Engine.Touch (ball, funalExit);
		Print ("Out of the vent: blockers on " + enter.Blocker1.activeSelf + ", enter trigger on " + funalEnter.activeSelf + ", velocity " + body.velocity);
		Engine.Frame ();
		Input.axes["Horizontal"] = 0;
		Print ("Steering back: velocity " + body.velocity);

		// Here the mower, not the ball, touches the pads; per the tests a glass wall leaves its
		// heading alone and a reset pad turns it round.
		Engine.Touch (mower.gameObject, wall);
		Print ("Lawn mower meets the glass wall: facing " + mower.transform.forward);
		Engine.Touch (mower.gameObject, reset);
		Print ("Lawn mower meets the reset pad: facing " + mower.transform.forward);
		Engine.Touch (ball, glass.PickUp);
		Print ("Glass pickup taken: wall on " + wall.activeSelf + ", pickup on " + glass.PickUp.activeSelf);

		Engine.Touch (ball, pickups[1]);
		Engine.Touch (ball, outOfGame);
		Print ("Out of the game: ball " + body.position + ", " + Count ("Pick Up") + " pickups back");

		level.ActivatePauseMenu ();
		level.PauseTime ();
		Frames (50);
		Print ("Paused for a second: ball shown " + ball.activeSelf);
		level.DeactivatePauseMenu ();
		level.StartTime ();
		Engine.Frame ();
		Print ("Resumed: ball shown " + ball.activeSelf);

		// Six rolls with a frame after each; because the seed is fixed, the printed time scales
		// repeat from run to run.
		for (int roll = 1; roll <= 6; roll++) {
			ads.ShowAnAdOnChans ();
			Print ("Ad roll " + roll + ": time scale " + Time.timeScale);
			Engine.Frame ();
		}
		Print ("After the ads: time scale " + Time.timeScale);

		// Touch skips pickups that are already inactive, so only those still out are taken, the
		// last of them ending the level.
		foreach (GameObject pickup in pickups) {
			Engine.Touch (ball, pickup);
		}
		Print ("Last pickup taken: End Of Level " + PlayerPrefs.GetFloat ("End Of Level") + ", next level flag " + PlayerPrefs.GetFloat ("Activat Next Level Button") + ", pack select flag " + PlayerPrefs.GetFloat ("Activat Pack select Button"));
		// This frame lets the menus react to End Of Level before their buttons are printed.
		Engine.Frame ();
		Print ("End menu: pause menu " + inGameMenus.PauseMenu.activeSelf + ", pause button " + inGameMenus.PauseButton.activeSelf + ", play button " + inGameMenus.PlayButton.gameObject.activeSelf + ", next level button " + inGameMenus.NextLevel.gameObject.activeSelf + ", pack select button " + inGameMenus.Packselect.gameObject.activeSelf);
		Print ("Best time kept for Level1: " + PlayerPrefs.GetFloat ("Level1 Best Time", -1) + " s");
		level.ResetBestTimes ();
		Print ("Best times reset: Level1 best time " + PlayerPrefs.GetFloat ("Level1 Best Time", -1) + " (-1: none)");
		level.NextLevel ();
		Print ("Next level: scene \"" + SceneManager.GetActiveScene ().name + "\" loaded");
	}

	/// <summary>
	/// Each object gets a Collider so that Touch and Leave have one to pass to the trigger methods.
	/// </summary>
	static GameObject Make (string name, string tag, float x = 0, float z = 0) {
		GameObject gameObject = new GameObject (name);
		gameObject.tag = tag;
		gameObject.transform.position = new Vector3 (x, 0.5f, z);
		gameObject.AddComponent<Collider> ();
		return gameObject;
	}

	static void Frames (int count) {
		for (int frame = 0; frame < count; frame++) {
			Engine.Frame ();
		}
	}

	/// <summary>
	/// Only active objects are counted; destroyed ones have left the list entirely.
	/// </summary>
	static int Count (string tag) {
		return GameObject.FindGameObjectsWithTag (tag).Length;
	}

	/// <summary>
	/// The "&gt; " prefix sets these lines apart from the game's own log, which Debug.Log writes to
	/// the console unmarked.
	/// </summary>
	static void Print (string line) {
		Console.WriteLine ("> " + line);
	}
}
