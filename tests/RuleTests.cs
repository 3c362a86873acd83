/*
 * Checks game rules by building objects with the base class's helpers, setting PlayerPrefs, Input
 * or Application.platform, then advancing frames with Engine.Frame or firing contacts with
 * Engine.Touch. Each test then asserts on saved prefs, ball velocity, material state or menu
 * activity. PlayerPrefs and the static InGameMenus.AdActivated are written directly, so setup must
 * come before the frame that reads it.
 */
using Game;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on.
/// </summary>
public class RuleTests : GameTest {

	[Fact]
	public void Boot_keeps_settings_after_the_first_launch () {
		// With the one-time reset pref at 0, Music must still read 1 after Boot's first frame.
		PlayerPrefs.SetInt ("OneTimeResetGame", 0);
		PlayerPrefs.SetInt ("Music", 1);
		// Boot's videoPlayer is assigned before the first frame runs.
		Make ("Boot").AddComponent<Boot> ().videoPlayer = Make ("Video").AddComponent<VideoPlayer> ();
		Engine.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
	}

	[Fact]
	public void Android_steers_by_tilt_other_platforms_not_at_all_and_no_platform_in_a_vent () {
		Application.platform = RuntimePlatform.Android;
		PlayerController player = Ball ();
		Input.acceleration = new Vector3 (1, -0.5f, 3);
		Input.axes["Horizontal"] = 1;
		Engine.Frame ();
		// The expected value is the tilt's x and y times 5, with y placed on z, so the Horizontal
		// axis of 1 does not show in it.
		Assert.Equal (new Vector3 (5, 0, -2.5f), Velocity (player));

		Application.platform = RuntimePlatform.LinuxPlayer;
		// Zeroing velocity means the next check sees only what this frame adds.
		player.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		Engine.Frame ();
		Assert.Equal (Vector3.zero, Velocity (player));

		Application.platform = RuntimePlatform.WindowsPlayer;
		player.FunalUpOn ();
		Engine.Frame ();
		// The vent pushes 10 along z even on a platform that does not steer.
		Assert.Equal (new Vector3 (0, 0, 10), Velocity (player));
	}

	[Fact]
	public void Vent_on_switches_the_direction_and_off_clears_only_its_own () {
		PlayerController player = Ball ();
		Engine.Frame ();
		player.FunalUpOn ();
		player.FunalRightOn ();
		Engine.Frame ();
		// With two vents on, the later one, right, sets the direction.
		Assert.Equal (new Vector3 (10, 0, 0), Velocity (player));
		player.FunalUpOff ();
		Input.axes["Horizontal"] = -1;
		Engine.Frame ();
		// Turning off the up vent leaves the right push, and the Horizontal input of -1 does not
		// change it.
		Assert.Equal (new Vector3 (10, 0, 0), Velocity (player));
	}

	[Fact]
	public void Last_level_of_a_pack_sets_the_pack_select_flag_and_a_level_without_pickups_ends_at_start () {
		PlayerController player = Ball (true);
		GameObject pickup = Make ("Pick Up");
		Engine.Frame ();
		Assert.Equal (0, PlayerPrefs.GetFloat ("End Of Level"));
		Engine.Touch (player.gameObject, pickup);
		// Touching the only pickup in this level raises pack select and leaves next level at 0.
		Assert.Equal (1, PlayerPrefs.GetFloat ("Activat Pack select Button"));
		Assert.Equal (0, PlayerPrefs.GetFloat ("Activat Next Level Button"));

		SceneManager.LoadScene ("Level2");
		// Clearing prefs means the End Of Level value of 1 can only come from Level2's start.
		PlayerPrefs.DeleteAll ();
		Ball ();
		Assert.Contains ("Level2 complete", Log (Engine.Frame));
		Assert.Equal (1, PlayerPrefs.GetFloat ("End Of Level"));
	}

