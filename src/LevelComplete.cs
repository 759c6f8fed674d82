/*
 * Runs a staged parking level as the object carrying this script enters tagged trigger points. On
 * the first point, and on the second for most levels, it hands control from one car in
 * gamemanager.car to the next: the finished car is stopped, the camera is retargeted, the next car
 * gets control, and the next parking target is enabled. MainMenu.Level, set in the menu before the
 * scene loads, picks the car indices for each stage. A final point, or the second one in levels 1
 * and 3, calls LevleComplete, which shows the panel, raises the saved "levels" progress and,
 * through Winadd, freezes time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour {
	/// <summary>
	/// Must carry a GamePlay component, because LevleComplete calls GameCompletePanel on it.
	/// </summary>
	public GameObject script;
	[SerializeField]
	private GameManger gamemanager;
	/// <summary>
	/// Target for the second stage. Parking2 enables it two seconds after a first-stage handoff,
	/// and nothing here disables it again.
	/// </summary>
	public GameObject parking2;
	/// <summary>
	/// Target for the final stage. It is enabled either through Parking3 after a delay or directly
	/// in some second-stage branches.
	/// </summary>
	public GameObject parking3;
	/// <summary>
	/// Switched on in level 16 and in most second-stage branches, and switched off in levels 18 and
	/// 20; nothing else here changes it.
	/// </summary>
	public GameObject Ramp;
	public string Unlock;

	/// <summary>
	/// Called only by name through Invoke, so renaming it breaks the delayed call without a compile
	/// error; Parking3 works the same way.
	/// </summary>
	void Parking2()
	{
		parking2.SetActive (true);
	}

	void Parking3()
	{
		parking3.SetActive (true);
	}

	/// <summary>
	/// The collider's tag picks the stage and MainMenu.Level picks the branch. Example for level 1:
	/// entering CarParkingPoint disables that point, stops car 0, points the camera at car 1 and
	/// gives car 1 control, and 2 seconds later parking2 appears; entering CarParkingPoint2 then
	/// schedules LevleComplete 2 seconds out.
	/// </summary>
	void OnTriggerEnter(Collider obj)
	{
		// First stage. A level with no branch here, such as 2 or 4, passes this point with no
		// effect.
		if (obj.gameObject.tag == "CarParkingPoint")
		{
			
			if (MainMenu.Level == 1) 
			{
				print("show me level number = " + MainMenu.Level);
				// Disabling the point stops a second trigger entry from repeating the handoff.
				obj.gameObject.SetActive (false);
				// The outgoing car loses input and its engine flags are cleared. Every branch
				// below repeats these three writes for its own outgoing index.
				gamemanager.car [0].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[0].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[0].GetComponent<RCCCarControllerV2>().engineRunning = false;
				// FindGameObjectWithTag returns null when no active object has the MainCamera tag,
				// and then this line throws, leaving the old car stopped and no car under control.
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [1].transform;
				gamemanager.car [1].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [1].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
				// Invoke counts scaled time, so the 2-second delay stretches or stops with
				// Time.timeScale; parking2 stays hidden until it fires.
				Invoke ("Parking2", 2);
			}
			else if (MainMenu.Level == 5) 
			{
				// Level 5: car 21 hands over to car 20 here, and car 20 later hands over to car 4
				// at the second point.
				obj.gameObject.SetActive (false);
				gamemanager.car [21].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[21].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[21].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [20].transform;
				obj.gameObject.SetActive (false);
				gamemanager.car [20].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [20].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
				Invoke ("Parking2", 2);
			}
			else if (MainMenu.Level == 8) 
			{
				// Level 8: car 14 hands over to car 22 here, then car 22 to car 23 at the second
				// point.
				obj.gameObject.SetActive (false);
				gamemanager.car [14].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[14].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[14].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [22].transform;
				obj.gameObject.SetActive (false);
				gamemanager.car [22].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [22].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
				Invoke ("Parking2", 2);
			}
			else if (MainMenu.Level == 10) 
			{
				// Level 10: car 24 to car 25 here, then car 25 to car 26 at the second point,
				// which shows parking3 at once and leaves Ramp unchanged.
				obj.gameObject.SetActive (false);
				gamemanager.car [24].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[24].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[24].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [25].transform;
				obj.gameObject.SetActive (false);
				gamemanager.car [25].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [25].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
				Invoke ("Parking2", 2);
			}
			else if (MainMenu.Level == 6) 
			{
				print("show me level number = " + MainMenu.Level);
				// Level 6: car 2 to car 3 here, then car 3 to car 4 at the second point.
				obj.gameObject.SetActive (false);
				gamemanager.car [2].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[2].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[2].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [3].transform;
				obj.gameObject.SetActive (false);
				gamemanager.car [3].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [3].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
				Invoke ("Parking2", 2);
			}
			else if (MainMenu.Level == 3) 
			{
				// Level 3 has only two stages: car 13 hands over to car 8 here, and the second
				// point completes the level instead of handing off again.
				obj.gameObject.SetActive (false);
				gamemanager.car [13].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[13].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[13].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [8].transform;
				gamemanager.car [8].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [8].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
				Invoke ("Parking2", 2);
			}
			else if (MainMenu.Level == 7) 
			{
				// Level 7: car 14 to car 9 here, then car 9 to car 11 at the second point.
				obj.gameObject.SetActive (false);
				gamemanager.car [14].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[14].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[14].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [9].transform;
				gamemanager.car [9].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [9].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
				Invoke ("Parking2", 2);
			}
			else if (MainMenu.Level == 9) 
			{
				// Level 9: car 5 to car 6 here, then car 6 to car 7.
				obj.gameObject.SetActive (false);
				gamemanager.car [5].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[5].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[5].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [6].transform;
				gamemanager.car [6].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [6].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();	
				Invoke ("Parking2", 2);
			}
			else if (MainMenu.Level == 11) 
			{
				// Level 11: cars 27, 28 and 29 take control in turn across the two points.
				obj.gameObject.SetActive (false);
				gamemanager.car [27].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[27].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[27].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [28].transform;
				gamemanager.car [28].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [28].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();	
                Invoke ("Parking2", 2);
			}
			else if (MainMenu.Level == 13) 
			{
				// Level 13: cars 30, 31 and 32 take control in turn.
				obj.gameObject.SetActive (false);
				gamemanager.car [30].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[30].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[30].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [31].transform;
				gamemanager.car [31].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [31].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
                Invoke ("Parking2", 2);
			}
			else if (MainMenu.Level == 15) 
			{
				// Level 15: cars 33, 34 and 35 take control in turn; its second point schedules
				// parking3 without touching Ramp.
				obj.gameObject.SetActive (false);
				gamemanager.car [33].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[33].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[33].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [34].transform;
				gamemanager.car [34].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [34].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
                Invoke ("Parking2", 2);
            }
			else if (MainMenu.Level == 16) 
			{
				// Level 16 skips the second stage. After car 36 hands over to car 37, parking3 is
				// scheduled directly, and Ramp is switched on now rather than after the delay.
				obj.gameObject.SetActive (false);
				gamemanager.car [36].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[36].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[36].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [37].transform;
				gamemanager.car [37].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [37].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
                Invoke ("Parking3", 2);
                Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 18) 
			{
				// Level 18, like 16, goes straight to parking3 after car 38 hands over to car 39,
				// but it switches Ramp off.
				obj.gameObject.SetActive (false);
				gamemanager.car [38].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[38].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[38].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [39].transform;
				gamemanager.car [39].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [39].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
                Invoke ("Parking3", 2);
                Ramp.SetActive(false);
			}
			else if (MainMenu.Level == 20) 
			{
				// Level 20 follows level 18, using cars 40 and 41.
				obj.gameObject.SetActive (false);
				gamemanager.car [40].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[40].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[40].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [41].transform;
				gamemanager.car [41].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [41].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
                Invoke ("Parking3", 2);
                Ramp.SetActive(false);
			}
		}
		// Second stage. This is a separate if rather than an else-if, but a collider has one tag,
		// so at most one stage block runs per entry.
		if (obj.gameObject.tag == "CarParkingPoint2")
		{
			// Levels 1 and 3 end here. This point is not disabled, so re-entry schedules another
			// LevleComplete, though progress still rises only once.
			if (MainMenu.Level == 1) 
			{
				print ("Hello world = " + MainMenu.Level);
				Invoke("LevleComplete",2); 
			} 
			else if (MainMenu.Level == 3) 
			{
				Invoke ("LevleComplete", 2);
			}
			else if (MainMenu.Level == 5) 
			{
				// Level 5 passes car 20 to car 4 at this spot.
				obj.gameObject.SetActive (false);
				gamemanager.car [20].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[20].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[20].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [4].transform;
				gamemanager.car [4].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [4].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
				// Here parking3 and Ramp appear at once. Levels 6, 11, 13 and 15 instead delay
				// parking3 by 2 seconds through Parking3.
				parking3.SetActive (true);
                Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 6) 
			{
				obj.gameObject.SetActive (false);
				gamemanager.car [3].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[3].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[3].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [4].transform;
				obj.gameObject.SetActive (false);
				gamemanager.car [4].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [4].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
                Invoke ("Parking3", 2);
                Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 7) 
			{
				obj.gameObject.SetActive (false);
				gamemanager.car [9].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[9].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[9].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [11].transform;
				gamemanager.car [11].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [11].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
				parking3.SetActive (true);
                Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 8) 
			{
				obj.gameObject.SetActive (false);
				gamemanager.car [22].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[22].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[22].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [23].transform;
				gamemanager.car [23].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [23].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
				parking3.SetActive (true);
                Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 9) 
			{
				obj.gameObject.SetActive (false);
				gamemanager.car [6].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[6].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[6].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [7].transform;
				gamemanager.car [7].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [7].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();	
                parking3.SetActive(true);
                Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 10) 
			{
				obj.gameObject.SetActive (false);
				gamemanager.car [25].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[25].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[25].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [26].transform;
				gamemanager.car [26].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [26].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();	
                parking3.SetActive(true);
            }
			else if (MainMenu.Level == 11) 
			{
				obj.gameObject.SetActive (false);
				gamemanager.car [28].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[28].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[28].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [29].transform;
				gamemanager.car [29].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [29].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();	
                Invoke ("Parking3", 2);
                Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 13) 
			{
				obj.gameObject.SetActive (false);
				gamemanager.car [31].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[31].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[31].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [32].transform;
				gamemanager.car [32].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [32].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();	
                Invoke ("Parking3", 2);
                Ramp.SetActive(true);
			}
			else if (MainMenu.Level == 15) 
			{
				obj.gameObject.SetActive (false);
				gamemanager.car [34].GetComponent<RCCCarControllerV2> ().canControl = false;
				gamemanager.car[34].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
				gamemanager.car[34].GetComponent<RCCCarControllerV2>().engineRunning = false;
				RCCCarCamera carCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera>();
				carCamera.playerCar = gamemanager.car [35].transform;
				gamemanager.car [35].GetComponent<RCCCarControllerV2> ().canControl = true;
				gamemanager.car [35].GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
                Invoke ("Parking3", 2);
            }
		}
		// Final stage: ends the level 2 seconds later, whatever the value of MainMenu.Level.
		if (obj.gameObject.tag == "CarParkingPoint3") 
		{
            print("333333333333");
			Invoke ("LevleComplete", 2);
		}
	
    }
    
	
	/// <summary>
	/// Runs 0.25 s after LevleComplete. The ad calls happen only while the Adds key is 0, which is
	/// also its value when the key is missing; MainMenu.removeAdds sets it to 1. Time.timeScale is
	/// set to 0 in either case, freezing physics and any pending Invoke timers until MainMenu.Start
	/// restores 1.
	/// </summary>
	void Winadd()
	{
		if (PlayerPrefs.GetInt ("Adds", 0) == 0) 
		{
			AdsManager.Instance.LevelCompleteee();
			AdsManager.Instance.nativeaddLarge ();
			AdsManager.Instance.nativeaddsmall ();
		}
			Time.timeScale = 0;
	}


	/// <summary>
	/// Public, and also reached by name through Invoke. Winadd is scheduled while timeScale is
	/// still nonzero; scheduling it after time froze would leave it waiting indefinitely.
	/// </summary>
	public void LevleComplete()
	{
		script.GetComponent<GamePlay> ().GameCompletePanel ();
		Invoke ("Winadd", 0.25F);

		// Progress rises only when the finished level is the highest unlocked one. Example: levels
		// is 3; finishing level 3 stores 4, while finishing level 2 leaves 3. A repeated call in
		// the same run compares 4 with level 3 and does nothing.
		if (MainMenu.Level == PlayerPrefs.GetInt ("levels", 0)) 
		{
			PlayerPrefs.SetInt ("levels", (PlayerPrefs.GetInt ("levels", 0) + 1));
		}
	}

}
