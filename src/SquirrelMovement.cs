/*
 * Walks the squirrel toward a target's position at 4 units per second. Within 3 units it turns
 * toward the target's rotation, and within 0.3 it stops. A short downward sphere cast tilts it to
 * the ground and holds it 0.1 to 0.2 units above.
 */
using UnityEngine;

public class SquirrelMovement : MonoBehaviour {
	
	public GameObject goTarget;
	private Quaternion qTarget;
	private Vector3 v3Target;
	private bool bArrived;
	
	private bool bHit;

	// Use this for initialization
	void Start () {

		qTarget = goTarget.transform.rotation;
		v3Target = goTarget.transform.position;
		// The pose is copied first, then the target is detached so it no longer follows its
		// parent.
		goTarget.transform.parent = null;
		bHit = false;

	
	}
	
	// Update is called once per frame
	void Update () {


		if(Vector3.Distance(transform.position , v3Target) < 3 && bArrived == false)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation , qTarget, Time.deltaTime * 3);
		}

		if(bArrived == false)
		{
			transform.position += (v3Target - transform.position).normalized * Time.deltaTime * 4f;
		}

		RaycastHit hit;

		// The cast starts a fifth of a unit below the pivot and reaches 5 units along the
		// squirrel's own down axis.
		if(Physics.SphereCast(transform.position - transform.up / 5, 0.5f, -transform.up, out hit, 5))
		{

			transform.rotation = (Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(Vector3.Cross (transform.right, hit.normal), hit.normal), Time.deltaTime * 5));
			
			// Moves 1 unit per second along up to keep the hit distance between 0.1 and 0.2.
			if (hit.distance < 0.1f)
			{

				transform.position += (transform.up * Time.deltaTime * 1);

			}
			
			else if (hit.distance > 0.2f)
			{

				transform.position -= (transform.up * Time.deltaTime * 1);
				
			}

		}


		if(Vector3.Distance(transform.position , v3Target) < 0.3f)
		{
			bArrived = true;
		}

		// bHit latches once GetHit makes the rigidbody non-kinematic.
		if (rigidbody.isKinematic == false) {
			bHit = true;
		}

	
	}
}
