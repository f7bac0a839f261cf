/*
 * Main menu page that shows and hides its own menu camera together with itself, and on opening
 * reports the menu page and current level to AdManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPage : MonoBehaviour {

    public GameObject MenuCam;
	// Use this for initialization
	void Awake () 
    {
      
	}
	void Start () 
    {
	    
	}
    
    public void Open()
    {
        this.gameObject.SetActive(true);
        MenuCam.SetActive(true);
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.Menu, LevelselectionPage.CurrentLevel);
        }
    }
    public void Close()
    {
        MenuCam.SetActive(false);
        this.gameObject.SetActive(false);
    }
	// Update is called once per frame
	void Update () 
    {
	   
	}
}
