/*
 * Shakes the main camera by jittering its rotation around the pose captured when Shake is called.
 * The jitter fades linearly to zero over the given duration in real time. If asked, it freezes
 * game time for the first third of the shake. When the intensity runs out, the captured rotation
 * is restored.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	public Camera mainCamera;

	Quaternion originRotation;

	float shakeIntensity;
	float shakeDuration;

	float fShakeIntensity;
	float fShakeDuration;

	public bool bShaking;
	private bool bTimeStop = true;

	void Start () {
		mainCamera = Camera.main;  
	}

	void Update () {
		if (shakeIntensity > 0) {
			// Each raw quaternion component is offset by up to a fifth of the current intensity.
			mainCamera.gameObject.transform.rotation = new Quaternion(	originRotation.x + Random.Range (-shakeIntensity, shakeIntensity) * .2f, 
         													    	originRotation.y + Random.Range (-shakeIntensity, shakeIntensity) * .2f, 
                                                           		 	originRotation.z + Random.Range (-shakeIntensity, shakeIntensity) * .2f, 
                                                           		 	originRotation.w + Random.Range (-shakeIntensity, shakeIntensity) * .2f);

			// Time stays frozen while intensity is above two thirds of its start. Intensity 3
			// freezes time until it falls to 2, which is the first third of the duration.
			if(shakeIntensity > fShakeIntensity*(2f/3f) && bTimeStop == true)
			{
				Time.timeScale = 0f;
			}
			else
			{
				Time.timeScale = 1f;
			}

			shakeIntensity -= (fShakeIntensity / shakeDuration) * Time.unscaledDeltaTime;

		} else if(bShaking){
			mainCamera.gameObject.transform.rotation = originRotation;
			bShaking = false;
		}
	}

	public void Shake(float intensity, float duration , bool bStopTime){

		mainCamera = Camera.main;
		originRotation = mainCamera.gameObject.transform.rotation;
		fShakeIntensity = intensity;
		fShakeDuration = duration;
		bTimeStop = bStopTime;

		shakeIntensity = fShakeIntensity;
		shakeDuration = fShakeDuration;

		bShaking = true;

	}
}
