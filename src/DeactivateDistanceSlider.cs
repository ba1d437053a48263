/*
 * Hides the distance slider and both key-hint sprite groups when a collider enters, if it is
 * car-tagged or the measured distance is below the slider's minimum.
 */
using UnityEngine;

public class DeactivateDistanceSlider : MonoBehaviour {

	public GameObject goSlider;
	public GameObject goSpritesAD;
	public GameObject goSpritesLR;

	void OnTriggerEnter(Collider other){

		// The distance test runs only for non-car colliders and needs a Distance component on the
		// slider.
		if (other.tag == "Car" || goSlider.GetComponent <Distance>().fDistance < goSlider.GetComponent <UnityEngine.UI.Slider>().minValue) {

			goSlider.SetActive(false);
			goSpritesAD.SetActive(false);
			goSpritesLR.SetActive(false);
		}

	}

}
