using UnityEngine;

/// <summary>
/// Moves its object forward along its own facing while enabled: actors run, fake cars and rivals
/// drive, the mechanic walks.
/// </summary>
public class CharterScript : MonoBehaviour {

	public float speed = 5.0f;

	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
	}
}
