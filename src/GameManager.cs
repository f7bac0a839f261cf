/*
 * Runs one in-game level. It counts the time limit down each frame, shows help on level 1, and
 * opens the result, pause, store and loading pages it holds. Static flags record time up, pause,
 * fail, complete and help, and any one that is set stops the countdown in Update. Other scripts
 * reach it through the static instance that Start sets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour {

    public LevelCompletePage _levelcompletepage;
    public LevelFailPage _levelfailpage;
    public StorePage _storepage;
    public LoadingPageNew _loadingpage;
    public Resumepage _resumepage;
    public PausePage _pausepage;

    public static GameManager instance;

    public float GameTime;
    public Text TimeText;
    public static bool isTimeUp;
    public static bool isGamepause;
    public static bool isLevelFail;
    public static bool isLevelComplete;
    public static bool isShowingHelp;
    public GameObject TimeUpPage;
    public GameObject HelpPage;
    // Use this for initialization
    void Start()
    {
        if (SoundController.instance)
        {
            SoundController.instance.PlayClip(SoundController.instance.InGameSound);
        }
        instance = this;
        // Statics outlive the scene, so every flag is cleared here; otherwise a previous level's
        // ending would freeze this level's timer.
        isShowingHelp = isLevelComplete = isLevelFail = isGamepause = isTimeUp = false;
        if (LevelselectionPage.CurrentLevel == 1)
        {
            HelpPage.SetActive(true);
            isShowingHelp = true;
            // Help stays up for 3 seconds, and the countdown starts only once HideHelp clears
            // isShowingHelp.
            Invoke("HideHelp", 3);
        }
        else
        {
            HideHelp();
        }
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.InGame, LevelselectionPage.CurrentLevel);
        }
        // The limit is copied so it can count down while StaticVariables_m.GameTime stays as the
        // target the result pages compare against.
        GameTime = StaticVariables_m.GameTime;
    }
    void HideHelp()
    {
        HelpPage.SetActive(false);
        isShowingHelp = false;
    }
    void HideAll()
    {
        _levelcompletepage.Close();
        _levelfailpage.Close();
        _storepage.Close();
        _loadingpage.Close();
        _pausepage.Close();
    }
    public void ShowLevelCompletePage()
    {
        // Only the first ending counts. Once either flag is set, later complete or fail calls do
        // nothing.
        if (!isLevelFail && !isLevelComplete)
        {
            isLevelComplete = true;
            // The flag is set at once but the page opens 1 second later, so a fail in between is
            // blocked.
            _levelcompletepage.Invoke("Open", 1f);
        }
    }
    public void ShowLevelFailPage()
    {
        if (!isLevelFail && !isLevelComplete)
        {
            isLevelFail = true;
            _levelfailpage.Open();
        }
    }
    public void ShowStorePage()
    {
        _storepage.Open();
    }
    public void ShowLoadingPage()
    {
        _loadingpage.Open();
    }
    public void ShowPausePage()
    {
        isGamepause = true;
        _pausepage.Open();
    }
    public void ShowResumePage()
    {
        // The resume page is scheduled only when not already paused. The pause flag is then set in
        // either case, so a repeat call opens nothing.
        if (!isGamepause)
        {
            _resumepage.Invoke("Open", 1f);
        }
        isGamepause = true;
        TimeUpPage.SetActive(false);
        
    }
    public void ContinueGame()
    {
        if (GameTime <= 0)
        {
            // Continuing after time ran out grants a fresh 60 seconds, and any remaining time is
            // kept.
            GameTime = 60;
        }
        Bike_Manager_m.instance._myBikes.SetActive(true);
        Bike_Manager_m.instance._myBikes.GetComponent<Rigidbody>().isKinematic = false;
        Bike_Manager_m.instance._myBikes.transform.localPosition = StaticVariables_m._mvResumepos;
        isGamepause = false;
        isTimeUp = false;
    }
    void GetTmeUpDateText()
    {
        GameTime -= Time.deltaTime;
        // The !isTimeUp guard makes the bike freeze and the page show happen once.
        if (GameTime <= 0 && !isTimeUp)
        {
            GameTime = 0;
            Bike_Manager_m.instance._myBikes.GetComponent<Rigidbody>().isKinematic = true;
            isTimeUp = true;
            ShowTimeUpPage();
        }
        // For example, 125.7 seconds left displays as 02 : 05.
        float minutes = Mathf.FloorToInt(GameTime / 60);
        float seconds = Mathf.FloorToInt(GameTime % 60);
        TimeText.text = string.Empty + minutes.ToString("00") + " : " + seconds.ToString("00");
    }
    void ShowTimeUpPage()
    {
        TimeUpPage.SetActive(true);
        Invoke("ShowResumePage", 1);
    }
    // Update is called once per frame
    void Update()
    {
        if (isTimeUp || isGamepause || isLevelFail || isLevelComplete || isShowingHelp)
            return;
        GetTmeUpDateText();
    }
}
