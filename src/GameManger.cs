using UnityEngine;

public class GameManger : MonoBehaviour {
	// The GamePlay scene's cars, which LevelComplete hands control between.
	public GameObject[] car;
}
