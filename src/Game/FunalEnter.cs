/*
 * Entrance trigger: when the player enters, it activates both blockers and the exit trigger and
 * hides this entrance. It then calls the PlayerController Funal On method that matches Direction,
 * and FunalExit reverses these steps.
 */
using UnityEngine;

namespace Game {
	public class FunalEnter : MonoBehaviour {

		public GameObject PlayerScript;
		public GameObject Blocker1;
		public GameObject Blocker2;
		public GameObject Exit;
		public GameObject Enter;
		public Directions Direction;

		/// <summary>
		/// Separate from FunalExit.Directions, so each component's Direction is set on its own in
		/// the Inspector.
		/// </summary>
		public enum Directions
		{
			Up,
			Down,
			Left,
			Right

		}

		/// <summary>
		/// Starts with only the entrance active, so the passage is open and the exit trigger cannot
		/// fire yet.
		/// </summary>
		void Start(){
			Blocker1.SetActive (false);
			Blocker2.SetActive (false);
			Exit.SetActive (false);
			Enter.SetActive (true);
		}
		void OnTriggerEnter(Collider other){
			if (other.gameObject.CompareTag ("Player")) {

				Blocker1.SetActive (true);
				Blocker2.SetActive (true);
				Exit.SetActive (true);
				Enter.SetActive (false);

				if (Direction == Directions.Up) {
					PlayerController Player = PlayerScript.GetComponent<PlayerController> ();
					Player.FunalUpOn ();
				}

				if (Direction == Directions.Down) {
					PlayerController Player = PlayerScript.GetComponent<PlayerController> ();
					Player.FunalDownOn ();
				}

				if (Direction == Directions.Left) {
					PlayerController Player = PlayerScript.GetComponent<PlayerController> ();
					Player.FunalLeftOn ();
				}

				if (Direction == Directions.Right) {
					PlayerController Player = PlayerScript.GetComponent<PlayerController> ();
					Player.FunalRightOn ();
				}

			}
		}
	}
}
