using UnityEngine;

/// <summary>
/// Level timer on the main camera, enabled when the opening ends. It counts down the level's
/// seconds from GameDialogs, shows the seconds left, stands still while the game is paused, and at
/// zero opens the times-up dialog once.
/// </summary>
public class TimeController : MonoBehaviour {

	public static bool isGamePaused;
	public TextMesh timeText;
	float timeLeft;
	bool timesUp;

	// Use this for initialization
	void Start () {
		// Statics outlive a scene load, so a pause left by the last attempt's dialog is cleared.
		isGamePaused = false;
		timeLeft = GetComponent<GameDialogs> ().timeToCompleteLevels [Application.loadedLevel];
	}

	// Update is called once per frame
	void Update () {
		if (isGamePaused || timesUp) {
			return;
		}
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0) {
			timeLeft = 0;
			timesUp = true;
			GetComponent<GameDialogs> ().Dia_TimesUp ();
		}
		timeText.text = ((int)System.Math.Ceiling (timeLeft)).ToString ();
	}
}
