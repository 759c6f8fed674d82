// Stand-in for the car-physics asset that drives the game's cars (no registry serves it): only
// the members that the game's scripts set and call. No car moves; the host drives by commands.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public bool canControl;
	public bool runEngineAtAwake;
	public bool engineRunning;

	// Starts a stopped engine and stops a running one.
	public void KillOrStartEngine ()
	{
		engineRunning = !engineRunning;
	}
}

public class RCCCarCamera : MonoBehaviour {
	// The car the camera follows.
	public Transform playerCar;
}
