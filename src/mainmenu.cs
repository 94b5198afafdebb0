/*
 * Drives the main menu. Start loads the ad network IDs, starts the ad service and fetches and
 * shows an interstitial. On Android it also gets a native activity instance and builds a native
 * exit dialog. Each click casts a ray from the main camera and acts on the object it hits: play
 * loads scene 1, and the more-apps, feedback and exit objects open their actions. Clicked sprites
 * turn grey and changecolor turns them white again.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour 
{
	Ray ray;
	RaycastHit hit;

	public GameObject dialogexit;

	public GameObject fbb;

	public GameObject exit;
	public GameObject play;
	public GameObject moreapps;
	public GameObject yes;
	public GameObject no;
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;

	void Awake ()
	{
	 
	}

	// Use this for initialization
	void Start ()
	{
		AdNetworkID_Android.LoadAdNetworks ();

		/**************Intialize HEYZAP****************/

		HeyzapAds.start (AdNetworkID_Android.HEYZAP_PUBLISHER_ID, HeyzapAds.FLAG_NO_OPTIONS);

		HZInterstitialAd.fetch ("default");
		HZInterstitialAd.show ("default");

		if (Application.platform == RuntimePlatform.Android) 
		{
			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			// exitClassObject is set only on Android, and each later call on it is inside an
			// Android platform check.
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");

			exitClassObject.Call ("CreateExitDialog");
		}


	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				AdMob.showInterstitial ();
				exitClassObject.Call ("ShowExitDialog");			
			}
		}

		ray = Camera.main.ScreenPointToRay( Input.mousePosition);
		
		if(Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
		{
			Debug.Log(hit.collider.name);

			if(hit.collider.name == "play")
			{
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color =Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
				Application.LoadLevel(1);
			}

			// A match on either the object name or the assigned reference opens the link, so
			// either way of wiring the button works.
			if( hit.collider.name == "moreapps" || hit.collider.gameObject == moreapps)
			{
				Debug.Log("more");
				AdNetwork.moreAppsLink ();
			}
			if(hit.collider.name == "feedback" || hit.collider.gameObject == fbb)
			{
				Debug.Log("more2");
				AdNetwork.SendFeedbackMail ();
			}
			if ( hit.collider.name == "exit" )
			{
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color =Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
				
				if(Application.platform == RuntimePlatform.Android)
					exitClassObject.Call("ShowExitDialog");
			}
		}
	}
	/// <summary>
	/// Waits 0.2 seconds, then sets the sprite back to white after the grey press tint.
	/// </summary>
	IEnumerator changecolor(GameObject gob)
	{
		yield return new WaitForSeconds(.2f);
		gob.GetComponent<SpriteRenderer>().color = Color.white;
	}
}
