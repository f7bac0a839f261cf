/*
 * Level select screen driven by one stored number, the highest unlocked level. Open creates it as
 * 1 if it is missing, and AssignLocks marks each level button with Lock or Unlock, puts a Flame on
 * the newest level and scrolls the bar. Picking an unlocked level sets the static CurrentLevel,
 * which in-game scripts read, and loads InGameNew. A locked level starts a purchase through
 * AdManager, and UNLOCK_ALL_LEVELS is the static entry point that opens every level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class LevelselectionPage : MonoBehaviour 
{
    public static LevelselectionPage Obj;
    public Scrollbar HorizontalBar;
    public static int CurrentLevel = 1;
    int totallevels = 0;
    int unlokedlevelcount = 0;
    GameObject LevelnumberObj;
    public List<GameObject> UnlockLevles;
    public GameObject UnlockAllBtn;
    public GameObject[] AllLevels;
	// Use this for initialization
	void Awake () 
    {
	   
	}
	void Start () 
    {
        unlokedlevelcount = 0;
        Obj = this; 
	}
    public void Open()
    {
        this.gameObject.SetActive(true);
        if (!PlayerPrefs.HasKey(StoreManager.LEVELS_UNLOCK))
        {
            PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 1);
        }
        AssignLocks();
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.LvlSelection, CurrentLevel);
        }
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
    public void ShowUpgradePage()
    {
    }
    public void SelectLevel(int Index)
    {
        // Levels are numbered from 1. With 4 stored, levels 1 to 4 load and level 5 starts the
        // purchase.
        if (PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK) >= Index)
        {
            CurrentLevel = Index;
            UIManager.Obj.ShowLoadingPage();
            SceneManager.LoadScene("InGameNew");
        }
        else
        {
            Debug.Log("Open Store page....");
            UnlockAllLevels();
        }
    }
    public void UnlockAllLevels()
    {
        Debug.Log("Unlock all here....");
        if (AdManager.instance)
        {
            AdManager.instance.BuyItem(2);
        }
    }
    public static void UNLOCK_ALL_LEVELS()
    {
        // Stores 15, then refreshes the buttons only if a page instance has registered itself in
        // Start.
        PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 15);
        if (Obj)
        {
            Obj.AssignLocks();
            Obj.UnlockAllBtn.SetActive(false);
            for (int i = 0; i < Obj.UnlockLevles.Count; i++)
            {
                Obj.UnlockLevles[i].SetActive(true);
            }
        }
    }
    public void AssignLocks()
    {
        unlokedlevelcount = PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK);
        for (int i = 0; i < AllLevels.Length; i++)
        {
            if (AllLevels[i].transform.FindChild("Unlock"))
            {
                UnlockLevles.Add(AllLevels[i].transform.FindChild("Unlock").gameObject);
            }
            // Button i stands for level i+1. With 3 stored, indices 0 to 2 hide Lock, the rest
            // hide Unlock, and only index 2 shows Flame.
            if (PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK) > i)
            {
                AllLevels[i].transform.FindChild("Lock").gameObject.SetActive(false);
            }
            else
            {
                AllLevels[i].transform.FindChild("Unlock").gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK) == (i + 1))
            {
                AllLevels[i].transform.FindChild("Flame").gameObject.SetActive(true);
            }
            else
            {
                AllLevels[i].transform.FindChild("Flame").gameObject.SetActive(false);
            }
        }
        // Scroll position by count: 1 to 5 gives 0, 6 to 10 gives 0.5, and 11 or more gives 1.
        if (unlokedlevelcount < 6)
        {
            HorizontalBar.value = 0;
        }
        else if (unlokedlevelcount > 5 && unlokedlevelcount < 11)
        {
            HorizontalBar.value = 0.5f;
        }
        else if (unlokedlevelcount > 10)
        {
            HorizontalBar.value = 1.0f;
        }
        unlokedlevelcount = 0;
    }
}
