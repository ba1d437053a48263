/*
 * Hit box on a child of the squirrel's rigidbody object. A car entering it plays a sound, launches
 * the parent with an explosion force, disables the box and tells DetermineWinner the fox won. Jump
 * instead pushes the parent sideways.
 */
using UnityEngine;

public class GetHit : MonoBehaviour {

	public float fForceHit = 10f;
	private DetermineWinner determineWinner;

	public AudioSource patito;

	// Use this for initialization
	void Start () {
		determineWinner = GameObject.Find ("DetermineWinner").GetComponent<DetermineWinner>();

	}
	
	// Update is called once per frame
	void Update () {
	


	}

	void OnTriggerEnter(Collider other){

		if (other.tag == "Car") {

			patito.Play();
			// Physics turns on only here, and SquirrelMovement watches this flag to record the
			// hit.
			transform.parent.rigidbody.isKinematic = false;
			transform.parent.rigidbody.AddExplosionForce(fForceHit, (transform.position - Vector3.forward * 2 - Vector3.up), 10);

			// Disabling the hit box stops any later contact from counting again.
			gameObject.SetActive(false);

			determineWinner.bFox = true;
		}

	}

	public void Jump(float fHorizontalAxis){

		// Jump overwrites fForceHit, so a hit after a jump uses 1450 instead of 10.
		fForceHit = 1450f;
		transform.parent.rigidbody.isKinematic = false;
		// The force origin sits opposite the axis direction and half a unit down, so the push goes
		// toward the pressed side and upward.
		transform.parent.rigidbody.AddExplosionForce(fForceHit, (transform.position - (transform.right * fHorizontalAxis).normalized - Vector3.up/2), 10);

	}
}
