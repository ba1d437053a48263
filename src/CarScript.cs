/*
 * Moves the car each frame along its forward axis at fSpeedForward and turns it by fRotationY
 * degrees per second, a value that triggers set from outside. A downward sphere cast tilts the car
 * to match the surface below and keeps it hovering about half a unit above it.
 */
using UnityEngine;

public class CarScript : MonoBehaviour {

	public Transform[] wayPoints;
	private int currentWaypoint;
	private float speed;
	private float fSlider;

	public float fSpeedForward;
	public float fRotationY;

	void Start () {
		// Starts at 1 because Drive interpolates from waypoint currentWaypoint-1 to
		// currentWaypoint.
		currentWaypoint = 1;
		speed = 5f;
	}
	
	// Update is called once per frame
	void Update () {
		DriveAngry ();

	}

	void Drive(){

		Vector3 targetPosition = wayPoints[currentWaypoint].position;
		targetPosition.y = transform.position.y;
		Vector3 relativePosition = targetPosition - transform.position;

		if(relativePosition.magnitude == 0)
		{
			currentWaypoint ++;
			fSlider = 0;
		}
		else
		{
			Quaternion rot = Quaternion.LookRotation(targetPosition - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rot, fSlider);

			// fSlider grows by one per second, so each leg between waypoints takes about one
			// second whatever its length.
			transform.position = Vector3.Lerp(wayPoints[currentWaypoint-1].position, targetPosition, fSlider);
			
			fSlider += Time.deltaTime;
		}

	}

	void DriveAngry(){

		transform.rotation = Quaternion.Euler(new Vector3 (transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y + fRotationY * Time.deltaTime ,  transform.rotation.eulerAngles.z));

		RaycastHit hit;

		// Casts a sphere of radius 0.5 up to 15 units along the car's own down axis; with no hit,
		// the car keeps its tilt and height.
		if(Physics.SphereCast(transform.position, 0.5f, -transform.up, out hit, 15)){

			// Eases the car toward a rotation whose up is the surface normal, keeping forward
			// perpendicular to its current right axis.
			transform.rotation = (Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(Vector3.Cross (transform.right, hit.normal), hit.normal), Time.deltaTime * 10));

			// Holds the hit distance between 0.45 and 0.5 by moving 3 units per second along the
			// car's up axis.
			if (hit.distance < 0.45f){

				transform.position += (transform.up * Time.deltaTime * 3);

			}
			
			else if (hit.distance > 0.5f)
			{

				transform.position -= (transform.up * Time.deltaTime * 3);

			}
			
		}

		transform.position += transform.forward * Time.deltaTime * fSpeedForward;

	}

}
