/*
 * Zeroes a car's turn rate when a car-tagged collider enters this trigger.
 */
using UnityEngine;

public class CarStopSteering : MonoBehaviour {

	void OnTriggerEnter(Collider other){

		if (other.tag == "Car") {

			other.GetComponent<CarScript>().fRotationY = 0;

		}

	}

}
