/*
 * Reacts when a car-tagged collider enters this trigger. It plays a skid sound, makes the squirrel
 * jump toward its held horizontal axis, and sets the car's turn rate from the car's own axis.
 * Start needs objects named Squirrel and Coche in the scene.
 */
using UnityEngine;

public class ActionManager : MonoBehaviour {

	private GetHit getHit;
	private CarScript carScript;

	public AudioSource derrapeSnd;

	public float fGiroStrenght = 200;


	// Use this for initialization
	void Start () {

		getHit = GameObject.Find ("Squirrel").GetComponentInChildren <GetHit>();
		carScript = GameObject.Find ("Coche").GetComponent<CarScript>();

	
	}
	
	// Update is called once per frame
	void Update () {



	
	}

	void OnTriggerEnter(Collider other){

		if (other.tag == "Car") {

			derrapeSnd.Play();

			if(Input.GetAxis("SquirrelHorizontal") != 0)
			{
				getHit.Jump(Input.GetAxis("SquirrelHorizontal"));
			}
			else if(Input.GetAxis("SquirrelHorizontal") == 0)
			{

			}

			if(Input.GetAxis("CarHorizontal") != 0)
			{
				// Axis 1 at the default strength of 200 gives a turn rate of -300, and axis -1
				// gives 100, because the constant -100 is added either way.
				carScript.fRotationY = - Input.GetAxis("CarHorizontal") * fGiroStrenght - 100;
			}
			else if(Input.GetAxis("CarHorizontal") == 0)
			{

			}
		}

	}
}
