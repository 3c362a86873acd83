/*
 * Exit trigger: when the player enters, it deactivates both blockers and the exit and reactivates
 * the entrance. It then calls the PlayerController Funal Off method that matches Direction,
 * undoing FunalEnter.
 */
using UnityEngine;

namespace Game {
	public class FunalExit : MonoBehaviour {

		public GameObject PlayerScript;
		public GameObject Blocker1;
		public GameObject Blocker2;
		public GameObject Exit;
		public GameObject Enter;
		public Directions Direction;

		public enum Directions
		{
			Up,
			Down,
			Left,
			Right

		}

		void OnTriggerEnter(Collider other){
			if (other.gameObject.CompareTag ("Player")) {

				Blocker1.SetActive (false);
				Blocker2.SetActive (false);
				Exit.SetActive (false);
				Enter.SetActive (true);

				// Direction picks which Off method runs; it mirrors the On method chosen by an
				// entrance with the same Direction.
				if (Direction == Directions.Up) {
					PlayerController Player = PlayerScript.GetComponent<PlayerController> ();
					Player.FunalUpOff ();
				}

				if (Direction == Directions.Down) {
					PlayerController Player = PlayerScript.GetComponent<PlayerController> ();
					Player.FunalDownOff ();
				}

				if (Direction == Directions.Left) {
					PlayerController Player = PlayerScript.GetComponent<PlayerController> ();
					Player.FunalLeftOff ();
				}

				if (Direction == Directions.Right) {
					PlayerController Player = PlayerScript.GetComponent<PlayerController> ();
					Player.FunalRightOff ();
				}

			}
		}
	}
}
