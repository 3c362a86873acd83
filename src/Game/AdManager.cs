/*
 * Shows Unity Ads and pauses game time while one plays. When the ad ends, it sets
 * InGameMenus.AdActivated to 1 so the end-of-level menu can appear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using System;

namespace Game {

	public class AdManager : MonoBehaviour {

	    [SerializeField]
	    string gameID = "YOUR_UNITY_ADS_GAME_ID";

		void Awake(){

			Advertisement.Initialize (gameID, false);
		}

		public void ShowAd(string zone = ""){

			// An empty zone becomes null so the default placement is used.
			if (string.Equals (zone, string.Empty)){
				zone = null;
			}

			ShowOptions options = new ShowOptions();
			options.resultCallback = AdCallbackhandler;

			if (Advertisement.IsReady (zone)) {
				Advertisement.Show (zone, options);
				StartCoroutine (WaitForAd ());
				Debug.Log ("showing an ad");
			}

		}

		public void ShowAnAdOnChans(){
			float RNG = UnityEngine.Random.Range (1f, 100f);
			// Range(1, 100) with a cutoff of 30 gives roughly a three in ten chance of an ad.
			if (RNG <= 30) {
				ShowAd(string.Empty);
			}
		}
		public void ShowAnAdOnChansInGame(){
			float RNG = UnityEngine.Random.Range (40f, 100f);

			if (RNG <= 30) {
				ShowAd(string.Empty);
			} else {
				InGameMenus.AdActivated = 1;
			}
		}

		void AdCallbackhandler(ShowResult result){

			// Every result, failure included, sets the flag, so the end menu is not left waiting
			// on the ad.
			switch(result){
			case ShowResult.Finished:
				Debug.Log ("Ad Finished. Rewarding player...");
				InGameMenus.AdActivated = 1;
				break;
			case ShowResult.Skipped:
				Debug.Log ("Ad skipped. Son, I am dissapointed in you");
				InGameMenus.AdActivated = 1;
				break;
			case ShowResult.Failed:
				Debug.Log ("I swear this has never happened to me before");
				InGameMenus.AdActivated = 1;
				break;
			}

		}

		IEnumerator WaitForAd(){

			// Saves the current time scale so it is restored after the ad rather than forced to 1.
			float currentTimeScale = Time.timeScale;
			Time.timeScale = 0f;

			yield return null;

			while (Advertisement.isShowing) {
				yield return null;
			}

			Time.timeScale = currentTimeScale;
		}

	}
}
