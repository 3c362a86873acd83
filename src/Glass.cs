using UnityEngine;

public class Glass : MonoBehaviour {

	public Color color;
    public GameObject PickUp;

	// Use this for initialization
	void Start () {

		// Renderer.material gives this object its own material copy, so the wall and its pickup
		// take the color without changing the shared material.
		Renderer rend = GetComponent<Renderer> ();
		rend.material.color = color;

        Renderer rend1 = PickUp.GetComponent<Renderer>();
        rend1.material.color = color;

    }

	// Update is called once per frame
	void Update () {

	}

    public void Deactivate () {

        gameObject.SetActive(false);
	}
}
