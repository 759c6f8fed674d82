/*
 * Ends a level when this object enters a trigger tagged EndPoint. One second later, LevleComplete
 * shows the complete panel and raises the saved progress as the parking levels do, and 0.25
 * seconds after that, Winadd sets Time.timeScale to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TruckScript : MonoBehaviour {

	public GameObject script;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void Winadd()
	{
		if (PlayerPrefs.GetInt ("removeads", 0) == 0) 
		{
		
		}
		Time.timeScale = 0;
	}


	public void LevleComplete()
	{
		script.GetComponent<GamePlay> ().GameCompletePanel ();
		Invoke ("Winadd", 0.25F);

		if (MainMenu.Level == PlayerPrefs.GetInt ("levels", 0)) 
		{
			PlayerPrefs.SetInt ("levels", (PlayerPrefs.GetInt ("levels", 0) + 1));
		}
	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "EndPoint") 
		{
			Invoke ("LevleComplete",1); 
			print ("endpoint"); 
		} 
	}
}
