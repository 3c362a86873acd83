// Stand-in for the analytics service (UnityEngine.Analytics): an event is only written to the log.
namespace UnityEngine.Analytics {

	public static class Analytics {

		public static void CustomEvent (string customEventName) {
			Debug.Log ("Analytics event: " + customEventName);
		}
	}
}
