using UnityEngine;

public class MoreAppsButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Unity calls OnMouseDown when this object's collider is pressed.
	/// </summary>
	void OnMouseDown()
	{

	}
}
