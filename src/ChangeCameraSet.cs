using UnityEngine;

public class ChangeCameraSet : MonoBehaviour {

	private CameraManager cameraManager;
	public int inewCameraSet;

	// Use this for initialization
	void Start () {
		cameraManager = GameObject.Find ("CameraManager").GetComponent<CameraManager>();
	}
	
	// Update is called once per frame
	void Update () {

	
	}

	/// <summary>
	/// Switches which camera pool CameraManager draws its random cuts from, indexed as in its
	/// Start.
	/// </summary>
	void OnTriggerEnter(Collider other){

		if (other.tag == "Car") {

			cameraManager.ChangeCameraSet(inewCameraSet);

		}

	}

}
