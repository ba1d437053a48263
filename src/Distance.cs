/*
 * Drives a UI slider with the live distance between two transforms. On enable, it sets the range
 * from the current gap; each frame, it writes the gap to fDistance and the slider.
 */
using UnityEngine;

public class Distance : MonoBehaviour {

	public Transform tFrom;
	public Transform tTo;
	public float fDistance;

	// Use this for initialization
	void OnEnable () {

		// The maximum is the gap at enable time, say 40 units, so the slider starts full and
		// drains as the two transforms close in.
		GetComponent<UnityEngine.UI.Slider>().maxValue = Vector3.Distance(tFrom.position , tTo.position);
		GetComponent<UnityEngine.UI.Slider>().minValue = 0.1f;

	}
	
	// Update is called once per frame
	void Update () {

		fDistance = Vector3.Distance(tFrom.position , tTo.position);
		GetComponent<UnityEngine.UI.Slider>().value = fDistance;

	
	}

	public float GetDistance(){

		fDistance = Vector3.Distance(tFrom.position , tTo.position);

		return fDistance;

	}

}
