using UnityEngine;

public class Splash_Script : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		Invoke ("LoadMenu", 3);
	}

	void LoadMenu ()
	{
		Application.LoadLevel ("Menu");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
// Runs every frame, so the ads are hidden again each frame while the splash scene is active.
if (PlayerPrefs.GetInt ("Adds") == 0) {

			AdsManager.Instance.HideBanner();
			AdsManager.Instance.Nativealargedestroy();
			AdsManager.Instance.NativeaSmalldestroy();
		}
	}
}
