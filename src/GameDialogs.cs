/*
 * Drives the pause screen and the end-of-level screens of a gameplay scene. Each Dia_ method shows
 * one panel, hides the HUD, touch pads and hero objects, and mostly freezes Time.timeScale; the
 * Btn_ methods and the raycast in Update handle the panel buttons. Resuming undoes what Dia_Paused
 * did by turning each piece back on one by one. Dia_Success pays the cash reward and raises the
 * saved unlock progress in PlayerPrefs, which the level selection screen reads. The static flags
 * check and adschkr are reset in Start on each scene load, so the reward and the interstitial
 * happen at most once per load.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameDialogs : MonoBehaviour {

	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject allBG;
	public GameObject brakepad;
	public GameObject racepad;
	public GameObject left;
	public GameObject right;
	public GameObject pausebg;
	public GameObject cashbar;
	public GameObject healthbar;
	public GameObject bullet;
	public GameObject targetbar;
	public GameObject bike;
	public TextMesh timesuccess;
	public TextMesh timefail;
	private int cash;
    public TextMesh tmcash;
    public GameObject spiderman;
	public GameObject superman;
	public GameObject krrish;
	/// <summary>
	/// Set only by Btn_Restart here; as a static it keeps its value through the scene reload that
	/// follows.
	/// </summary>
	public static bool restartcar;
    public static bool check = true;
    public GameObject btn_Paused;
    public static bool ads = false;

    // Use this for initialization
    public static bool adschkr = true;
    /// <summary>
    /// Statics keep their values from the previous scene, so the once-per-load guards are reset
    /// here. timeScale goes back to 1 because Dia_Paused and most ending screens leave it at 0.
    /// </summary>
    void Start()
    {
        adschkr = true;
        check = true;
		Time.timeScale=1;
        // Found by hierarchy path, replacing any inspector value, so ShowAdd can hide the pause
        // button later.
        btn_Paused = GameObject.Find("controllers/pause");
        // A missing myCash key reads as 0.
        tmcash.text=PlayerPrefs.GetInt("myCash").ToString();
    }

    // Update is called once per frame
    public Camera cam;
    RaycastHit hit;
    Ray ray;
    void Update()
    {
        // Update keeps running while timeScale is 0, which lets these collider buttons work on the
        // frozen pause and ending screens. Buttons are matched by collider name, and a click on
        // any other collider does nothing.
        ray = cam.ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonDown(0))
         {

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.name == "main")
                {
                    Application.LoadLevel(0);
                
                }
                if (hit.collider.name == "Resume")
                {
                    // Dia_Paused(false) first mutes and hides everything, and the lines below then
                    // turn volume, HUD, pads and the chosen hero back on, so this order must stay.
                    // It is the same sequence as Btn_Resume, and the two must be changed together.
                    Dia_Paused(false);
                    AudioListener.volume = 1;
                    healthbar.SetActive(true);
                    bullet.SetActive(true);
                    targetbar.SetActive(true);
                    if (bike)
                        bike.GetComponent<RadarSystem>().enabled = true;
                    racepad.GetComponent<Image>().enabled = true;
                    brakepad.GetComponent<Image>().enabled = true;
                    left.GetComponent<Image>().enabled = true;
                    right.GetComponent<Image>().enabled = true;
                    // Only the hero matching excavatorselectionscript.bus 1, 2 or 3 is shown
                    // again; any other value leaves all three hidden.
                    if (excavatorselectionscript.bus == 1)
                    {
                        spiderman.SetActive(true);
                    }
                    if (excavatorselectionscript.bus == 2)
                    {
                        krrish.SetActive(true);
                    }
                    if (excavatorselectionscript.bus == 3)
                    {
                        superman.SetActive(true);
                    }
                    TimeController.isGamePaused = false;
                    Time.timeScale = 1;
                }
                if (hit.collider.name == "Restart")
                {
                    AudioListener.volume = 1;
                    Application.LoadLevel(Application.loadedLevel);
                    loading.SetActive(true);
                }
                if (hit.collider.name == "next")
                {
                    AudioListener.volume = 1;
                    // Loads the next scene by build index; for example, from scene 5 it loads 6.
                    Application.LoadLevel(Application.loadedLevel + 1);
                }
            }
        }
    }


    //For Add Start
    public void ShowAdd()
    {

        // adschkr limits the interstitial to one per scene load, but the pause button is hidden on
        // every call, even when no ad is shown.
        if (adschkr)
        {
            AdMob.showInterstitial();
            adschkr = false;
        }
        if (btn_Paused)
        {
            btn_Paused.SetActive(false);
        }

    }
    //For Add END

    public void Dia_Success()
	{
        // Hides and freezes the scene the same way as Dia_Failed and Dia_TimesUp, and calls
        // ShowAdd before the reward is paid.
        TimeController.isGamePaused = true;
        AudioListener.volume = 0;
        success.SetActive(true);
		racepad.GetComponent<Image>().enabled = false;
		brakepad.GetComponent<Image>().enabled = false;
		left.GetComponent<Image>().enabled = false;
		right.GetComponent<Image>().enabled = false;
		healthbar.SetActive(false);	
		bullet.SetActive(false);	
		targetbar.SetActive(false);
		if(bike)
			bike.GetComponent<RadarSystem>().enabled = false;
		spiderman.SetActive(false);
		krrish.SetActive(false);
		superman.SetActive(false);
		allBG.SetActive(true);
		DisableVehControls(false);
        Time.timeScale = 0;
        ShowAdd();
        // More than one ending can call this in an attempt, so this guard keeps the 500 cash from
        // being paid more than once.
        if (check)
        {
            PlayerPrefs.SetInt("myCash", (PlayerPrefs.GetInt("myCash") + 500));
            tmcash.text = PlayerPrefs.GetInt("myCash").ToString();
            check = false;
        }
        // Unlock progress is stored as the scene index minus 1 and is only ever raised. For
        // example, finishing scene 5 with LevelOpen at 3 stores 4, so LevelSelection enables four
        // level buttons; replaying scene 3 afterwards stores nothing.
        if (PlayerPrefs.GetInt("LevelOpen")<Application.loadedLevel - 1)
        {
            PlayerPrefs.SetInt("LevelOpen", Application.loadedLevel - 1);
        }
    }

	/// <summary>
	/// Same hiding and freezing as Dia_Success, but it shows the failed panel and pays no reward
	/// and unlocks nothing.
	/// </summary>
	public void Dia_Failed()
	{
		AudioListener.volume = 0;
		TimeController.isGamePaused = true;
		racepad.GetComponent<Image>().enabled = false;
		brakepad.GetComponent<Image>().enabled = false;
		left.GetComponent<Image>().enabled = false;
		right.GetComponent<Image>().enabled = false;
		healthbar.SetActive(false);
		targetbar.SetActive(false);
		if(bike)
			bike.GetComponent<RadarSystem>().enabled = false;
		spiderman.SetActive(false);
		krrish.SetActive(false);
		superman.SetActive(false);
		bullet.SetActive(false);
		failed.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		Time.timeScale = 0;
        ShowAdd();
    }

	/// <summary>
	/// Always hides HUD and heroes and freezes time whatever isPaused is, so resuming must
	/// re-enable them itself.
	/// </summary>
	public void Dia_Paused(bool isPaused)
	{
		AudioListener.volume = 0;
		// Only these three calls depend on isPaused. With true, the pause panel and backdrop are
		// shown and pausebg and cashbar are hidden; with false, the opposite happens.
		paused.SetActive(isPaused);
		allBG.SetActive(isPaused);
		DisableVehControls(!isPaused);
		healthbar.SetActive(false);
		bullet.SetActive(false);
		targetbar.SetActive(false);
		if(bike)
			bike.GetComponent<RadarSystem>().enabled = false;
		spiderman.SetActive(false);
		krrish.SetActive(false);
		superman.SetActive(false);
		racepad.GetComponent<Image>().enabled = false;
		brakepad.GetComponent<Image>().enabled = false;
		left.GetComponent<Image>().enabled = false;
		right.GetComponent<Image>().enabled = false;
		Time.timeScale = 0;
	}

	/// <summary>
	/// Shows the game-over panel and the ad but pays no reward; unlike the other endings, it leaves
	/// volume, timeScale and the HUD as they are.
	/// </summary>
	public void Dia_GameOver()
	{
		TimeController.isGamePaused = true;
		gameover.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
        ShowAdd();
    }

	public void Dia_TimesUp()
	{
		AudioListener.volume = 0;
		TimeController.isGamePaused = true;
		timesup.SetActive(true);
		allBG.SetActive(true);
		healthbar.SetActive(false);
		bullet.SetActive(false);
		targetbar.SetActive(false);
		if(bike)
			bike.GetComponent<RadarSystem>().enabled = false;
		spiderman.SetActive(false);
		krrish.SetActive(false);
		superman.SetActive(false);
		DisableVehControls(false);
		racepad.GetComponent<Image>().enabled = false;
		brakepad.GetComponent<Image>().enabled = false;
		left.GetComponent<Image>().enabled = false;
		right.GetComponent<Image>().enabled = false;
		Time.timeScale = 0;
        ShowAdd();
    }

	/// <summary>
	/// The argument is the visibility itself. The endings pass false to hide pausebg and cashbar,
	/// and Dia_Paused passes !isPaused.
	/// </summary>
	public void DisableVehControls(bool show)
	{
		pausebg.SetActive(show);
		cashbar.SetActive(show);
	}
	
	public void Btn_Main()
	{
		Application.LoadLevel(0);
	}
	
	public GameObject loading;
	
	
	/// <summary>
	/// The loading object is switched on after the reload is requested, and restartcar stays true
	/// into the reloaded scene because statics outlive scene loads.
	/// </summary>
	public void Btn_Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
		loading.SetActive(true);
		restartcar = true;
	}
	
	public void Btn_Next()
	{
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	public void Btn_Resume()
	{
		Dia_Paused(false);
		AudioListener.volume = 1;
		healthbar.SetActive(true);
		bullet.SetActive(true);
		targetbar.SetActive(true);
		if(bike)
			bike.GetComponent<RadarSystem>().enabled = true;
		racepad.GetComponent<Image>().enabled = true;
		brakepad.GetComponent<Image>().enabled = true;
		left.GetComponent<Image>().enabled = true;
		right.GetComponent<Image>().enabled = true;
		if(excavatorselectionscript.bus == 1)
		{
			spiderman.SetActive(true);
		}
		if(excavatorselectionscript.bus == 2)
		{
			krrish.SetActive(true);
		}
		if(excavatorselectionscript.bus == 3)
		{
			superman.SetActive(true);
		}
		TimeController.isGamePaused = false;
		Time.timeScale = 1;
	}

	public int[] timeToCompleteLevels = {0,0,0,10,160,140,120,100,120,130,145,150,165};
}
