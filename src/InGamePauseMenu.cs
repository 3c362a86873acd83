/*
 * Polls PlayerPrefs flags set by LevelFuntions to hide or show the player object for the pause
 * menu.
 */
using UnityEngine;

public class InGamePauseMenu : MonoBehaviour {

    public Rigidbody Player; //refrence to the Player Object

	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.GetFloat ("ActivatePauseMenu") == 1) {
			ActivatePauseMenu ();
		}
		if (PlayerPrefs.GetFloat ("DectivatePauseMenu") == 1) {
			DectivatePauseMenu ();
		}
	}


	public void ActivatePauseMenu (){
        
		Player.gameObject.SetActive (false);
		// Clearing the flag makes the action run once per request instead of every frame.
		PlayerPrefs.SetFloat ("ActivatePauseMenu", 0);
	}
	public void DectivatePauseMenu () {
		Player.gameObject.SetActive (true);
		PlayerPrefs.SetFloat ("DectivatePauseMenu", 0);
	}

}
