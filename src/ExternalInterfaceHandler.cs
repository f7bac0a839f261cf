/*
 * Routes game requests for ads, sharing, more-games and Play Games features to AdManager.instance
 * and hands results back to callers. Instance creates a persistent GameObject carrying this
 * component on first access and reuses it afterwards. OnExternalCallFromGame stores the caller's
 * callback and button state, and OnReturn later invokes that callback and clears it. Sign-in and
 * sign-out results are forwarded to MenuUI_canvas when one exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExternalInterfaceHandler : MonoBehaviour 
{
    public delegate void ExternalInterfaceCallBack(eBUTTON_CALL_STATE _btnState);

    private static ExternalInterfaceHandler mInstance = null;

    public static ExternalInterfaceHandler Instance
    {
        get
        {
            // Unity's overloaded bool check is also false for a destroyed component, so a
            // destroyed handler is replaced by a new one.
            if (!mInstance)
            {
                GameObject obj = new GameObject();
                obj.name = "ExternalInterfaceHandler";
                GameObject.DontDestroyOnLoad(obj);
                obj.AddComponent<ExternalInterfaceHandler>();

                mInstance = obj.GetComponent<ExternalInterfaceHandler>();
            }
            return mInstance;
        }
    }
    public ExternalInterfaceCallBack OnInterfaceCallback;

    eBUTTON_CALL_STATE mButtonState;
	private string _status = string.Empty;

	private bool isTesting = false;
	
	int AdLevelNo;

    public void OnAdsRelatedCalls(eADS_STATE mAdsState)
    {
        Debug.Log("::" + mAdsState);
        // AdLevelNo is recorded from LevelselectionPage.CurrentLevel before dispatch, whatever ad
        // state is passed.
        AdLevelNo = LevelselectionPage.CurrentLevel;
        switch (mAdsState)
        {
			case eADS_STATE.GamePlay:
				InGame_Ad_INT();
				break;

			case eADS_STATE.LevelComplete:
				LC_AD();
				break;

			case eADS_STATE.LevelFailed:
				LF_AD();
				break;
				
			case eADS_STATE.Menu:
				Menu_Ad_INT();
				break;
        }
    }
    public void OnExternalCallFromGame(eBUTTON_CALL_STATE _touchState, ExternalInterfaceCallBack onCallBack = null)
    {
        Debug.Log("::" + _touchState);
        // Each call replaces any earlier callback, even with null, so only the latest request's
        // callback can be answered.
        OnInterfaceCallback = onCallBack;
        mButtonState = _touchState;
        switch (_touchState)
        {
			case eBUTTON_CALL_STATE.MoreGames:
				AdManager.instance.ShowMoreGames();
				break;

			case eBUTTON_CALL_STATE.FBShare:
				AdManager.instance.FacebookShare(0);
				break;

			case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
			case eBUTTON_CALL_STATE.RewardVideoAds:
				// Unlock and reward videos call OnReturn with the original state only when the
				// callback reports completion; otherwise the stored callback stays set until the
				// next request replaces it.
				AdManager.instance.ShowRewardVideoWithCallback(completed => { if (completed) OnReturn(_touchState); });
				break;

			case eBUTTON_CALL_STATE.CoinVideoAds:
				AdManager.instance.ShowRewardVideo(1000, AdManager.RewardType.Coins);
				break;
        }
    }
    public void OnPGSRelatedCalls(eBUTTON_CALL_STATE _touchState, int ScoreVal = 0)
    {
        Debug.Log("::" + _touchState);
        switch (_touchState)
        {
			case eBUTTON_CALL_STATE.ShowAchievement:
				AdManager.instance.ShowAchievements ();
				break;

			case eBUTTON_CALL_STATE.ShowLeaderboard:
				AdManager.instance.ShowLeaderBoards ();
				break;

			case eBUTTON_CALL_STATE.SignIn:
				AdManager.instance.SignIn ();
				break;
        }
    }

    //This method is to return from Ad Display
    public void OnReturn(eBUTTON_CALL_STATE mState = eBUTTON_CALL_STATE.None, string _status = "")
    {
        // The default None falls back to the state stored by the last OnExternalCallFromGame, so a
        // bare OnReturn() answers the last request.
        if (mState == eBUTTON_CALL_STATE.None)
        {
            mState = mButtonState;
        }
        switch (mState)
        {
            case eBUTTON_CALL_STATE.UnlockAllCharacter:
                break;
            case eBUTTON_CALL_STATE.UnlockAllLevels:
                break;
            case eBUTTON_CALL_STATE.UnlockAllLevels_Character:
                break;
            case eBUTTON_CALL_STATE.Discount:
                break;
            case eBUTTON_CALL_STATE.ResumeInApp:
                break;
            case eBUTTON_CALL_STATE.DownloadGame_FreeCash:
                break;
        }
        if (OnInterfaceCallback != null)
        {
            OnInterfaceCallback(mState);
        }

        // Clearing after the call makes each stored callback fire at most once.
        OnInterfaceCallback = null;
    }
	
	public void OnSignedInResponse ()
	{
		if (MenuUI_canvas.Instance)
        {
			MenuUI_canvas.Instance.SignInSuccess ();
		}
	}
	
	public void OnSignedOutResponse ()
	{	
		if (MenuUI_canvas.Instance)
        {
			MenuUI_canvas.Instance.SignOutSuccess ();
		}
	}
	
	/// <summary>
	/// Returns "Buy" for every buttonId.
	/// </summary>
	public string getStringForBuyButtons (int buttonId)
	{
		return "Buy";
	}
	
    public void InGame_Ad_INT()
    {

    }
    public void Menu_Ad_INT()
    {

    }

	void LC_AD()
	{

	}

	void LF_AD()
	{

	}
}
