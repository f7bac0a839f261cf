/*
 * Pause overlay that freezes the game by setting Time.timeScale to 0 while open. Closing restores
 * 1 and clears GameManager's pause flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class PausePage : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
    {
	
	}
    public void Open()
    {
        this.gameObject.SetActive(true);
        Time.timeScale = 0;
    }
    public void Close()
    {
        this.gameObject.SetActive(false);
        Time.timeScale = 1;
        GameManager.isGamepause = false;
    }
    public void Retry()
    {
        // Close runs first so time flows again before the fail page opens.
        Close();
        GameManager.instance.ShowLevelFailPage();
    }
    public void ContinueTheGame()
    {
        Close();
    }
    public void MoreGames()
    {
        if (AdManager.instance)
        {
            AdManager.instance.ShowMoreGames();
        }
    }
	// Update is called once per frame
	void Update () 
    {
	
	}
}
