/*
 * Mirrors the saved "Music" preference onto the music source each frame, so changes made elsewhere
 * apply at once.
 */
using UnityEngine;

public class BGSoundVolume : MonoBehaviour {

	private AudioSource m_AudioSourceMusic;


	private int MuteMusic;
  

	void Start(){
		m_AudioSourceMusic = GameObject.FindGameObjectWithTag ("Audio Music").GetComponent<AudioSource> ();

	}

	void Update () {



		MuteMusic = PlayerPrefs.GetInt ("Music");


		// Any other value leaves mute unchanged.
		if (MuteMusic == 1) {
			m_AudioSourceMusic.mute = true;
		}
		if(MuteMusic == 0){
			m_AudioSourceMusic.mute = false;
		}

	}
}
