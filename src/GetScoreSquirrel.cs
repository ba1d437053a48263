using UnityEngine;

public class GetScoreSquirrel : MonoBehaviour {

	private GameManager gameManager;
	private UnityEngine.UI.Text sScore;

	// Use this for initialization
	void Start () {

		gameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();

	}
	
	// Update is called once per frame
	void Update () {
	
		// Reads the persistent GameManager score each frame.
		GetComponent<UnityEngine.UI.Text>().text = gameManager.iSquirrelScore.ToString ();

	}

}
