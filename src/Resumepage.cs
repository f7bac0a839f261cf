/*
 * Shows a continue page with a radial bar that drains over time. When the bar empties, the page
 * closes and the level-fail page opens. A successful reward video stops the countdown, shows the
 * loading page and reloads the current scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Resumepage : MonoBehaviour {


	public Image FillImage;
   
    private bool isOpen;   
    private float fillamount=100f;

    void Start()
    {
       
    }

    public void Open()
    {
        // The guard stops a second Open from starting a second repeating countdown.
        if (isOpen || gameObject.activeSelf)
        {
            return;
        }
		isOpen = true;
		gameObject.SetActive (true);
        fillamount = 100f;
        Time.timeScale = 1f;
        // Each tick removes 0.1 from 100, so the bar empties after 1000 ticks.
        InvokeRepeating("StartCountDown", 0f, 0.005f);
       
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.PreLF, 1, 0);
        }
    }

    public void Close()
    {
		isOpen = false;
		gameObject.SetActive (false);
    }

    void StartCountDown()
    {
       
        fillamount -= 0.1f;
        if (fillamount>0)
        {
            FillImage.fillAmount = fillamount / 100f;

        }

        if (fillamount<=0)
        {
              CancelInvoke("StartCountDown");
			Close();
			GameManager.instance.ShowLevelFailPage();

        }

    }

    public void WatchVideoToContinue()
    {
       
		if(AdManager.instance)
		{
			// Both outcomes stop the countdown first, so it cannot open the fail page after the
			// video's choice.
			AdManager.instance.ShowRewardVideoWithCallback((result) =>{ 
				if(result)
				{
                    CancelInvoke("StartCountDown");
                    ResumeNow();
				}
				else{
                    CancelInvoke("StartCountDown");
                    Close();
                    GameManager.instance.ShowLevelFailPage();
				}
			});
		}

    }

    public void ResumeNow()
    {

        CancelInvoke("StartCountDown");
        Close();
        Time.timeScale = 1f;
        GameManager.instance.ShowLoadingPage();
        // Reloading the loaded scene index restarts the current level.
        Application .LoadLevel( Application.loadedLevel);
    }






    void Update()
    {
        
    }
}
