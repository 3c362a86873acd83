/*
 * When the player touches this pickup, it deactivates its linked Glass object and then itself.
 */
using UnityEngine;

public class GlassPickup : MonoBehaviour {

    public GameObject GlassCode;


    void OnTriggerEnter (Collider other) {
        if (other.gameObject.CompareTag("Player")) {

            GlassCode.GetComponent<Glass>().Deactivate();
            gameObject.SetActive(false);
		}
    }
}
