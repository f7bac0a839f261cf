/*
 * Runs the in-game UI of a level scene: it shows and hides the HUD and the pause, win, fail,
 * ad-offer and gems popups, and handles their button clicks. OnClickButton picks an action from
 * the button name and the shared StaticVariables_m.mGameState, so the same name does different
 * things on different screens. Popups open and close through PopUpAnimationEffects coroutines, and
 * timed steps are chained with Invoke. Scene changes put the target scene in
 * StaticVariables_m._sSceneToLoad and then load LoadingScene, except the win screen's home button,
 * which loads MenuScene directly. Coins, sound and unlock flags are kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_Manager_m : MonoBehaviour
{
    /// <summary>
    /// Only assigned in Start, so anything reading it before this object's Start runs gets whatever
    /// value it held before.
    /// </summary>
    public static UI_Manager_m Instance;

    private GameObject ctrlHub;
    controlHub outsideControls;

    public GameObject helpimage, boosterpopup;
	void Start ()
    {
        print("StaticVariables_m.mGameState = " + StaticVariables_m.mGameState);
		prelvlfailactive =false;
			
			
		Instance = this;
        // The scene must contain an active object named gameScenario with a controlHub component;
        // GameObject.Find returns null otherwise, and the next line would then throw.
        ctrlHub = GameObject.Find("gameScenario");
        outsideControls = ctrlHub.GetComponent<controlHub>();
        // Clears the input flags so a new run does not start braking, restarting or reversing from
        // a previous state.
        outsideControls.rearBrakeOn = false;
        outsideControls.restartBike = false;
        outsideControls.fullRestartBike = false;
        outsideControls.reverse = false;
		ShowIngameUI();
		print("ameManager_m.fromresume              "+MenuUI_canvas.fromresume);
		// fromresume is set by the ad-resume path before the scene reloads, so a resumed run skips
		// the level-1 help and keeps the HUD shown.
		if(!MenuUI_canvas.fromresume)
		{
			// On level 1 the HUD is hidden and the help image shown, and closehelp brings the HUD
			// back after 4 seconds.
			if (LevelselectionPage.CurrentLevel == 1)
			{
				CloseIngameUI();
                if (helpimage != null)
                {
				helpimage.SetActive(true);
                }
				Invoke("closehelp",4.0f);
			}

			else
			{
			  ShowIngameUI();
			}
		}
		// Set after every branch, because OnClickButton routes clicks by this value.
		StaticVariables_m.mGameState = eGamestate.Gameplay;
        
    }
	/// <summary>
	/// True while the countdown bar on the ad-offer fail popup is draining; AddShowLevelFailed sets
	/// it and CloseAddLevelFailed clears it.
	/// </summary>
	public bool prelvlfailactive;
	public Image redbar;
		
    void Update()
		{
		if(prelvlfailactive)
		{
			// The drain is per frame, not per second: from 1 it takes 500 frames to reach 0, about
			// 8.3 seconds at 60 fps.
			redbar.fillAmount-=0.002f;
		if(redbar.fillAmount<=0)
			{
					// The flag is cleared before callclosebtn so the popup closes only once, and
					// the bar is refilled for the next time the popup opens.
					prelvlfailactive =false;
					callclosebtn();
					redbar.fillAmount =1;
			}
		}
		}
    /// <summary>
    /// Schedules closeboosterpopup another 4 seconds out, so on level 1 the booster popup is hidden
    /// about 8 seconds after Start.
    /// </summary>
    void closehelp()
	{
		Invoke("closeboosterpopup",4.0f);
		ShowIngameUI();
		if(helpimage!=null)
		{
		helpimage.SetActive(false);
		}
		StaticVariables_m.mGameState = eGamestate.Gameplay;
	}

	void closeboosterpopup()
	{
		ShowIngameUI();
		boosterpopup.SetActive(false);
		// Also drops a pending scheduled call, so when the booster ad reward closes the popup
		// early, the Invoke from closehelp does not run again.
		CancelInvoke("closeboosterpopup");
		StaticVariables_m.mGameState = eGamestate.Gameplay;
	}
    // Behavious of Button Events
    public void OnClickButton(string ButtonName)
    {
        // Lowercasing makes the match case-insensitive, so names in the switch must be lowercase;
        // names with no case only play the click sound.
        ButtonName = ButtonName.ToLower();
        SoundManager.Instance.ButtonSound();

        switch (StaticVariables_m.mGameState)
        {
            case eGamestate.Gameplay:
                if (ButtonName == "pause")
                {
                    GameManager_m.Instance.PauseGame();
                    CloseIngameUI();
                    ShowGamePaused();

                }
				else if (ButtonName == "boostervideo")
				{
						if (AdManager.instance)
						{
							
							// The popup only closes when the callback reports true; any other
							// result leaves it open.
							AdManager.instance.ShowRewardVideoWithCallback ((bool result) => {
							if(result)
							{
								closeboosterpopup();
					
					print("watching add || Paid for booster ");
							}


});
}
				}
               
                break;
            case eGamestate.GamePaused:
                if (ButtonName == "restart")
                {
                    StaticVariables_m.mPreviousgameState = StaticVariables_m.mGameState;
                    RetryGame();


                }
                else if (ButtonName == "resume")
                {
                    GameManager_m.Instance.ResumeGame();
                    CloseGamePaused();
                    ShowIngameUI();
                }
                else if (ButtonName == "home")
                {
                    // The home target is written to the static before switching scenes.
                    StaticVariables_m._sSceneToLoad = "MenuScene";
                    SceneManager.LoadScene("LoadingScene");
                }
                else if (ButtonName == "sound")
                {


                    SoundSettings(MySoundText);
                }
                else if (ButtonName == "more")
                {
                    if (ExternalInterfaceHandler.Instance)
                    {
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
                    }
                }

                break;
            case eGamestate.LevelWin:

                if (ButtonName == "restart")
                {
                    StaticVariables_m.mPreviousgameState = StaticVariables_m.mGameState;

                    RetryGame();
                }
                else if (ButtonName == "home")
                {
                    // Unlike the other home buttons, this one skips LoadingScene and sets the
                    // state to MenuItems itself.
                    StaticVariables_m.mGameState = eGamestate.MenuItems;
                    SceneManager.LoadScene("MenuScene");
                }
                else if (ButtonName == "next")
                {
                    StaticVariables_m.mPreviousgameState = StaticVariables_m.mGameState;
                    StaticVariables_m._sSceneToLoad = "MenuScene";
                    SceneManager.LoadScene("LoadingScene");
                }

                else if (ButtonName == "gems")
                {

                }

                else if (ButtonName == "watchad")
                {
					// Asks AdManager for a rewarded video worth 1000 coins.
					AdManager.instance.ShowRewardVideo(1000, AdManager.RewardType.Coins);
                }

                else if (ButtonName == "dublegems")
                {
                    if (ExternalInterfaceHandler.Instance)
                    {
                        // VideoWatchComplete is handed over as the callback and branches on the
                        // call state it receives.
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.RewardVideoAds, VideoWatchComplete);
                    }

                }
                else if (ButtonName == "more")
                {
                    if (ExternalInterfaceHandler.Instance)
                    {
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
                    }
                }
                else if (ButtonName == "share")
                {
                    if (ExternalInterfaceHandler.Instance)
                    {
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare, null);
                    }
                }
                else if (ButtonName == "like")
                {
                    if (ExternalInterfaceHandler.Instance)
                    {
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBLike, null);
                    }
                }
                break;
            case eGamestate.AddLevelFailed:
                // Closing the ad offer, by button or by the countdown in Update, falls through to
                // the regular failed screen.
                if (ButtonName == "close")
                {
                    CloseAddLevelFailed();
                    ShowLevelFailed();
                }
                else if (ButtonName == "addbutton")
                {
							// On a completed video the level reloads through RestartGame.
							// fromresume is set after LoadScene is called, which is still in time
							// because LoadScene finishes on a later frame, before the new scene's
							// Start reads it.
							AdManager.instance.ShowRewardVideoWithCallback ((bool result) => {
							if(result)
							{
								print("watching add || Paid for resume ");
  StaticVariables_m.mPreviousgameState = StaticVariables_m.mGameState;
                    CloseAddLevelFailed();
                    RestartGame();
                    IngameTextUpdate();
                    MenuUI_canvas.fromresume = true;
							}


});
                }
				else if (ButtonName == "permanentresume")
				{
					
				}
                break;
            case eGamestate.LevelFailed:
                if (ButtonName == "restart")
                {
                    StaticVariables_m.mPreviousgameState = StaticVariables_m.mGameState;
                    
                    RetryGame();
                }
                else if (ButtonName == "home")
                {
                    StaticVariables_m._sSceneToLoad = "MenuScene";

                    SceneManager.LoadScene("LoadingScene");
                }
                else if (ButtonName == "gems")
                {

                }
                else if (ButtonName == "unlockbike")
                {
                    UnlockAllBikes();
                }

                else if (ButtonName == "watchad")
                {
                    if (ExternalInterfaceHandler.Instance)
                    {
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, null);
                    }
                }

                else if (ButtonName == "more")
                {
                    if (ExternalInterfaceHandler.Instance)
                    {
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
                    }
                }
                break;
            case eGamestate.Gems:
                if (ButtonName == "close")
                {
                    CloseGemsPage();
                }
                else if (ButtonName == "10000")
                {
                    // Each pack button's name is the amount passed to GemsUpdation, such as
                    // "40000" giving 40000.
                    GemsManager_m.Instance.GemsUpdation(10000);
                }
                else if (ButtonName == "40000")
                {
                    GemsManager_m.Instance.GemsUpdation(40000);
                }
                else if (ButtonName == "60000")
                {
                    GemsManager_m.Instance.GemsUpdation(60000);
                }
                else if (ButtonName == "more")
                {
                    if (ExternalInterfaceHandler.Instance)
                    {
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
                    }
                }
                else if (ButtonName == "unlockbike")
                {
                    UnlockAllBikes();
                }
                break;
            default:
                break;
        }
    }
 

   
    [Header("Level Win")]
    public GameObject _goLevelWin;
	/// <summary>
	/// The HUD is hidden right away, and the win popup follows 2 seconds later through callwinpage.
	/// </summary>
	public void ShowLevelWin()
	{
        CloseIngameUI();
		Invoke("callwinpage",2.0f);
    }
	
	void callwinpage()
	{
		CancelInvoke("callwinpage");
        // Makes the player's Rigidbody kinematic so physics stops moving the bike behind the win
        // popup.
        GameManager_m._goPlayer.GetComponent<Rigidbody>().isKinematic = true;
		SoundManager.Instance.LevelWin();
        _goLevelWin.SetActive(true);
        // Each Show method passes the eGamestate that matches its popup; OnClickButton's cases are
        // keyed by the same values.
        StartCoroutine(_goLevelWin.GetComponent<PopUpAnimationEffects>().OnEntryAnimation(eGamestate.LevelWin));
    }
    public void CloseLevelWin()
	{
        // The close methods only start the exit animation; they do not deactivate the object here.
        StartCoroutine(_goLevelWin.GetComponent<PopUpAnimationEffects>().OnExitAnimation(0.3f));
        
    }

    [Header("Level Failed")]
    public GameObject _goLevelFailed;
    public GameObject _goLevelFailedAdd;
    public void ShowLevelFailed()
    {
		SoundManager.Instance.LevelFail();
        CloseIngameUI();
		// Turns off the ad-offer popup in case this is reached from it, as through callclosebtn.
		_goLevelFailedAdd.SetActive(false);
				_goLevelFailed.SetActive(true);
       StartCoroutine(_goLevelFailed.GetComponent<PopUpAnimationEffects>().OnEntryAnimation(eGamestate.LevelFailed));
    }
    public void CloseLevelFailed()
    {
        StartCoroutine(_goLevelFailed.GetComponent<PopUpAnimationEffects>().OnExitAnimation(0.3f));
        
    }
    /// <summary>
    /// Shows the ad offer and starts the Update countdown; unlike ShowLevelFailed, it does not hide
    /// the HUD.
    /// </summary>
    public void AddShowLevelFailed()
    {
		SoundManager.Instance.LevelFail();
		_goLevelFailedAdd.SetActive(true);
		prelvlfailactive =true;
        StartCoroutine(_goLevelFailedAdd.GetComponent<PopUpAnimationEffects>().OnEntryAnimation(eGamestate.AddLevelFailed));
    }
	
	/// <summary>
	/// Reached from Update when the bar runs out, doing the same as the "close" button on the ad
	/// offer.
	/// </summary>
	void callclosebtn()
	{
		CloseAddLevelFailed();
		ShowLevelFailed();
	}
	
    public void CloseAddLevelFailed()
    {
		// Stops the countdown so Update cannot close the popup a second time after a manual close
		// or an ad.
		prelvlfailactive =false;
        StartCoroutine(_goLevelFailedAdd.GetComponent<PopUpAnimationEffects>().OnExitAnimation(0.3f));
    }
    [Header("GamePaused")]
    public GameObject _goGamePaused;
    public Text MySoundText;
    public void ShowGamePaused()
    {
        _goGamePaused.SetActive(true);
        StartCoroutine(_goGamePaused.GetComponent<PopUpAnimationEffects>().OnEntryAnimation(eGamestate.GamePaused));
    }
    public void CloseGamePaused()
    {
        StartCoroutine(_goGamePaused.GetComponent<PopUpAnimationEffects>().OnExitAnimation(0.3f));
    }

    //sound setting
    void SoundSettings(Text mytext)
    {
        print("calling sound");
        // GetInt returns 0 for a missing key, so the first press sets 1 and shows "Sound On";
        // values other than 0 or 1 leave the preference unchanged.
        int keyValue = PlayerPrefs.GetInt(StaticVariables_m.SoundStatus);
        if (keyValue == 1)
        {
            mytext.text = "Sound Off";
            PlayerPrefs.SetInt(StaticVariables_m.SoundStatus, 0);
        }
        else if (keyValue == 0)
        {
            mytext.text = "Sound On";
            PlayerPrefs.SetInt(StaticVariables_m.SoundStatus, 1);
        }
        // AudioListenerCheck is asked to apply the preference after it changes.
        AudioListenerCheck.Instance.SoundSetting();
    }
    [Header("ingame UI")]
    public GameObject _goInGameUI;
    public void ShowIngameUI()
    {
        _goInGameUI.SetActive(true);
        // The animation component is optional on the HUD; without it the HUD is only activated,
        // and CloseIngameUI then does nothing.
        if (_goInGameUI.GetComponent<PopUpAnimationEffects>())
        {
            StartCoroutine(_goInGameUI.GetComponent<PopUpAnimationEffects>().OnEntryAnimation(eGamestate.Gameplay));
        }

    }
    public void CloseIngameUI()
    {
        if (_goInGameUI.GetComponent<PopUpAnimationEffects>())
        {
            StartCoroutine(_goInGameUI.GetComponent<PopUpAnimationEffects>().OnExitAnimation(0.3f));
        }

    }
    //Gems Page 
    [Header("GemsPage")]
    public GameObject _goGemsPage;
    public Text _mtGemstext;
    void ShowGEmsPage()
    {
        _goGemsPage.SetActive(true);
        StartCoroutine(_goGemsPage.GetComponent<PopUpAnimationEffects>().OnEntryAnimation(eGamestate.Gems));
    }
    void CloseGemsPage()
    {
        StartCoroutine(_goGemsPage.GetComponent<PopUpAnimationEffects>().OnExitAnimation(0.3f));
        // After the gems page closes, the screen the player came from comes back, chosen by
        // mPreviousgameState; any other value just closes the page.
        if (StaticVariables_m.mPreviousgameState == eGamestate.LevelWin)
        {
            print("show level win");
            ShowLevelWin();
        }
        else if (StaticVariables_m.mPreviousgameState == eGamestate.LevelFailed)
        {
            print("show level failed");
            ShowLevelFailed();
        }
    }


    /// <summary>
    /// Reloads the InGame scene through LoadingScene.
    /// </summary>
    public void RestartGame()
    {
        StaticVariables_m._sSceneToLoad = "InGame";
        SceneManager.LoadScene("LoadingScene");
    }

    /// <summary>
    /// Clears the previous state, sets the state to LevelWin and goes to MenuScene through
    /// LoadingScene; the print runs before the load, since LoadScene completes on a later frame.
    /// </summary>
    public void RetryGame()
    {
        StaticVariables_m.mPreviousgameState = eGamestate.None;
        StaticVariables_m.mGameState = eGamestate.LevelWin;
        StaticVariables_m._sSceneToLoad = "MenuScene";
        SceneManager.LoadScene("LoadingScene");
        print(StaticVariables_m.mPreviousgameState + " previous state");
    }
	public GameObject _goAccelerator, _goBrake, _goPause, _goGemsBtn, _goTime;
	/// <summary>
	/// HideUIButtons and ActiveUIButton switch the same five controls together.
	/// </summary>
	public void HideUIButtons()
	{
		_goAccelerator.SetActive(false);
		_goBrake.SetActive(false);
		_goPause.SetActive(false);
		_goGemsBtn.SetActive(false);
		_goTime.SetActive(false);
	}
	public void ActiveUIButton()
	{
		_goAccelerator.SetActive(true);
		_goBrake.SetActive(true);
		_goPause.SetActive(true);
		_goGemsBtn.SetActive(true);
		_goTime.SetActive(true);
	}

    private void UnlockAllBikes()
    {
        print("Unlocked All bikes");

        // Stores a string of fifteen '1' characters under UnlockedBikeDetails.
        PlayerPrefs.SetString(StaticVariables_m.UnlockedBikeDetails, "111111111111111");
    }
    public Text LevelWinText;
    public Text LevelFailedText;

    public void IngameTextUpdate()
    {
        // Both result texts show the saved coin count with a leading space, so each needs to be
        // refreshed after coins change.
        LevelWinText.text = " " + PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);
        LevelFailedText.text = " " + PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);
    }

    /// <summary>
    /// RewardVideoAds goes to LevelWin_m.MutipleAd, ResumeVideoAds restarts the level through the
    /// resume path, and every call ends by refreshing the coin texts.
    /// </summary>
    public void VideoWatchComplete(eBUTTON_CALL_STATE _inputType)
    {
        if (_inputType == eBUTTON_CALL_STATE.RewardVideoAds)
        {
            LevelWin_m.Instance.MutipleAd();
        }

        else if (_inputType == eBUTTON_CALL_STATE.ResumeVideoAds)
        {
            print("watching add || Paid for resume ");
            StaticVariables_m.mPreviousgameState = StaticVariables_m.mGameState;
            StaticVariables_m.mGameState = eGamestate.None;
            CloseAddLevelFailed();
            RestartGame();
        }
        IngameTextUpdate();
    }
    public Text mtext_permanentResume,mtext_permanentResumeAmount;
	public void ChangeResumeText()
	{
		// Changes the texts only when the saved string is exactly "true"; otherwise they stay as
		// they were.
		if(PlayerPrefs.GetString(StaticVariables_m.PermanentResume) == "true")
		{
			mtext_permanentResumeAmount.gameObject.SetActive(false);
			mtext_permanentResume.text = "Free Resume" ;
		}
	}
}
