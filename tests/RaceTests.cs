/*
 * Plays races in InGame, mostly through Race, and checks the start and help, pedal input on
 * controlHub, the clocks, the continue offer, coins and checkpoints, pausing and finishing. Scene
 * names, game states from StaticVariables_m and PlayerPrefs values show where control has gone
 * after each command. Sound plays are counted through each clip's AudioSource playCount, and a
 * frozen bike is one whose Rigidbody is kinematic.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>The race (InGame).</summary>
public class RaceTests
{
	static int Played(string clip) => Get(clip).GetComponent<AudioSource>().playCount;
	static bool Frozen => Bike.GetComponent<Rigidbody>().isKinematic;

	[Fact]
	public void LevelStartSpawnsTheLevelAndTheChosenBikeAndShowsLevelOneHelp()
	{
		Launch();
		// Two nexts reach bike 2; 20000 coins buy it, so play starts level 1 with that bike.
		Do("click play", "wait 0.5", "click play", "wait 0.5", "click next", "click next");
		PlayerPrefs.SetInt("CoinCount", 20000);
		Do("click buy", "click play", "wait 2.2");
		Assert.Equal("InGame", Host.ActiveScene);
		Assert.NotNull(GameObject.Find("Level_1(Clone)"));
		Assert.NotNull(GameObject.Find("DevilsBike_NEW_2(Clone)"));
		Assert.Equal(eGamestate.Gameplay, StaticVariables_m.mGameState);
		Do("wait 1");
		Assert.True(Shown("HelpImage"));
		Assert.False(Shown("InGameUI"));
		var hub = GameObject.Find("gameScenario").GetComponent<controlHub>();
		float idle = hub.Vertical;
		// While the level-one help shows, the accelerator leaves Vertical unchanged.
		Do("down Accelerator", "wait 0.5");
		Assert.Equal(idle, hub.Vertical);
		Do("wait 3.5");
		Assert.False(Shown("HelpImage"));
		Assert.True(Shown("InGameUI"));
		Assert.StartsWith("01 : 2", Label("TimeText"));
	}

	[Fact]
	public void LaterLevelsUseTheirOwnTimeAndShowNoHelp()
	{
		Race(level: 3);
		Assert.NotNull(GameObject.Find("Level_3(Clone)"));
		Do("wait 0.5");
		Assert.False(Shown("HelpImage"));
		Assert.True(Shown("InGameUI"));
		Assert.Equal("02 : 29", Label("TimeText"));
	}

	[Fact]
	public void PedalsDriveTheControlHub()
	{
		Race();
		var hub = GameObject.Find("gameScenario").GetComponent<controlHub>();
		// Vertical ramps up: after 0.2 s it lies between 0.05 and 0.99, and after 3.2 s it reaches
		// 1.
		Do("down Accelerator", "wait 0.2");
		float early = hub.Vertical;
		Assert.InRange(early, 0.05f, 0.99f);
		Assert.False(hub.rearBrakeOn);
		Do("wait 3");
		Assert.Equal(1f, hub.Vertical);
		// Braking sets BrakePower to 40 and Vertical to 0; releasing sets them to 1 and 0.01 but
		// leaves the rear brake on.
		Do("up Accelerator", "down Brake", "wait 1");
		Assert.True(hub.rearBrakeOn);
		Assert.Equal(40f, hub.BrakePower);
		Assert.Equal(0f, hub.Vertical);
		Do("up Brake", "wait 0.1");
		Assert.Equal(0.01f, hub.Vertical);
		Assert.Equal(1f, hub.BrakePower);
		Assert.True(hub.rearBrakeOn);
	}

	[Fact]
	public void TimeOutFreezesTheBikeAndTheDeclinedOfferOpensTheFailScreenOnce()
	{
		Race();
		// Level 2's clock shows 01 : 00 at 59.5 s and 00 : 00 at 120.1 s, when the bike freezes
		// and the continue offer opens.
		Do("wait 59.5");
		Assert.Equal("01 : 00", Label("TimeText"));
		Do("wait 60.6");
		Assert.Equal("00 : 00", Label("TimeText"));
		Assert.True(Frozen);
		Assert.True(Shown("ContinueOffer"));
		Assert.Equal(eGamestate.AddLevelFailed, StaticVariables_m.mGameState);
		Do("wait 1");
		var bar = Get("RedBar").GetComponent<Image>();
		Assert.InRange(bar.fillAmount, 0.8f, 0.99f);
		Do("click close", "wait 0.5");
		Assert.False(Shown("ContinueOffer"));
		Assert.True(Shown("LevelFailed"));
		Assert.Equal(eGamestate.LevelFailed, StaticVariables_m.mGameState);
		// Ten more seconds bring the fail clip's count to only 2 in all, so the fail screen does
		// not keep replaying it.
		Do("wait 10");
		Assert.Equal(2, Played("FailClip"));
	}

	[Fact]
	public void TheEmptiedOfferBarOpensTheFailScreenOnce()
	{
		Race();
		// Without a click the offer bar empties within 130 s of the start and leads to
		// LevelFailed.
		Do("wait 121", "wait 9");
		Assert.False(Shown("ContinueOffer"));
		Assert.Equal(eGamestate.LevelFailed, StaticVariables_m.mGameState);
		Do("wait 10");
		Assert.Equal(2, Played("FailClip"));
	}

	[Fact]
	public void NewClockWaitsForLevelOneHelpThenTimeUpAndResumeBarLeadToTheFailPage()
	{
		Race(level: 1);
		Do("wait 2.9");
		Assert.True(Shown("Help"));
		// The clock stays blank while the level-one help shows, then starts at 01 : 29.
		Assert.Equal("", Label("ClockText"));
		Do("wait 1.1");
		Assert.False(Shown("Help"));
		Assert.Equal("01 : 29", Label("ClockText"));
		Do("wait 89.1");
		Assert.True(Shown("TimeUp"));
		Do("wait 2");
		Assert.False(Shown("TimeUp"));
		Assert.True(Shown("ResumePage"));
		Assert.Equal("", Label("FailCoins"));
		// ContinueGame puts the clock at 00 : 59 one second later; five seconds after that the
		// resume page gives way to LevelFailed with "00".
		Do("send GameManager ContinueGame", "wait 1");
		Assert.Equal("00 : 59", Label("ClockText"));
		Do("wait 5");
		Assert.False(Shown("ResumePage"));
		Assert.True(Shown("LevelFailed"));
		Assert.Equal("00", Label("FailCoins"));
	}

	[Fact]
	public void CoinsCountOnceAndCheckpointsSaveOnce()
	{
		Race();
		Do("enter Coin1", "wait 0.1");
		Assert.Equal(50, StaticVariables_m.CoinCount);
		Assert.NotEqual("0", Label("RunCoins"));
		Assert.False(Get("Coin1").GetComponent<Renderer>().enabled);
		Assert.NotNull(Host.FindAny("CoinEffect(Clone)"));
		// A coin pays 50 once; entering it again 0.4 s later adds nothing and plays no second
		// sound.
		Do("wait 0.3", "enter Coin1");
		Assert.Equal(50, StaticVariables_m.CoinCount);
		Assert.Equal("50", Label("RunCoins"));
		Assert.Equal(1, Played("CoinClip"));

		Bike.transform.localPosition = new Vector3(0, 1, 40);
		Do("enter CheckPointTrigger");
		Bike.transform.localPosition = new Vector3(0, 1, 70);
		// The second checkpoint, reached at z = 70 after Coin2, does not replace the first: the
		// resume point stays z = 40 with 50 coins, while the run holds 100.
		Do("enter Coin2", "enter CheckPointTrigger");
		Assert.Equal(new Vector3(0, 1, 40), StaticVariables_m._mvResumepos);
		Assert.Equal(50, StaticVariables_m.ResumeCoin);
		Assert.Equal(100, StaticVariables_m.CoinCount);
	}

	[Fact]
	public void PausePopupFreezesResumesTogglesSoundAndGoesHome()
	{
		Race();
		PlayerPrefs.SetInt("Sound", 1);
		Do("wait 0.5", "click pause", "wait 0.5");
		Assert.True(Frozen);
		Assert.True(Shown("PausePopup"));
		Assert.Equal(eGamestate.GamePaused, StaticVariables_m.mGameState);
		Do("click sound");
		Assert.Equal("Sound Off", Label("PauseSoundText"));
		Assert.Equal(0f, AudioListener.volume);
		Do("click resume", "wait 0.5");
		Assert.False(Frozen);
		Assert.False(Shown("PausePopup"));
		Assert.Equal(eGamestate.Gameplay, StaticVariables_m.mGameState);
		Do("click pause", "click home", "wait 0.1");
		// Home goes through LoadingScene, which reaches MenuScene about 2.2 s later.
		Assert.Equal("LoadingScene", Host.ActiveScene);
		Do("wait 2.2");
		Assert.Equal("MenuScene", Host.ActiveScene);
	}

	[Fact]
	public void PauseRestartGoesThroughLoadingBackToLevelSelection()
	{
		Race();
		Do("click pause", "click restart", "wait 0.1");
		Assert.Equal("LoadingScene", Host.ActiveScene);
		Do("wait 2.2", "wait 0.5");
		Assert.Equal("MenuScene", Host.ActiveScene);
		// Restart also goes through loading but ends on LevelSelection.
		Assert.True(Shown("LevelSelection"));
	}

	[Fact]
	public void PausePageStopsTimeAndRetryOpensTheFailPage()
	{
		Race();
		Do("send PausePage Open", "wait 1");
		// The pause page sets timeScale to 0, so the clock stays at 01 : 59.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("01 : 59", Label("ClockText"));
		Do("send PausePage ContinueTheGame");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("PausePage"));
		Do("send PausePage Open", "send PausePage Retry");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("LevelFailed"));
		Assert.Equal("00", Label("FailCoins"));
	}

	[Fact]
	public void FinishOpensTheCompletePageUnlocksTheNextLevelAndPaysTheTimeScore()
	{
		Race(level: 1);
		Do("wait 20.1", "enter EndTrigger", "wait 0.9");
		// The complete page appears between 0.9 s and 1.1 s after the finish.
		Assert.False(Shown("LevelWin"));
		Do("wait 0.2");
		Assert.True(Shown("LevelWin"));
		Assert.Equal(2, PlayerPrefs.GetInt("LEVELSUNLOCK"));
		Assert.Equal("01:30", Label("CompleteTarget"));
		// The clock starts only after the level-one help, so 20.1 s of play shows 00:17; the 2580
		// score is both shown and saved under STORECOINS.
		Assert.Equal("00:17", Label("CompleteTime"));
		Assert.Equal("2580", Label("CompleteCoins"));
		Assert.Equal(2580, PlayerPrefs.GetInt("STORECOINS"));
		Do("wait 1.2");
		Assert.Equal(eGamestate.LevelWin, StaticVariables_m.mGameState);
		Assert.True(Frozen);
		Do("send LevelWin Next", "wait 0.1");
		Assert.Equal("Menu", Host.ActiveScene);
	}

	[Theory]
	[InlineData(2, 100.5f, 3, 3, 2700)] // replaying an earlier level leaves progress as it is
	[InlineData(3, 100.5f, 3, 4, 2700)] // a minute or more below the target's minutes
	[InlineData(3, 130.5f, 0, 4, 3000)] // in the target's minute: seconds only
	public void TimeScoreAndUnlockFollowTheirRules(int level, float seconds, int saved, int unlocked, int score)
	{
		Race(level);
		if (saved > 0) PlayerPrefs.SetInt("LEVELSUNLOCK", saved);
		Do("wait " + seconds, "enter EndTrigger", "wait 1.1");
		Assert.Equal(unlocked, PlayerPrefs.GetInt("LEVELSUNLOCK"));
		Assert.Equal(score.ToString(), Label("CompleteCoins"));
	}

	[Fact]
	public void FinishTriggerOpensTheCompletePageForThePlayerOnly()
	{
		Race();
		// A Player-tagged object named AI_Player does not open the win page; the bike entering the
		// trigger does.
		Host.Collide(Get("FinishTrigger"), new GameObject("AI_Player") { tag = "Player" });
		Assert.False(Shown("LevelWin"));
		Do("enter FinishTrigger");
		Assert.True(Shown("LevelWin"));
	}
}
