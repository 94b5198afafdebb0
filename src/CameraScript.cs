using UnityEngine;

/// <summary>
/// Scripted camera on the main camera for the openings and the race finish. SetTar, SetTar2 and
/// SetTar3 pick its first, second or third target; scriptOn switches it on and scriptoffF off.
/// While on, it follows the current target and looks at it.
/// </summary>
public class CameraScript : MonoBehaviour {

	public Transform target1, target2, target3;
	public Vector3 offset = new Vector3 (0, 4, -10);
	Transform target;

	void SetTar () {
		target = target1;
	}

	void SetTar2 () {
		target = target2;
	}

	void SetTar3 () {
		target = target3;
	}

	void scriptOn () {
		enabled = true;
	}

	void scriptoffF () {
		enabled = false;
	}

	void LateUpdate () {
		if (target) {
			transform.position = target.position + offset;
			transform.LookAt (target);
		}
	}
}
