using UnityEngine;

public class CameraController : MonoBehaviour {

    public GameObject player;

	public float Follow;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void LateUpdate () {



        // This runs in LateUpdate so the camera uses the player's position after this frame's
        // movement. The height is fixed at 20.
        if (Follow == 1) {
            transform.position = new Vector3 (player.transform.position.x, 20f, player.transform.position.z);
		}
		if (Follow != 1) {
			return;
		}

    }

}
