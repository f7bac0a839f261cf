/*
 * Keeps a Text showing the PlayerPrefs coin count, read on enable and then checked every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateCoinCount : MonoBehaviour
{
    public Text _CoinText;
    int currentCoinVal;
	
    void OnEnable()
    {
        _CoinText = this.gameObject.GetComponent<Text>();
        currentCoinVal = PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);
        _CoinText.text = string.Empty + currentCoinVal;
    }
    void Update()
    {
        
        // The Text is rewritten only when the saved value differs from the cached one.
        if (currentCoinVal != PlayerPrefs.GetInt(StaticVariables_m.strCoinCount))
        {
            currentCoinVal = PlayerPrefs.GetInt(StaticVariables_m.strCoinCount);
               _CoinText.text = string.Empty + currentCoinVal;
        }
    }

}
