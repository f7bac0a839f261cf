/*
 * Drives the old menu scene through Launch, which resets the host, clears PlayerPrefs and puts the
 * game's statics back to their start values. It then sends text commands such as click, wait and
 * send, and checks labels, which objects are shown, saved PlayerPrefs values and the requests
 * AdManager has recorded. Every test here begins with its own Launch, so values set in one test do
 * not reach the next. Page switches are checked after a "wait 0.5", while purchases, video results
 * and toggles are checked straight after the click.
 */
using UnityEngine;
using Xunit;
using static Game;

/// <summary>Old menu (MenuScene).</summary>
public class MenuTests
{
	[Fact]
	public void FirstLaunchSavesDefaultsAndEveryCoinLabelShowsTheCount()
	{
		Launch();
		// A fresh launch is expected to have written Sound = 1 and CoinCount = 100 before the
		// first frame ends.
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(100, Coins);
		Assert.Equal("100", Label("MenuCoins"));
		// The saved count is changed behind the menu's back, so the gems page must read CoinCount
		// when it opens rather than keep an earlier copy.
		PlayerPrefs.SetInt("CoinCount", 250);
		Do("click gems");
		Assert.Equal("250", Label("GemsPageCoins"));
	}

	[Fact]
	public void PagesMoveAndTheShownPageRoutesTheNextClick()
	{
		Launch();
		Do("click play", "wait 0.5");
		Assert.False(Shown("MainMenu"));
		Assert.True(Shown("LevelSelection"));
		Do("click play", "wait 0.5");
		Assert.True(Shown("BikeSelection"));
		Assert.False(Shown("LevelSelection"));
		// From BikeSelection the first back leads to LevelSelection and the second to MainMenu,
		// each after its own half-second wait.
		Do("click back", "wait 0.5", "click back", "wait 0.5");
		Assert.True(Shown("MainMenu"));
		// Each entry is "button:page", split on the colon, so one loop checks that gems, store and
		// settings each open their page and that home closes it again.
		foreach (var page in new[] { "gems:GemsPage", "store:StorePage", "settings:Settings" })
		{
			var p = page.Split(':');
			Do("click " + p[0], "wait 0.5");
			Assert.True(Shown(p[1]));
			Assert.False(Shown("MainMenu"));
			Do("click home", "wait 0.5");
			Assert.True(Shown("MainMenu"));
			Assert.False(Shown(p[1]));
		}
	}

	[Theory]
	[InlineData("play", "LevelSelection")]
	[InlineData("play,play", "BikeSelection")]
	public void StoreHomeReturnsToThePageThatOpenedIt(string path, string page)
	{
		Launch();
		foreach (var click in path.Split(',')) Do("click " + click, "wait 0.5");
		Do("click store", "wait 0.5", "click home", "wait 0.5");
		Assert.True(Shown(page));
		Assert.False(Shown("StorePage"));
	}

	[Fact]
	public void GemsHomeReturnsToTheStoreThatOpenedIt()
	{
		Launch();
		Do("click store", "wait 0.5", "click gems", "wait 0.5", "click home", "wait 0.5");
		Assert.True(Shown("StorePage"));
	}

	[Theory]
	[InlineData(5, true)]
	[InlineData(6, false)]
	public void LevelGateOpensUpToTheSavedCountPlusOne(int level, bool opens)
	{
		Launch();
		// The key begins with a space and must be written exactly so. With 4 saved, levels up to 5
		// open; level 6 stays on LevelSelection and logs the unpaid store request instead.
		PlayerPrefs.SetInt(" UnlockedLevels", 4);
		LevelselectionPage.CurrentLevel = level;
		Do("click play", "wait 0.5", "click play", "wait 0.5");
		Assert.Equal(opens, Shown("BikeSelection"));
		Assert.Equal(!opens, Shown("LevelSelection"));
		Assert.Equal(!opens, Requests.Contains("BuyItem 1 (unpaid)"));
	}

