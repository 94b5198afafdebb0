/*
 * Runs on each opponent vehicle. Every frame it casts a 5-unit ray forward from the vehicle's
 * position plus frontoffSets. When the ray hits an object tagged destinationCube, the first enemy
 * flag still set is cleared, the shared enemyCounter rises, and a coroutine stops that vehicle two
 * seconds later. bikeRacing reads enemyCounter to rank the player.
 */
using UnityEngine;
using System.Collections;

public class enemyCollisionDetector : MonoBehaviour {

	RaycastHit hit;
	public Vector3 frontoffSets;
	/// <summary>
	/// Because the field is static, all opponents add to one count for the race.
	/// </summary>
	public static int enemyCounter = 0;
	
	public bool enemy1;
	public bool enemy2;
	public bool enemy3;
	public bool enemy4;
	
	public GameObject endpoint;
    // Use this for initialization

	void Start () {
	
	// Every instance resets the shared count. Start runs before any Update in the scene, so
	// counting begins at 0.
	enemyCounter = 0;

	}
	
	// Update is called once per frame
	void Update ()
    {
		// TransformDirection turns a local forward vector of length 5 into world space. Here it
		// only draws the debug ray, and the raycast below also limits its range to 5.
		Vector3 forward = transform.TransformDirection(Vector3.forward * 5);
        Debug.DrawRay(transform.position + frontoffSets,
	                  forward,
	                  Color.red);

					if (Physics.Raycast(transform.position  + frontoffSets,
	                    forward, out hit,5))
        {
	         if(hit.collider.tag == "destinationCube")
	         {
		         // Clearing a flag before counting means each set flag adds one at most. Once all
		         // four flags are false, later hits only log the current count.
		         if(enemy1)
		         {
		        	enemy1 = false;
					enemyCounter++;
			        StartCoroutine("enemystop1");
		        
		        }
		        else if(enemy2)
		        {
		           enemy2 = false;
				   enemyCounter++;
				   StartCoroutine("enemystop2");
		        }
				else if(enemy3)
				{
					enemy3 = false;
					enemyCounter++;
					StartCoroutine("enemystop3");
				}
				else if(enemy4)
				{
					enemy4 = false;
					enemyCounter++;
					StartCoroutine("enemystop4");
				}
			    Debug.Log("Enemy collided!" + enemyCounter);
	         }

			if (hit.collider.name == "DesOn") { 
			
					endpoint.SetActive(true);
					
				}
      	}
    }
	/// <summary>
	/// Each stop coroutine disables CharterScript and the tire-rotation scripts that it reaches by
	/// fixed child indices. The child paths differ between the four coroutines, so each vehicle's
	/// hierarchy must match the path of the flag it uses.
	/// </summary>
	IEnumerator enemystop1()
	{
		yield return new WaitForSeconds(2);
		transform.GetComponent<CharterScript>().enabled = false;
		transform.GetChild(0).GetChild(0).GetComponent<rotationtires>().enabled = false;
		transform.GetChild(4).GetComponent<rotationtires>().enabled = false;
 
	}

	IEnumerator enemystop2()
	{

		yield return new WaitForSeconds(2);
		transform.GetComponent<CharterScript>().enabled = false;
		transform.GetChild(0).GetChild(0).GetComponent<rotationtires>().enabled = false;
		transform.GetChild(0).GetChild(1).GetComponent<rotationtires>().enabled = false;

	}

	IEnumerator enemystop3()
	{

		yield return new WaitForSeconds(2);
		transform.GetComponent<CharterScript>().enabled = false;
		transform.GetChild(0).GetChild(0).GetComponent<rotationtires>().enabled = false;
		transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<rotationtires>().enabled = false;

	}

	IEnumerator enemystop4()
	{

		yield return new WaitForSeconds(2);
		transform.GetComponent<CharterScript>().enabled = false;
		transform.GetChild(0).GetChild(0).GetComponent<rotationtires>().enabled = false;
		transform.GetChild(0).GetChild(1).GetComponent<rotationtires>().enabled = false;

	}
}
