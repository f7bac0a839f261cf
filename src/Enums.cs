/// <summary>
/// Race screens; UI_Manager_m routes its buttons by the current one.
/// </summary>
public enum eGamestate
{
	None,
	Gameplay,
	GamePaused,
	LevelWin,
	LevelFailed,
	AddLevelFailed,
	Gems,
	MenuItems,
	Resumegame
}

/// <summary>
/// Old menu pages; MenuUI_canvas routes its buttons by the current one.
/// </summary>
public enum eMenuState
{
	None,
	MenuPage,
	LevelSelection,
	BikeSelection,
	GemsPage,
	Storepage,
	Settings
}

public enum eCamaraState
{
	None
}

/// <summary>
/// Requests handed to ExternalInterfaceHandler and returned to the caller's callback.
/// </summary>
public enum eBUTTON_CALL_STATE
{
	None,
	MoreGames,
	FBShare,
	FBLike,
	ShowAchievement,
	ShowLeaderboard,
	SignIn,
	ShowGPlus,
	HideGPlus,
	PromoCode,
	RemoveAds,
	CoinVideoAds,
	CharacterUnlockVideoAds,
	RewardVideoAds,
	ResumeVideoAds,
	CoinPack1,
	CoinPack2,
	CoinPack3,
	UnlockAllCharacter,
	UnlockAllLevels,
	UnlockAllLevels_Character,
	Discount,
	ResumeInApp,
	DownloadGame_FreeCash
}

public enum eADS_STATE
{
	Menu,
	GamePlay,
	LevelComplete,
	LevelFailed
}
