/*
 * Settings page that stores the sound toggle in PlayerPrefs as the string "true" or "false".
 * CheckSound applies the stored value by setting the global AudioListener volume to 1 or 0, and
 * labels the button with the action a click would take.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingPage : MonoBehaviour 
{
    public Text SoundTxt;

	// Use this for initialization
	void Awake () 
    {

	}
	void Start () 
    {
        // On first run "true" is stored, so sound starts on.
        if(!PlayerPrefs.HasKey(StoreManager.ISPLAYING_SOUND))
        {
            UnityEngine.PlayerPrefs.SetString(StoreManager.ISPLAYING_SOUND, "true");
        }
        CheckSound();
	
	}
    public void Open()
    {
        this.gameObject.SetActive(true);
        CheckSound();
    }
    public void Close()
    {
        this.gameObject.SetActive(false);
    }
    public void ShowMenu()
    {
        if (UIManager.Obj)
        {
            UIManager.Obj.ShowMenuPage();
        }
    }
    void CheckSound()
    {
        // The label names the opposite action: while sound is playing it reads SOUND OFF.
        if(UnityEngine.PlayerPrefs.GetString(StoreManager.ISPLAYING_SOUND)=="true")
        {
            if (SoundTxt != null)
            {
                SoundTxt.text = "SOUND OFF";
            }
          
            UnityEngine.AudioListener.volume = 1.0f;
        }
        else if (UnityEngine.PlayerPrefs.GetString(StoreManager.ISPLAYING_SOUND) == "false")
        {
            if (SoundTxt != null)
            {
                SoundTxt.text = "SOUND ON";
            }
            UnityEngine.AudioListener.volume = 0.0f;
        }
    }
    public void OnSoundClick()
    {
        // Any stored value other than "true" or "false" is left as it is, so the click changes
        // nothing.
        if (UnityEngine.PlayerPrefs.GetString(StoreManager.ISPLAYING_SOUND) == "true")
        {
            UnityEngine.PlayerPrefs.SetString(StoreManager.ISPLAYING_SOUND, "false");
        }
        else if (UnityEngine.PlayerPrefs.GetString(StoreManager.ISPLAYING_SOUND) == "false")
        {
            UnityEngine.PlayerPrefs.SetString(StoreManager.ISPLAYING_SOUND, "true");
        }
        CheckSound();
        Debug.Log("Code for OnSoundClick :::");
    }
    public void MoreGames()
    {
        if (AdManager.instance)
        {
            AdManager.instance.ShowMoreGames();
        }
    }
}
