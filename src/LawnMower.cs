/*
 * Moves forward at MovementSpeed every physics step and turns around on touching any trigger
 * except glass walls and teleport pads.
 */
using UnityEngine;

public class LawnMower : MonoBehaviour {

	public float MovementSpeed = 1.0f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		// Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
		transform.position += transform.forward * Time.deltaTime * MovementSpeed;



	}

	void OnTriggerEnter(Collider other){
		if(!other.gameObject.CompareTag("GlassWall") && !other.gameObject.CompareTag("Teleport Pad A") && !other.gameObject.CompareTag("Teleport Pad B") && !other.gameObject.CompareTag("Teleport Pad 1") && !other.gameObject.CompareTag("Teleport Pad 2")){
			transform.Rotate (0, 180, 0);
			Debug.Log (other.tag);
		}
	}
}