	[Fact]
	public void ShowroomShowsOneBikeAndBuysItWithEnoughCoins()
	{
		Launch();
		Do("click play", "wait 0.5", "click play", "wait 0.5");
		// Bike 0 is owned from the start, so Play is shown, and Previous is hidden on the first
		// bike.
		Assert.False(Shown("Previous"));
		Assert.True(Shown("Play"));
		Do("click next");
		Assert.True(Shown("Bike1"));
		Assert.False(Shown("Bike0"));
		Assert.Equal("5000", Label("BikePrice"));
		Assert.True(Shown("Buy"));
		Assert.False(Shown("Play"));
		// Play on a bike that is not owned keeps the scene in MenuScene on BikeSelection.
		Do("click play", "wait 0.5");
		Assert.Equal("MenuScene", Host.ActiveScene);
		Assert.True(Shown("BikeSelection"));
		// Two more steps from bike 1 reach bike 3, where Next hides; a further next leaves bike 3
		// shown.
		Do("click next", "click next");
		Assert.False(Shown("Next"));
		Do("click next");
		Assert.True(Shown("Bike3"));
		Do("click previous", "click previous");
		PlayerPrefs.SetInt("CoinCount", 6000);
		// 6000 coins less the 5000 price leaves 1000, and the second flag of the unlocked-bikes
		// string turns to '1'.
		Do("click buy");
		Assert.Equal(1000, Coins);
		Assert.Equal("110000000000000", PlayerPrefs.GetString(" UnlockedBikes"));
		Assert.True(Shown("Play"));
		Assert.Equal("1000", Label("BikeSelectionCoins"));
	}

	[Fact]
	public void BuyingWithTooFewCoinsAsksTheStoreAndDeductsNothing()
	{
		Launch();
		// With 100 coins against a 5000 price nothing is deducted, the store request is logged and
		// the string still holds only bike 0's flag.
		Do("click play", "wait 0.5", "click play", "wait 0.5", "click next", "click buy");
		Assert.Equal(100, Coins);
		Assert.Contains("BuyItem 0 (unpaid)", Requests);
		Assert.Equal("100000000000000", PlayerPrefs.GetString(" UnlockedBikes"));
		Assert.True(Shown("Buy"));
	}

	[Fact]
	public void ThirdCompletedVideoUnlocksBikeOne()
	{
		Launch();
		Do("click play", "wait 0.5", "click play", "wait 0.5", "click next");
		// A skipped video does not count, so the counter still reads 3; completed videos then
		// bring it to 2 and 1, and the third completed one shows Play.
		AdManager.instance.SkipVideos = true;
		Do("click unlockwithad");
		Assert.Equal("3", Label("VideoAdsCount"));
		AdManager.instance.SkipVideos = false;
		foreach (var left in new[] { "2", "1" })
		{
			Do("click unlockwithad");
			Assert.Equal(left, Label("VideoAdsCount"));
		}
		Assert.True(Shown("Buy"));
		Do("click unlockwithad");
		Assert.True(Shown("Play"));
		Assert.Equal("110000000000000", PlayerPrefs.GetString(" UnlockedBikes"));
	}

	[Fact]
	public void VideosAreCountedPerBike()
	{
		Launch();
		Do("click play", "wait 0.5", "click play", "wait 0.5", "click next", "click next");
		// Bike 2 needs 5 videos; watching one there leaves bike 1's own count at 3.
		Assert.Equal("5", Label("VideoAdsCount"));
		Do("click unlockwithad", "click previous");
		Assert.Equal("3", Label("VideoAdsCount"));
	}

	[Fact]
	public void StorePurchasesUnlockOnlyOnThePlatformsReturn()
	{
		Launch();
		Do("click store", "wait 0.5");
		foreach (var price in new[] { "NoAdsPrice", "UnlockAllBikesPrice", "UnlockAllLevelsPrice", "UnlockAllPrice" })
			Assert.Equal("Buy", Label(price));
		Do("click unlockbike");
		Assert.True(Shown("StoreUnlockBike"));
		// OnReturn stands for the platform's answer to the purchase; the unlock is only written
		// once it is called.
		ExternalInterfaceHandler.Instance.OnReturn();
		Assert.Equal("111111111111111", PlayerPrefs.GetString(" UnlockedBikes"));
		Assert.False(Shown("StoreUnlockBike"));
		Assert.True(Shown("StoreUnlockAll"));
		// Level 3 is still locked here, so its icon is drawn at half alpha.
		Assert.Equal(0.5f, Get("LevelIcon3").GetComponent<Renderer>().material.color.a);
		Do("click unlockall");
		ExternalInterfaceHandler.Instance.OnReturn();
		// After the unlock-all return every level icon from 1 to 14 is drawn at full alpha and the
		// level unlock buttons are hidden.
		Assert.Equal(14, PlayerPrefs.GetInt(" UnlockedLevels"));
		Assert.False(Shown("StoreUnlockLevels"));
		Assert.False(Shown("StoreUnlockAll"));
		Assert.False(Get("LsUnlockLevels").activeSelf);
		for (int i = 1; i <= 14; i++) Assert.Equal(1f, Get("LevelIcon" + i).GetComponent<Renderer>().material.color.a);
	}

