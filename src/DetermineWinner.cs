/*
 * Settles the round when a car-tagged collider reaches this trigger. If bFox is set, the fox wins
 * with a baseball sound; otherwise the squirrel wins with a crash sound. The result reaches
 * GameManager as a flag.
 */
using UnityEngine;

public class DetermineWinner : MonoBehaviour {

	private GameManager gameManager;

	public int inewCameraSet;
	
	public bool bFox;
	public bool bSquirrel;

	public AudioSource crashSnd;
	public AudioSource patitoSnd;
	public AudioSource baseballSnd;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find ("GameManager").GetComponent <GameManager>();
	}
	
	// Update is called once per frame
	void Update () {

	
	}

	void OnTriggerEnter(Collider other){

		if (other.tag == "Car") {

			// bFox is set by GetHit when the car enters the squirrel's hit box.
			if(!bFox)
			{

				gameManager.bSquirrelWin = true;
				crashSnd.Play();

			}

			else
			{

				baseballSnd.Play();
				gameManager.bFoxWin = true;
			}

		}

	}

}
