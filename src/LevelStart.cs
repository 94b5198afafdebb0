/*
 * Plays a scripted intro for the loaded scene, then hands control to the player. Update casts a
 * ray from cam through the mouse on each left click. When the hit collider's object is exactly
 * LSB, it starts the coroutine chosen by Application.loadedLevel: scenes 3 to 12 map to LvlStart
 * through LvlStart10. Each coroutine hides MD, times its actors, blasts and sounds with waits, and
 * messages the MainCamera-tagged object with SendMessageUpwards. All ten finish alike: scriptoffF,
 * BikeCamera, bike1, some e-objects, touch controls, HUD, the hero chosen by
 * excavatorselectionscript.bus, and TimeController last.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelStart : MonoBehaviour {

/// <summary>
/// Start shows this object, and every intro coroutine hides it as its first visible step, right
/// after the SetTar message.
/// </summary>
public GameObject MD;
	/// <summary>
	/// An intro starts only when the raycast hits a collider on this exact GameObject. A collider
	/// on a child object fails the equality test in Update.
	/// </summary>
	public GameObject LSB;
public GameObject Loading;

/// <summary>
/// pause, cashbg, healthbar, targetbar and bullet are only ever switched on, at the end of every
/// intro. Any of them left active in the scene is therefore visible during the intro as well.
/// </summary>
public GameObject pause;
public GameObject cashbg;
public GameObject healthbar;
public GameObject targetbar;
public GameObject bullet;


/// <summary>
/// These four controls appear when their Image component is enabled, not when the GameObject is
/// activated. Each needs an Image, since a null from GetComponent would throw on .enabled, and its
/// Image stays disabled until the intro ends.
/// </summary>
public GameObject accl;
public GameObject brake;
public GameObject right;
public GameObject left;

/// <summary>
/// Intro actors. Some levels only show and hide them; others also drive their AudioSource,
/// Animation and CharterScript components, so those components must exist on the objects in the
/// levels that use them.
/// </summary>
public GameObject p1;
public GameObject p2;
/// <summary>
/// e1fake and e2fake take part only in intros. Several sequences enable their CharterScript, tire
/// rotation and sound, and most deactivate them at the handover to gameplay.
/// </summary>
public GameObject e1fake;
public GameObject p3;
public GameObject e2fake;
/// <summary>
/// e1 to e6 are activated only at the handover to gameplay. Each level turns on its own subset,
/// from e1 alone in LvlStart to all six in LvlStart10.
/// </summary>
public GameObject e1;
public GameObject e2;
public GameObject e3;
public GameObject e4;
public GameObject e5;
public GameObject e6;

/// <summary>
/// This class only ever activates these three, never deactivates them, so any that is left active
/// in the scene stays visible whatever the selection.
/// </summary>
public GameObject spiderman;
public GameObject superman;
public GameObject krrish;
/// <summary>
/// Targets in the LvlStart4, LvlStart7 and LvlStart8 intros. They receive Hit, Death and Idle
/// cross-fades and play their own sound while being struck.
/// </summary>
public GameObject girlfake;
public GameObject malefake;

/// <summary>
/// Activated in every intro at the handover, right after BikeCamera is enabled.
/// </summary>
public GameObject bike1;
/// <summary>
/// blastclone and blastclone2 hold only the most recent Instantiate result, and each new shot
/// overwrites them. Removing an earlier clone is left to the delayed Destroy call scheduled right
/// after its spawn, where one is made.
/// </summary>
public GameObject blastclone;
/// <summary>
/// blast and blast2 are prefabs spawned at the position and rotation of blastpos, blastpos2 or
/// blastpos3. LvlStart10 spawns blast at all three points.
/// </summary>
public GameObject blast;
	public GameObject blastpos;
/// <summary>
/// The explosion sound is started and stopped by toggling this GameObject with SetActive. fireblast
/// is switched on once, in LvlStart5, and this class never switches it off.
/// </summary>
public GameObject blastsound;
	public GameObject fireblast;
public GameObject blastclone2;
public GameObject blast2;
	public GameObject blastpos2;
	public GameObject blastpos3;
	
	
	/// <summary>
	/// Must be assigned, because Update converts the mouse position through it every frame, even
	/// when no button is pressed.
	/// </summary>
	public Camera cam;
	/// <summary>
	/// hit and ray are reused each frame instead of being locals. hit is only read after
	/// Physics.Raycast has returned true.
	/// </summary>
	private RaycastHit hit;
	private Ray ray;

/// <summary>
/// MD stays visible until a click on LSB launches the intro.
/// </summary>
void Start () {
MD.SetActive(true);
}

	void Update () {
ray = cam.ScreenPointToRay(Input.mousePosition);

// GetMouseButtonDown is true only on the frame the button goes down, so holding it starts one
// intro. Each separate press that hits LSB calls StartCoroutine again.
if(Input.GetMouseButtonDown(0))
{
// With no distance or layer mask this tests the whole scene and reports the nearest collider, so
// any collider in front of LSB on the ray stops the click from counting.
if(Physics.Raycast(ray,out hit))
{
if(hit.collider.gameObject == LSB)
{
// Coroutines are started by name, so each string must match its method name exactly; a renamed
// method would only fail at runtime. For example, loadedLevel 6 starts LvlStart4, and indices
// below 3 or above 12 start nothing.
if (Application.loadedLevel == 3)
{

			StartCoroutine("LvlStart");
}

			if (Application.loadedLevel == 4)
			{
				StartCoroutine("LvlStart2");
					
			}

			if (Application.loadedLevel == 5)
			{
				StartCoroutine("LvlStart3");
			
			}

			if(Application.loadedLevel == 6)
			{
				StartCoroutine("LvlStart4");
							
			}

			if (Application.loadedLevel == 7)
			{
				StartCoroutine("LvlStart5");
					
			}

			if(Application.loadedLevel == 8)
			{
				StartCoroutine("LvlStart6");
					
			}

			if(Application.loadedLevel == 9)
			{
				StartCoroutine("LvlStart7");
			
			}

			if(Application.loadedLevel == 10)
			{
				StartCoroutine("LvlStart8");
			
			}

			if(Application.loadedLevel == 11)
			{
				StartCoroutine("LvlStart9");
					
			}

			if(Application.loadedLevel == 12)
			{
				StartCoroutine("LvlStart10");
							
			}
			
	}
			}
		}
			


	}

IEnumerator LvlStart()
{
		// The 0.01 s wait pushes the camera message and the hiding of MD past the frame of the
		// click.
		yield return new WaitForSeconds(0.01f);
		// SendMessageUpwards calls SetTar on every component of the tagged object and its parents,
		// and with default options Unity logs an error if none has that method. FindWithTag
		// returns null when no object carries the tag, which would throw here.
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar");
		MD.SetActive(false);
// In this level p1 and p2 are only shown for 5 seconds; no animation or sound is driven for them.
p1.SetActive(true);
p2.SetActive(true);
yield return new WaitForSeconds(5f);
p1.SetActive(false);
p2.SetActive(false);
		e1fake.SetActive (false);
		
		
// Every intro repeats this handover order: scriptoffF before BikeCamera, then the bike, enemies,
// controls, hero and HUD. TimeController is enabled last, so it is not running during any part of
// the intro.
GameObject.FindWithTag ("MainCamera").SendMessageUpwards("scriptoffF");
GameObject.FindWithTag ("MainCamera").GetComponent<BikeCamera>().enabled = true;
bike1.SetActive(true);
		// This level activates only e1.
		e1.SetActive (true);
		accl.GetComponent<Image> ().enabled = true;
		brake.GetComponent<Image> ().enabled = true;
		right.GetComponent<Image> ().enabled = true;
		left.GetComponent<Image> ().enabled = true;
// excavatorselectionscript.bus chooses the hero: 1 gives spiderman, 2 gives krrish, 3 gives superman. Any
// other value activates no hero.
if(excavatorselectionscript.bus == 1)
{
	spiderman.SetActive (true);
			
		}
if(excavatorselectionscript.bus == 2)
{
	krrish.SetActive (true);
}
if(excavatorselectionscript.bus == 3)
{
	superman.SetActive (true);
}
pause.SetActive (true);

		cashbg.SetActive (true);
		targetbar.SetActive (true);
		
		healthbar.SetActive (true);
		
		bullet.SetActive (true);
		
		
		
GameObject.FindWithTag ("MainCamera").GetComponent<TimeController>().enabled = true;
	}

IEnumerator LvlStart2()
{
yield return new WaitForSeconds(0.01f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar");
		MD.SetActive(false);
// MD is hidden 0.3 s before the first blast appears.
yield return new WaitForSeconds(0.3f);
		blastsound.SetActive (true);
		blastclone = (GameObject)Instantiate(blast,blastpos.transform.position,blastpos.transform.rotation);
		
		// Timeline: the blast, p1 and p2 appear at about 0.31 s. The sound stops and SetTar2 is
		// sent at 4.31 s, and play begins at 6.31 s.
		p1.SetActive(true);
p2.SetActive(true);
yield return new WaitForSeconds(4f);
		blastsound.SetActive (false);
p1.SetActive(false);
p2.SetActive(false);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar2");
		e1fake.GetComponent<AudioSource>().enabled = true;
		// Tire rotation is enabled on e1fake's children at indices 2, 3, 5 and 6, so the hierarchy
		// order matters. With fewer than seven children GetChild throws, after a reorder it picks
		// other objects, and a child without rotationtires throws on .enabled.
		e1fake.transform.GetChild (2).GetComponent<rotationtires>().enabled = true;
		e1fake.transform.GetChild (3).GetComponent<rotationtires>().enabled = true;
		e1fake.transform.GetChild (5).GetComponent<rotationtires>().enabled = true;
		e1fake.transform.GetChild (6).GetComponent<rotationtires>().enabled = true;
		// CharterScript runs for the 2 s before e1fake is deactivated at the handover.
		e1fake.GetComponent<CharterScript>().enabled = true;
		yield return new WaitForSeconds(2f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("scriptoffF");
		GameObject.FindWithTag ("MainCamera").GetComponent<BikeCamera>().enabled = true;
		e1fake.SetActive (false);
		bike1.SetActive(true);
		// This level activates only e2.
		e2.SetActive (true);
		accl.GetComponent<Image> ().enabled = true;
		brake.GetComponent<Image> ().enabled = true;
		right.GetComponent<Image> ().enabled = true;
		left.GetComponent<Image> ().enabled = true;
	if(excavatorselectionscript.bus == 1)
	{
	spiderman.SetActive (true);
			
		}
if(excavatorselectionscript.bus == 2)
{
	krrish.SetActive (true);
}
if(excavatorselectionscript.bus == 3)
{
	superman.SetActive (true);
}
pause.SetActive (true);

		cashbg.SetActive (true);
		targetbar.SetActive (true);
		
		healthbar.SetActive (true);
		
		bullet.SetActive (true);
		
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController>().enabled = true;
	}

IEnumerator LvlStart3()
{
		yield return new WaitForSeconds(0.01f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar");
		MD.SetActive(false);

p1.SetActive(true);
p2.SetActive(true);
// Three actors are shown for 2 s, then e1fake and e2fake are set going together for 3 s. e2fake
// gets only CharterScript, with no sound and no tire rotation.
p3.SetActive(true);
yield return new WaitForSeconds(2f);
p1.SetActive(false);
p2.SetActive(false);
p3.SetActive(false);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar2");
		e1fake.GetComponent<AudioSource>().enabled = true;
		e1fake.transform.GetChild (2).GetComponent<rotationtires>().enabled = true;
		e1fake.transform.GetChild (3).GetComponent<rotationtires>().enabled = true;
		e1fake.transform.GetChild (5).GetComponent<rotationtires>().enabled = true;
		e1fake.transform.GetChild (6).GetComponent<rotationtires>().enabled = true;
		e1fake.GetComponent<CharterScript>().enabled = true;
		e2fake.GetComponent<CharterScript>().enabled = true;
		yield return new WaitForSeconds(3f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("scriptoffF");
		GameObject.FindWithTag ("MainCamera").GetComponent<BikeCamera>().enabled = true;
		e1fake.SetActive (false);
		e2fake.SetActive (false);
		bike1.SetActive(true);
		// e2 and e3 are activated for this level.
		e2.SetActive (true);
		
		e3.SetActive (true);
		accl.GetComponent<Image> ().enabled = true;
		brake.GetComponent<Image> ().enabled = true;
		right.GetComponent<Image> ().enabled = true;
		left.GetComponent<Image> ().enabled = true;
	if(excavatorselectionscript.bus == 1)
	{
	spiderman.SetActive (true);
			
		}
if(excavatorselectionscript.bus == 2)
{
	krrish.SetActive (true);
}
if(excavatorselectionscript.bus == 3)
{
	superman.SetActive (true);
}
pause.SetActive (true);

		cashbg.SetActive (true);
		targetbar.SetActive (true);
		
		healthbar.SetActive (true);
		bullet.SetActive (true);
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController>().enabled = true;
	}

IEnumerator LvlStart4()
{
		yield return new WaitForSeconds(0.01f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar");
		MD.SetActive(false);


p1.SetActive(true);
// Each shot pairs a blast clone with an AudioSource being enabled and later disabled. Enabling the
// component is what starts the sound, which relies on the source playing on awake, and disabling
// it cuts the sound.
p1.GetComponent<AudioSource>().enabled = true;

		blastclone = (GameObject)Instantiate(blast,blastpos.transform.position,blastpos.transform.rotation);

girlfake.GetComponent<Animation>().CrossFade("Hit");
		girlfake.GetComponent<AudioSource>().enabled = true;
		// This clone's 0.3 s lifetime outlasts the 0.2 s wait. The second clone gets only 0.1 s,
		// so it disappears before its sound is cut.
		Destroy(blastclone,0.3f);
yield return new WaitForSeconds(0.2f);
		girlfake.GetComponent<AudioSource>().enabled = false;
		
		p1.GetComponent<AudioSource>().enabled = false;
		
		
		yield return new WaitForSeconds(0.5f);

		p1.GetComponent<AudioSource>().enabled = true;
		blastclone = (GameObject)Instantiate(blast,blastpos.transform.position,blastpos.transform.rotation);
girlfake.GetComponent<Animation>().CrossFade("Death");
		girlfake.GetComponent<AudioSource>().enabled = true;
		Destroy(blastclone,0.1f);
yield return new WaitForSeconds(.2f);
		p1.GetComponent<AudioSource>().enabled = false;
		girlfake.GetComponent<AudioSource>().enabled = false;
		
		
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar2");
		// CharterScript is enabled on p1 together with the Run cross-fade, and p1 is deactivated 4
		// s later.
		p1.GetComponent<CharterScript>().enabled = true;
		
		p1.GetComponent<Animation>().CrossFade("Run");
		
		
		yield return new WaitForSeconds(4f);
		p1.SetActive(false);
		e1fake.GetComponent<AudioSource>().enabled = true;
		

		// This intro uses children 0 to 3 of e1fake, while LvlStart2, LvlStart3 and LvlStart9 use
		// 2, 3, 5 and 6. The e1fake in this scene needs at least four children carrying
		// rotationtires.
		e1fake.transform.GetChild (0).GetComponent<rotationtires>().enabled = true;
		e1fake.transform.GetChild (1).GetComponent<rotationtires>().enabled = true;
		e1fake.transform.GetChild (2).GetComponent<rotationtires>().enabled = true;
		e1fake.transform.GetChild (3).GetComponent<rotationtires>().enabled = true;
		
		e1fake.GetComponent<CharterScript>().enabled = true;
			
		yield return new WaitForSeconds(2f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("scriptoffF");
		GameObject.FindWithTag ("MainCamera").GetComponent<BikeCamera>().enabled = true;
		e1fake.SetActive (false);
		bike1.SetActive(true);
		// Only e6 is activated for this level.
		e6.SetActive (true);
		accl.GetComponent<Image> ().enabled = true;
		brake.GetComponent<Image> ().enabled = true;
		right.GetComponent<Image> ().enabled = true;
		left.GetComponent<Image> ().enabled = true;
	if(excavatorselectionscript.bus == 1)
	{
	spiderman.SetActive (true);
			
		}
if(excavatorselectionscript.bus == 2)
{
	krrish.SetActive (true);
}
if(excavatorselectionscript.bus == 3)
{
	superman.SetActive (true);
}
pause.SetActive (true);

		cashbg.SetActive (true);
		targetbar.SetActive (true);
		
		healthbar.SetActive (true);
		bullet.SetActive (true);
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController>().enabled = true;
	}

IEnumerator LvlStart5()
{
		yield return new WaitForSeconds(0.01f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar");
		MD.SetActive(false);

// Three volleys from p1 and p2, each spawning blast at blastpos and blast2 at blastpos2, at about
// 0.01 s, 0.71 s and 1.41 s. The last volley waits only 0.15 s, so blastsound and fireblast come
// on at 1.56 s. The run starts at 2.56 s and play at 6.56 s.
p1.SetActive(true);
p2.SetActive(true);
		p1.GetComponent<AudioSource>().enabled = true;
		p2.GetComponent<AudioSource>().enabled = true;
		blastclone = (GameObject)Instantiate (blast, blastpos.transform.position, blastpos.transform.rotation);

		blastclone2 = (GameObject)Instantiate (blast2, blastpos2.transform.position, blastpos2.transform.rotation);
		// Both clones of a volley are removed after 0.3 s, except the final pair, which lasts 0.1
		// s.
		Destroy (blastclone, 0.3f);
		Destroy (blastclone2, 0.3f);
		yield return new WaitForSeconds (.2f);
		p1.GetComponent<AudioSource>().enabled = false;

		p2.GetComponent<AudioSource>().enabled = false;
		
		yield return new WaitForSeconds(0.5f);
		
		
		p1.GetComponent<AudioSource>().enabled = true;

		p2.GetComponent<AudioSource>().enabled = true;
		blastclone = (GameObject)Instantiate(blast,blastpos.transform.position,blastpos.transform.rotation);

		blastclone2 = (GameObject)Instantiate(blast2,blastpos2.transform.position,blastpos2.transform.rotation);
		Destroy(blastclone,0.3f);
		Destroy(blastclone2,0.3f);
yield return new WaitForSeconds(.2f);
		p1.GetComponent<AudioSource>().enabled = false;

		p2.GetComponent<AudioSource>().enabled = false;
		
		
		yield return new WaitForSeconds(0.5f);
		p1.GetComponent<AudioSource>().enabled = true;

		p2.GetComponent<AudioSource>().enabled = true;
		blastclone = (GameObject)Instantiate(blast,blastpos.transform.position,blastpos.transform.rotation);

		blastclone2 = (GameObject)Instantiate(blast2,blastpos2.transform.position,blastpos2.transform.rotation);
		Destroy(blastclone,0.1f);
		Destroy(blastclone2,0.1f);
yield return new WaitForSeconds(0.15f);
		p1.GetComponent<AudioSource>().enabled = false;

		p2.GetComponent<AudioSource>().enabled = false;

// Neither object is switched off later in this method, so both remain active into gameplay.
blastsound.SetActive (true);
		fireblast.SetActive (true);
		
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar2");
		p1.GetComponent<CharterScript>().enabled = true;
		p2.GetComponent<CharterScript>().enabled = true;
		p1.GetComponent<Animation>().CrossFade("Run");
		p2.GetComponent<Animation>().CrossFade("Run");
		yield return new WaitForSeconds(4f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("scriptoffF");
		GameObject.FindWithTag ("MainCamera").GetComponent<BikeCamera>().enabled = true;
		// p1 and p2 stay visible through their 4 s run and are hidden at the handover, together
		// with e1fake.
		e1fake.SetActive (false);
		bike1.SetActive(true);
		p1.SetActive (false);
		p2.SetActive (false);
		// e4 and e6 are activated for this level.
		e4.SetActive (true);
		e6.SetActive (true);
		accl.GetComponent<Image> ().enabled = true;
		brake.GetComponent<Image> ().enabled = true;
		right.GetComponent<Image> ().enabled = true;
		left.GetComponent<Image> ().enabled = true;
	if(excavatorselectionscript.bus == 1)
	{
	spiderman.SetActive (true);
			
		}
if(excavatorselectionscript.bus == 2)
{
	krrish.SetActive (true);
}
if(excavatorselectionscript.bus == 3)
{
	superman.SetActive (true);
}
pause.SetActive (true);

		cashbg.SetActive (true);
		targetbar.SetActive (true);
		
		healthbar.SetActive (true);
		bullet.SetActive (true);
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController>().enabled = true;
	}

IEnumerator LvlStart6()
{
		yield return new WaitForSeconds(0.01f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar");
		MD.SetActive(false);


// p1 and e1fake are shown. After 5 s p1 plays Death with its sound, and 5 more seconds pass before
// play, so this intro lasts about 10.01 s. This method does not deactivate e1fake afterwards.
p1.SetActive(true);
e1fake.SetActive (true);

yield return new WaitForSeconds(5f);
		// CharterScript is disabled before the Death cross-fade, so that script no longer gets
		// Unity's per-frame callbacks on p1.
		p1.GetComponent<CharterScript>().enabled = false;
		p1.GetComponent<Animation>().CrossFade("Death");
		p1.GetComponent<AudioSource>().enabled = true;
		yield return new WaitForSeconds(5f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("scriptoffF");
		GameObject.FindWithTag ("MainCamera").GetComponent<BikeCamera>().enabled = true;
		bike1.SetActive(true);
		p1.SetActive (false);
		// e1, e3 and e5 are activated for this level.
		e1.SetActive (true);
	
		e3.SetActive (true);
		e5.SetActive (true);
		accl.GetComponent<Image> ().enabled = true;
		brake.GetComponent<Image> ().enabled = true;
		right.GetComponent<Image> ().enabled = true;
		left.GetComponent<Image> ().enabled = true;
	if(excavatorselectionscript.bus == 1)
	{
	spiderman.SetActive (true);
			
		}
if(excavatorselectionscript.bus == 2)
{
	krrish.SetActive (true);
}
if(excavatorselectionscript.bus == 3)
{
	superman.SetActive (true);
}
pause.SetActive (true);

		cashbg.SetActive (true);
		targetbar.SetActive (true);
		
		healthbar.SetActive (true);
		bullet.SetActive (true);
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController>().enabled = true;
	}

IEnumerator LvlStart7()
{

		yield return new WaitForSeconds(0.01f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar");
		MD.SetActive(false);

		// Three rounds of the same beat: p1 to p3 play Punch with sound for 0.5 s, then malefake
		// and girlfake play Hit with sound for 0.3 s and return to Idle after a 0.05 s gap. The
		// third round ends in Death and holds for 1 s. Play starts about 0.06 + 0.85 + 0.85 + 1.5
		// = 3.26 s after the click. No SetTar2 or SetTar3 is sent.
		p1.SetActive(true);
		p2.SetActive(true);
		p3.SetActive(true);
		girlfake.SetActive(true);
		malefake.SetActive(true);
		yield return new WaitForSeconds(0.05f);
p1.GetComponent<Animation>().CrossFade("Punch");
	p2.GetComponent<Animation>().CrossFade("Punch");
	p3.GetComponent<Animation>().CrossFade("Punch");	
		p1.GetComponent<AudioSource>().enabled = true;
		p2.GetComponent<AudioSource>().enabled = true;
		p3.GetComponent<AudioSource>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		p1.GetComponent<AudioSource>().enabled = false;
		p2.GetComponent<AudioSource>().enabled = false;
		p3.GetComponent<AudioSource>().enabled = false;
		malefake.GetComponent<AudioSource>().enabled = true;
		girlfake.GetComponent<AudioSource>().enabled = true;
		malefake.GetComponent<Animation>().CrossFade("Hit");
		girlfake.GetComponent<Animation>().CrossFade("Hit");
	yield return new WaitForSeconds(0.3f);
	malefake.GetComponent<AudioSource>().enabled = false;
		girlfake.GetComponent<AudioSource>().enabled = false;
	malefake.GetComponent<Animation>().CrossFade("Idle");
		girlfake.GetComponent<Animation>().CrossFade("Idle");
		yield return new WaitForSeconds(0.05f);
		p1.GetComponent<Animation>().CrossFade("Punch");
		p2.GetComponent<Animation>().CrossFade("Punch");
		p3.GetComponent<Animation>().CrossFade("Punch");
		p1.GetComponent<AudioSource>().enabled = true;
		p2.GetComponent<AudioSource>().enabled = true;
		p3.GetComponent<AudioSource>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		p1.GetComponent<AudioSource>().enabled = false;
		p2.GetComponent<AudioSource>().enabled = false;
		p3.GetComponent<AudioSource>().enabled = false;
		malefake.GetComponent<AudioSource>().enabled = true;
		girlfake.GetComponent<AudioSource>().enabled = true;
		malefake.GetComponent<Animation>().CrossFade("Hit");
		girlfake.GetComponent<Animation>().CrossFade("Hit");
		yield return new WaitForSeconds(0.3f);
		malefake.GetComponent<AudioSource>().enabled = false;
		girlfake.GetComponent<AudioSource>().enabled = false;
		malefake.GetComponent<Animation>().CrossFade("Idle");
		girlfake.GetComponent<Animation>().CrossFade("Idle");
		yield return new WaitForSeconds(0.05f);
		p1.GetComponent<Animation>().CrossFade("Punch");
		p2.GetComponent<Animation>().CrossFade("Punch");
		p3.GetComponent<Animation>().CrossFade("Punch");
		p1.GetComponent<AudioSource>().enabled = true;
		p2.GetComponent<AudioSource>().enabled = true;
		p3.GetComponent<AudioSource>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		p1.GetComponent<AudioSource>().enabled = false;
		p2.GetComponent<AudioSource>().enabled = false;
		p3.GetComponent<AudioSource>().enabled = false;
		malefake.GetComponent<AudioSource>().enabled = true;
		girlfake.GetComponent<AudioSource>().enabled = true;
		malefake.GetComponent<Animation>().CrossFade("Death");
		girlfake.GetComponent<Animation>().CrossFade("Death");
		yield return new WaitForSeconds(1f);
malefake.GetComponent<AudioSource>().enabled = false;
		girlfake.GetComponent<AudioSource>().enabled = false;
		// All five intro actors are hidden before play, and e2, e4 and e6 are activated.
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("scriptoffF");
		GameObject.FindWithTag ("MainCamera").GetComponent<BikeCamera>().enabled = true;
		p1.SetActive (false);
		p2.SetActive (false);
		p3.SetActive (false);
		malefake.SetActive (false);
		girlfake.SetActive (false);
		bike1.SetActive(true);
		p1.SetActive (false);
		e2.SetActive (true);
		e4.SetActive (true);
		e6.SetActive (true);
		accl.GetComponent<Image> ().enabled = true;
		brake.GetComponent<Image> ().enabled = true;
		right.GetComponent<Image> ().enabled = true;
		left.GetComponent<Image> ().enabled = true;
	if(excavatorselectionscript.bus == 1)
	{
	spiderman.SetActive (true);
			
		}
if(excavatorselectionscript.bus == 2)
{
	krrish.SetActive (true);
}
if(excavatorselectionscript.bus == 3)
{
	superman.SetActive (true);
}
pause.SetActive (true);

		cashbg.SetActive (true);
		targetbar.SetActive (true);
		
		healthbar.SetActive (true);
		bullet.SetActive (true);
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController>().enabled = true;
	}

IEnumerator LvlStart8()
{

		yield return new WaitForSeconds(0.01f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar");
		MD.SetActive(false);


// Two shooters take turns. p1 fires blast twice at girlfake (Hit, then Death) and runs under
// CharterScript while p2 appears. After 3 s SetTar3 is sent and p1 is hidden. p2 then fires blast2
// from blastpos2 twice at malefake in the same pattern.
p1.SetActive(true);
yield return new WaitForSeconds(0.5f);
		p1.GetComponent<AudioSource>().enabled = true;
		// Timing: shots at about 0.51 s and 1.21 s, SetTar2 at 1.41 s and SetTar3 at 4.41 s. p2
		// fires at 4.91 s and 5.61 s, and play begins at about 6.81 s.
		blastclone = (GameObject)Instantiate(blast,blastpos.transform.position,blastpos.transform.rotation);
		
		
		girlfake.GetComponent<Animation>().CrossFade("Hit");
		girlfake.GetComponent<AudioSource>().enabled = true;
		Destroy(blastclone,0.3f);
		yield return new WaitForSeconds(.2f);
		
		
		girlfake.GetComponent<AudioSource>().enabled = false;
		p1.GetComponent<AudioSource>().enabled = false;
		
		yield return new WaitForSeconds(0.5f);
		
		p1.GetComponent<AudioSource>().enabled = true;
		blastclone = (GameObject)Instantiate(blast,blastpos.transform.position,blastpos.transform.rotation);
		
		girlfake.GetComponent<Animation>().CrossFade("Death");
		girlfake.GetComponent<AudioSource>().enabled = true;
		Destroy(blastclone,.1f);
		yield return new WaitForSeconds(.2f);
		
		p1.GetComponent<AudioSource>().enabled = false;
		girlfake.GetComponent<AudioSource>().enabled = false;
		
		
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar2");
		p1.GetComponent<CharterScript>().enabled = true;
		
		p1.GetComponent<Animation>().CrossFade("Run");
		// p2 is activated while p1 is still running, so both are visible during the 3 s wait.
		p2.SetActive (true);
		
		yield return new WaitForSeconds(3f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar3");

p1.SetActive(false);
yield return new WaitForSeconds(0.5f);
		p2.GetComponent<AudioSource>().enabled = true;

		blastclone2 = (GameObject)Instantiate(blast2,blastpos2.transform.position,blastpos2.transform.rotation);
		

		malefake.GetComponent<Animation>().CrossFade("Hit");
		malefake.GetComponent<AudioSource>().enabled = true;
		Destroy(blastclone2,0.3f);
		yield return new WaitForSeconds(.2f);
		malefake.GetComponent<AudioSource>().enabled = false;
		p2.GetComponent<AudioSource>().enabled = false;
		
		yield return new WaitForSeconds(0.5f);
		
		
		p2.GetComponent<AudioSource>().enabled = true;
		blastclone2 = (GameObject)Instantiate(blast2,blastpos2.transform.position,blastpos2.transform.rotation);
		

		malefake.GetComponent<Animation>().CrossFade("Death");
		malefake.GetComponent<AudioSource>().enabled = true;
		Destroy(blastclone2,.1f);
		yield return new WaitForSeconds(.2f);
		p2.GetComponent<AudioSource>().enabled = false;
		malefake.GetComponent<AudioSource>().enabled = false;
		
		
		
		
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("scriptoffF");
		GameObject.FindWithTag ("MainCamera").GetComponent<BikeCamera>().enabled = true;
		// e1fake is set inactive and p2 hidden; e2, e3, e4 and e6 are activated.
		e1fake.SetActive (false);
		bike1.SetActive(true);
		
		p2.SetActive (false);
		e4.SetActive (true);
		e6.SetActive (true);
		e2.SetActive (true);
		e3.SetActive (true);
		accl.GetComponent<Image> ().enabled = true;
		brake.GetComponent<Image> ().enabled = true;
		right.GetComponent<Image> ().enabled = true;
		left.GetComponent<Image> ().enabled = true;
	if(excavatorselectionscript.bus == 1)
	{
	spiderman.SetActive (true);
			
		}
if(excavatorselectionscript.bus == 2)
{
	krrish.SetActive (true);
}
if(excavatorselectionscript.bus == 3)
{
	superman.SetActive (true);
}
pause.SetActive (true);

		cashbg.SetActive (true);
		targetbar.SetActive (true);
		
		healthbar.SetActive (true);
		bullet.SetActive (true);
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController>().enabled = true;
	}

IEnumerator LvlStart9()
{

		yield return new WaitForSeconds(0.01f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar");
		MD.SetActive(false);

// This intro runs the same steps as LvlStart3: actors for 2 s, e1fake and e2fake for 3 s, and
// children 2, 3, 5 and 6 of e1fake. Only the activated set differs, e1 to e5.
p1.SetActive(true);
p2.SetActive(true);
p3.SetActive(true);
yield return new WaitForSeconds(2f);
p1.SetActive(false);
p2.SetActive(false);
p3.SetActive(false);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar2");
		e1fake.GetComponent<AudioSource>().enabled = true;
		e1fake.transform.GetChild (2).GetComponent<rotationtires>().enabled = true;
		e1fake.transform.GetChild (3).GetComponent<rotationtires>().enabled = true;
		e1fake.transform.GetChild (5).GetComponent<rotationtires>().enabled = true;
		e1fake.transform.GetChild (6).GetComponent<rotationtires>().enabled = true;
		e1fake.GetComponent<CharterScript>().enabled = true;
		e2fake.GetComponent<CharterScript>().enabled = true;
		yield return new WaitForSeconds(3f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("scriptoffF");
		GameObject.FindWithTag ("MainCamera").GetComponent<BikeCamera>().enabled = true;
		e1fake.SetActive (false);
		e2fake.SetActive (false);
		bike1.SetActive(true);
		e2.SetActive (true);
		e3.SetActive (true);
		e4.SetActive (true);
		e1.SetActive (true);
		e5.SetActive (true);
		accl.GetComponent<Image> ().enabled = true;
		brake.GetComponent<Image> ().enabled = true;
		right.GetComponent<Image> ().enabled = true;
		left.GetComponent<Image> ().enabled = true;
	if(excavatorselectionscript.bus == 1)
	{
	spiderman.SetActive (true);
			
		}
if(excavatorselectionscript.bus == 2)
{
	krrish.SetActive (true);
}
if(excavatorselectionscript.bus == 3)
{
	superman.SetActive (true);
}
pause.SetActive (true);

		cashbg.SetActive (true);
		targetbar.SetActive (true);
		
		healthbar.SetActive (true);
		bullet.SetActive (true);
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController>().enabled = true;
	}


IEnumerator LvlStart10()
{

		yield return new WaitForSeconds(0.01f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar");
		MD.SetActive(false);

		yield return new WaitForSeconds(0.3f);
		// Three blasts, one at each of blastpos, blastpos2 and blastpos3, all from the blast
		// prefab. SetTar, SetTar2 and SetTar3 are sent in turn, one before each blast. Each clone
		// lives 0.5 s. The blasts land at about 0.31 s, 1.61 s and 2.91 s, and play begins at 3.91
		// s.
		blastsound.SetActive (true);
		blastclone = (GameObject)Instantiate(blast,blastpos.transform.position,blastpos.transform.rotation);
		
		
		Destroy(blastclone,.5f);
		p1.SetActive(true);
		p2.SetActive(true);
		yield return new WaitForSeconds(1f);
		blastsound.SetActive (false);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar2");
		yield return new WaitForSeconds(0.3f);
		blastsound.SetActive (true);
		blastclone = (GameObject)Instantiate(blast,blastpos2.transform.position,blastpos2.transform.rotation);
		
		
		Destroy(blastclone,.5f);
		yield return new WaitForSeconds(1f);
		blastsound.SetActive (false);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar3");
		yield return new WaitForSeconds(0.3f);
		// blastsound is switched on for the third blast and not switched off again in this method.
		blastsound.SetActive (true);
		blastclone = (GameObject)Instantiate(blast,blastpos3.transform.position,blastpos3.transform.rotation);
		
		
		Destroy(blastclone,.5f);
		// p1 and p2 are hidden at the third blast, one second before play begins.
		p1.SetActive(false);
		p2.SetActive(false);
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("scriptoffF");
		GameObject.FindWithTag ("MainCamera").GetComponent<BikeCamera>().enabled = true;
		
		bike1.SetActive(true);
		// All six e-objects are activated, the most of any level.
		e1.SetActive (true);
		e2.SetActive (true);
		e3.SetActive (true);
		e4.SetActive (true);
		e5.SetActive (true);
		e6.SetActive (true);
		accl.GetComponent<Image> ().enabled = true;
		brake.GetComponent<Image> ().enabled = true;
		right.GetComponent<Image> ().enabled = true;
		left.GetComponent<Image> ().enabled = true;
	if(excavatorselectionscript.bus == 1)
	{
	spiderman.SetActive (true);
			
		}
if(excavatorselectionscript.bus == 2)
{
	krrish.SetActive (true);
}
if(excavatorselectionscript.bus == 3)
{
	superman.SetActive (true);
}
pause.SetActive (true);

		cashbg.SetActive (true);
		targetbar.SetActive (true);
		
		healthbar.SetActive (true);
		bullet.SetActive (true);
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController>().enabled = true;
	}}