	[Fact]
	public void Cleared_level_gets_no_pickups_back_from_hard_reset_or_out_of_game () {
		PlayerController player = Ball ();
		GameObject pickup = Make ("Pick Up");
		Engine.Frame ();
		Engine.Touch (player.gameObject, pickup);
		Engine.Touch (player.gameObject, Make ("HardReset"));
		Engine.Touch (player.gameObject, Make ("OutOfGame"));
		// The pickup stays inactive and the reset counter stays 0 after both touches.
		Assert.False (pickup.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("Total amount of times being hard reset"));
	}

	[Fact]
	public void Texture_skins_keep_the_colour_colour_skins_set_no_texture_and_other_values_keep_the_default () {
		PlayerController player = Ball ();
		player.color = new Color (0, 0, 1);
		player.texture17Blue = new Color (0, 0.5f, 1);
		player.Ball3 = new Texture ();
		player.Defalt = new Mesh ();
		// Skin 3 keeps the colour plus Ball3, skin 17 takes texture17Blue with no texture, and
		// skin 30 keeps the default colour; the mesh stays Defalt each time.
		foreach ((int skin, Color colour, Texture texture) in new [] { (3, player.color, player.Ball3), (17, player.texture17Blue, null), (30, player.color, null) }) {
			PlayerPrefs.SetInt ("Player Pref Player", skin);
			player.SetPlayerTexture ();
			Material material = player.GetComponent<Renderer> ().material;
			Assert.Equal (colour, material.color);
			Assert.Same (texture, material.mainTexture);
			Assert.Same (player.Defalt, player.GetComponent<MeshFilter> ().mesh);
		}
	}

	[Fact]
	public void Next_level_and_pack_select_buttons_exclude_each_other () {
		InGameMenus menus = Menus ();
		// The earlier flag is never cleared here, so later passes run with both prefs at 1 and
		// expect the newest flag's button.
		foreach (string flag in new [] { "Activat Next Level Button", "Activat Pack select Button", "Activat Next Level Button" }) {
			PlayerPrefs.SetFloat (flag, 1);
			Engine.Frame ();
			Assert.NotEqual (menus.NextLevel.gameObject.activeSelf, menus.Packselect.gameObject.activeSelf);
			Assert.Equal (flag == "Activat Next Level Button", menus.NextLevel.gameObject.activeSelf);
		}
	}

	[Fact]
	public void About_30_percent_of_chance_rolls_show_an_ad_and_the_in_game_roll_lets_the_menu_open () {
		AdManager ads = Make ("Ads").AddComponent<AdManager> ();
		Engine.Frame ();
		// A fixed seed makes the 1000 rolls repeatable; 250–350 brackets 30 percent.
		UnityEngine.Random.InitState (1);
		int shown = 0;
		for (int roll = 0; roll < 1000; roll++) {
			// Resetting before each roll makes the sum count the rolls that show an ad.
			InGameMenus.AdActivated = 0;
			ads.ShowAnAdOnChans ();
			shown += InGameMenus.AdActivated;
			Engine.Frame ();
		}
		Assert.InRange (shown, 250, 350);
		InGameMenus.AdActivated = 0;
		ads.ShowAnAdOnChansInGame ();
		Assert.Equal (1, InGameMenus.AdActivated);
	}

	[Fact]
	public void Clock_keeps_a_best_time_once_until_it_is_reset () {
		InGameMenus menus = Menus ();
		LevelFuntions level = menus.GetComponent<LevelFuntions> ();
		Timer timer = menus.GetComponent<Timer> ();
		Frames (2);
		timer.GameDone ();
		level.ResetBestTimes ();
		level.StartTime ();
		Frames (2);
		timer.GameDone ();
		// After ResetBestTimes, a finish leaves Best at -1; only after ResetLevel does a finish
		// give 0.
		Assert.Equal (-1, Best ());
		level.ResetLevel ();
		timer.GameDone ();
		Assert.Equal (0, Best ());
	}
}
