/*
 * Level-failed page. It swaps the game music for the fail sound, shows the target time, the time
 * used and a zero reward, and reports the failure to AdManager. Next shows loading and returns to
 * the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelFailPage : MonoBehaviour 
{
    public Text mtCollectedGems;
    public Text mtMytime;
    public Text mtTargetTime;
	// Use this for initialization
	void Start () 
    {
	
	}
    public void Open()
    {
        this.gameObject.SetActive(true);
        // The texts are filled right after the page is activated, before the sounds change.
        SettingTImeFormat();
        if (SoundController.instance)
        {
            SoundController.instance.StopSound(SoundController.instance.InGameSound);
        }
        if (SoundController.instance)
        {
            SoundController.instance.PlayClip(SoundController.instance.FailSound);
        }
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.LF, LevelselectionPage.CurrentLevel);
        }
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
    void SettingTImeFormat()
    {
        float Lminutes = Mathf.FloorToInt(StaticVariables_m.GameTime / 60);
        float Lseconds = Mathf.FloorToInt(StaticVariables_m.GameTime % 60);

        // For example, a 90 s limit with 25 s left shows a target of 01:30 and a time used of
        // 01:05.
        float SecondsTaken = (StaticVariables_m.GameTime - GameManager.instance.GameTime);

        float minutes = Mathf.FloorToInt(SecondsTaken / 60);
        float seconds = Mathf.FloorToInt(SecondsTaken % 60);

        mtTargetTime.text = Lminutes.ToString("00") + ":" + Lseconds.ToString("00");
        mtMytime.text = minutes.ToString("00") + ":" + seconds.ToString("00");

        mtCollectedGems.text = "00";
    }
	// Update is called once per frame
	void Update () 
    {
	
	}
}
