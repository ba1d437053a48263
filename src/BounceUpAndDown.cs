/*
 * Makes an object pulse by growing and shrinking its local Y scale at fStrength per second,
 * flipping direction every 1/fFrequencyBounce seconds.
 */
using UnityEngine;

public class BounceUpAndDown : MonoBehaviour {

	public float fFrequencyBounce = 4;
	public float fStrength = 0.1f;
	public float fCurrentTime;
	private bool bUp;

	void Start () {
		// bUp starts false, so the object first shrinks for a third of a phase (1/12 s at
		// frequency 4) before the first flip.
		fCurrentTime = ((1/fFrequencyBounce)/3);
	}
	

	void Update () {

		if(fCurrentTime < 0)
		{
			bUp = !bUp;
			fCurrentTime = (1/fFrequencyBounce);
		}
		fCurrentTime -= Time.deltaTime;

		if(bUp){

			transform.localScale += new Vector3 (0, fStrength * Time.deltaTime, 0);
		
		}
		else if(!bUp){

			transform.localScale -= new Vector3 (0 , fStrength * Time.deltaTime , 0);
		
		}
	
	}

}
