using UnityEngine;
using UnityEngine.UI;

public class BulletFire : MonoBehaviour {
	public AudioClip firesound;
	// Use this for initialization
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Runs as a fire event, so the shot is flagged fired before the sound plays.
	/// </summary>
	void b_fire()
	{
		fireController.isBulletFired = true;
		// 가장 최근 발사된 bullet 오브젝트의 사운드소스 컴포넌트를 가져와서 볼륨 100% 설정 
		transform.GetComponent<AudioSource>().volume = 1;
		GetComponent<AudioSource>().clip = firesound;
		// PlayOneShot plays the clip passed in, so assigning clip above does not affect this call.
		GetComponent<AudioSource>().PlayOneShot(firesound);

	}
}
