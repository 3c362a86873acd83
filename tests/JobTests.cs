/*
 * Each test adds only the objects its job needs to the fresh Level1 set up by the base class. It
 * runs Engine.Frame so Awake and Start happen, then drives triggers, axes or menu calls. It
 * asserts on positions, velocities, active flags, scene names and saved settings. Timings follow
 * from the base class's 0.5 s frames.
 */
using Game;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Xunit;

/// <summary>
/// One test for each job of the game, driven as the engine drives it.
/// </summary>
public class JobTests : GameTest {

	[Fact]
	public void Boot_wipes_settings_once_and_loads_the_menu_at_video_frame_105 () {
		PlayerPrefs.SetInt ("Music", 1);
		Boot boot = Make ("Boot").AddComponent<Boot> ();
		boot.videoPlayer = Make ("Video").AddComponent<VideoPlayer> ();
		boot.LoadingScren = Make ("Loading");
		boot.LoadingScren.SetActive (false);
		// At frame 104 the settings are already wiped but the scene has not changed: Music reads
		// its default -1, and OneTimeResetGame reads 0 rather than its default 1, so it was
		// written.
		boot.videoPlayer.frame = 104;
		Engine.Frame ();
		Assert.Equal (-1, PlayerPrefs.GetInt ("Music", -1));
		Assert.Equal (0, PlayerPrefs.GetInt ("OneTimeResetGame", 1));
		Assert.Equal ("Level1", SceneManager.GetActiveScene ().name);
		boot.videoPlayer.frame = 105;
		Engine.Frame ();
		Assert.True (boot.LoadingScren.activeSelf);
		Assert.Equal ("Main Menu", SceneManager.GetActiveScene ().name);
	}

	static GameObject Music () {
		GameObject music = Make ("Audio Music");
		music.AddComponent<AudioSource> ();
		music.AddComponent<BGSoundScript> ();
		return music;
	}

	[Fact]
	public void Music_object_survives_scene_loads_and_its_copy_destroys_itself () {
		GameObject music = Music ();
		Engine.Frame ();
		SceneManager.LoadScene ("Level2");
		Music ();
		Engine.Frame ();
		// After the load a second copy is built, and one frame later only the original is still
		// found.
		Assert.Equal (new [] { music }, GameObject.FindGameObjectsWithTag ("Audio Music"));
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// Kept objects would survive the next test's scene load, so this one is destroyed by hand.
		UnityEngine.Object.Destroy (music);
	}

	[Fact]
	public void Music_setting_mutes_at_1_unmutes_at_0_and_leaves_other_values_alone () {
		GameObject music = Make ("Audio Music");
		AudioSource source = music.AddComponent<AudioSource> ();
		music.AddComponent<BGSoundVolume> ();
		// The value 2 leaves the mute state as it was, so its expected result repeats whatever
		// came before it: true after 1, false after 0.
		foreach ((int setting, bool muted) in new [] { (1, true), (2, true), (0, false), (2, false) }) {
			PlayerPrefs.SetInt ("Music", setting);
			Engine.Frame ();
			Assert.Equal (muted, source.mute);
		}
	}

	[Fact]
	public void Camera_stands_over_the_ball_at_height_20_only_while_following () {
		PlayerController player = Ball ();
		player.transform.position = new Vector3 (3, 1, 4);
		CameraController view = Make ("Camera").AddComponent<CameraController> ();
		view.player = player.gameObject;
		view.Follow = 1;
		Engine.Frame ();
		// The camera takes the ball's x and z at height 20; once Follow is 0, it stays put though
		// the ball moves to (9, 1, 9).
		Assert.Equal (new Vector3 (3, 20, 4), view.transform.position);
		view.Follow = 0;
		player.transform.position = new Vector3 (9, 1, 9);
		Engine.Frame ();
		Assert.Equal (new Vector3 (3, 20, 4), view.transform.position);
	}

	[Theory]
	[InlineData (RuntimePlatform.WindowsEditor)]
	[InlineData (RuntimePlatform.OSXEditor)]
	[InlineData (RuntimePlatform.OSXPlayer)]
	[InlineData (RuntimePlatform.WindowsPlayer)]
	public void Desktop_axes_push_the_ball_by_speed (RuntimePlatform platform) {
		Application.platform = platform;
		PlayerController player = Ball ();
		Input.axes["Horizontal"] = 1;
		Input.axes["Vertical"] = -0.5f;
		Engine.Frame ();
		// Each part is axis × speed × frame time: 1 × 10 × 0.5 = 5 and -0.5 × 10 × 0.5 = -2.5.
		Assert.Equal (new Vector3 (5, 0, -2.5f), Velocity (player));
	}

