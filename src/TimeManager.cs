using UnityEngine;

public class TimeManager : MonoBehaviour {

	private float fTimeScaleTarget = 1f;
	private float fTimeToWaitFor;
	public bool btimeReSpeedUp;

	private SlowTime slowTime;

	// Use this for initialization
	void Start () {

		slowTime = GameObject.Find ("TimeSlower").GetComponent<SlowTime>();

		btimeReSpeedUp = false;

	}
	
	// Update is called once per frame
	void Update () {

		// Does nothing while timeScale equals the target, so a set is needed to start any change.
		if(Time.timeScale != fTimeScaleTarget)
		{
			if(fTimeToWaitFor <= 0)
			{

				// Eases timeScale toward the target using scaled deltaTime, so the approach slows
				// as time slows.
				Time.timeScale = Mathf.Lerp(Time.timeScale , fTimeScaleTarget,Time.deltaTime * 20);

				// Easing down to a target below normal speed, it stops at three times the target,
				// e.g. 0.3 for 0.1, and flags SlowTime to schedule the return.
				if(fTimeScaleTarget < 1 && Time.timeScale <= fTimeScaleTarget * 3 && slowTime.bTimeSlown == false)
				{

					Time.timeScale = fTimeScaleTarget * 3;
					slowTime.bTimeSlown = true;

				}

			}

			else
			{

				// A pending delay is counted in real seconds so slow motion does not stretch it.
				btimeReSpeedUp = true;
				fTimeToWaitFor -= Time.unscaledDeltaTime;

			}

		}

	}

	public void SetTimeScale(float fTimeScale){

		fTimeScaleTarget = fTimeScale;
		fTimeToWaitFor = 0f;
		btimeReSpeedUp = false;

	}

	public void SetTimeScaleInSecconds(float fTimeScale , float fSecconds){

		fTimeScaleTarget = fTimeScale;
		fTimeToWaitFor = fSecconds;
	}

	public void ReturnTimeScaleToNormal(){

		Time.timeScale = 1f;

	}

}
