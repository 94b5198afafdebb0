using UnityEngine;

public class BulletForward : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	   
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

   /// <summary>
   /// Only logs contact with objects tagged "Enemy"; deals no damage itself.
   /// </summary>
   void OnTriggerEnter(Collider hit)
    {
        if (hit.collider.tag == "Enemy")
        {
            print("Bullet Hit with " + hit.collider.name);
        }
    }
}
