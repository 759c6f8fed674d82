/*
 * Drives the menu scene. It switches between the menu, level-selection and exit panels, keeps the
 * music and ads settings in PlayerPrefs, and starts a level by setting the static Level before
 * loading the GamePlay scene. The static Level and the "levels" progress key carry data between
 * the menu and the gameplay scripts: the level markers and the parking logic read Level, and
 * completion raises "levels". Start also resets Time.timeScale, which the gameplay scripts set to
 * 0 on completion.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour {

	public GameObject MenuPenal;
	public GameObject LevelSelection1;
	public GameObject ExitPenal;
	public GameObject Loading;
	public static string LevelName;
	/// <summary>
	/// Static, so it survives the scene load; LevelSelection writes it before loading GamePlay.
	/// </summary>
	public static int Level;

	public GameObject musicOn;
	public GameObject musicOff;
	public static bool IsMusicOn;
	public GameObject _removeAdds;
	public GameObject _unlockLevels;


	void Start () 
	{
		if (PlayerPrefs.GetInt ("Adds") == 0) 
		{
			AdsManager.Instance.HideBanner ();
			AdsManager.Instance.NativeaSmalldestroy ();

		}
		if (PlayerPrefs.GetInt ("Adds", 0) == 1) 
        {
            _removeAdds.SetActive(false);
        }
         // This check runs before the default below is written. With no key, GetInt returns 0, so
         // the button stays visible.
         if (PlayerPrefs.GetInt("levels") >= 20)
        {
            _unlockLevels.SetActive(false);
        }
		if (!PlayerPrefs.HasKey ("levels")) 
		{
			PlayerPrefs.SetInt ("levels", 1);
		}

		// Undoes the freeze that the gameplay completion code leaves behind when the menu reloads.
		Time.timeScale = 1.0f;

		if (GamePlay.isnext) 
		{
			LevelSelection1.SetActive (true);
			MenuPenal.SetActive (false);
		}

		// A music value of 0, or no key at all, means on, and 1 means off. AudioListener.pause
		// silences all audio.
		IsMusicOn = PlayerPrefs.GetInt ("music") == 0;

		if (IsMusicOn) 
		{
			musicOn.SetActive (true);
			musicOff.SetActive (false);
			AudioListener.pause = false;
		} else {
			musicOn.SetActive (false);
			musicOff.SetActive (true);
			AudioListener.pause = true;
		}
	}
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape) && LevelSelection1.activeSelf) 
		{
			MenuPenal.SetActive (true);
			LevelSelection1.SetActive (false);
			ExitPenal.SetActive (false);
		}
	}

 public  void Buttons(string buttonName)
	{
		if (buttonName == "play") {
			if (PlayerPrefs.GetInt ("Adds") == 0) {
				AdsManager.Instance.nativeaddLarge ();
			}
				MenuPenal.SetActive (false);
				LevelSelection1.SetActive (true);
				ExitPenal.SetActive (false);
		} else if (buttonName == "rateus") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app1");
		} else if (buttonName == "Add11") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app2");
		} else if (buttonName == "Add22") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app3");
		} else if (buttonName == "exit") {
			if (PlayerPrefs.GetInt ("Adds") == 0) {
				AdsManager.Instance.LevelQuittt ();
				AdsManager.Instance.nativeaddLarge ();
			}
				MenuPenal.SetActive (false);
				LevelSelection1.SetActive (false);
				ExitPenal.SetActive (true);
		} 
		else if (buttonName == "yes") 
		{
				Application.Quit ();
		} else if (buttonName == "no") 
		{
				MenuPenal.SetActive (true);
				ExitPenal.SetActive (false);
			
		} else if (buttonName == "Home") 
		{	
			Loading.SetActive (true);
			Application.LoadLevel("Menu");
		
		} else if (buttonName == "back") {
			// Back moves from selection to the menu, from the menu to the exit panel, and from the
			// exit panel to the menu.
			if (LevelSelection1.activeSelf) {
				if (PlayerPrefs.GetInt ("Adds") == 0) {
					AdsManager.Instance.BackPressads ();
					AdsManager.Instance.NativeaSmalldestroy ();
				}
					MenuPenal.SetActive (true);
					LevelSelection1.SetActive (false);
					ExitPenal.SetActive (false);
			} else if (MenuPenal.activeSelf) {
					MenuPenal.SetActive (false);
					LevelSelection1.SetActive (false);
					ExitPenal.SetActive (true);
			} else if (ExitPenal.activeSelf) {
					MenuPenal.SetActive (true);
					LevelSelection1.SetActive (false);
					ExitPenal.SetActive (false);
			}
		}

		else if (buttonName == "music") 
		{
			IsMusicOn = !IsMusicOn;
			if (IsMusicOn) 
			{
				musicOn.SetActive (true);
				musicOff.SetActive (false);
				PlayerPrefs.SetInt ("music", 0);
				AudioListener.pause = false;
			} else 
			{
				musicOn.SetActive (false);
				musicOff.SetActive (true);
				PlayerPrefs.SetInt ("music", 1);
				AudioListener.pause = true;
			}

		}
	}


	public void LevelSelection(int LevelNum)
	{

		Loading.SetActive (true);
		// Set before loading, so scripts in the GamePlay scene read the chosen level; 1 selects
		// the first level marker.
		Level = LevelNum;
		print ("Show me level number = " + Level);
		Application.LoadLevel("GamePlay");

		if (PlayerPrefs.GetInt ("Adds", 0) == 0) 
		{
				AdsManager.Instance.ShowInterstitial();
				AdsManager.Instance.nativeaddsmall ();
		}
	}

	public void removeAdds() 
    {
		// Progress and the ads flag change only when Store.Purchase returns true.
		if (Store.Purchase ("removeAdds")) 
		{
			PlayerPrefs.SetInt ("Adds", 1);
			_removeAdds.SetActive (false);
		}
    }
    public void unlockLevels()
    {
		if (Store.Purchase ("unlockLevels")) 
		{
			// Sets progress to exactly 20, and Start hides this button whenever progress is 20 or
			// more.
			PlayerPrefs.SetInt ("levels", 20);
			_unlockLevels.SetActive (false);
		}
    }

}
