/*
 * Holds the round result and running scores. Winner triggers set bSquirrelWin or bFoxWin. The next
 * Update shows the matching panel, raises that score, shows the continue panel and clears both
 * flags, so each win counts once.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public bool bSquirrelWin, bFoxWin;

	public GameObject goContinue;
	public GameObject goFoxWin;
	public GameObject goSquirrelWin;

	public int iFoxScore;
	public int iSquirrelScore;

	// Use this for initialization
	void Awake () {

	}

	void Start () {
	
	}

	void OnLevelWasLoaded()
	{

	}

	// Update is called once per frame
	void Update () {

		// GameObject.Find sees only active objects, so the panels must be active when a scene
		// starts; they are looked up and hidden in its first frame.
		if(goSquirrelWin == null || goFoxWin == null || goContinue == null)
		{

			goContinue = GameObject.Find("ContinuePanel");
			goFoxWin = GameObject.Find("FoPanel");
			goSquirrelWin = GameObject.Find("SqPanel");

			if (goFoxWin != null)
			{
				goFoxWin.SetActive(false);
			}
			
			if (goSquirrelWin != null)
			{
				goSquirrelWin.SetActive(false);
			}
			
			if (goContinue != null)
			{
				goContinue.SetActive(false);
			}
		}

		// If both flags are set in the same frame, both panels show and both scores rise.
		if(bSquirrelWin)
		{
			SquirrelWin();
			GameFinished();
		}

		if(bFoxWin)
		{
			FoxWin ();
			GameFinished();
		}
	}

	public void SquirrelWin(){

		goSquirrelWin.SetActive(true);
		iSquirrelScore ++;

	}

	public void FoxWin()
	{
		goFoxWin.SetActive (true);
		iFoxScore ++;
	}

	public void GameFinished()
	{
		goContinue.SetActive(true);
		bFoxWin = false;
		bSquirrelWin = false;
	}

}
