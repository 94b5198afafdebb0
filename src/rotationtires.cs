using UnityEngine;

public class rotationtires : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Spins the wheel about X while enabled, 5 degrees a frame like rotationexcavator.
		transform.Rotate (5, 0, 0);
	}
}
