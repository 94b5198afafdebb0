/*
 * Ends each parking level from the car's trigger contacts. Entering a bay trigger hides that
 * trigger, snaps the car onto the bay's reference transform, freezes its physics and starts the
 * bay's closing coroutine. Most of those coroutines swap the car camera for the main camera and
 * play props such as a mechanic, tires, doors, smoke or waterfalls. They then start LevelComplete,
 * which shows the success dialog through GameDialogs and stops time. Every coroutine is started by
 * its name as a string, so renaming one breaks the call without a compile error.
 */
using UnityEngine;
using System.Collections;

public class Detection2 : MonoBehaviour {

public GameObject parking,parking1,parking2,parking3,parking4,parking5,parking6,objdoor;
/// <summary>
/// The names here are shifted by one against the trigger names: parkingRef serves Parking1,
/// ParkingRef1 serves Parking2, parkingRef2 serves Parking3, and so on up to parkingref6 for
/// Parking7.
/// </summary>
public GameObject parkingRef, ParkingRef1, parkingRef2, parkingref3, parkingref4, parkingref5, parkingref6;
public GameObject mechanic, mainCamera, carCamera, board, destination, arrow, colliders, taskStatement, controls, bonat;
public GameObject bluecar1, bluecar, mixcolorcar, tire1, tire2, rotation1, rotation2, door1, door2;
public GameObject smoke, dumycar, dcar, waterfall, waterfall2;
public GameObject rotationtire1,rotationtire2;


public GameObject[] objLife;

	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Compares the trigger's exact, case-sensitive name with each bay name in turn. The names all
	/// differ, so at most one branch runs per contact.
	/// </summary>
	void OnTriggerEnter(Collider hit){

		if (hit.collider.name == ("Parking1"))
		{
			// Hiding the trigger stops a second entry from restarting the same sequence.
			hit.collider.gameObject.SetActive(false);

			// Only x and z come from the reference, so the car keeps its own height. Parking3 does
			// the same; the other bays copy the full position.
			transform.position = new Vector3(parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
			transform.rotation = parkingRef.transform.rotation;

			// Kinematic so physics cannot push the snapped car while the coroutine waits. L1
			// clears it again after 1 s.
			transform.rigidbody.isKinematic = true;
			arrow.gameObject.SetActive(false);
			destination.gameObject.SetActive(false);
		
			StartCoroutine("L1");


		}       

		if (hit.collider.name == ("Parking2"))
		{
			hit.collider.gameObject.SetActive(false);

			transform.position = ParkingRef1.transform.position;
			transform.rotation = ParkingRef1.transform.rotation;

			// L2 never clears isKinematic, so after this bay the car stays frozen until the level
			// ends.
			transform.rigidbody.isKinematic = true;
			arrow.gameObject.SetActive(false);
			destination.gameObject.SetActive(false);

			StartCoroutine("L2");
		}







		if (hit.collider.name == ("Parking3"))
		{
			hit.collider.gameObject.SetActive(false);
			transform.position = new Vector3(parkingRef2.transform.position.x, transform.position.y, parkingRef2.transform.position.z);
			transform.rotation = parkingRef2.transform.rotation;

			transform.rigidbody.isKinematic = true;
			arrow.gameObject.SetActive(false);
			destination.gameObject.SetActive(false);


			StartCoroutine("L3");
		}

		// This bay hides neither the arrow nor the destination and ends no level. BoardUp only
		// raises the board and releases the car after 2 s.
		if (hit.collider.name == ("Parking4"))
		{

			hit.collider.gameObject.SetActive(false);

			transform.position = parkingref3.transform.position;
			transform.rotation = parkingref3.transform.rotation;

			transform.rigidbody.isKinematic = true;

			StartCoroutine("BoardUp");
		}

		if (hit.collider.name == ("Parking5"))
		{
			hit.collider.gameObject.SetActive(false);

			transform.position = parkingref4.transform.position;
			transform.rotation = parkingref4.transform.rotation;

			transform.rigidbody.isKinematic = true;
			arrow.gameObject.SetActive(false);
			destination.gameObject.SetActive(false);
			StartCoroutine("L4");

	
		}

		// The door trigger does not move the car. MovingAside just clears isKinematic and plays
		// both door clips.
		if (hit.collider.name == ("Doors"))
		{
			hit.collider.gameObject.SetActive(false);
			StartCoroutine("MovingAside");
		}

		if (hit.collider.name == ("Parking6"))
		{
			hit.collider.gameObject.SetActive(false);

			transform.position = parkingref5.transform.position;
			transform.rotation = parkingref5.transform.rotation;

			transform.rigidbody.isKinematic = true;
			arrow.gameObject.SetActive(false);
			destination.gameObject.SetActive(false);
			
			StartCoroutine("L5");
		}



		if (hit.collider.name == ("Parking7"))
		{
			hit.collider.gameObject.SetActive(false);

			transform.position = parkingref6.transform.position;
			transform.rotation = parkingref6.transform.rotation;

			transform.rigidbody.isKinematic = true;
			arrow.gameObject.SetActive(false);
			destination.gameObject.SetActive(false);
			StartCoroutine("L6");
		
		}

	}

	/// <summary>
	/// The success dialog appears 4 s after the trigger: 1 s here plus the 3 s wait inside
	/// LevelComplete.
	/// </summary>
	IEnumerator L1(){
		yield return new WaitForSeconds(1.0f);
		transform.rigidbody.isKinematic = false;
		mainCamera.gameObject.SetActive(true);
		mainCamera.GetComponent<Camera>().enabled = true;
		carCamera.gameObject.SetActive(false);


		// StartCoroutine runs LevelComplete up to its first yield before returning. The controls
		// are therefore hidden in the same frame, 3 s before the dialog.
		StartCoroutine("LevelComplete");
		controls.gameObject.SetActive(false);




	}
	

	/// <summary>
	/// The mechanic walks in under CharterScript, then repairs while the bonnet clip plays. The
	/// dialog comes 1 + 10.4 + 4 + 3 = 18.4 s after the trigger.
	/// </summary>
	IEnumerator L2(){
		yield return new WaitForSeconds (1.0f);
		mainCamera.gameObject.SetActive(true);
		mainCamera.GetComponent<Camera>().enabled = true;
		carCamera.gameObject.SetActive(false);


		mechanic.GetComponent<Animation> ().enabled = true;
		mechanic.animation.CrossFade ("walk");
		mechanic.GetComponent<CharterScript>().enabled = true;

		yield return new WaitForSeconds(10.4f);
		bonat.animation.CrossFade("Down2");
		mechanic.animation.CrossFade("repairing");
		mechanic.GetComponent<CharterScript> ().enabled = false;

		yield return new WaitForSeconds(4.0f);

		StartCoroutine("LevelComplete");
		controls.gameObject.SetActive(false);
		
		
		
		
	}
	
	
	
	
	IEnumerator L3 (){
		yield return new WaitForSeconds (1.0f);
		transform.rigidbody.isKinematic = false;
		mainCamera.gameObject.SetActive(true);
		mainCamera.GetComponent<Camera>().enabled = true;
		carCamera.gameObject.SetActive(false);


		StartCoroutine("LevelComplete");
		controls.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The first two collider switches fall in one frame, so colliders ends that frame inactive. It
	/// stays inactive for the 2 s the board clip plays, then comes back.
	/// </summary>
	IEnumerator BoardUp(){
		yield return new WaitForSeconds (2.0f);
		
		transform.rigidbody.isKinematic = false;
		
		board.GetComponent<Animation> ().enabled = true;
		colliders.gameObject.SetActive(true);
		board.animation.CrossFade("BoardUp1");
		colliders.gameObject.SetActive(false);

		yield return new WaitForSeconds (2.0f);
		colliders.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The tires are swapped one after another, 2 s apart, each followed by its rotationtires
	/// script. The total time to the dialog is 4 + 2 + 2 + 4 + 3 = 15 s.
	/// </summary>
	IEnumerator L4 (){
		yield return new WaitForSeconds (4.0f);
		transform.rigidbody.isKinematic = false;
		mainCamera.gameObject.SetActive(true);
		mainCamera.GetComponent<Camera>().enabled = true;
		carCamera.gameObject.SetActive(false);


		tire1.GetComponent<Animation> ().enabled = true;
		tire1.animation.CrossFade ("tirenew");

		yield return new WaitForSeconds (2.0f);
		rotation1.GetComponent<rotationtires> ().enabled = true;
		tire2.GetComponent<Animation> ().enabled = true;
		tire2.animation.CrossFade ("tirenew2");
		yield return new WaitForSeconds (2.0f);
		rotation2.GetComponent<rotationtires> ().enabled = true;

		yield return new WaitForSeconds(4.0f);

		StartCoroutine("LevelComplete");
		controls.gameObject.SetActive(false);

		
	}

	/// <summary>
	/// Plays the same Door1 and Door2 clips that L5 ends with.
	/// </summary>
	IEnumerator MovingAside(){
		yield return new WaitForSeconds(0.0f);
		transform.rigidbody.isKinematic = false;

		door1.GetComponent<Animation>().enabled = true;
		door1.animation.CrossFade("Door1");
		door2.GetComponent<Animation>().enabled = true;
		door2.animation.CrossFade("Door2");

		
	}

	/// <summary>
	/// Plays Door1_1 and Door2_1 and shows smoke from 1 s in for 5 s. It then plays Door1 and Door2
	/// and hides the smoke, giving 1 + 1 + 5 + 2 + 3 = 12 s to the dialog.
	/// </summary>
	IEnumerator L5(){
		yield return new WaitForSeconds(1.0f);
		transform.rigidbody.isKinematic = false;
		mainCamera.gameObject.SetActive(true);
		mainCamera.GetComponent<Camera>().enabled = true;
		carCamera.gameObject.SetActive(false);
		

		door1.GetComponent<Animation> ().enabled = true;
		door1.animation.CrossFade ("Door1_1");
		door2.GetComponent<Animation> ().enabled = true;
		door2.animation.CrossFade ("Door2_1");

		yield return new WaitForSeconds (1.0f);
		smoke.gameObject.SetActive (true);

		yield return new WaitForSeconds (5.0f);

		
		door1.animation.CrossFade ("Door1");
		door2.animation.CrossFade ("Door2");
		smoke.gameObject.SetActive (false);
		yield return new WaitForSeconds (2.0f);

		StartCoroutine("LevelComplete");
		controls.gameObject.SetActive(false);
		
		
	}


	/// <summary>
	/// The waterfalls run for 2 s, then dcar is swapped for dumycar. That gives 1 + 2 + 2 + 3 = 8 s
	/// to the dialog.
	/// </summary>
	IEnumerator L6(){
		
		yield return new WaitForSeconds(1.0f);
		transform.rigidbody.isKinematic = false;
		mainCamera.gameObject.SetActive(true);
		mainCamera.GetComponent<Camera>().enabled = true;
		carCamera.gameObject.SetActive(false);
		

		
		waterfall.gameObject.SetActive (true);
		waterfall2.gameObject.SetActive (true);
		
		yield return new WaitForSeconds (2.0f);
		dcar.gameObject.SetActive (false);
		dumycar.gameObject.SetActive (true);
		
		waterfall.gameObject.SetActive (false);
		waterfall2.gameObject.SetActive (false);
		
		yield return new WaitForSeconds (2.0f);
		StartCoroutine("LevelComplete");
		controls.gameObject.SetActive(false);
		


	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, so the wait must come before timeScale is set to 0. Once
	/// timeScale is 0, every other WaitForSeconds still pending stops advancing too.
	/// </summary>
	IEnumerator LevelComplete()
	{
		yield return new WaitForSeconds(3.0f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		Time.timeScale=0;
	}

	/// <summary>
	/// Works like LevelComplete, with a 0.5 s delay and the failure dialog.
	/// </summary>
	IEnumerator LevelFailed()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale=0;
	}

	/// <summary>
	/// After 3 s, enables CharterScript on bluecar1. BC and MC do the same for bluecar and
	/// mixcolorcar.
	/// </summary>
	IEnumerator BC1(){
		yield return new WaitForSeconds(3.0f);
		bluecar1.GetComponent<CharterScript> ().enabled = true;
		
	}
	
	
	IEnumerator BC(){
		yield return new WaitForSeconds(3.0f);
		bluecar.GetComponent<CharterScript> ().enabled = true;
		
	}
	
	
	IEnumerator MC(){
		yield return new WaitForSeconds(3.0f);
		mixcolorcar.GetComponent<CharterScript> ().enabled = true;
		
	}
}
