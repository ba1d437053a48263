using UnityEngine;

public class FollowObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Copies only the parent's position, not its rotation.
		transform.position = transform.parent.position;
	
	}

}
