/*
 * In-game UI hub that opens its page references on request, reached through the static Obj that
 * Start sets. Start also raises the static isFromIngame flag.
 */
using UnityEngine;

public class InGameUIManager : MonoBehaviour 
{
    public static InGameUIManager Obj = null;

    public LevelCompletePage _levelcompletepage;
    public LevelFailPage _levelfailpage;
    public LoadingPageNew _loadingpage;
    public PausePage _pausepage;

    public static bool isFromIngame = false;

	void Start () 
    {
        Obj = this;
        isFromIngame = true;
	}

	void Update () 
    {
	
	}
    public void ShowLevelCompletePage()
    {
        _levelcompletepage.Open();
    }
    public void ShowLevelFailPage()
    {
        _levelfailpage.Open();
    }
    public void ShowLoadingPage()
    {
        _loadingpage.Open();
    }
    public void ShowPausepage()
    {
        _pausepage.Open();
    }
}
