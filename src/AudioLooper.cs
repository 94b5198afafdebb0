using UnityEngine;

public class AudioLooper : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	
	}
	// Update is called once per frame
	void Update()
	{

		// transform.audio is the AudioSource on this GameObject; it is started again once its clip has ended.
		if (!transform.audio.isPlaying)
			transform.audio.Play ();
	}
}
