/*
 * Marker component that DontDestroyStuff looks for; old is set once the object has been kept
 * through a scene load.
 */
using UnityEngine;

public class DontDestroyMe : MonoBehaviour {

	public bool old;

}
