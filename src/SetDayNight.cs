using UnityEngine;

public class SetDayNight : MonoBehaviour {

	/// <summary>
	/// The night flag is not acted on yet.
	/// </summary>
	public bool night;

	// Use this for initialization
	void Start () {

		if(night)
		{
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