	[Fact]
	public void SoundTogglesTheSettingItsLabelAndTheListener()
	{
		Launch();
		Do("click settings", "wait 0.5", "click sound");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("Sound Off", Label("SoundText"));
		// The listener's volume follows the saved setting: 0 when off, 1 when on.
		Assert.Equal(0f, AudioListener.volume);
		Do("click sound");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("Sound On", Label("SoundText"));
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void PlatformCallsReachTheServiceAndSignInTogglesTheLabel()
	{
		Launch();
		Do("click more", "click achivement", "click leaderboard");
		Assert.Contains("ShowMoreGames", Requests);
		Assert.Contains("ShowAchievements", Requests);
		Assert.Contains("ShowLeaderBoards", Requests);
		Do("click signin");
		Assert.Equal("Sign Out", Label("SignInText"));
		Do("click signin");
		Assert.Equal("Sign In", Label("SignInText"));
	}

	[Theory]
	[InlineData(false, 1100)]
	[InlineData(true, 100)]
	public void CoinVideoPaysOnlyWhenCompleted(bool skip, int expected)
	{
		Launch();
		AdManager.instance.SkipVideos = skip;
		Do("click watchad");
		// A completed coin video adds 1000 to the starting 100, giving 1100; a skipped one leaves
		// 100.
		Assert.Equal(expected, Coins);
	}

	[Fact]
	public void IntroFadesTheOverlayThenFliesThroughTheMarkersToTheMenu()
	{
		Launch();
		// At 1.5 s the overlay is still opaque, and by 3.5 s its alpha is below 0.05.
		Do("wait 1.5");
		Assert.Equal(1f, Get("Overlay").GetComponent<UnityEngine.UI.Image>().color.a);
		Do("wait 2");
		Assert.True(Get("Overlay").GetComponent<UnityEngine.UI.Image>().color.a < 0.05f);
		// Sending IntroductionCamera restarts the fly-through; after 5 s the camera is near z = 20
		// with the gate raised to y = 1, and 2.3 s later it rests at z = 30 facing 90 degrees with
		// the main menu back.
		Do("click settings", "wait 0.5", "send MenuSceneCamera IntroductionCamera", "wait 5");
		Assert.InRange(Get("MenuSceneCamera").transform.position.z, 19.5f, 20.01f);
		Assert.Equal(1f, Get("Gate").transform.localPosition.y, 2);
		Assert.False(Shown("MainMenu"));
		Do("wait 2.3");
		Assert.Equal(30f, Get("MenuSceneCamera").transform.position.z, 2);
		Assert.Equal(90f, Get("MenuSceneCamera").transform.eulerAngles.y, 1);
		Assert.True(Shown("MainMenu"));
		Assert.Equal(eMenuState.MenuPage, StaticVariables_m.mMeneState);
	}

	[Fact]
	public void LoadingWaitsTwoSecondsShowsProgressAndStartsTheScene()
	{
		Launch();
		// The scene to load must be set before LoadingScene starts, since the loading scene is
		// expected to open it.
		StaticVariables_m._sSceneToLoad = "InGame";
		Host.Start("LoadingScene");
		Do("wait 1.95");
		Assert.Equal("", Label("LoadingText"));
		// The label stays empty until about 2 s; up to 12 single steps let it change to
		// "Loading... N%" without overshooting into the next scene.
		for (int i = 0; i < 12 && Label("LoadingText") == ""; i++) Host.Step();
		Assert.Matches(@"^Loading\.\.\. \d+%$", Label("LoadingText"));
		Assert.Equal("LoadingScene", Host.ActiveScene);
		Do("wait 0.1");
		Assert.Equal("InGame", Host.ActiveScene);
		Assert.NotNull(GameObject.Find("Level_1(Clone)"));
	}
}
