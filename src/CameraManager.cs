/*
 * Cycles through groups of cameras on a timer. Each time the countdown runs out it activates a
 * random camera from the current group, and it avoids repeating the last index when the group has
 * more than one camera. Triggers elsewhere switch the group by index and change the interval. The
 * countdown uses unscaled time, so swaps continue while time is slowed or paused.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {

	private GameObject goOldCamera;
	private GameObject goNewCamera;
	
	public GameObject[] goaInitialCameras;
	public GameObject[] goaPreCurveCameras;
	public GameObject[] goaCurveCameras;
	public GameObject[] goaTensionCameras;
	public GameObject[] goaDecisionCameras;
	public GameObject[] goaHitMissTrioCameras;
	public GameObject[] goaPostMortemCameras;
	public GameObject[] goaCurrentCameras;
	public GameObject[][] goaaCameraSets;

	public float fTimeCurrent;
	public float fTimeSwap;

	public int iRandomCamera;
	public int iLastRandomCamera;

	// Use this for initialization
	void Start () {

		// The order of the entries below sets the numbers that callers pass to ChangeCameraSet,
		// from 0 for the initial set to 6 for post-mortem.
		goaaCameraSets = new GameObject[7][];
		goaCurrentCameras = goaInitialCameras;
		goaaCameraSets[0] = goaInitialCameras;
		goaaCameraSets[1] = goaPreCurveCameras;
		goaaCameraSets[2] = goaCurveCameras;
		goaaCameraSets[3] = goaTensionCameras;
		goaaCameraSets[4] = goaDecisionCameras;
		goaaCameraSets[5] = goaHitMissTrioCameras;
		goaaCameraSets[6] = goaPostMortemCameras;

	
	}
	
	// Update is called once per frame
	void Update () {

		fTimeCurrent -= Time.unscaledDeltaTime;

		if(fTimeCurrent <= 0)
		{

			if(goaCurrentCameras.Length > 1)
			{
				// Rerolls until the index differs from the previous pick, so a group of two
				// cameras alternates between them.
				do
				{
					iRandomCamera = Random.Range(0 , goaCurrentCameras.Length);
				}while(iLastRandomCamera == iRandomCamera);


			}
			else
			{
				iRandomCamera = 0;
			}

			iLastRandomCamera = iRandomCamera;

			ChangeCurrentCamera(goaCurrentCameras[iRandomCamera]);
			fTimeCurrent = fTimeSwap;
		}
	
	}

	/// <summary>
	/// Turns off whatever Camera.main currently returns, then turns on the chosen camera; if both
	/// are the same object, it ends up active.
	/// </summary>
	public void ChangeCurrentCamera(GameObject goNewCamera){
		goOldCamera = Camera.main.gameObject;
		goOldCamera.SetActive (false);
		goNewCamera.SetActive (true);
	}

	public void ChangeCameraSet(int iNewCameraSet){
		goaCurrentCameras = goaaCameraSets[iNewCameraSet];
	}

	/// <summary>
	/// Restarting the countdown makes the new interval apply at once instead of after the current
	/// wait.
	/// </summary>
	public void ChangeTimeSwapCameras(float fNewTime){
		fTimeSwap = fNewTime;
		fTimeCurrent = fTimeSwap;
	}
		
}
