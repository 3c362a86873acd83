// Stand-in for the Unity engine's frame loop and trigger reports (UnityEngine): the host (the
// example, the tests) runs each frame with Frame, and calls Touch and Leave where the engine's
// physics would report a trigger.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Engine {

		internal static List<IEnumerator> coroutines = new List<IEnumerator> ();

		// Awake and Start once for new behaviours, then FixedUpdate, the rigidbodies moved by
		// their velocity, Update, the coroutines stepped, and LateUpdate.
		public static void Frame () {
			List<MonoBehaviour> fresh = Behaviours ().FindAll (behaviour => !behaviour.awoken);
			foreach (MonoBehaviour behaviour in fresh) {
				behaviour.awoken = true;
				GameObject.Call (behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in fresh) {
				behaviour.started = Live (behaviour);
				if (behaviour.started) {
					GameObject.Call (behaviour, "Start");
				}
			}
			Each ("FixedUpdate");
			foreach (GameObject gameObject in GameObject.all) {
				Rigidbody body = gameObject.GetComponent<Rigidbody> ();
				if (gameObject.activeSelf && body != null) {
					body.position += body.velocity * Time.deltaTime;
				}
			}
			Each ("Update");
			foreach (IEnumerator routine in coroutines.ToArray ()) {
				if (!routine.MoveNext ()) {
					coroutines.Remove (routine);
				}
			}
			Each ("LateUpdate");
		}

		// Both objects are told, as the engine tells both colliders of a trigger.
		public static void Touch (GameObject a, GameObject b) {
			Trigger (a, b, "OnTriggerEnter");
		}

		public static void Leave (GameObject a, GameObject b) {
			Trigger (a, b, "OnTriggerExit");
		}

		static void Trigger (GameObject a, GameObject b, string message) {
			if (a.activeSelf && b.activeSelf) {
				a.SendMessage (message, b.GetComponent<Collider> ());
				b.SendMessage (message, a.GetComponent<Collider> ());
			}
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject gameObject in GameObject.all.ToArray ()) {
				if (gameObject.activeSelf) {
					behaviours.AddRange (gameObject.components.OfType<MonoBehaviour> ());
				}
			}
			return behaviours;
		}

		static void Each (string message) {
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.started && Live (behaviour)) {
					GameObject.Call (behaviour, message);
				}
			}
		}

		static bool Live (MonoBehaviour behaviour) {
			return !behaviour.destroyed && behaviour.gameObject.activeSelf;
		}
	}
}
