// Stand-in for the ad, store, leaderboard and share service (AdManager). Plain: it records each
// request so a test or the example's "show" can see it. A rewarded video completes unless
// SkipVideos is set; a completed coin video (ShowRewardVideo) pays its amount as a service answers a
// Unity game, by SendMessage("WatchAd", amount) to the scene's active objects (Unity sends none to an
// inactive object, so hidden popups get none). SignIn signs in, or out when signed in, and answers
// with OnSignedInResponse / OnSignedOutResponse to the "ExternalInterfaceHandler" object.
// BuyItem is a store purchase and answers unpaid: it completes nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public static AdManager instance;
	public enum PageType { Menu, LvlSelection, Upgrade, InGame, LC, LF, PreLF }
	public enum RewardType { Coins }

	public List<string> Requests = new List<string>();
	public bool SkipVideos;
	bool signedIn;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Record(string request)
	{
		Requests.Add(request);
		print("AdManager: " + request);
	}

	public void RunActions(PageType page, int level = 0, int score = 0) => Record("RunActions " + page + " " + level + " " + score);
	public void BuyItem(int item, bool fromShop = false, Action<bool> onPurchase = null) => Record("BuyItem " + item + " (unpaid)");
	public void ShowMoreGames() => Record("ShowMoreGames");
	public void FacebookShare(int kind) => Record("FacebookShare " + kind);
	public void ShowAchievements() => Record("ShowAchievements");
	public void ShowLeaderBoards() => Record("ShowLeaderBoards");
	public void SubmitScore(int score) => Record("SubmitScore " + score);
	public void ShowRewardVideo(int amount, RewardType type)
	{
		Record("ShowRewardVideo " + amount + " " + type);
		if (SkipVideos) return;
		foreach (var go in Host.SceneObjects())
			if (go.activeInHierarchy) go.SendMessage("WatchAd", amount);
	}

	public void SignIn()
	{
		signedIn = !signedIn;
		Record(signedIn ? "SignIn" : "SignOut");
		GameObject.Find("ExternalInterfaceHandler").SendMessage(signedIn ? "OnSignedInResponse" : "OnSignedOutResponse");
	}

	public void ShowRewardVideoWithCallback(Action<bool> onDone)
	{
		Record("ShowRewardVideoWithCallback " + (SkipVideos ? "skipped" : "completed"));
		onDone(!SkipVideos);
	}
}
