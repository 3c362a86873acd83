/*
 * Actions for level buttons: reloading or advancing scenes, driving the Timer, and requesting
 * pause-menu changes through PlayerPrefs flags that InGamePauseMenu reads and clears.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelFuntions : MonoBehaviour {

    public GameObject timer;

	public void ResetLevel () {

        // LoadScene completes on the next frame, so the timer reset below still reaches the
        // current Timer.
        SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);

        Timer timerscript = timer.GetComponent<Timer>();

        timerscript.TimerReset();

    }

    public void NextLevel () {

		// Needs a scene at the next build index.
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);

        Timer timerscript = timer.GetComponent<Timer>();

        timerscript.TimerReset();
    }

    public void ResetBestTimes (){

        Timer timerscript = timer.GetComponent<Timer>();

        timerscript.ResetTimes();
    }

    public void PauseTime (){

        Timer timerscript = timer.GetComponent<Timer>();

        timerscript.PauseTimer();
    }

	public void ActivatePauseMenu () {
		PlayerPrefs.SetFloat ("ActivatePauseMenu", 1);
	}
	public void DeactivatePauseMenu () {
		PlayerPrefs.SetFloat ("DectivatePauseMenu", 1);
	}

    public void StartTime (){

        Timer timerscript = timer.GetComponent<Timer>();

        timerscript.ResumeTimer();
	}
}
