/*
 * Clears saved data on first launch and leaves the intro video for the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class Boot : MonoBehaviour {

    public VideoPlayer videoPlayer;
    public GameObject LoadingScren;

    public Color loadToColor = Color.white;

	void Start () {

		// A missing key reads as 1, so saved data is wiped only on the first launch; the flag is
		// then set to 0.
		if (PlayerPrefs.GetInt ("OneTimeResetGame", 1) == 1) {
			PlayerPrefs.DeleteAll ();
			PlayerPrefs.SetInt ("OneTimeResetGame", 0);
		}
    }

    void Update () {
        // Leaves the intro once the video reaches frame 105.
        if (videoPlayer.frame == 105) {

            LoadingScren.gameObject.SetActive (true);
            SceneManager.LoadScene ("Main Menu");



        }


    }
}
