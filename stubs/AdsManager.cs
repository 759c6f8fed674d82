// Stand-in for the ad service: it shows no ad. Each call prints one line naming the request, so
// a run and a test can see which ads the game asked for.
using System;
using System.Runtime.CompilerServices;

public class AdsManager {
	public static AdsManager Instance = new AdsManager ();

	void Request ([CallerMemberName] string name = "")
	{
		Console.WriteLine ("ad request " + name);
	}

	public void HideBanner () { Request (); }
	public void NativeaSmalldestroy () { Request (); }
	public void Nativealargedestroy () { Request (); }
	public void nativeaddLarge () { Request (); }
	public void nativeaddsmall () { Request (); }
	public void LevelCompleteee () { Request (); }
	public void LevelQuittt () { Request (); }
	public void BackPressads () { Request (); }
	public void ShowInterstitial () { Request (); }
}
