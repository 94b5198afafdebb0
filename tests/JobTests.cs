/*
 * Plays each scene of the game through the host's text commands and checks what the player would
 * see: log lines, active objects, component flags and saved PlayerPrefs values. Each test inherits
 * Play, whose Run feeds commands to its Shell and returns every line they printed, and whose Open
 * loads a mission, taps LSB and waits out the opening, so most checks begin once control has
 * passed to the player. Statics such as HealthController.lifecounter and targetcounter are set
 * directly before a run to reach a case without playing up to it. Those statics are shared, so the
 * tests rely on the assembly setting in Usings.cs that runs them one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, each played as the host plays it.</summary>
public class JobTests : Play
{
	[Fact]
	public void MainMenuStartsAdsPlaysAndOpensTheExitDialogOnAndroid()
	{
		// Scene 0 is the main menu; each click's output must contain its expected ad or scene
		// line, and play moves on to scene 1.
		Assert.Contains("Heyzap: interstitial 'default' shown", Run("load 0"));
		Assert.Contains("AdNetwork: more-apps link opened", Run("click moreapps"));
		Assert.Contains("AdNetwork: feedback mail opened", Run("click feedback"));
		Assert.Contains("scene 1 VehicleSelection", Run("click play"));

		// The platform command comes before the load so the menu scene is loaded as on Android.
		Assert.Contains("Android: com.unity.exitdialog.MainActivity.CreateExitDialog()", Run("platform android", "load 0"));
		var back = Run("key Escape");
		// Equal on the whole list fixes the order, with the AdMob ad before the exit dialog, and
		// that Escape prints nothing else.
		Assert.Equal(new[] { "AdMob: interstitial shown", "Android: com.unity.exitdialog.MainActivity.ShowExitDialog()" }, back);
		Assert.Contains("Android: com.unity.exitdialog.MainActivity.ShowExitDialog()", Run("click exit"));
	}

	[Fact]
	public void VehicleSelectionShowsCashKeepsTheSlotWithinOneAndTwoAndSelects()
	{
		PlayerPrefs.SetInt("myCash", 1500);
		Run("load 1");
		// totalSCore shows the myCash value saved before the load.
		Assert.Equal("1500", Get("totalSCore").GetComponent<TextMesh>().text);
		// Slot 1 logs "left click1xx" every frame; left twice stops at slot 2, so one right is back at 1.
		Run("click left", "click left");
		// Two lefts from slot 1 end at slot 2, so the per-frame slot-1 line is gone for this 0.1
		// s.
		Assert.DoesNotContain("left click1xx", Run("wait 0.1"));
		Assert.Contains("rite click1", Run("click right"));
		Assert.Contains(Run("wait 0.1"), l => l.StartsWith("left click1xx"));
		// At slot 1 a further right changes nothing and prints no slot line, which keeps the lower
		// bound at one.
		Assert.DoesNotContain("rite click1", Run("click right"));
		Assert.Contains("scene 2 LevelSelection", Run("click select"));
	}

	[Fact]
	public void LevelSelectionUnlocksUpToLevelOpenAndLoadsByName()
	{
		// With LevelOpen 3, levels 1 to 3 are open and level 4 is not.
		PlayerPrefs.SetInt("LevelOpen", 3);
		Run("load 2");
		// An open level has its collider on and its sprite off, the reverse of a locked one.
		Assert.True(Get("Level3").GetComponent<BoxCollider>().enabled);
		Assert.False(Get("Level3").GetComponent<SpriteRenderer>().enabled);
		Assert.False(Get("Level4").GetComponent<BoxCollider>().enabled);
		// A locked level's collider is off, so the click reaches nothing and prints nothing.
		Assert.Empty(Run("click Level4"));
		// Levels load by name: Level2 is build index 4.
		Assert.Contains("scene 4 Level2", Run("click Level2"));
		Assert.Contains("scene 0 MainMenu", Run("load 2", "click back"));
		// On Android, Escape here leads to vehicle selection (scene 1), not to the menu that the
		// back button opens.
		Assert.Contains("scene 1 VehicleSelection", Run("platform android", "load 2", "key Escape"));
	}

	[Theory]
	[InlineData(3, "e1")]
	[InlineData(4, "e2")]
	[InlineData(5, "e2 e3")]
	[InlineData(6, "e6")]
	[InlineData(7, "e4 e6")]
	[InlineData(8, "e1 e3 e5")]
	[InlineData(9, "e2 e4 e6")]
	[InlineData(10, "e2 e3 e4 e6")]
	[InlineData(11, "e1 e2 e3 e4 e5")]
	[InlineData(12, "e1 e2 e3 e4 e5 e6")]
	public void OpeningHandsOverToPlay(int scene, string enemies)
	{
		// Open with the default 10.1 s, long enough for the opening of every scene from 3 to 12.
		var log = Open(scene);
		Assert.DoesNotContain(log, l => l.StartsWith("Error"));
		// Builds e1 to e6, keeps the active ones and joins them with spaces; for scene 7 only e4
		// and e6 are left, giving "e4 e6".
		Assert.Equal(enemies, string.Join(" ", Enumerable.Range(1, 6).Select(i => "e" + i).Where(Active)));
		Assert.False(Active("MD"));
		// The message names the object that failed, since all seven share one assertion.
		foreach (string on in new[] { "Bike", "spiderman", "controllers/pause", "cashbar", "targetbar", "healthbar", "bullet" })
			Assert.True(Active(on), on);
		Assert.True(Get("controllers/accel").GetComponent<UnityEngine.UI.Image>().enabled);
		Assert.True(Get("MainCamera").GetComponent<BikeCamera>().enabled);
		Assert.True(Get("MainCamera").GetComponent<TimeController>().enabled);
		// The looped music plays its clip through instead of starting it again every frame.
		Assert.Equal(1, Get("music").GetComponent<AudioSource>().playCount);
	}

	[Fact]
	public void MissilesMarkTheEnemyAtThreeAndFiveAndDestroyItAtEight()
	{
		// Hits add up per enemy: after 2 shots nothing shows, the 3rd greys part1, the 5th greys
		// part2, and the 8th removes e1 and raises targetcounter from 0 to 1.
		Open(3, 5.1f);
		// Fire waits 0.3 s after each shot, so each hit lands before the next check.
		Run(Fire(2));
		Assert.False(Grey("e1/body/part1"));
		Run(Fire(1));
		Assert.True(Grey("e1/body/part1"));
		Run(Fire(1));
		Assert.False(Grey("e1/body/part2"));
		Run(Fire(1));
		Assert.True(Grey("e1/body/part2"));
		Run(Fire(2));
		Assert.Equal(0, HealthController.targetcounter);
		Run(Fire(1));
		Assert.Null(GameObject.Find("e1"));
		Assert.Equal(1, HealthController.targetcounter);

		// Each enemy counts its own hits: two on e2, then one on e3 and a third on e2.
		Open(5, 5.1f);
		Run("move Bike 30 0 0");
		Run(Fire(2));
		Run("move Bike 60 0 0");
		Run(Fire(1));
		// Only one hit has reached e3, so part1 stays clear; had hits been shared with e2, this
		// would be the third.
		Assert.False(Grey("e3/body/part1"));
		Run("move Bike 30 0 0");
		Run(Fire(1));
		// e2 had two hits before e3 was shot; this third one greys part1, so e2 kept its own
		// count.
		Assert.True(Grey("e2/body/part1"));
	}

	[Fact]
	public void AMissileHittingABuildingShowsTheImpact()
	{
		Open(3, 5.1f);
		// At x -100 the shot meets a building instead of an enemy; 0.4 s is enough for the impact
		// clone to appear.
		Run("move Bike -100 0 0", "send gun b_fire", "wait 0.4");
		Assert.NotNull(GameObject.Find("impact(Clone)"));
	}

	[Fact]
	public void AnEnemyInRangeFiresOnceEveryTwoSecondsAndRammingCostsTen()
	{
		Open(3, 5.1f);
		// At z 24 the enemy does not fire for half a second, so health stays at 100.
		Run("move Bike 0 0 24", "wait 0.5");
		Assert.Equal(100, HealthController.lifecounter);
		// At z 30 it fires within 0.2 s: health goes from 100 to 90 and its AudioSource has played
		// once.
		Run("move Bike 0 0 30", "wait 0.2");
		Assert.Equal(90, HealthController.lifecounter);
		Assert.Equal(1, Get("e1").GetComponent<AudioSource>().playCount);
		// 1.7 s more puts the next shot 1.9 s after the first, still inside the two-second wait;
		// the next 0.2 s passes it and brings health to 80.
		Run("wait 1.7");
		Assert.Equal(90, HealthController.lifecounter);
		Run("wait 0.2");
		Assert.Equal(80, HealthController.lifecounter);
		// Moving on to z 40 costs another ten at once, 80 to 70, and prints the line.
		Assert.Contains("Player Is Fired......!", Run("move Bike 0 0 40"));
		Assert.Equal(70, HealthController.lifecounter);

		// Rammed to death within a cooldown: when it ends, the enemy does not fire at the wreck.
		HealthController.lifecounter = 10;
		// The 1 s wait leaves the enemy partway through its cooldown; the move to z 40 takes the
		// last ten, and the final second runs past the cooldown's end, so a play count still at 2
		// means no shot at the destroyed bike.
		Run("wait 1", "move Bike 0 0 30", "move Bike 0 0 40", "wait 1");
		Assert.Null(GameObject.Find("Bike"));
		Assert.Equal(2, Get("e1").GetComponent<AudioSource>().playCount);
	}

	[Fact]
	public void AtNoHealthTheBikeBlowsUpAndTheFailedDialogOpens()
	{
		Open(3, 5.1f);
		// Ten health is exactly one enemy shot at z 30, so a single hit ends the bike.
		HealthController.lifecounter = 10;
		Run("move Bike 0 0 30", "wait 0.2");
		Assert.Null(GameObject.Find("Bike"));
		Assert.NotNull(GameObject.Find("blast(Clone)"));
		// Icons grey in order from life1, one for each ten lost, so at 0 the tenth has greyed too.
		Assert.True(Grey("healthbar/life10"));
		Run("wait 1");
		// The failed dialog comes about a second after the blast, and time then stops at scale 0.
		Assert.True(Active("failed"));
		Assert.Equal(0f, Time.timeScale);
		Run("wait 1");
		Assert.Equal(0, Coroutines<HealthController>("MainCamera"));
	}

	[Fact]
	public void ReachingTheTargetCountPaysOnceRaisesLevelOpenAndShowsOneAd()
	{
		PlayerPrefs.SetInt("myCash", 100);
		PlayerPrefs.SetInt("LevelOpen", 1);
		Open(3, 5.1f);
		// Scene 3 needs one target, so a counter of 1 wins without a shot: cash goes from 100 to
		// 600 and LevelOpen from 1 to 2.
		HealthController.targetcounter = 1;
		var log = Run("wait 2");
		Assert.True(Active("success"));
		Assert.Equal(600, PlayerPrefs.GetInt("myCash"));
		Assert.Equal("600", Get("tmcash").GetComponent<TextMesh>().text);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelOpen"));
		// Single over two seconds of log fails if the ad is shown again on a later frame.
		Assert.Single(log, "AdMob: interstitial shown");
		Run("wait 1");
		Assert.Equal(0, Coroutines<HealthController>("MainCamera"));
	}

	[Fact]
	public void TheTimerCountsDownAfterTheOpeningAndOpensTimesUp()
	{
		Open(3, 5.1f);
		Assert.Equal("10", Get("timer").GetComponent<TextMesh>().text);
		// After 9.5 s the 10 s count has not run out; 0.5 s more reaches it, and the dialog must
		// then show with 0.
		Run("wait 9.5");
		Assert.False(Active("timesup"));
		Run("wait 0.5");
		Assert.True(Active("timesup"));
		Assert.Equal("0", Get("timer").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void PauseFreezesAndResumeRestoresControlsHudHeroAndTime()
	{
		Open(3, 5.1f);
		Run("send MainCamera Dia_Paused true");
		Assert.True(Active("paused"));
		Assert.False(Active("spiderman"));
		Assert.Equal(0f, Time.timeScale);
		// 20 s is twice the 10 s timer, so timesup staying off shows that the count does not
		// advance while paused.
		Run("wait 20");
		Assert.False(Active("timesup"));
		// Resume must set time and volume back to 1 and bring back the HUD, the hero and the
		// controls.
		Run("click Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(Active("paused"));
		foreach (string on in new[] { "spiderman", "healthbar", "targetbar", "bullet" })
			Assert.True(Active(on), on);
		Assert.True(Get("controllers/left").GetComponent<UnityEngine.UI.Image>().enabled);
	}

	[Theory]
	[InlineData("Dia_Success", "click main", 0)]
	[InlineData("Dia_Success", "click next", 4)]
	[InlineData("Dia_Failed", "click Restart", 3)]
	[InlineData("Dia_Failed", "send MainCamera Btn_Main", 0)]
	[InlineData("Dia_Success", "send MainCamera Btn_Next", 4)]
	[InlineData("Dia_Failed", "send MainCamera Btn_Restart", 3)]
	public void DialogButtonsLoadTheirScene(string dialog, string press, int scene)
	{
		Run("load 3", "send MainCamera " + dialog);
		// The load count is taken before the press, so comparing it with one more catches a press
		// that loads twice, which the log line alone would not show.
		int loads = EngineLoop.Loads;
		Assert.Contains("scene " + scene + " " + EngineLoop.SceneName(scene), Run(press));
		// Scene 0 is the menu, 3 reloads the same mission and 4 is the next one.
		Assert.Equal(loads + 1, EngineLoop.Loads);
	}

	[Fact]
	public void FirstAtTheFinishWinsAndDesOnRevealsTheEndpoint()
	{
		// Scene 4 is a race, and the default opening time is waited out.
		Open(4);
		Run("move Bike -20 0 250");
		Assert.True(Active("endpoint"));
		Run("move Bike -20 0 300");
		Assert.Equal("1st", Get("winText").GetComponent<TextMesh>().text);
		Assert.True(Get("MainCamera").GetComponent<CameraScript>().enabled);
		// The success dialog appears between 2.4 and 2.6 s after the finish, not at once.
		Run("wait 2.4");
		Assert.False(Active("success"));
		Run("wait 0.2");
		Assert.True(Active("success"));
	}

	[Fact]
	public void ARivalMeetingTheFinishIsCountedOnceAndStopsTwoSecondsLater()
	{
		// No LSB tap: the rival is placed at the finish right after the load, and the opening is
		// not waited out.
		Run("load 4", "move rival2 -30 0 296", "wait 1");
		Assert.Equal(1, enemyCollisionDetector.enemyCounter);
		Assert.True(Get("rival2").GetComponent<CharterScript>().enabled);
		// At 1 s past the finish the rival's driving script is still on; by 2.1 s it and its wheel
		// script are off.
		Run("wait 1.1");
		Assert.False(Get("rival2").GetComponent<CharterScript>().enabled);
		Assert.False(Get("rival2/chassis/wheel").GetComponent<rotationtires>().enabled);
		Assert.True(Get("rival1").GetComponent<CharterScript>().enabled);
		// The position is taken once the rival has stopped and must not change over the next
		// second.
		float z = Get("rival2").transform.position.z;
		Run("wait 1");
		Assert.Equal(z, Get("rival2").transform.position.z);
		// The rival stays at the finish, yet the counter is still 1, so it counts the rival once.
		Assert.Equal(1, enemyCollisionDetector.enemyCounter);
	}

	[Theory]
	[InlineData(300, 4.1f, true)]
	[InlineData(340, 18.5f, true)]
	[InlineData(380, 4.1f, true)]
	[InlineData(420, 20f, false)]
	[InlineData(460, 15.1f, true)]
	[InlineData(500, 20f, false)]
	[InlineData(540, 12.1f, true)]
	[InlineData(580, 8.1f, true)]
	public void ServiceBaysRunTheirSequence(float x, float seconds, bool endsLevel)
	{
		Open(5, 5.1f);
		// Each bay is checked 0.3 s before its time and then at its time; at x 340 the level ends
		// between 18.2 and 18.5 s, while at 420 and 500 it has not ended even at 20 s.
		Run("move Bike " + x + " 0 0", "wait " + (seconds - 0.3f));
		Assert.False(Active("success"));
		var log = Run("wait 0.3");
		// Bays with endsLevel false must still leave success hidden, and no bay may log an error.
		Assert.Equal(endsLevel, Active("success"));
		Assert.DoesNotContain(log, l => l.StartsWith("Error"));
	}

	[Fact]
	public void TheScriptedCameraFollowsTheOpeningThenBikeCameraTheBike()
	{
		Run("load 3", "click LSB", "wait 1");
		// One second into the opening, the camera sits at p1 plus (0, 4, -10).
		Assert.Equal(Get("p1").transform.position + new Vector3(0, 4, -10), Get("MainCamera").transform.position);
		Run("wait 4.1", "move Bike 5 0 0");
		// After the opening, the bike at (5, 0, 0) puts the camera at (5, 3, -8), an offset of (0,
		// 3, -8); Vector3 equality here needs every field to match.
		Assert.Equal(new Vector3(5, 3, -8), Get("MainCamera").transform.position);
	}
}
