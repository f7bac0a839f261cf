/*
 * When the level-failed panel is enabled, it shows the stored coin total and the coins collected
 * this run. Start notifies AdManager with the LF page type and the current level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using Facebook.Unity;
public class LevelFailed_m : MonoBehaviour
{
		public Text mtTotalGems;
		public Text mtCollectedGems;
		public Text mtMytime;

		void OnEnable ()
		{
				mtTotalGems.text = PlayerPrefs.GetInt (StaticVariables_m.strCoinCount).ToString ();
				mtCollectedGems.text = StaticVariables_m.CoinCount.ToString ();



		}

		void Start ()
		{
			
					
			
				AdManager.instance.RunActions (AdManager.PageType.LF, LevelselectionPage.CurrentLevel, 0);
		}


		void SettingTImeFormat ()
		{
		}

		void ShowLevelFailedAd ()
		{
				// Sends the ad state only when an ExternalInterfaceHandler instance exists.
				if (ExternalInterfaceHandler.Instance) {
						ExternalInterfaceHandler.Instance.OnAdsRelatedCalls (eADS_STATE.LevelFailed);
						
				}
		}
		
	
}
