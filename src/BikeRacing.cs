/*
 * Reacts to the player's bike entering trigger colliders and decides the race result. On reaching
 * the collider named destinationCube it hands the main camera to another target (the SetTar2 and
 * scriptOn messages, then disabling BikeCamera), hides the driving controls and reads the static
 * enemyCollisionDetector.enemyCounter, the number of opponents that reached the destination first.
 * That count sets the place text, and the loaded scene index decides which places count as
 * success. The success and failure coroutines freeze the bike, then open a dialog through
 * GameDialogs on the main camera.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class bikeRacing : MonoBehaviour
{

	public TextMesh winText;
	ParticleSystem particleEffect;
	public GameObject accel,brake,right,left,bikemeter;
	public GameObject endpoint;

	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{ 
	}

	void OnTriggerEnter(Collider col)
	{ 
		// In scenes 4, 6, 7, 9 and 12 only first place succeeds: for example, enemyCounter 1 shows
		// "2nd" and starts Dia_Fail.
		if(Application.loadedLevel==4 || Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 9 || Application.loadedLevel == 12)
		{
		if (col.GetComponent<Collider>().name == "destinationCube") {
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("scriptOn");
			GameObject.FindWithTag ("MainCamera").GetComponent<BikeCamera> ().enabled = false;
			accel.GetComponent<Image>().enabled=false;brake.GetComponent<Image>().enabled=false;right.GetComponent<Image>().enabled=false;left.GetComponent<Image>().enabled=false;bikemeter.SetActive(false);
			Debug.Log ("Player collided!");
		
			
			// enemyCounter rises by one each time an opponent's forward ray reaches
			// destinationCube, and is reset to 0 in enemyCollisionDetector.Start. A count above 3
			// leaves winText unchanged and fails.
			if (enemyCollisionDetector.enemyCounter == 0) {
				Debug.Log ("Oponent Count = " + enemyCollisionDetector.enemyCounter);
					winText.text = "1st";
				StartCoroutine ("Dia_Success");

			} else if (enemyCollisionDetector.enemyCounter == 1) {
				Debug.Log ("Oponent Count = " + enemyCollisionDetector.enemyCounter);
					winText.text = "2nd";
				StartCoroutine ("Dia_Fail");
			} else if (enemyCollisionDetector.enemyCounter == 2) {
				Debug.Log ("Oponent Count = " + enemyCollisionDetector.enemyCounter);
					winText.text = "3rd";
				StartCoroutine ("Dia_Fail");
			} else if (enemyCollisionDetector.enemyCounter == 3) {
				Debug.Log ("Oponent Count = " + enemyCollisionDetector.enemyCounter);
					winText.text = "4th";
				StartCoroutine ("Dia_Fail");
			} else {
				Debug.Log ("Oponent Count = " + enemyCollisionDetector.enemyCounter);
				StartCoroutine ("Dia_Fail");
			}
		}
			// This check runs whether or not the destinationCube branch matched, so passing the
			// DesOn trigger shows the endpoint object.
			if (col.collider.name == "DesOn") {			 
				endpoint.SetActive(true);
			}
		}


		// In scenes 5, 8, 10, 11 and 13 any of the first four places succeeds: for example,
		// enemyCounter 2 shows "3rd" and starts Dia_Success. Only a count above 3 fails.
		if(Application.loadedLevel==5 || Application.loadedLevel == 8 || Application.loadedLevel == 10 || Application.loadedLevel == 11 || Application.loadedLevel == 13)
		{
			if (col.GetComponent<Collider>().name == "destinationCube") {
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("scriptOn");
				GameObject.FindWithTag ("MainCamera").GetComponent<BikeCamera> ().enabled = false;
				accel.GetComponent<Image>().enabled=false;brake.GetComponent<Image>().enabled=false;right.GetComponent<Image>().enabled=false;left.GetComponent<Image>().enabled=false;bikemeter.SetActive(false);
				Debug.Log ("Player collided!");
				
				
				if (enemyCollisionDetector.enemyCounter == 0) {
					Debug.Log ("Oponent Count = " + enemyCollisionDetector.enemyCounter);
					winText.text = "1st";
					StartCoroutine ("Dia_Success");
				
				} else if (enemyCollisionDetector.enemyCounter == 1) {
					Debug.Log ("Oponent Count = " + enemyCollisionDetector.enemyCounter);
					winText.text = "2nd";
					StartCoroutine ("Dia_Success");

				} else if (enemyCollisionDetector.enemyCounter == 2) {
					Debug.Log ("Oponent Count = " + enemyCollisionDetector.enemyCounter);
					winText.text = "3rd";
					StartCoroutine ("Dia_Success");
				} else if (enemyCollisionDetector.enemyCounter == 3) {
					Debug.Log ("Oponent Count = " + enemyCollisionDetector.enemyCounter);
					winText.text = "4th";
					StartCoroutine ("Dia_Success");

				}else {
					Debug.Log ("Oponent Count = " + enemyCollisionDetector.enemyCounter);
					StartCoroutine ("Dia_Fail");
				}
			}
			if (col.collider.name == "DesOn") {			 
				endpoint.SetActive(true);
			}
		}

	
	}
	/// <summary>
	/// After 1 second the place text is hidden and the Rigidbody is made kinematic, so physics
	/// stops moving the bike. The failure dialog opens 0.5 seconds later, 1.5 seconds after the
	/// trigger.
	/// </summary>
	IEnumerator Dia_Fail()
	{
		yield return new WaitForSeconds(1);	 
		winText.gameObject.SetActive(false);
		transform.GetComponent<Rigidbody>().isKinematic = true ;
		yield return new WaitForSeconds(.5f);	 
		
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		 
	}
	/// <summary>
	/// This follows the same steps as Dia_Fail with longer waits: 1.5 seconds before the freeze and
	/// 1 more second before the success dialog, 2.5 seconds in all.
	/// </summary>
	IEnumerator Dia_Success()
	{
		yield return new WaitForSeconds(1.5f);	
		winText.gameObject.SetActive(false);
		transform.GetComponent<Rigidbody>().isKinematic = true ;
		yield return new WaitForSeconds(1);	
		
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}
}
