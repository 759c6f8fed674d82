using UnityEngine;

public class GamePlay : MonoBehaviour {
	public static bool isnext;
	public GameObject CompletePanel;

	public void GameCompletePanel ()
	{
		CompletePanel.SetActive (true);
	}

	// The level-complete panel's next button: the menu opens on level selection.
	public void Next ()
	{
		isnext = true;
		Application.LoadLevel ("Menu");
	}
}
