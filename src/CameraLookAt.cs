using UnityEngine;

public class CameraLookAt : MonoBehaviour {

	public Transform target;

	// Update is called once per frame
	void Update () {

		// Falls back to the object named "Player" when no target has been assigned.
		if(target == null){
			target = GameObject.Find("Player").transform;
		}

		transform.LookAt(target);
	
	}

}
