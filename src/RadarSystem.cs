using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The bike's radar: while enabled it marks each active object tagged Enemy within its range.
/// </summary>
public class RadarSystem : MonoBehaviour {

	public float range = 100.0f;
	public List<GameObject> marked = new List<GameObject> ();

	// Update is called once per frame
	void Update () {
		marked.Clear ();
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("Enemy")) {
			if (Vector3.Distance (enemy.transform.position, transform.position) <= range) {
				marked.Add (enemy);
			}
		}
	}
}
