/*
 * Turns on the start and end markers for MainMenu.Level; level 1 uses child 0 of each parent.
 */
using UnityEngine;

public class LevelToEnable : MonoBehaviour {
	public GameObject LevelStart;
	public GameObject LevelEnd;
	// Use this for initialization
	void Awake () 
	{
		LevelStart.transform.GetChild (MainMenu.Level - 1).gameObject.SetActive (true);
		LevelEnd.transform.GetChild (MainMenu.Level - 1).gameObject.SetActive (true);
	}
}
