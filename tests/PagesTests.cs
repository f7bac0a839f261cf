/*
 * Drives the newer Menu and Pay scenes with send, wait, type and press commands and checks level
 * locks, flames, scroll position, sound setting, coin labels and the Pay menu's printed answer.
 * Every test calls Launch first, so saved values start empty. Level progress is read from
 * LEVELSUNLOCK here, while the old menu's store keys are checked after a second Launch into
 * MenuScene.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>New pages (Menu), coins and the Facebook Pay menu.</summary>
public class PagesTests
{
	/// <summary>
	/// Reads activeSelf of a named child under "Level{n}", so a part counts as on by its own flag
	/// even when its page is hidden.
	/// </summary>
	static bool Part(int level, string part) => Get("Level" + level).transform.Find(part).gameObject.activeSelf;

	[Fact]
	public void LevelPageUnlocksLevelOneAndLoadsTheRaceOnTheChosenLevel()
	{
		Launch("Menu");
		// Opening the level page on a fresh launch saves LEVELSUNLOCK = 1.
		Do("send LevelSelectionPage Open", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("LEVELSUNLOCK"));
		Assert.False(Part(1, "Lock"));
		Assert.True(Part(1, "Flame"));
		Assert.True(Part(2, "Lock"));
		Assert.False(Part(2, "Unlock"));
		// Level 2 is still locked, so selecting it logs the unpaid store request and stays in
		// Menu.
		Do("send LevelSelectionPage SelectLevel 2");
		Assert.Contains("BuyItem 2 (unpaid)", Requests);
		Assert.Equal("Menu", Host.ActiveScene);

		PlayerPrefs.SetInt("LEVELSUNLOCK", 3);
		Do("send LevelSelectionPage SelectLevel 3");
		Assert.True(Shown("LoadingPage"));
		Do("wait 0.5");
		Assert.Equal("InGameNew", Host.ActiveScene);
		Assert.NotNull(GameObject.Find("Level_3(Clone)"));
		// Level 3's clock starts at 02 : 29.
		Assert.Equal("02 : 29", Label("ClockText"));
	}

	[Fact]
	public void UnlockAllLevelsOpensEveryLevel()
	{
		Launch("Menu");
		Do("send LevelSelectionPage Open", "wait 0.1", "send LevelSelectionPage UNLOCK_ALL_LEVELS");
		Assert.Equal(15, PlayerPrefs.GetInt("LEVELSUNLOCK"));
		Assert.False(Shown("UnlockAllLevels"));
		for (int i = 1; i <= 15; i++) Assert.True(Part(i, "Unlock") && !Part(i, "Lock"));
		// The flame marks the highest unlocked level only, here 15, so level 1 loses it.
		Assert.True(Part(15, "Flame"));
		Assert.False(Part(1, "Flame"));
	}

	[Theory]
	[InlineData(5, 0f)]
	[InlineData(6, 0.5f)]
	[InlineData(11, 1f)]
	public void LocksFlameAndScrollFollowSavedProgress(int saved, float scroll)
	{
		Launch("Menu");
		PlayerPrefs.SetInt("LEVELSUNLOCK", saved);
		Do("send LevelSelectionPage Open");
		Assert.Equal(scroll, Get("LevelScrollbar").GetComponent<UnityEngine.UI.Scrollbar>().value);
		Assert.False(Part(saved, "Lock"));
		Assert.True(Part(saved, "Flame"));
		Assert.True(Part(saved + 1, "Lock"));
		Assert.False(Part(saved - 1, "Flame"));
	}

	[Fact]
	public void MenuPageOpensWithItsCameraAndSettingsToggleSound()
	{
		Launch("Menu");
		Do("send MenuPage Close");
		Assert.False(Shown("MenuPage"));
		Assert.False(Shown("MenuCamera"));
		Do("send LevelSelectionPage Open", "send SettingPage Open", "wait 0.1");
		// The label names what the next click will do: with sound on it reads "SOUND OFF", and
		// after the click it reads "SOUND ON" with the volume at 0.
		Assert.Equal("SOUND OFF", Label("SettingSoundText"));
		Do("send SettingPage OnSoundClick");
		Assert.Equal("false", PlayerPrefs.GetString("IsPlayingSound"));
		Assert.Equal("SOUND ON", Label("SettingSoundText"));
		Assert.Equal(0f, AudioListener.volume);
		Do("send SettingPage OnSoundClick");
		Assert.Equal("true", PlayerPrefs.GetString("IsPlayingSound"));
		Assert.Equal(1f, AudioListener.volume);
		Do("send SettingPage ShowMenu");
		Assert.False(Shown("SettingPage"));
		Assert.False(Shown("LevelSelectionPage"));
		Assert.True(Shown("MenuPage"));
		Assert.True(Shown("MenuCamera"));
	}

	[Fact]
	public void CoinLabelsFollowTheSavedCountAndTheStoreSavesUnlocks()
	{
		Launch("Menu");
		Assert.Equal("0", Label("CoinLabel"));
		PlayerPrefs.SetInt("CoinCount", 500);
		Do("wait 0.1");
		Assert.Equal("500", Label("CoinLabel"));

		// A second Launch starts the old menu with cleared prefs, so CoinCount is back to 100 and
		// 10000 more makes 10100.
		Launch();
		Do("click gems", "wait 0.1");
		Assert.Equal("Buy", Label("Pack1"));
		Assert.Equal("Buy", Label("Pack3"));
		Do("send GemsPage GemsUpdation 10000");
		Assert.Equal(10100, Coins);
		Do("send StorePage UnlockAllLevels");
		Assert.Equal(14, PlayerPrefs.GetInt(" UnlockedLevels"));
		Do("send StorePage UnlockAllBikes");
		Assert.Equal("111111111111111", PlayerPrefs.GetString(" UnlockedBikes"));
	}

	[Fact]
	public void PayMenuSendsTheTypedProductAndShowsTheUnpaidAnswer()
	{
		Launch("Pay");
		Do("type gems100", "press Call Pay");
		var shown = new StringWriter();
		// The show command's output goes to the StringWriter so its text can be searched.
		Commands.Run("show", shown);
		Assert.Contains("Product: gems100", shown.ToString());
		Assert.Contains("Cancelled - {\"product\":\"gems100\"", shown.ToString());
	}
}
