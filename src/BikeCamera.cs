using UnityEngine;

/// <summary>
/// Follow camera on the main camera: while enabled it keeps behind and above its target, the bike,
/// and looks at it.
/// </summary>
public class BikeCamera : MonoBehaviour {

	public Transform target;
	public float distance = 8.0f;
	public float height = 3.0f;

	// LateUpdate runs after the bike has moved this frame.
	void LateUpdate () {
		if (target) {
			transform.position = target.position - target.forward * distance + Vector3.up * height;
			transform.LookAt (target);
		}
	}
}
