/*
 * Runs the vehicle selection screen. Each frame it stores choice 1 in PlayerPrefs and, while
 * exnumber is 1, shows bike1 and marks selection as allowed. It casts a ray from uicamera under
 * the mouse, so clicking the left or right object moves exnumber between 1 and 2, and clicking
 * "select" loads the next scene. On Android, Escape returns to the previous scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class excavatorselectionscript : MonoBehaviour {


	Ray ray;
	RaycastHit hit;
	int exnumber;
	public Camera uicamera;
	public GameObject textLocked;
	public GameObject prizeObj;
	public GameObject cashbar;
	public GameObject bike1;
	public GameObject left;
	public GameObject right;
	public static bool isSelectionActive;
	public static int bus = 1;
	public TextMesh prices;
	public TextMesh totalSCore;
    private bool isChanged;


	// Use this for initialization
	void Start () {
		bus = 1;
		isSelectionActive = false;
		exnumber = 1;

		// Shows the saved "myCash" value, which is 0 when nothing has been saved.
		totalSCore.text=PlayerPrefs.GetInt ("myCash").ToString();
	}
	
	// Update is called once per frame
	void Update () {		
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Application.platform == RuntimePlatform.Android)
			{
				Application.LoadLevel(Application.loadedLevel-1);
			}
		}

		// Selecting item 1 unlocks it: the static isSelectionActive flag turns true, and the
		// locked text, prize and cash bar are hidden.
		if (exnumber == 1) {
			textLocked.SetActive (false);
			isSelectionActive = true;
			prizeObj.SetActive (false);
			cashbar.SetActive (false);
		} 
		PlayerPrefs.SetInt ("choice", 1);
		Debug.Log ("update");
		if (exnumber == 1) {
			
			bike1.SetActive (true);

			bus = 1;
			Debug.Log ("left click" + bus + "xx");
			prices.text = " ";

		} 
			
		ray = uicamera.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) {
			Debug.Log (hit.collider.name);
			if (hit.collider.gameObject == left) {
				Debug.Log ("left click" + bus);
					// The left object raises exnumber and the right object lowers it, keeping it
					// between 1 and 2.
					if (exnumber < 2) {
						exnumber++;
					}
				
			}
			if (hit.collider.gameObject == right) { 
					if (exnumber > 1) {
					Debug.Log("rite click" + bus);
						exnumber--;
					}

				
			}
			if (hit.collider.name == "select") {
				if (isSelectionActive) {
						// Loads the scene that follows this one in build order.
						Application.LoadLevel (Application.loadedLevel + 1);
				}
			}
		}
	}
}
