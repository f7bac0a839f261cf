/*
 * Plays races in the InGame scene and checks their endings: the win screen's pay and doubling,
 * crashes with the resume bar, continuing from a checkpoint by video, the fail screens and the
 * camera views. Each test starts through Race, which launches InGame on a chosen level, level 2
 * unless given, with 100 saved coins unless given. Bike positions are set directly before entering
 * triggers, since crash effects and checkpoints take the position they find.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>The race's win, crash, continue and fail screens and its cameras.</summary>
public class RaceEndTests
{
	[Fact]
	public void WinScreenUnlocksPaysTheTimeScoreAndDoublesIt()
	{
		Race(coins: 100);
		Do("enter Coin1", "wait 20", "enter EndTrigger", "wait 1.1");
		Assert.Equal(2, PlayerPrefs.GetInt(" UnlockedLevels"));
		// The time score is 3840, so the total is 100 + 3840 = 3940.
		Assert.Equal("3840", Label("WinCoins"));
		Assert.Equal(3940, Coins);
		Assert.Equal("3940", Label("WinTotal"));
		Do("wait 1", "click dublegems");
		// Doubling pays a second 3840: 3940 + 3840 = 7780, and the double button hides.
		Assert.Equal("7680", Label("WinCoins"));
		Assert.Equal(7780, Coins);
		Assert.False(Shown("DoubleCoins"));
		Do("wait 1.5");
		Assert.Equal("7780", Label("WinTotal"));
		Do("click watchad", "wait 1.5");
		// The coin video adds 1000: 7780 + 1000 = 8780.
		Assert.Equal(8780, Coins);
		Assert.Equal("8780", Label("WinTotal"));
		Do("click share");
		Assert.Contains("FacebookShare 0", Requests);
	}

	[Theory]
	[InlineData(2, 5, 5)]   // never falls
	[InlineData(14, 0, 0)]  // the last level raises nothing
	public void WinUnlockRaisesTheSavedLevelOnlyForward(int level, int saved, int expected)
	{
		Race(level);
		PlayerPrefs.SetInt(" UnlockedLevels", saved);
		Do("enter EndTrigger", "wait 1.1");
		Assert.Equal(expected, PlayerPrefs.GetInt(" UnlockedLevels"));
	}

	[Fact]
	public void CrashHidesTheBikeBlastsAndTheResumeBarEmptiesIntoTheFailPage()
	{
		Race();
		// The blast effect is expected to spawn where the bike stood, here z = 150.
		Bike.transform.localPosition = new Vector3(0, 1, 150);
		Do("enter Blade");
		Assert.False(Bike.activeSelf);
		Assert.Equal(1, Get("BikeBlast").GetComponent<AudioSource>().playCount);
		Assert.Equal(new Vector3(0, 1, 150), Get("BlastEffect(Clone)").transform.position);
		Do("wait 1.1");
		Assert.True(Shown("ResumePage"));
		Do("wait 2");
		Assert.InRange(Get("ResumeBar").GetComponent<Image>().fillAmount, 0.2f, 0.8f);
		// About 6.3 s after the crash the resume bar has emptied and the fail page shows "00"
		// coins.
		Do("wait 3.2");
		Assert.False(Shown("ResumePage"));
		Assert.True(Shown("LevelFailed"));
		Assert.Equal("00", Label("FailCoins"));
	}

	[Fact]
	public void CompletedVideoAfterACrashReloadsTheLevelAtTheCheckpoint()
	{
		Race();
		Bike.transform.localPosition = new Vector3(0, 1, 40);
		Do("enter CheckPointTrigger", "enter Blade", "wait 1.1", "send ResumePage WatchVideoToContinue", "wait 0.1");
		Assert.Equal("InGame", Host.ActiveScene);
		Assert.True(Bike.activeSelf);
		Assert.Equal(new Vector3(0, 1, 40), Bike.transform.localPosition);
	}

	[Fact]
	public void ContinueByVideoReloadsFromTheCheckpointWithItsTimeAndCoins()
	{
		Race(level: 1);
		Do("enter Coin1", "wait 10");
		Bike.transform.localPosition = new Vector3(0, 1, 40);
		// After the checkpoint, Coin2 is taken and time runs out; continuing restores the
		// checkpoint's time and only the 50 coins held then, not Coin2's.
		Do("enter CheckPointTrigger", "enter Coin2", "wait 81", "click addbutton", "wait 2.3");
		Assert.Equal("InGame", Host.ActiveScene);
		Do("wait 0.5");
		Assert.False(Shown("HelpImage"));
		Assert.StartsWith("01 : 1", Label("TimeText"));
		Assert.Equal("50", Label("RunCoins"));
		Assert.Equal(new Vector3(0, 1, 40), Bike.transform.localPosition);
		Assert.Equal(eGamestate.Gameplay, StaticVariables_m.mGameState);
	}

	[Fact]
	public void FailScreensShowTimesAndCoins()
	{
		Race(coins: 300);
		// Retry on the pause page opens the fail page: target 02:00, time 00:10, saved total 300
		// and 50 collected.
		Do("enter Coin1", "wait 10.1", "send PausePage Retry");
		Assert.Equal("02:00", Label("FailTarget"));
		Assert.Equal("00:10", Label("FailTime"));
		Assert.Equal("00", Label("FailCoins"));
		Assert.Equal("300", Label("FailedTotal"));
		Assert.Equal("50", Label("FailedCollected"));
	}

	[Fact]
	public void CamerasFollowTheBikeAtTheirViews()
	{
		Race();
		Do("wait 3");
		var cam = Get("MainCamera").transform;
		// After 3 s the main camera settles near (4, 2.5, -1); ZoomOutTrigger moves it to (8, 2.5,
		// 2).
		Assert.True((cam.position - new Vector3(4, 2.5f, -1)).magnitude < 0.05f);
		Do("enter ZoomOutTrigger", "wait 3");
		Assert.True((cam.position - new Vector3(8, 2.5f, 2)).magnitude < 0.05f);

		var follower = Get("CameraFollower").transform;
		Do("send CameraFollower CameraViewChange side", "wait 0.5");
		Assert.InRange(follower.position.x, -3.9f, 1.9f);
		Do("wait 0.6");
		Assert.True((follower.position - Get("SideView").transform.position).magnitude < 0.01f);
		// Moving the bike 10 along z moves the side view with it, so the follower ends at (-4, 2,
		// 4).
		Bike.transform.position += new Vector3(0, 0, 10);
		Do("wait 0.1");
		Assert.True((follower.position - new Vector3(-4, 2, 4)).magnitude < 0.01f);

		// With follow-behind on, zooming in places the camera behind the bike at (0, 2.5, 9).
		cam.GetComponent<SmoothFollowCs>().mbFollowBehind = true;
		Do("enter ZoomInTrigger", "wait 3");
		Assert.True((cam.position - new Vector3(0, 2.5f, 9)).magnitude < 0.05f);
	}
}
