/*
 * Button handlers for the end-of-round panel. One restarts the current scene; the other resets
 * both scores and loads the menu. Each first sets timeScale back to 1, because time scale carries
 * over to the loaded scene.
 */
using UnityEngine;

public class Continue : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void YesContinue(){

		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevelName);

	}

	public void ExitToMainMenu(){

		GameObject.Find ("GameManager").GetComponent <GameManager>().iFoxScore = 0;
		GameObject.Find ("GameManager").GetComponent <GameManager>().iSquirrelScore = 0;

		Time.timeScale = 1f;
		Application.LoadLevel("MenuScene");

	}

}
