using UnityEngine;

/// <summary>
/// Switches the new menu's pages; the level and settings pages return to the menu through Obj.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Obj;

    public MenuPage _menupage;
    public LevelselectionPage _levelselectionpage;
    public SettingPage _settingpage;
    public LoadingPageNew _loadingpage;

    void Awake()
    {
        Obj = this;
    }
    public void ShowMenuPage()
    {
        _levelselectionpage.Close();
        _settingpage.Close();
        _menupage.Open();
    }
    public void ShowLoadingPage()
    {
        _loadingpage.Open();
    }
}
