/*
 * Tests single game rules one case at a time, setting statics and PlayerPrefs directly so each
 * branch is reached with few commands, then reads back HUD objects, saved values and log lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, one case a branch.</summary>
public class RuleTests : Play
{
	[Theory]
	[InlineData(3, 1)]
	[InlineData(5, 2)]
	[InlineData(8, 3)]
	[InlineData(10, 4)]
	[InlineData(11, 5)]
	[InlineData(12, 6)]
	public void TheTargetCountToWinDependsOnTheBuildIndex(int scene, int targets)
	{
		Run("load " + scene);
		// One short of the count must not win within 1.5 s; for scene 8, 2 targets are not enough
		// and 3 win in the next 1.3 s.
		HealthController.targetcounter = targets - 1;
		Run("wait 1.5");
		Assert.False(Active("success"));
		HealthController.targetcounter = targets;
		Run("wait 1.3");
		Assert.True(Active("success"));
	}

	[Theory]
	[InlineData(4, 1, "2nd", false)]
	[InlineData(5, 3, "4th", true)]
	[InlineData(5, 4, "", false)]
	public void APlaceAtTheFinishSucceedsOnlyWhereTheSceneAllowsIt(int scene, int rivalsIn, string place, bool wins)
	{
		Open(scene);
		// The bike's place is one more than the rivals already in: 1 gives "2nd" and 3 gives
		// "4th"; with 4 in, winText stays empty and the race is lost.
		enemyCollisionDetector.enemyCounter = rivalsIn;
		Run("move Bike -20 0 300", "wait 3");
		Assert.Equal(place, Get("winText").GetComponent<TextMesh>().text);
		Assert.Equal(wins, Active("success"));
		Assert.Equal(!wins, Active("failed"));
	}

	[Fact]
	public void EachTenHealthLostGreysOneLifeIcon()
	{
		Run("load 3");
		HealthController.lifecounter = 70;
		Run("wait 0.1");
		Assert.Equal(new[] { true, true, true, false, false, false, false, false, false, false },
			Enumerable.Range(1, 10).Select(i => Grey("healthbar/life" + i)));
	}

	[Fact]
	public void CashIsPaidAndOneAdShownOncePerAttempt()
	{
		Run("load 3");
		var log = Run("send MainCamera Dia_Success", "send MainCamera Dia_Success", "send MainCamera Dia_Failed", "send MainCamera Dia_TimesUp");
		Assert.Equal(500, PlayerPrefs.GetInt("myCash"));
		Assert.Single(log, "AdMob: interstitial shown");
		Assert.False(Active("controllers/pause"));
		// Btn_Restart starts a new attempt, which pays 500 again, 500 to 1000, with one more ad.
		log = Run("send MainCamera Btn_Restart", "send MainCamera Dia_Failed", "send MainCamera Dia_Success");
		Assert.Equal(1000, PlayerPrefs.GetInt("myCash"));
		Assert.Single(log, "AdMob: interstitial shown");
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(11, 10)]
	public void LevelSelectionOpensTheFirstLevelAndCapsAtTen(int saved, int open)
	{
		// A saved 0 is raised to 1 and 11 is lowered to 10, and exactly that many level colliders
		// are on.
		PlayerPrefs.SetInt("LevelOpen", saved);
		Run("load 2");
		Assert.Equal(open, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal(open, Enumerable.Range(1, 10).Count(i => Get("Level" + i).GetComponent<BoxCollider>().enabled));
	}

	[Fact]
	public void SuccessNeverLowersLevelOpen()
	{
		PlayerPrefs.SetInt("LevelOpen", 5);
		Run("load 3", "send MainCamera Dia_Success");
		Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
	}

	[Theory]
	[InlineData(2, "krrish")]
	[InlineData(3, "superman")]
	public void ResumeBringsBackOnlyTheSelectedHero(int bus, string hero)
	{
		Run("load 3");
		excavatorselectionscript.bus = bus;
		Run("send MainCamera Dia_Paused true", "send MainCamera Btn_Resume");
		// Of the three heroes, only the one matching bus may be active after Resume.
		Assert.Equal(new[] { hero }, new[] { "spiderman", "krrish", "superman" }.Where(Active));
	}

	[Fact]
	public void TheTimerStandsStillWhilePausedAndRunsAgainAfterARestart()
	{
		Open(3, 5.1f);
		TimeController.isGamePaused = true;
		Run("wait 11");
		Assert.Equal("10", Get("timer").GetComponent<TextMesh>().text);
		Assert.False(Active("timesup"));
		// The restart clears the paused flag, so 7.1 s after the new tap the timer shows 8 instead
		// of staying at 10.
		Run("send MainCamera Dia_Failed", "send MainCamera Btn_Restart", "click LSB", "wait 7.1");
		Assert.Equal("8", Get("timer").GetComponent<TextMesh>().text);
	}
}
