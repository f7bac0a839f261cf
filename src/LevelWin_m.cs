/*
 * Runs the level-complete panel. On enable, it records level progress and works out a time bonus
 * from how long the run took. It adds that bonus to the stored coins and fills in the labels.
 * Start notifies AdManager and, 0.5 s later, submits the coin total as a score. WatchAd and
 * MutipleAd add more coins and animate the total label from TotalGemsCount to TargetGemscount
 * through Setval.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class LevelWin_m : MonoBehaviour
{
	public Text mtTotalGems;
	public Text mtCollectedGems;
	public Text mtMytime;
	public Text mtTargetTime;
	public static LevelWin_m Instance;
	int timescore;

	int totalUnlockedLevels;
	/// <summary>
	/// TotalGemsCount is the stored total read in SetAllGameData, before the time bonus is added.
	/// It is the starting point of every total animation.
	/// </summary>
	int miLevelGems, TotalGemsCount, TargetGemscount;
	float PushVal;
	public GameObject AddButton;

	void OnEnable ()
	{
		Instance = this;
		StaticVariables_m.mPreviousgameState = eGamestate.None;
		UnlockingLevels ();
		SetAllGameData ();
	}
	

	void Start ()
	{
		
		if (AdManager.instance) {
			AdManager.instance.RunActions (AdManager.PageType.LC, LevelselectionPage.CurrentLevel, 0);
				}

		base.Invoke ("ShowLevelCompleteAd", 0.5f);
	}

	public void UnlockingLevels ()
	{
		// Stores CurrentLevel only when it is below TotalLevels and not lower than the stored
		// value. For example, with 3 stored, level 4 stores 4 and level 2 changes nothing.
		if (LevelselectionPage.CurrentLevel < StaticVariables_m.TotalLevels) {
		if (LevelselectionPage.CurrentLevel >= PlayerPrefs.GetInt (StaticVariables_m.strUnlockedLevelsNo))
			PlayerPrefs.SetInt (StaticVariables_m.strUnlockedLevelsNo, LevelselectionPage.CurrentLevel);
		}
		 

		print (PlayerPrefs.GetInt (StaticVariables_m.strUnlockedLevelsNo) + " after win");

	}




	void SetAllGameData ()
	{
		
		TotalGemsCount = PlayerPrefs.GetInt (StaticVariables_m.strCoinCount);
		miLevelGems = StaticVariables_m.CoinCount; 
		
		mtCollectedGems.text = StaticVariables_m.CoinCount.ToString ();
		
		// This sum uses only StaticVariables_m.CoinCount. The time bonus is added to PlayerPrefs
		// later, in SettingTImeFormat.
		TargetGemscount = TotalGemsCount + miLevelGems;
		
		SettingTImeFormat ();

	}

	void SettingTImeFormat ()
	{
		// Splits the time limit into minutes and seconds. For example, 180 s gives 3 and 0.
		int targetTime = Mathf.FloorToInt (StaticVariables_m.GameTime / 60);
		int targetTimeSeconds = Mathf.FloorToInt (StaticVariables_m.GameTime % 60);

		// The player's time is the level limit minus GameManager_m's mfGameTime. For example, 180
		// - 95 gives 85 s, shown as 01 : 25.
		float elapsedTime = (StaticVariables_m.GameTime - GameManager_m.Instance.mfGameTime);

		int playerTime = Mathf.FloorToInt (elapsedTime / 60);
		int playerTimeSecond = Mathf.FloorToInt (elapsedTime % 60);

		 timescore = (int)elapsedTime * 100;

		mtTargetTime.text = "TARGET TIME : " + targetTime.ToString ("00") + " : " + targetTimeSeconds.ToString ("00");
		
		mtMytime.text = "PLAYER TIME : " + playerTime.ToString ("00") + " : " + playerTimeSecond.ToString ("00")	;


		// Three cases set the bonus. With target 3 and 85 s (1 min 25 s), the last branch gives (3
		// - 1) * 1500 + (60 - 25) * 60 = 5100. With 40 s, the first branch gives (3 - 1) * 1500 +
		// 20 * 60 = 4200. If playerTime equals targetTime, only (60 - seconds) * 60 counts.
		if (playerTime == 0) {
						timescore = ((targetTime - 1) * 60 * 25) + ((60 - playerTimeSecond) * 60);
						print ("timescore" + timescore);
				} else if (targetTime == playerTime) {
						timescore = ((60 - playerTimeSecond)*60);
						print ("timescore" + timescore);
				} else {
						timescore = ((targetTime - playerTime) * 60 * 25) + ((60 - playerTimeSecond)*60);
						print ("timescore" + timescore);
				}
				
				mtCollectedGems.text = timescore.ToString ();
				
				// The bonus goes straight into the stored coins, and the total label shows the
				// result with no animation.
				PlayerPrefs.SetInt (StaticVariables_m.strCoinCount, PlayerPrefs.GetInt (StaticVariables_m.strCoinCount) + timescore);		
				mtTotalGems.text = PlayerPrefs.GetInt (StaticVariables_m.strCoinCount).ToString ();

	}

	void SetvalIncrement ()
	{
		// Tweens from TotalGemsCount to TargetGemscount over 0.25 s after a 1 s delay, calling
		// Setval by name on each update.
		iTween.ValueTo (gameObject, iTween.Hash ("From", TotalGemsCount, 
		                                         "to", TargetGemscount, "time", 0.25f, "delay", 1, "easetype", iTween.EaseType.linear, 
		                                         "onupdate", "Setval", "onupdatetarget", gameObject));
	}

	void Setval (float Val)
	{
		// The format "0" rounds the tweened float to a whole number.
		mtTotalGems.text = Val.ToString ("0");
	}

	/// <summary>
	/// Adds Amount coins as an ad reward and animates the total.
	/// </summary>
	public void WatchAd (int Amount)
	{

		print ("watch Ad");
		PlayerPrefs.SetInt (StaticVariables_m.strCoinCount, PlayerPrefs.GetInt (StaticVariables_m.strCoinCount) + Amount);
		TargetGemscount = PlayerPrefs.GetInt (StaticVariables_m.strCoinCount);
		SetvalIncrement ();
		
	}

	public void MutipleAd ()
	{
		print ("watch duble");
		if (AddButton != null) {
			// The button is hidden so the doubling is no longer offered on this panel.
			AddButton.SetActive (false);
		}
		// Shows double the time score; one extra share is added since the first was already
		// counted.
		mtCollectedGems.text = (timescore * 2).ToString ("0");
		PlayerPrefs.SetInt (StaticVariables_m.strCoinCount, PlayerPrefs.GetInt (StaticVariables_m.strCoinCount) + timescore);
		// The animation starts from TotalGemsCount, the total before the time bonus, so it counts
		// up across both bonus shares.
		TargetGemscount = PlayerPrefs.GetInt (StaticVariables_m.strCoinCount);
		SetvalIncrement ();
	}

	void ShowLevelCompleteAd ()
	{
		if (AdManager.instance) {
			AdManager.instance.SubmitScore (PlayerPrefs.GetInt (StaticVariables_m.strCoinCount));
				}
	}
	
}
