/*
 * Level-complete page. It swaps the game music for the win sound and unlocks the next level when
 * this one was the highest unlocked. It then turns the time used into a coin reward, shows the
 * target and actual times, and banks the reward. Next shows loading and returns to the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelCompletePage : MonoBehaviour {

    public Text mtCollectedGems;
    public Text mtMytime;
    public Text mtTargetTime;

    int timescore;

	// Use this for initialization
	void Start () 
    {
	    
	}
    public void Open()
    {
        this.gameObject.SetActive(true);
        if (SoundController.instance)
        {
            SoundController.instance.StopSound(SoundController.instance.InGameSound);
        }
        if (SoundController.instance)
        {
            SoundController.instance.PlayClip(SoundController.instance.WinSound);
        }
        // Unlocking only moves forward: finishing level 3 with 3 stored stores 4, while replaying
        // level 1 changes nothing.
        if (LevelselectionPage.CurrentLevel >= PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK))
        {
            PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, LevelselectionPage.CurrentLevel + 1);
        }
        SettingTImeFormat();
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.LC, LevelselectionPage.CurrentLevel, timescore);
        }
      }
    void SettingTImeFormat()
    {
        float Lminutes = Mathf.FloorToInt(StaticVariables_m.GameTime / 60);
        float Lseconds = Mathf.FloorToInt(StaticVariables_m.GameTime % 60);

        // Time used is the limit minus what GameManager has left, so GameManager.instance must
        // exist.
        float SecondsTaken = (StaticVariables_m.GameTime - GameManager.instance.GameTime);

        float minutes = Mathf.FloorToInt(SecondsTaken / 60);
        float seconds = Mathf.FloorToInt(SecondsTaken % 60);
        timescore = (int)(SecondsTaken) * 100;
        mtTargetTime.text = Lminutes.ToString("00") + ":" + Lseconds.ToString("00");
        mtMytime.text = minutes.ToString("00") + ":" + seconds.ToString("00");
        if(minutes==0)
        {
            // Under a minute used: with a 120 s limit and 40 s used, (2-1)*60*25 + (60-40)*60 =
            // 2700.
            timescore = ((int)Lminutes - 1) * 60 *25 + (60 - (int)seconds) * 60;
            print("timescore"+timescore);
        }
        else if (Lminutes == minutes)
        {
            timescore = (60 - (int)seconds) * 60;
            print("timescore"+timescore);
        }
        else
        {
            // For example, a 180 s limit with 1:30 used gives (3-1)*1500 + (60-30)*60 = 4800.
            timescore = ((int)Lminutes - (int)minutes) * 60 * 25 + (60 - (int)seconds)*60;
            print("timescore"+timescore);
        }
        mtCollectedGems.text = timescore.ToString();
        // The reward is added to the stored coins each time Open runs.
        StoreManager.ADDCOINS(timescore);
    }
    public void Close()
    {
        this.gameObject.SetActive(false);
    }
    public void Next()
    {
        InGameUIManager.isFromIngame = true;
        GameManager.instance.ShowLoadingPage();
        SceneManager.LoadScene("Menu");
    }

	// Update is called once per frame
	void Update () 
    {
	
	}
}
