/*
 * Tracks player health and destroyed targets for the current scene and decides when the level is
 * won or lost. Update redraws ten life icons from the static lifecounter and compares the static
 * targetcounter with a goal that depends on the scene. When a condition is met, it starts a
 * coroutine that, after a delay, calls Dia_Failed or Dia_Success on the GameDialogs component of
 * the same GameObject. The failing and completing flags let each coroutine act only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HealthController : MonoBehaviour {
	
	public static int lifecounter;
	public static int targetcounter;
	public TextMesh target;
	public GameObject hero;
	public GameObject blast;
	public GameObject blastclone;
	public GameObject life1, life2, life3, life4, life5, life6, life7, life8, life9, life10;
	public Material theNewMaterial;
	bool failing, completing;
	
	// Use this for initialization
	void Start () 
	{
		// Statics keep old values across scenes, so both counters are reset on every load.
		lifecounter = 100;
		targetcounter = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		target.text = targetcounter.ToString();
		print("My Life is " +lifecounter);
		// Each icon switches to theNewMaterial once health falls to its step of 10; at 45, for
		// example, icons 1 to 5 are swapped. Icons are never switched back within the scene.
		if(lifecounter <= 90)
		{
			life1.GetComponent<Renderer>().material = theNewMaterial;
		}
		if(lifecounter <= 80)
		{
			life2.GetComponent<Renderer>().material = theNewMaterial;
		}
		if(lifecounter <= 70)
		{
			life3.GetComponent<Renderer>().material = theNewMaterial;
		}
		if(lifecounter <= 60)
		{
			life4.GetComponent<Renderer>().material = theNewMaterial;
		}
		if(lifecounter <= 50)
		{
			life5.GetComponent<Renderer>().material = theNewMaterial;
		}
		if(lifecounter <= 40)
		{
			life6.GetComponent<Renderer>().material = theNewMaterial;
		}
		if(lifecounter <= 30)
		{
			life7.GetComponent<Renderer>().material = theNewMaterial;
		}
		if(lifecounter <= 20)
		{
			life8.GetComponent<Renderer>().material = theNewMaterial;
		}
		if(lifecounter <= 10)
		{
			life9.GetComponent<Renderer>().material = theNewMaterial;
		}
		if(lifecounter <= 0)
		{
			life10.GetComponent<Renderer>().material = theNewMaterial;
			// Runs each frame while health is 0 or less; lvlfailed goes on only the first time.
			StartCoroutine("lvlfailed");
		}

		// Targets needed by scene index: scenes 3, 4 and 6 need 1; 5 and 7 need 2; 8 and 9 need 3;
		// 10 needs 4; 11 needs 5; 12 needs 6. The test is equality, so the count must land exactly
		// on the goal.
		if(Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 6)
		{
			if(targetcounter == 1)
			{
				StartCoroutine("LevelComplete");
			}
		}
		
		if(Application.loadedLevel == 5 || Application.loadedLevel == 7)
		{
			if(targetcounter == 2)
			{
				StartCoroutine("LevelComplete");
			}
		}
		
		if(Application.loadedLevel == 8  || Application.loadedLevel == 9)
		{
			if(targetcounter == 3)
			{
				StartCoroutine("LevelComplete");
			}
		}

		if(Application.loadedLevel == 10)
		{
			if(targetcounter == 4)
			{
				StartCoroutine("LevelComplete");
			}
		}

		if(Application.loadedLevel == 11)
		{
			if(targetcounter == 5)
			{
				StartCoroutine("LevelComplete");
			}
		}
		
		if(Application.loadedLevel == 12)
		{
			if(targetcounter == 6)
			{
				StartCoroutine("LevelComplete");
			}
		}
	}

	IEnumerator lvlfailed()
	{
		if(failing) yield break;
		failing = true;
		// The blast is spawned at the hero's pose only while the hero still exists. After one more
		// second, the failed screen is shown.
		yield return new WaitForSeconds(0.01f);
		if(hero){
			blastclone = (GameObject)Instantiate(blast,hero.transform.position,hero.transform.rotation);
		}
		Destroy (hero);
		yield return new WaitForSeconds(1f);
		transform.gameObject.GetComponent<GameDialogs>().Dia_Failed();
			Time.timeScale = 0;
	}

	IEnumerator LevelComplete()
	{
		// Update starts this every frame while the target count matches; only the first run goes on.
		if(completing) yield break;
		completing = true;
		// WaitForSeconds counts scaled time, so this delay does not advance while timeScale is 0,
		// for example during a pause.
		yield return new WaitForSeconds(1.2f);
		transform.gameObject.GetComponent<GameDialogs>().Dia_Success();
			Time.timeScale = 0;
	}
}
