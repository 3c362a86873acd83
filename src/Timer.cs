using UnityEngine;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour {

	float time;
	bool paused;
	bool done;

	// Update is called once per frame
	void Update () {

		if (!paused) {
			time += Time.deltaTime;
		}
	}

	/// <summary>
	/// Stops the clock. The first call after a start or reset keeps the level's best (lowest)
	/// time, and later calls change nothing.
	/// </summary>
	public void GameDone () {

		paused = true;
		if (done) {
			return;
		}
		done = true;

		string key = BestTimeKey ();
		if (time < PlayerPrefs.GetFloat (key, float.MaxValue)) {
			PlayerPrefs.SetFloat (key, time);
		}
		Debug.Log ("Time: " + time + " Best time: " + PlayerPrefs.GetFloat (key));
	}

	public void TimerReset () {

		time = 0;
		paused = false;
		done = false;
	}

	public void ResetTimes () {

		PlayerPrefs.DeleteKey (BestTimeKey ());
	}

	public void PauseTimer () {

		paused = true;
	}

	public void ResumeTimer () {

		paused = false;
	}

	string BestTimeKey () {

		return SceneManager.GetActiveScene ().name + " Best Time";
	}
}
