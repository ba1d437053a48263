/*
 * Keeps root objects that carry DontDestroyMe across scene loads without piling up duplicates.
 * After each load, the next Update gathers them by name. It destroys new copies whose name matches
 * one already marked old, and among new copies only the first found stays. Survivors are made
 * persistent and flagged old.
 */
using UnityEngine;

public class DontDestroyStuff : MonoBehaviour {

	public GameObject[] objectsInScene;
	public GameObject[] indestructibles= new GameObject[10];
	public bool done;
	public int x;

	void Awake () {
		// The manager persists itself so it is present to run this scan in every later scene.
		DontDestroyOnLoad(transform.gameObject);
	}
	
	void Update () {
		
		if(!done){
			objectsInScene = (GameObject[])Object.FindObjectsOfType(typeof(GameObject));
			
			x=0;
			// Sized to the whole scene so every match fits; x counts the filled slots.
			indestructibles = new GameObject[objectsInScene.Length];
			for(int i = 0; i < objectsInScene.Length; i++){
				if(objectsInScene[i].transform.parent == null && objectsInScene[i].GetComponent<DontDestroyMe>() != null){
					
					indestructibles[x] = objectsInScene[i];
					x++;
					
				}
			}
			
			for(int i =0; i<x; i++){
				
				if(indestructibles[i] != null){
					for(int j =0; j<x; j++){
						if(i != j && indestructibles[i] != null && indestructibles[j].name == indestructibles[i].name){
							
							// The copy already marked old wins; the newly loaded duplicate is
							// destroyed, and of two new copies the first found stays.
							if(indestructibles[j].GetComponent<DontDestroyMe>().old){
								
								Destroy(indestructibles[i]);
							}
							else if(j > i){
								
								Destroy(indestructibles[j]);
							}
						}
					}
				}
			}
			for(int i = 0; i < indestructibles.Length; i++){
				
				if(indestructibles[i] != null){
					
					DontDestroyOnLoad(indestructibles[i]);
				}
			}
			for(int i =0; i < indestructibles.Length; i++){
				if(indestructibles[i] != null){
					
					indestructibles[i].GetComponent<DontDestroyMe>().old = true;
				}
			}
		}
		// Set outside the if block, so the scan runs once per load.
		done = true;
	}
	
	
	void OnLevelWasLoaded(int level){
		// Unity calls this after each scene load, re-arming the scan for the next Update.
		done =false;
	}
	
}
