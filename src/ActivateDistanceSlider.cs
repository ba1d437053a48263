/*
 * Shows the distance slider and both key-hint sprites when a car-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class ActivateDistanceSlider : MonoBehaviour {

	public GameObject goSlider;
	public GameObject goSpriteTeclas;
	public GameObject goSpriteFlechas;

	void OnTriggerEnter(Collider other){

		if (other.tag == "Car") {

			goSlider.SetActive(true);
			goSpriteTeclas.SetActive(true);
			goSpriteFlechas.SetActive(true);

		}

	}

}
