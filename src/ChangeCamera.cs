/*
 * Switches from the current main camera to a chosen camera when a player-tagged collider enters,
 * and moves the old camera's audio object over to the new one.
 */
using UnityEngine;

public class ChangeCamera : MonoBehaviour {

	public GameObject goOldCamera;
	public GameObject goNewCamera;
	public GameObject goAudioSource;

	// Use this for initialization
	void Start () {

	}
	
	void OnTriggerEnter(Collider other){

		if (other.tag == "Player") {

			goOldCamera = Camera.main.gameObject;

			// Overwrites the inspector value and needs an AudioSource on the active camera or one
			// of its children.
			goAudioSource = goOldCamera.GetComponentInChildren<AudioSource>().gameObject;

			goAudioSource.transform.position = goNewCamera.transform.position;
			// The audio object is detached before the old camera is deactivated so it isn't
			// disabled with it.
			goAudioSource.transform.parent = null;

			goOldCamera.SetActive (false);
			goNewCamera.SetActive (true);

			goAudioSource.transform.parent = goNewCamera.transform;

		}

	}

}
