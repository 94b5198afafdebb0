using UnityEngine;

public class rotationexcavator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns 5 degrees about X per frame; at 60 fps that is 300 degrees per second.
		transform.Rotate (5, 0 * Time.deltaTime, 0);
	}
}
