/*
 * Runs the game through Host.Command strings and checks both the printed lines and the state of
 * scene objects afterwards. Play gives Console a fresh writer on each call, so its return holds
 * only what that call's commands printed. A null scene keeps going in whatever scene the last call
 * left. Each test starts from the constructor's reset of saved prefs and static flags. The helper
 * members look objects up anew on every read, because each scene load replaces all of them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// DeleteAll also rewrites PlayerPrefs.txt, so progress from earlier runs or tests is gone. The
	/// time scale is reset because a completed level leaves it at 0, and Engine.Frame multiplies
	/// each frame's time by it, so with 0 no Invoke in a later test would come due.
	/// </summary>
	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		GamePlay.isnext = false;
		Time.timeScale = 1;
		Store.paid = false;
	}

	// Loads the scene (none: the one loaded stays), types the commands and returns what was printed.
	static string Play (string scene, params string[] commands)
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		if (scene != null)
		{
			Host.Begin (scene);
		}
		foreach (string command in commands)
		{
			Host.Command (command);
		}
		return output.ToString ();
	}

	/// <summary>
	/// Null while no active MainMenu exists, as in the Splash scene.
	/// </summary>
	static MainMenu Menu
	{
		get { return MonoBehaviour.FindObjectOfType<MainMenu> (); }
	}

	static Button Level (int level)
	{
		return Menu.LevelSelection1.GetComponent<Levelselection> ().LevelsToUnlock [level - 1].GetComponent<Button> ();
	}

	static RCCCarControllerV2 Car (int index)
	{
		return MonoBehaviour.FindObjectOfType<GameManger> ().car [index].GetComponent<RCCCarControllerV2> ();
	}

	static int[] Controlled ()
	{
		// Indices of the cars whose controller has canControl set; the theory expects exactly one
		// at each step.
		return Enumerable.Range (0, MonoBehaviour.FindObjectOfType<GameManger> ().car.Length).Where (i => Car (i).canControl).ToArray ();
	}

	static GameObject Panel
	{
		get { return MonoBehaviour.FindObjectOfType<GamePlay> ().CompletePanel; }
	}

	[Fact]
	public void SplashHidesTheAdsEachFrameThenOpensTheMenu ()
	{
		// Begin builds Splash after that frame's Update pass, so only the wait's frames update it:
		// 2.75 gives 11 frames, hence 11 of each request. The menu is still absent then, and one
		// more 0.25 frame brings it.
		string output = Play ("Splash", "wait 2.75");
		Assert.Equal (11, output.Split ('\n').Count (l => l == "ad request Nativealargedestroy"));
		Assert.Equal (11, output.Split ('\n').Count (l => l == "ad request NativeaSmalldestroy"));
		Assert.Equal (11, output.Split ('\n').Count (l => l == "ad request HideBanner"));
		Assert.Null (Menu);
		Play (null, "wait 0.25");
		Assert.NotNull (Menu);
	}

	[Fact]
	public void MenuStartRestoresTheSavedState ()
	{
		string output = Play ("Menu");
		Assert.Equal (1, PlayerPrefs.GetInt ("levels"));
		Assert.Contains ("ad request HideBanner", output);
		Assert.Contains ("ad request NativeaSmalldestroy", output);
		Assert.True (Menu._removeAdds.activeSelf);
		Assert.True (Menu._unlockLevels.activeSelf);
		Assert.True (Menu.musicOn.activeSelf);
		Assert.False (AudioListener.pause);

		// Saved values for the next Menu build to restore; the time scale of 0 set here must come
		// back as 1.
		PlayerPrefs.SetInt ("Adds", 1);
		PlayerPrefs.SetInt ("levels", 20);
		PlayerPrefs.SetInt ("music", 1);
		Time.timeScale = 0;
		output = Play ("Menu");
		Assert.DoesNotContain ("ad request", output);
		Assert.False (Menu._removeAdds.activeSelf);
		Assert.False (Menu._unlockLevels.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Menu.musicOn.activeSelf);
		Assert.True (Menu.musicOff.activeSelf);
		Assert.True (AudioListener.pause);
	}

	[Fact]
	public void MenuButtonsSwitchPanelsOpenAddressesAndQuit ()
	{
		string output = Play ("Menu", "press MainMenu Buttons play");
		Assert.Contains ("ad request nativeaddLarge", output);
		Assert.True (Menu.LevelSelection1.activeSelf);
		Assert.False (Menu.MenuPenal.activeSelf);
		output = Play (null, "press MainMenu Buttons back");
		Assert.Contains ("ad request BackPressads", output);
		Assert.True (Menu.MenuPenal.activeSelf);
		Assert.False (Menu.LevelSelection1.activeSelf);
		Play (null, "press MainMenu Buttons back");
		Assert.True (Menu.ExitPenal.activeSelf);
		Play (null, "press MainMenu Buttons back");
		Assert.True (Menu.MenuPenal.activeSelf);
		Assert.False (Menu.ExitPenal.activeSelf);

		output = Play (null, "press MainMenu Buttons rateus", "press MainMenu Buttons Add11", "press MainMenu Buttons Add22");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.app1", output);
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.app2", output);
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.app3", output);
		output = Play (null, "press MainMenu Buttons exit");
		Assert.Contains ("ad request LevelQuittt", output);
		Assert.True (Menu.ExitPenal.activeSelf);
		Assert.False (Menu.MenuPenal.activeSelf);
		Play (null, "press MainMenu Buttons no");
		Assert.True (Menu.MenuPenal.activeSelf);
		Assert.False (Menu.ExitPenal.activeSelf);
		Assert.Contains ("quit", Play (null, "press MainMenu Buttons yes"));

		Play (null, "press MainMenu Buttons music");
		Assert.Equal (1, PlayerPrefs.GetInt ("music"));
		Assert.True (AudioListener.pause);
		Assert.True (Menu.musicOff.activeSelf);
		Play (null, "press MainMenu Buttons music");
		Assert.Equal (0, PlayerPrefs.GetInt ("music"));
		Assert.False (AudioListener.pause);
		Assert.True (Menu.musicOn.activeSelf);

		// Home rebuilds the Menu scene, and Build clears every object, so the MainMenu found
		// afterwards is a new instance.
		MainMenu before = Menu;
		output = Play (null, "press MainMenu Buttons Home");
		Assert.Contains ("Loading shown", output);
		Assert.NotSame (before, Menu);
	}

	[Fact]
	public void BackKeyLeavesLevelSelectionOnly ()
	{
		Play ("Menu", "key Escape");
		Assert.True (Menu.MenuPenal.activeSelf);
		Assert.False (Menu.ExitPenal.activeSelf);
		Play (null, "press MainMenu Buttons play", "key Escape");
		Assert.True (Menu.MenuPenal.activeSelf);
		Assert.False (Menu.LevelSelection1.activeSelf);
	}

	[Fact]
	public void LevelSelectionUnlocksTheSavedLevels ()
	{
		PlayerPrefs.SetInt ("levels", 3);
		// The level selection object is built hidden, so its script gets no Awake or Start until
		// play shows it; until then every button keeps the host's interactable false.
		Play ("Menu");
		Assert.False (Level (1).interactable);
		Play (null, "press MainMenu Buttons play");
		Assert.True (Level (3).interactable);
		Assert.False (Level (4).interactable);
	}

	[Fact]
	public void ChoosingALevelLoadsItsStartAndEnd ()
	{
		// Start2 and End2 sit at child index 1, since the host adds Start1 to Start20 in order.
		string output = Play ("Menu", "press MainMenu LevelSelection 2");
		Assert.Contains ("Loading shown", output);
		Assert.Contains ("ad request ShowInterstitial", output);
		Assert.Contains ("ad request nativeaddsmall", output);
		Assert.Equal (2, MainMenu.Level);
		LevelToEnable levels = MonoBehaviour.FindObjectOfType<LevelToEnable> ();
		Assert.True (levels.LevelStart.transform.GetChild (1).gameObject.activeSelf);
		Assert.True (levels.LevelEnd.transform.GetChild (1).gameObject.activeSelf);
		Assert.False (levels.LevelStart.transform.GetChild (0).gameObject.activeSelf);
	}

	// Each listed level's cars in the order the spots hand control on, and the ramp at the end.
	[Theory]
	[InlineData (1, false, 0, 1)]
	[InlineData (3, false, 13, 8)]
	[InlineData (5, true, 21, 20, 4)]
	[InlineData (6, true, 2, 3, 4)]
	[InlineData (7, true, 14, 9, 11)]
	[InlineData (8, true, 14, 22, 23)]
	[InlineData (9, true, 5, 6, 7)]
	[InlineData (10, false, 24, 25, 26)]
	[InlineData (11, true, 27, 28, 29)]
	[InlineData (13, true, 30, 31, 32)]
	[InlineData (15, false, 33, 34, 35)]
	[InlineData (16, true, 36, 37)]
	[InlineData (18, false, 38, 39)]
	[InlineData (20, false, 40, 41)]
	public void EachSpotHandsControlToTheNextCarUntilTheLevelCompletes (int level, bool ramp, params int[] cars)
	{
		Play ("Menu", "press MainMenu LevelSelection " + level);
		// The first hand-over is driven at CarParkingPoint, the second at parking2; a row with two
		// cars uses only the first.
		string[] spots = { "CarParkingPoint", "parking2" };
		for (int i = 1; i < cars.Length; i++)
		{
			Play (null, "drive " + spots [i - 1]);
			Assert.Equal (new[] { cars [i] }, Controlled ());
			Assert.False (Car (cars [i - 1]).engineRunning);
			Assert.True (Car (cars [i]).engineRunning);
			Assert.Same (Car (cars [i]).transform, GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera> ().playerCar);
			// Two seconds of game time, eight frames of 0.25, pass before the next spot is driven.
			Play (null, "wait 2");
		}
		// A spot that is hidden when driven is reported as not there and skipped, so these closing
		// commands serve rows with two and with three cars alike.
		Play (null, "drive parking2", "wait 2", "drive parking3", "wait 2");
		Assert.True (Panel.activeSelf);
		// Find skips hidden objects and Ramp is built hidden, so it is found only where the level
		// showed it.
		Assert.Equal (ramp, GameObject.Find ("Ramp") != null);
	}

	[Fact]
	public void SpotsThatAreHiddenOrHaveNoBranchHandNothingOver ()
	{
		// Level 2 has no row in the theory; its CarParkingPoint stays shown yet gives no car
		// control.
		Play ("Menu", "press MainMenu LevelSelection 2", "drive CarParkingPoint");
		Assert.Empty (Controlled ());
		Assert.NotNull (GameObject.Find ("CarParkingPoint"));
		Play ("Menu", "press MainMenu LevelSelection 1", "drive CarParkingPoint", "drive parking2", "wait 4");
		Assert.False (Panel.activeSelf);
	}

	[Fact]
	public void LevelCompleteShowsThePanelThenAsksForAdsAndPauses ()
	{
		Play ("Menu", "press MainMenu LevelSelection 1", "drive CarParkingPoint", "wait 2", "drive parking2");
		string output = Play (null, "wait 2");
		Assert.True (Panel.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("levels"));
		Assert.DoesNotContain ("ad request", output);
		Assert.Equal (1, Time.timeScale);
		// The panel and the saved level come first; the ad requests and the pause arrive only in
		// the following frame, one 0.25 wait later.
		output = Play (null, "wait 0.25");
		Assert.Contains ("ad request LevelCompleteee", output);
		Assert.Contains ("ad request nativeaddLarge", output);
		Assert.Contains ("ad request nativeaddsmall", output);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void EndPointCompletesWithoutAdsAndAReplayKeepsProgress ()
	{
		PlayerPrefs.SetInt ("levels", 3);
		// "wait 1.25" runs five frames; finishing level 1 with 3 already saved leaves the saved
		// value at 3.
		string output = Play ("Menu", "press MainMenu LevelSelection 1", "drive EndPoint", "wait 1.25");
		Assert.True (Panel.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.DoesNotContain ("ad request LevelCompleteee", output);
		Assert.Equal (3, PlayerPrefs.GetInt ("levels"));
	}

	[Fact]
	public void NextOpensLevelSelectionWithTheNewLevelUnlocked ()
	{
		// press runs Frame(0), which builds the loaded scene even while the finished level keeps
		// time paused; the static GamePlay.isnext outlives the scene load.
		Play ("Menu", "press MainMenu LevelSelection 1", "drive EndPoint", "wait 1.25", "press GamePlay Next");
		Assert.True (Menu.LevelSelection1.activeSelf);
		Assert.False (Menu.MenuPenal.activeSelf);
		Assert.True (Level (2).interactable);
		Assert.False (Level (3).interactable);
	}

	[Fact]
	public void UnpaidPurchasesChangeNothing ()
	{
		string output = Play ("Menu", "press MainMenu removeAdds", "press MainMenu unlockLevels");
		Assert.Contains ("store: removeAdds unpaid", output);
		Assert.Contains ("store: unlockLevels unpaid", output);
		Assert.False (PlayerPrefs.HasKey ("Adds"));
		Assert.Equal (1, PlayerPrefs.GetInt ("levels"));
		Assert.True (Menu._removeAdds.activeSelf);
		Assert.True (Menu._unlockLevels.activeSelf);
	}

	[Fact]
	public void PaidPurchasesRemoveAdsAndUnlockAllLevels ()
	{
		// With paid set both purchases succeed; the later play press then requests no ad, since
		// Adds is saved as 1.
		Store.paid = true;
		Play ("Menu", "press MainMenu removeAdds", "press MainMenu unlockLevels");
		Assert.Equal (1, PlayerPrefs.GetInt ("Adds"));
		Assert.False (Menu._removeAdds.activeSelf);
		Assert.False (Menu._unlockLevels.activeSelf);
		Assert.DoesNotContain ("ad request", Play (null, "press MainMenu Buttons play"));
		Assert.True (Level (20).interactable);
	}
}
