using UnityEngine;

public class GetScoreFox : MonoBehaviour {

	private GameManager gameManager;

	// Use this for initialization
	void Start () {

		gameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();

	}
	
	// Update is called once per frame
	void Update () {

		// The text is reapplied every frame so it always reflects the score.
		GetComponent<UnityEngine.UI.Text>().text = gameManager.iFoxScore.ToString ();

	}

}
