/*
 * Slows the game when a car enters this trigger, then schedules a return to normal speed.
 * TimeManager eases time down and sets bTimeSlown once the slowdown settles. The next Update here
 * asks TimeManager to return to 1 after fTimeReturnToNormal seconds.
 */
using UnityEngine;

public class SlowTime : MonoBehaviour {

	private TimeManager timeManager;

	public bool bTimeSlown;

	public float fTimeScale = 0.1f;
	public float fTimeReturnToNormal = 3;

	// Use this for initialization
	void Start () {

		timeManager = GameObject.Find ("TimeManager").GetComponent<TimeManager>();

	}
	
	// Update is called once per frame
	void Update () {

		// Clearing bTimeSlown right after scheduling keeps the return from being requested again
		// every frame.
		if(bTimeSlown == true && timeManager.btimeReSpeedUp == false)
		{
			ReturnSpeedToNormalInTime();
			bTimeSlown = false;
		}

	}

	void OnTriggerEnter(Collider other){

		if (other.tag == "Car") {

			timeManager.SetTimeScale(fTimeScale);

		}

	}

	void ReturnSpeedToNormalInTime(){

		timeManager.SetTimeScaleInSecconds(1f , fTimeReturnToNormal);

	}

}
