/*
 * Runs the main menu canvas: one MonoBehaviour shows and hides the main menu, level selection,
 * bike selection, gems, store and settings pages, and routes UI button presses through
 * OnButtonClick. That method dispatches on the button's lowercased name and on
 * StaticVariables_m.mMeneState, which this class never assigns itself. Each page opens with
 * SetActive plus an entry-animation coroutine that is given the page's state, and closes with an
 * exit-animation coroutine; moving between pages means calling a Close method followed by a Show
 * method. Coin count, sound flag, unlocked level count and the bike unlock string all live in
 * PlayerPrefs and are read back into text labels. Paid unlocks and rewarded videos go through
 * ExternalInterfaceHandler with InAppCallBack as the callback, which stores the unlock and then
 * hides the matching unlock buttons.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuUI_canvas : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake to the instance that woke last, so other scripts can reach this menu
    /// without holding a scene reference.
    /// </summary>
    public static MenuUI_canvas Instance;

    /// <summary>
    /// Cleared in Start; nothing in this class sets it to true.
    /// </summary>
    public static bool fromresume;
    /// <summary>
    /// Record whether the store was opened from level selection or bike selection, so the store's
    /// "home" button returns there. Both stay false when the store was opened from the main menu or
    /// the gems page, and both are cleared after every return.
    /// </summary>
    bool fromlvlpage, frombikepage;

    //Main menu
    [Header("Mainmenu")]
    public GameObject Enviorionmnet;
    public GameObject _goMainmenu;

    //LevelSelection
    [Header("LevelSelection")]
    public GameObject _GoLevelSelction;

    //BikeSelection
    [Header("BikeSelection")]
    public GameObject _goBikeSelection;
    /// <summary>
    /// Switched separately from the bike selection panel: it is shown on entry and hidden at once
    /// on exit, before the panel's exit animation runs.
    /// </summary>
    public GameObject _goBIkes;

    //Gems Page
    [Header("GemsPage")]
    public GameObject _goGemsPage;
   

    //Store Page
    [Header("Store Page")]
    public GameObject _goStorePage;

    //Settings Page
    [Header("Settings Page")]
    public GameObject _goSettings;
    /// <summary>
    /// Updated by SoundSettings so the label matches the sound state that was just stored.
    /// </summary>
    public Text mtSoundText;

    /// <summary>
    /// One gem label per page. SetGemsCount writes a single label, and Updatetexts writes all five
    /// from the same PlayerPrefs key.
    /// </summary>
    public Text mtMenuGemsCount;
    public Text mtLevelSeleGemsCount;
    public Text mtBikeSelGEmCount;
    public Text mtGemsPageGemsCount;
    public Text mtStorePageGemsCount;


    [Header("More Button")]
    public int MoreGamesNo;
    public Text MoreGamesText;

    /// <summary>
    /// Shows how many more rewarded videos the selected bike still needs, as computed by
    /// SetVideoButtonVisibilityAndCount.
    /// </summary>
    public Text txt_VideoAdsCount;

    /// <summary>
    /// Unlock buttons on the store, level selection and bike selection pages. CheckForUnlockStatus
    /// hides them once the matching unlock is stored.
    /// </summary>
    public GameObject btn_StoreUnlockBike, btn_StoreUnlockLevels, btn_StoreUnlockNoAds, btn_StoreUnlockAll,btn_LsUnlockLevels,btn_BSUnlockBikes;

    /// <summary>
    /// Switched between "Sign In" and "Sign Out" by SignInSuccess and SignOutSuccess.
    /// </summary>
    public Text SignInTxt;
    #region Unity methods
    /////////////////////////////////////////////Unit methods////////////////////////////////

    private void Awake()
    {
        // Assigned in Awake so that other scripts' Start methods already find the instance.
        Instance = this;

        // Makes sure the sound and coin keys exist before Start and the Show methods read them.
        Inizialisation();

    }

    private void delay()
    {
    }

    // Use this for initialization
    void Start()
    {


        // Each time the menu scene starts, the resume flag and the stored resume position are
        // reset.
        fromresume = false;
        StaticVariables_m._mvResumepos = Vector3.zero;


        // AdManager may be absent in the scene, so every call to it is guarded.
        if (AdManager.instance)
            AdManager.instance.RunActions(AdManager.PageType.Menu);

        // Picks the first page. In any state other than a level win, the main menu opens.
        if (StaticVariables_m.mGameState != eGamestate.LevelWin)
        {
            // mbIntro is false only until ShowMenuScreen first runs, because that method sets it
            // to true. On later visits newUIEnable is also invoked by name after 1.25 seconds, so
            // renaming that method would stop the call without a compile error.
            if (!StaticVariables_m.mbIntro)
            {
                //showmainmenu
                ShowMenuScreen();
            }
            else
            {
                //new ui get enable here
                Invoke("newUIEnable", 1.25f);

                ShowMenuScreen();
            }

        }
        else
        {
            // After a level win the main menu is closed and level selection opens, unless the
            // previous game state was Resumegame; in that case bike selection opens.
            CloseMenuScreen();
            Invoke("newUIEnable", 1.25f);

            if (StaticVariables_m.mPreviousgameState != eGamestate.Resumegame)
                ShowLevelSelection();
            else
                ShowBikeSelection();


        }
        // Hides unlock buttons for anything already unlocked before the player sees the page.
        CheckForUnlockStatus();

        if (ExternalInterfaceHandler.Instance)
            ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.Menu);

        // Store return flags start cleared, so a store visit from the main menu returns to the
        // main menu.
        fromlvlpage = false;
        frombikepage = false;
    }


    /// <summary>
    /// Runs on first launch as well as later launches. It stores sound on (1) and 100 coins when
    /// those keys are missing; otherwise it writes each stored value back unchanged.
    /// </summary>
    void Inizialisation()
    {
        if (!PlayerPrefs.HasKey(StaticVariables_m.SoundStatus))
        {
            PlayerPrefs.SetInt(StaticVariables_m.SoundStatus, 1);
        }
        else
        {

            PlayerPrefs.SetInt(StaticVariables_m.SoundStatus, PlayerPrefs.GetInt(StaticVariables_m.SoundStatus));
        }


        if (!PlayerPrefs.HasKey(StaticVariables_m.strCoinCount))
        {
            PlayerPrefs.SetInt(StaticVariables_m.strCoinCount, 100);
        }
        else
        {

            PlayerPrefs.SetInt(StaticVariables_m.strCoinCount, PlayerPrefs.GetInt(StaticVariables_m.strCoinCount));
        }
    }

    #endregion


    #region Button events
    /////////////////////////////////////////////////////////////////////Button events////////////////////////////////////////////
    public void OnButtonClick(string ButtonName)
    {
        // Names are compared in lowercase, so a button set up with "Play" matches the "play"
        // branch.
        ButtonName = ButtonName.ToLower();

        // The click sound plays for every press, including names that no branch handles.
        SoundManager.Instance.ButtonSound();


        // The same button name does different things on different pages; "play", for example,
        // moves from menu to level selection, from level selection to bike selection, and from
        // bike selection into the game.
        switch (StaticVariables_m.mMeneState)
        {

            case eMenuState.MenuPage:

                if (ButtonName == "play")
                {
                    CheckForUnlockStatus();
                    CloseMenuScreen();
                    ShowLevelSelection();
                }
                else if (ButtonName == "gems")
                {
                    CloseMenuScreen();
                    ShowGemsPage();
                }
                else if (ButtonName == "store")
                {
                    CloseMenuScreen();
                    ShowStorePage();
                }
                else if (ButtonName == "settings")
                {
                    CloseMenuScreen();
                    ShowSettingsPage();
                }
                else if (ButtonName == "unlockbike")
                {
                }
                else if (ButtonName == "watchad")
                {
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds);
                }
                else if (ButtonName == "achivement")
                {
                    ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowAchievement);

                }
                else if (ButtonName == "leaderboard")
                {
                    ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowLeaderboard);
                }
                else if (ButtonName == "signin")
                {
                    ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SignIn);
                }
                else if (ButtonName == "more")
                {
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);

                }

                break;
            case eMenuState.LevelSelection:

                if (ButtonName == "play")
                {
                    print(LevelselectionPage.CurrentLevel + "            " + (PlayerPrefs.GetInt(StaticVariables_m.strUnlockedLevelsNo) + 1));

                    // The chosen level is playable if it is at most one past the stored unlocked
                    // count. With 4 unlocked, 4 + 1 = 5, so levels up to 5 open bike selection and
                    // level 6 goes to AdManager.BuyItem(1).
                    if (PlayerPrefs.GetInt(StaticVariables_m.strUnlockedLevelsNo) + 1 >= LevelselectionPage.CurrentLevel)
                    {

                        CheckForUnlockStatus();
                        CloseLevelSelection();
                        ShowBikeSelection();
                    }
                    else
                    {
                        if (AdManager.instance)
                            AdManager.instance.BuyItem(1);

                        print("Unlock All Levels");
                    }
                }
                else if (ButtonName == "store")
                {
                    // Setting fromlvlpage makes the store's "home" button return to level
                    // selection.
                    CloseLevelSelection();
                    ShowStorePage();
                    fromlvlpage = true;
                    frombikepage = false;
                }
                else if (ButtonName == "back")
                {
                    CloseLevelSelection();
                    ShowMenuScreen();
                }
                else if (ButtonName == "unlocklevels")
                {
                }
                else if (ButtonName == "more")
                {
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
                }

                else if (ButtonName == "watchad")
                {

                    // After the video request, the level selection gem label is refreshed from
                    // PlayerPrefs right away.
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds);

                    SetGemsCount(PlayerPrefs.GetInt(StaticVariables_m.strCoinCount), mtLevelSeleGemsCount);
                }

                break;

            case eMenuState.BikeSelection:

                if (ButtonName == "play")
                {
                    {
                        // The target scene name is kept in a static field so it survives the
                        // change of scene; LoadingScene is loaded first.
                        StaticVariables_m._sSceneToLoad = "InGame";
                        SceneManager.LoadScene("LoadingScene");
                    }
                }
                else if (ButtonName == "next")
                {
                    // Moving between bikes and buying one with gems are handled by
                    // BikeSelection_m.
                    BikeSelection_m.Instance.NextButton();
                }
                else if (ButtonName == "previous")
                {
                    BikeSelection_m.Instance.PreviuosButton();
                }
                else if (ButtonName == "store")
                {
                    CloseBikeSelection();
                    ShowStorePage();
                    fromlvlpage = false;
                    // Setting frombikepage makes the store's "home" button return to bike
                    // selection.
                    frombikepage = true;
                }
                else if (ButtonName == "back")
                {
                    CloseBikeSelection();
                    ShowLevelSelection();
                }
                else if (ButtonName == "unlockwithad")
                {
                    // Rewarded video for the selected bike. When it succeeds, InAppCallBack
                    // receives CharacterUnlockVideoAds and adds to that bike's video count.
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, InAppCallBack);
                }
                else if (ButtonName == "watchad")
                {

                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds);
                }
                else if (ButtonName == "unlockbike")
                {
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllCharacter, InAppCallBack);
                }
                else if (ButtonName == "more")
                {
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);

                }
                else if (ButtonName == "buy")
                {
                    BikeSelection_m.Instance.BikePurchase();
                }
                break;
            case eMenuState.GemsPage:

                // CloseGemsPage picks the return page itself, from
                // StaticVariables_m.mPreviousState.
                if (ButtonName == "home")
                {
                    CloseGemsPage();
                }
                else if (ButtonName == "10000")
                {
                    // Each pack button is named after an amount and maps in order to CoinPack1,
                    // CoinPack2 and CoinPack3.
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack1);
                }
                else if (ButtonName == "40000")
                {
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack2);
                }
                else if (ButtonName == "60000")
                {
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack3);
                }

                else if (ButtonName == "more")
                {
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
                }


                break;
            case eMenuState.Storepage:
                if (ButtonName == "home")
                {

                    // The return page is chosen from the flags set when the store opened; level
                    // selection is checked before bike selection.
                    if (fromlvlpage)
                    {
                        CloseStorePage();
                        ShowLevelSelection();
                    }
                    else if (frombikepage)
                    {
                        CloseStorePage();
                        ShowBikeSelection();
                    }
                    else
                    {
                        CloseStorePage();
                        ShowMenuScreen();
                    }

                    fromlvlpage = false;
                    frombikepage = false;
                }



                // These are separate if statements rather than an else-if chain, so a "home" press
                // is also tested against the branches below, but it matches none of them.
                if (ButtonName == "backtolvl")
                {
                }
                if (ButtonName == "backtobike")
                {
                }
                else if (ButtonName == "unlockbike")
                {
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllCharacter, InAppCallBack);
                }
                else if (ButtonName == "unlocklevel")
                {
                    // Each unlock request passes InAppCallBack, which receives the same enum value
                    // back and stores the unlock.
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels, InAppCallBack);
                }
                else if (ButtonName == "unlockall")
                {
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels_Character, InAppCallBack);
                }
                else if (ButtonName == "gems")
                {
                    CloseStorePage();
                    ShowGemsPage();
                }
                else if (ButtonName == "more")
                {
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
                }

                break;

            case eMenuState.Settings:
                // Home from settings always returns to the main menu.
                if (ButtonName == "home")
                {
                    CloseSettingsPage();
                    ShowMenuScreen();
                }
                if (ButtonName == "sound")
                {
                    // Changes the stored sound flag and rewrites mtSoundText to match.
                    SoundSettings(mtSoundText);
                }
                else if (ButtonName == "unlockbike")
                {
                }
                if (ButtonName == "promocode")
                {
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.PromoCode);
                }
                else if (ButtonName == "more")
                {
                    if (ExternalInterfaceHandler.Instance)
                        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
                }
                else if (ButtonName == "gems")
                {
                    // Gems from settings; closing the gems page returns here only if
                    // mPreviousState is Settings.
                    CloseSettingsPage();
                    ShowGemsPage();
                }
                break;
        }


    }
    #endregion
    //////////////////////////////Main menu//////////////////////////////////////////////////

    #region MainmenuScreen
    public void ShowMenuScreen()
    {
        Enviorionmnet.SetActive(true);
        _goMainmenu.SetActive(true);
        // The entry coroutine receives the page's state. Every Show method follows this pattern
        // with its own eMenuState value.
        StartCoroutine(_goMainmenu.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMenuState.MenuPage));
        SetGemsCount(PlayerPrefs.GetInt(StaticVariables_m.strCoinCount), mtMenuGemsCount);
        // Marks that the main menu has been shown once in this run, which Start checks on later
        // scene loads.
        StaticVariables_m.mbIntro = true;

        // Paired with HideGPlus in CloseMenuScreen, so the request to show or hide follows the
        // main menu.
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus);
    }
    void CloseMenuScreen()
    {
        // The scenery is hidden at once, while the menu panel leaves through its exit animation.
        Enviorionmnet.SetActive(false);
        StartCoroutine(_goMainmenu.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
    }

    #endregion
    /////////////////////////////////////////LevelSelection//////////////////////////////////////////////


    #region LevelSelction Screen
    void ShowLevelSelection()
    {
        // Each page has its own ad page type; this one is LvlSelection, and Start uses Menu.
        if (AdManager.instance)
            AdManager.instance.RunActions(AdManager.PageType.LvlSelection);
        _GoLevelSelction.SetActive(true);
        StartCoroutine(_GoLevelSelction.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMenuState.LevelSelection));
        SetGemsCount(PlayerPrefs.GetInt(StaticVariables_m.strCoinCount), mtLevelSeleGemsCount);
    }
    void CloseLevelSelection()
    {
        StartCoroutine(_GoLevelSelction.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
    }

    #endregion
    ///////////////////////////////////BikeSelcSetlection/////////////////////////////////////////////

    #region BikeSelection Screen

    public void ShowBikeSelection()
    {
        _goBikeSelection.SetActive(true);
        _goBIkes.SetActive(true);
        StartCoroutine(_goBikeSelection.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMenuState.BikeSelection));
        SetGemsCount(PlayerPrefs.GetInt(StaticVariables_m.strCoinCount), mtBikeSelGEmCount);
    }
    public void CloseBikeSelection()
    {
        // The bikes are hidden before the exit animation starts, so they vanish immediately rather
        // than with the panel.
        _goBIkes.SetActive(false);
        StartCoroutine(_goBikeSelection.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
    }

    #endregion
    //////////////////////////////////////////////GemsPage//////////////////////////////////////

    #region GemsPage

    public void ShowGemsPage()
    {

        _goGemsPage.SetActive(true);
        StartCoroutine(_goGemsPage.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMenuState.GemsPage));
        SetGemsCount(PlayerPrefs.GetInt(StaticVariables_m.strCoinCount), mtGemsPageGemsCount);
    }
    /// <summary>
    /// Plays the exit animation and reopens the page stored in StaticVariables_m.mPreviousState. If
    /// that state is none of the five checked, no page is opened.
    /// </summary>
    public void CloseGemsPage()
    {
        StartCoroutine(_goGemsPage.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());

        if (StaticVariables_m.mPreviousState == eMenuState.BikeSelection)
        {
            ShowBikeSelection();

        }
        else if (StaticVariables_m.mPreviousState == eMenuState.MenuPage)
        {
            ShowMenuScreen();
        }
        else if (StaticVariables_m.mPreviousState == eMenuState.LevelSelection)
        {
            ShowLevelSelection();
        }
        else if (StaticVariables_m.mPreviousState == eMenuState.Settings)
        {
            ShowSettingsPage();
        }else if (StaticVariables_m.mPreviousState == eMenuState.Storepage)
        {
                ShowStorePage();
        }
    }

    #endregion

    /// <summary>
    /// Store page: shown and animated in like the others, with its own gem label refreshed on
    /// entry.
    /// </summary>
    void ShowStorePage()
    {
        _goStorePage.SetActive(true);
        StartCoroutine(_goStorePage.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMenuState.Storepage));
        SetGemsCount(PlayerPrefs.GetInt(StaticVariables_m.strCoinCount), mtStorePageGemsCount);
    }

    void CloseStorePage()
    {
        StartCoroutine(_goStorePage.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
    }






    ///////////////////////////////////////////SettingsPage///////////////////////////////////////

    #region SettingsPage

    void ShowSettingsPage()
    {
        // Settings shows no gem label, so no count is refreshed here.
        _goSettings.SetActive(true);
        StartCoroutine(_goSettings.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMenuState.Settings));
    }
    void CloseSettingsPage()
    {
        StartCoroutine(_goSettings.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
    }

    #endregion
    /// <summary>
    /// Toggles the stored flag between 1 and 0 and sets the label to the new state: 1 becomes 0 and
    /// "Sound Off", 0 becomes 1 and "Sound On". Any other stored value leaves both unchanged.
    /// AudioListenerCheck then applies the stored setting either way.
    /// </summary>
    public void SoundSettings(Text mytext)
    {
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
        AudioListenerCheck.Instance.SoundSetting();
    }

    /// <summary>
    /// Writes the number as plain text; a count of 100 shows as "100".
    /// </summary>
    public void SetGemsCount(int CoinCount, Text MycointText)
    {
        MycointText.text = string.Empty + CoinCount;
    }


    public void MoreButtonPressed()
    {
        print(" more button pressed");
    }

    /// <summary>
    /// Stores TotalLevels as the unlocked count. CheckForUnlockStatus tests for that exact value
    /// when it decides whether to hide the level unlock buttons.
    /// </summary>
    void UnlockAllLevels()
    {
        print("Unlocked All Levels");
        PlayerPrefs.SetInt(StaticVariables_m.strUnlockedLevelsNo, StaticVariables_m.TotalLevels);
    }
    /// <summary>
    /// This string must match the literal in CheckForUnlockStatus exactly, or the bike unlock
    /// buttons stay visible.
    /// </summary>
    void UnlockAllBikes()
    {
        print("Unlocked All bikes");
        PlayerPrefs.SetString(StaticVariables_m.UnlockedBikeDetails, "111111111111111");
    }




    /// <summary>
    /// Adds Amount to the stored coins but refreshes no label; Updatetexts does that.
    /// </summary>
    public void WatchAd(int Amount)
    {
        PlayerPrefs.SetInt(StaticVariables_m.strCoinCount, PlayerPrefs.GetInt(StaticVariables_m.strCoinCount) + Amount);
    }
    /// <summary>
    /// Refreshes every page's gem label at once, whichever page is visible.
    /// </summary>
    public void Updatetexts()
    {
        mtMenuGemsCount.text = "" + PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);
        mtLevelSeleGemsCount.text = "" + PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);
        mtBikeSelGEmCount.text = "" + PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);
        mtGemsPageGemsCount.text = "" + PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);
        mtStorePageGemsCount.text = "" + PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);
    }


    /// <summary>
    /// Callback handed to ExternalInterfaceHandler with unlock and video requests; it receives
    /// which request completed. RemoveAds only logs a message, and values not listed change
    /// nothing, but all of them still reach CheckForUnlockStatus.
    /// </summary>
    public void InAppCallBack(eBUTTON_CALL_STATE _inputType)
    {

        switch (_inputType)
        {
            case eBUTTON_CALL_STATE.RemoveAds:
                Debug.Log("NO ADS");
                break;
            case eBUTTON_CALL_STATE.UnlockAllLevels:
                Debug.Log("UnlockAllLevels");
                UnlockAllLevels();
                break;
            case eBUTTON_CALL_STATE.UnlockAllCharacter:
                Debug.Log("UnlockAllVehicles");
                UnlockAllBikes();
                break;

            case eBUTTON_CALL_STATE.UnlockAllLevels_Character:
                Debug.Log("UnlockEverything");
                UnlockAllBikes();
                UnlockAllLevels();
                break;
            case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
                OnGunPurchaseVideoSuccess();
                break;



        }
        // Runs after every callback so that buttons for anything just unlocked are hidden.
        CheckForUnlockStatus();


    }

    /// <summary>
    /// Counts rewarded videos per bike under the key "VideoGun_Zombie_" plus the selected bike
    /// number. When the count reaches the requirement, BikeSelection_m takes over the unlock;
    /// otherwise only the remaining count is shown. For bike 2, which needs 5, the fifth successful
    /// video triggers the unlock.
    /// </summary>
    public void OnGunPurchaseVideoSuccess()
    {
        int _count = PlayerPrefs.GetInt("VideoGun_Zombie_" + StaticVariables_m.SelectedBike);
        _count++;
        PlayerPrefs.SetInt("VideoGun_Zombie_" + StaticVariables_m.SelectedBike, _count);

        if (_count >= getVideoToSeeBasedOnSelectedBike())
        {
            BikeSelection_m.Instance.VideoAdBikepurchaseStatus();
        }
        else
        {
            SetVideoButtonVisibilityAndCount();
        }

    }

    /// <summary>
    /// Videos needed per bike: bike 1 needs 3, bike 2 needs 5 and bike 3 needs 7. Any other bike
    /// gets 0, so its first successful video already meets the requirement.
    /// </summary>
    int getVideoToSeeBasedOnSelectedBike()
    {
        int _vidCount = 0;
        switch (StaticVariables_m.SelectedBike)
        {
            case 1:
                _vidCount = 3;
                break;
            case 2:
                _vidCount = 5;
                break;
            case 3:
                _vidCount = 7;
                break;
        }
        return _vidCount;
    }

   /// <summary>
   /// Remaining videos are the required count minus the watched count: for bike 3 with 2 watched, 7
   /// − 2 shows "5".
   /// </summary>
   public void SetVideoButtonVisibilityAndCount()
    {
        



        int _count = PlayerPrefs.GetInt("VideoGun_Zombie_" + StaticVariables_m.SelectedBike);
      

        int _vidCount = getVideoToSeeBasedOnSelectedBike();
       
            _vidCount = _vidCount - _count;

        txt_VideoAdsCount.text = string.Empty + _vidCount;
    }
    /// <summary>
    /// Only hides buttons and never shows them again. The store's "unlock all" button is hidden
    /// only when both levels and bikes are unlocked; each other button depends on its own unlock
    /// alone.
    /// </summary>
    public void CheckForUnlockStatus()
    {
        bool _levelsUnlocked = false;
        bool _bikesUnlocked = false;
        if (PlayerPrefs.GetInt(StaticVariables_m.strUnlockedLevelsNo) == StaticVariables_m.TotalLevels)
        {
            _levelsUnlocked = true;
        }
        if (PlayerPrefs.GetString(StaticVariables_m.UnlockedBikeDetails) == "111111111111111")
        {
            _bikesUnlocked = true;
        }

        if (_levelsUnlocked)
        {
            // Called only on the branch where all levels are unlocked.
            Example3DObjectCharacter1.mee.SetOpacityBasedOnEnabledLevels();
            btn_StoreUnlockLevels.SetActive(false);
            btn_LsUnlockLevels.SetActive(false);
        }
        if (_bikesUnlocked)
        {
            btn_StoreUnlockBike.SetActive(false);
            btn_BSUnlockBikes.SetActive(false);
        }
        if (_levelsUnlocked && _bikesUnlocked)
        {
            btn_StoreUnlockBike.SetActive(false);
            btn_StoreUnlockLevels.SetActive(false);
            btn_StoreUnlockAll.SetActive(false);
        }
    }

    /// <summary>
    /// Called after a sign-in succeeds; the label then offers signing out.
    /// </summary>
    public void SignInSuccess()
    {
        SignInTxt.text = "Sign Out";
    }

    public void SignOutSuccess()
    {
        SignInTxt.text = "Sign In";
    }
}
