using UnityEngine;

public class CameraFollowSquirrel : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Slerp with a single frame's deltaTime turns the camera only a small step toward 180
		// degrees.
		Quaternion derecha = Quaternion.Euler(new Vector3(0,180,0));
		transform.rotation = Quaternion.Slerp(transform.rotation, derecha, Time.deltaTime);
		transform.position = new Vector3(6, -2, 17);
	}
	
	// Update is called once per frame
	void Update () {

		// Drifts 0.005 units per frame, not per second, so the speed depends on frame rate; it
		// stops once x drops below -1.
		if(transform.position.x >= -1){
			transform.position = new Vector3(transform.position.x - 0.005f , transform.position.y , transform.position.z);
		}

	
	}

}
