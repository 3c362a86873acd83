using UnityEngine;

public class BGSoundScript : MonoBehaviour {

	private static BGSoundScript instance = null;
	public static BGSoundScript Instance { get{return instance;} }
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	/// <summary>
	/// This keeps one music object across scene loads. A copy made by reloading a scene destroys
	/// itself before it can be kept.
	/// </summary>
	void Awake(){

		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;
		} else {
			instance = this;
		}

		DontDestroyOnLoad (this.gameObject);
	}

	// Update is called once per frame
	void Update () {

	}
}
