using UnityEngine;

public class rotationtires : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Spins the wheel about X while enabled, at 300 degrees per second like rotationexcavator.
		transform.Rotate (300 * Time.deltaTime, 0, 0);
	}
}