	[Fact]
	public void Pickups_count_and_the_last_one_ends_the_level () {
		PlayerController player = Ball ();
		GameObject first = Make ("Pick Up");
		GameObject last = Make ("Pick Up");
		// The first frame runs Start, which logs the level start and adds the "LevelBase" scene
		// after the active one.
		Assert.Contains ("Level1 start", Log (Engine.Frame));
		Assert.Equal ("LevelBase", SceneManager.GetSceneAt (1).name);
		Engine.Touch (player.gameObject, first);
		Assert.False (first.activeSelf);
		Assert.True (player.DestroyPickUp.isPlaying);
		// End Of Level stays 0 while any pickup is still active.
		Assert.Equal (0, PlayerPrefs.GetFloat ("End Of Level"));
		Assert.Contains ("Level1 complete", Log (() => Engine.Touch (player.gameObject, last)));
		Assert.Equal (2, PlayerPrefs.GetInt ("Total amount of pick ups picked up"));
		Assert.Equal (1, PlayerPrefs.GetFloat ("End Of Level"));
		Assert.Equal (1, PlayerPrefs.GetFloat ("Activat Next Level Button"));
		Assert.Equal (0, PlayerPrefs.GetFloat ("Activat Pack select Button"));
	}

	[Fact]
	public void Reset_pads_send_the_ball_to_spawn_and_bring_pickups_back () {
		PlayerController player = Ball ();
		Rigidbody body = player.GetComponent<Rigidbody> ();
		GameObject pickup = Make ("Pick Up");
		Make ("Pick Up");
		Engine.Frame ();
		body.position = new Vector3 (5, 3, 5);
		body.velocity = new Vector3 (1, 1, 1);
		Engine.Touch (player.gameObject, Make ("Reset"));
		// The ball lands on the spawn point's x and z at height 0.7, and its velocity is cleared.
		Assert.Equal (new Vector3 (2, 0.7f, 3), body.position);
		Assert.Equal (Vector3.zero, body.velocity);
		Assert.Equal (1, PlayerPrefs.GetInt ("Total amount of times being reset"));

		// After this pickup is taken, the hard reset brings it back.
		Engine.Touch (player.gameObject, pickup);
		Engine.Touch (player.gameObject, Make ("HardReset"));
		Assert.True (pickup.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Total amount of times being hard reset"));

		Engine.Touch (player.gameObject, pickup);
		body.position = new Vector3 (5, 3, 5);
		body.velocity = new Vector3 (1, 1, 1);
		// Going out of the game both brings pickups back and resets the ball.
		Assert.Contains ("Ball Out Of Game In: Level1", Log (() => Engine.Touch (player.gameObject, Make ("OutOfGame"))));
		Assert.True (pickup.activeSelf);
		Assert.Equal (new Vector3 (2, 0.7f, 3), body.position);
		Assert.Equal (Vector3.zero, body.velocity);
	}

	[Fact]
	public void Teleport_pads_send_the_ball_across_and_the_arrival_pad_waits_until_it_is_left () {
		PlayerController player = Ball ();
		Rigidbody body = player.GetComponent<Rigidbody> ();
		GameObject pad1 = Make ("Teleport Pad 1", 1, 1);
		GameObject pad2 = Make ("Teleport Pad 2", 2, 2);
		GameObject padA = Make ("Teleport Pad A", 3, 3);
		GameObject padB = Make ("Teleport Pad B", 4, 4);
		Engine.Frame ();
		// Touching from, then to, mimics the arrival: the ball stays on to's spot. After Leave,
		// touching to sends the ball back to from, and the second touch on from is ignored. That
		// makes two teleports for each pair, four in all.
		foreach ((GameObject from, GameObject to) in new [] { (pad1, pad2), (padA, padB) }) {
			Vector3 fromSpot = new Vector3 (from.transform.position.x, 0.7f, from.transform.position.z);
			Vector3 toSpot = new Vector3 (to.transform.position.x, 0.7f, to.transform.position.z);
			Engine.Touch (player.gameObject, from);
			Engine.Touch (player.gameObject, to);
			Assert.Equal (toSpot, body.position);
			Engine.Leave (player.gameObject, to);
			Engine.Touch (player.gameObject, to);
			Engine.Touch (player.gameObject, from);
			Assert.Equal (fromSpot, body.position);
		}
		Assert.Equal (4, PlayerPrefs.GetInt ("Total amount of times being teleported"));
	}

	[Theory]
	[InlineData (0, 0, 10)]
	[InlineData (1, 0, -12.5f)]
	[InlineData (2, -10, 0)]
	[InlineData (3, 10, 0)]
	public void Funnel_closes_and_pushes_the_ball_its_way_until_the_exit_opens_it (int direction, float x, float z) {
		PlayerController player = Ball ();
		GameObject mouth = Make ("Funal Enter");
		GameObject end = Make ("Funal Exit");
		FunalEnter enter = mouth.AddComponent<FunalEnter> ();
		FunalExit exit = end.AddComponent<FunalExit> ();
		enter.PlayerScript = exit.PlayerScript = player.gameObject;
		GameObject blocker1 = enter.Blocker1 = exit.Blocker1 = Make ("Blocker");
		GameObject blocker2 = enter.Blocker2 = exit.Blocker2 = Make ("Blocker");
		enter.Enter = exit.Enter = mouth;
		enter.Exit = exit.Exit = end;
		enter.Direction = (FunalEnter.Directions)direction;
		exit.Direction = (FunalExit.Directions)direction;
		Engine.Frame ();
		// Start switches off the exit trigger and both blockers.
		Assert.False (end.activeSelf || blocker1.activeSelf || blocker2.activeSelf);

		Engine.Touch (player.gameObject, mouth);
		Assert.True (end.activeSelf && blocker1.activeSelf && blocker2.activeSelf);
		Assert.False (mouth.activeSelf);
		Input.axes["Horizontal"] = 1;
		Engine.Frame ();
		// Direction 0 expects (0, 0, 10) with no x part, though Horizontal is held.
		Assert.Equal (new Vector3 (x, 0, z), Velocity (player));

		Engine.Touch (player.gameObject, end);
		Assert.False (end.activeSelf || blocker1.activeSelf || blocker2.activeSelf);
		Assert.True (mouth.activeSelf);
		Assert.Equal (Vector3.zero, Velocity (player));
		Engine.Frame ();
		// Once out, one frame with Horizontal 1 gives the usual 1 × 10 × 0.5 = 5.
		Assert.Equal (new Vector3 (5, 0, 0), Velocity (player));
	}

	[Fact]
	public void Ball_skin_takes_the_texture_colour_and_mesh_of_the_saved_choice () {
		// A saved choice of 22 picks the AballColor, AballIm and ABall fields.
		PlayerPrefs.SetInt ("Player Pref Player", 22);
		PlayerController player = Ball ();
		player.AballColor = new Color (1, 0, 0);
		player.AballIm = new Texture ();
		player.ABall = new Mesh ();
		Engine.Frame ();
		Material material = player.GetComponent<Renderer> ().material;
		Assert.Equal (new Color (1, 0, 0), material.color);
		Assert.Same (player.AballIm, material.mainTexture);
		Assert.Same (player.ABall, player.GetComponent<MeshFilter> ().mesh);
	}

	[Fact]
	public void Level_end_opens_the_menu_with_the_next_level_button_and_stops_the_clock () {
		InGameMenus menus = Menus ();
		Engine.Frame ();
		PlayerPrefs.SetFloat ("End Of Level", 1);
		PlayerPrefs.SetFloat ("Activat Next Level Button", 1);
		Engine.Frame ();
		Assert.True (menus.PauseMenu.activeSelf);
		Assert.False (menus.PauseButton.activeSelf || menus.PlayButton.gameObject.activeSelf || menus.Packselect.gameObject.activeSelf);
		Assert.True (menus.NextLevel.gameObject.activeSelf);
		// End Of Level is put back to 0. A best of 0.5 is one frame's time: the frame in which the
		// end is seen adds nothing, as Play's results below show.
		Assert.Equal (0, PlayerPrefs.GetFloat ("End Of Level"));
		Assert.Equal (0.5f, Best ());
	}

	[Fact]
	public void Shown_ad_lets_the_end_menu_open_and_stops_game_time_while_it_shows () {
		AdManager ads = Make ("Ads").AddComponent<AdManager> ();
		Engine.Frame ();
		// AdActivated is static, so it is cleared here in case an earlier test set it.
		InGameMenus.AdActivated = 0;
		// The host plays the showing ad: the stub's Show finishes at once, and isShowing changes
		// only when set here.
		Advertisement.isShowing = true;
		ads.ShowAd ();
		Assert.Equal (1, InGameMenus.AdActivated);
		Engine.Frame ();
		Assert.Equal (0, Time.timeScale);
		Advertisement.isShowing = false;
		Engine.Frame ();
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void Glass_wall_and_its_pickup_share_its_colour_and_go_when_the_ball_touches_the_pickup () {
		PlayerController player = Ball ();
		GameObject wall = Make ("GlassWall");
		wall.AddComponent<Renderer> ();
		Glass glass = wall.AddComponent<Glass> ();
		glass.color = new Color (0, 1, 1, 0.5f);
		glass.PickUp = Make ("Glass Pick Up");
		glass.PickUp.AddComponent<Renderer> ();
		glass.PickUp.AddComponent<GlassPickup> ().GlassCode = wall;
		Engine.Frame ();
		Assert.Equal (glass.color, wall.GetComponent<Renderer> ().material.color);
		Assert.Equal (glass.color, glass.PickUp.GetComponent<Renderer> ().material.color);
		// A mower touching the glass pickup leaves the wall; only the ball removes it.
		Engine.Touch (Make ("Lawn Mower"), glass.PickUp);
		Assert.True (wall.activeSelf);
		Engine.Touch (player.gameObject, glass.PickUp);
		Assert.False (wall.activeSelf || glass.PickUp.activeSelf);
	}

	[Fact]
	public void Pause_hides_the_ball_and_stops_the_clock_until_resumed () {
		PlayerController player = Ball ();
		Make ("Pick Up");
		InGameMenus menus = Menus ();
		menus.gameObject.AddComponent<InGamePauseMenu> ().Player = player.GetComponent<Rigidbody> ();
		LevelFuntions level = menus.GetComponent<LevelFuntions> ();
		Frames (2);
		level.ActivatePauseMenu ();
		level.PauseTime ();
		Frames (2);
		Assert.False (player.gameObject.activeSelf);
		level.DeactivatePauseMenu ();
		level.StartTime ();
		Frames (2);
		Assert.True (player.gameObject.activeSelf);
		menus.GetComponent<Timer> ().GameDone ();
		// Six frames ran, two of them paused, so the clock reads 4 × 0.5 = 2.
		Assert.Equal (2, Best ());
	}

	[Fact]
	public void Reset_reloads_the_level_and_next_loads_the_following_one_with_the_clock_at_0 () {
		Timer timer = Menus ().GetComponent<Timer> ();
		Frames (2);
		// ResetLevel reloads Level1, so the menus object is gone.
		timer.GetComponent<LevelFuntions> ().ResetLevel ();
		Assert.Equal ("Level1", SceneManager.GetActiveScene ().name);
		Assert.Null (GameObject.FindGameObjectWithTag ("Menus"));
		timer.GameDone ();
		// The two frames had run the clock to 1 s, so a best of 0 shows it was put back to 0.
		Assert.Equal (0, Best ());

		timer = Menus ().GetComponent<Timer> ();
		Frames (2);
		timer.GetComponent<LevelFuntions> ().NextLevel ();
		Assert.Equal ("Level2", SceneManager.GetActiveScene ().name);
		// The active scene is now Level2, so the best time is kept under Level2's key.
		timer.GameDone ();
		Assert.Equal (0, Best ("Level2"));
	}

	/// <summary>
	/// Each round reloads Level1 with new menus, but the saved best time stays. A round of n
	/// frames, plus the frame that ends it, records n × 0.5 s.
	/// </summary>
	static float Play (int frames) {
		SceneManager.LoadScene ("Level1");
		Menus ();
		Frames (frames);
		PlayerPrefs.SetFloat ("End Of Level", 1);
		Engine.Frame ();
		return Best ();
	}

	[Fact]
	public void Clock_keeps_the_lowest_time_of_the_level_until_best_times_are_reset () {
		// 3 frames give 1.5; 5 frames give 2.5, which is not lower, so 1.5 stays; 1 frame gives
		// 0.5.
		Assert.Equal (1.5f, Play (3));
		Assert.Equal (1.5f, Play (5));
		Assert.Equal (0.5f, Play (1));
		GameObject.FindGameObjectWithTag ("Menus").GetComponent<LevelFuntions> ().ResetBestTimes ();
		// Once the key is deleted, Best reads its default of -1.
		Assert.Equal (-1, Best ());
	}

	[Fact]
	public void Lawn_mower_drives_forward_and_turns_on_triggers_but_glass_walls_and_teleport_pads () {
		LawnMower mower = Make ("Lawn Mower").AddComponent<LawnMower> ();
		mower.MovementSpeed = 2;
		Frames (2);
		// 2 frames × 0.5 s × speed 2 along +z moves it to z 2.
		Assert.Equal (new Vector3 (0, 0, 2), mower.transform.position);
		foreach (string tag in new [] { "GlassWall", "Teleport Pad A", "Teleport Pad B", "Teleport Pad 1", "Teleport Pad 2" }) {
			Engine.Touch (mower.gameObject, Make (tag));
			// The forward is worked out with sines, so it is compared to 3 decimals: z stays 1 for
			// these tags, while a Reset trigger turns it to -1.
			Assert.Equal (1, mower.transform.forward.z, 3);
		}
		Engine.Touch (mower.gameObject, Make ("Reset"));
		Assert.Equal (-1, mower.transform.forward.z, 3);
	}

	[Fact]
	public void Rotator_spins_15_30_and_45_degrees_a_second () {
		GameObject pickup = Make ("Pick Up");
		pickup.AddComponent<Rotator> ();
		Frames (2);
		// Two half-second frames make one second, so each angle equals its rate in degrees a
		// second.
		Assert.Equal (new Vector3 (15, 30, 45), pickup.transform.eulerAngles);
	}
}
