using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Enables the first N level buttons, where N is the number of unlocked levels saved under
/// "levels".
/// </summary>
public class Levelselection : MonoBehaviour {

	public List<GameObject> LevelsToUnlock;
	private int unlockedLevels;

	// Use this for initialization
	void Start () 
	{
		// With no saved key this returns 0 and nothing unlocks. MainMenu.Start writes 1 on first
		// run. A value larger than the button list unlocks every button.
		unlockedLevels = PlayerPrefs.GetInt ("levels");
		for (int i = 0; i < unlockedLevels && i < LevelsToUnlock.Count; i++) 
		{
			LevelsToUnlock[i].GetComponent <Button> ().interactable = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
