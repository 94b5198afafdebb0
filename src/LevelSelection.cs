/*
 * Runs the level select screen. Awake clamps the saved LevelOpen progress that
 * GameDialogs.Dia_Success writes, and Update unlocks that many level buttons and loads the clicked
 * level by its collider name. On Android, Start creates a native exit dialog through a Java class,
 * and Escape goes back one scene.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{

	public bool check;
	private RaycastHit hit;
	public GameObject[] levels;
	[Range(0, 20)]
	public int levelOpen;
	public AudioClip bsound;
    public GameObject backBtn;
    public GameObject loading;
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;

	private void Awake()
	{
		Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
		// A first run reads 0 and becomes 1, so the first level is always open; a stored 11 is cut
		// back to 10.
		if(PlayerPrefs.GetInt("LevelOpen")==0)
		{
			PlayerPrefs.SetInt("LevelOpen", 1);
		}
		if(PlayerPrefs.GetInt("LevelOpen")==11)
		{
			PlayerPrefs.SetInt("LevelOpen", 10);
		}
		levelOpen = PlayerPrefs.GetInt("LevelOpen");
	}	
	
	void Start () 
	{
		if(Application.platform==RuntimePlatform.Android)
		{
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			exitClassObject.Call("CreateExitDialog");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape) && Application.platform==RuntimePlatform.Android)
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
		// Entries from index levelOpen onward keep their inspector state. With levelOpen at 4, for
		// example, levels[0] to levels[3] get colliders enabled and sprites hidden.
		for(int i = 0;i<levelOpen;i++)
		{
			levels[i].GetComponent<BoxCollider>().enabled = true;
			levels[i].GetComponent<SpriteRenderer>().enabled = false;
		}
		check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
		if(check == true && Input.GetMouseButtonDown(0))
		{
			GetComponent<AudioSource>().PlayOneShot(bsound);
			if(hit.collider != null && hit.collider.gameObject != backBtn)
			{
                loading.SetActive(true);
				// The scene is chosen by the collider's name, so each level object must be named
				// after a scene in the build. The back button instead goes two scenes back, and a
				// click that hits nothing does nothing.
				Application.LoadLevel(hit.collider.name);
			}

			else
			{
				Application.LoadLevel(Application.loadedLevel-2);
			}
		}
	}
}
