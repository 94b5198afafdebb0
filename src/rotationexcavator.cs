using UnityEngine;

public class rotationexcavator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns about X at 300 degrees per second, 5 degrees a frame at 60 fps.
		transform.Rotate (300 * Time.deltaTime, 0, 0);
	}
}
