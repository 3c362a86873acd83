using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Game {
	public class InGameMenus : MonoBehaviour {

		public GameObject PauseButton; // Refrence to the button that pauses the game
		public GameObject PauseMenu; // Refrence to the pause menu object


		public UnityEngine.UI.Button PlayButton; // Refrence to the button that closes the pause menu
		public UnityEngine.UI.Button NextLevel; // Refrence to the next level button
		public UnityEngine.UI.Button Packselect; // Refrence to the pack select level button
		public GameObject timer;
		public GameObject AdScript;
		/// <summary>
		/// This is static so AdManager can set it. 1 means the level-end menu may open, and it is
		/// reset in Start and again once the menu is shown.
		/// </summary>
		public static int AdActivated;

		// Use this for initialization
		void Start () {

			PlayButton.gameObject.SetActive (true);
			Packselect.gameObject.SetActive (false);
			NextLevel.gameObject.SetActive (false);
			AdActivated = 0;
		}
		
		// Update is called once per frame
		void Update () {

			// These PlayerPrefs values are flags set elsewhere. Each handler clears its own flag,
			// but End Of Level is cleared only once AdActivated is 1, so until then WinGame runs
			// every frame and rolls for an ad each time.
			if (PlayerPrefs.GetFloat ("End Of Level") == 1) {
				WinGame ();
			} 
			if (PlayerPrefs.GetFloat ("Activat Next Level Button") == 1) {
				ActivateNextLevelButton ();
			}
			if (PlayerPrefs.GetFloat ("Activat Pack select Button") == 1) {
				ActivatePackSelectButton ();
				
			}
		}

		public void WinGame () {

			AdManager Ad = AdScript.GetComponent<AdManager> ();
			Ad.ShowAnAdOnChansInGame ();

			if (AdActivated == 1) {
				PauseButton.gameObject.SetActive (false);
				PauseMenu.gameObject.SetActive (true);
				PlayButton.gameObject.SetActive (false);
				AdActivated = 0;
				PlayerPrefs.SetFloat ("End Of Level", 0);
			}

			// GameDone runs on every WinGame call, whether or not the menu opened.
			Timer timerscript = timer.GetComponent<Timer> ();

			timerscript.GameDone ();




		}

		public void ActivateNextLevelButton () {
			NextLevel.gameObject.SetActive (true);
			Packselect.gameObject.SetActive (false);
			PlayerPrefs.SetFloat ("Activat Next Level Button", 0);
		}

		public void ActivatePackSelectButton () {
			Packselect.gameObject.SetActive (true);
			NextLevel.gameObject.SetActive (false);
			PlayerPrefs.SetFloat ("Activat Pack select Button", 0);
		}

	}
}
