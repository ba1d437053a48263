using UnityEngine;

public class RotateAround : MonoBehaviour {

	public GameObject target;
	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Orbits target about the world up axis at speed degrees per second.
		transform.RotateAround(target.transform.position, Vector3.up, speed * Time.deltaTime);

	}

}
