/*
 * When the store panel is enabled, fills four price labels from ExternalInterfaceHandler using
 * button indices 0 to 3. The unlock methods write PlayerPrefs directly. Levels set the unlocked
 * count to TotalLevels, and bikes replace the flag string with 15 '1' characters, the same length
 * BikeSelection_m seeds. UnlockedAll does both.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreManager_m : MonoBehaviour
{
		public  static StoreManager_m Instance;

		public  Text mtNoAds, mtUnlockAllbike, mtUnlockAllLevels, mtUnlockAll;

		void OnEnable ()
		{
				Instance = this;

				SetBuyValue ();
		}



		public void UnlockAllLevels ()
		{
				print ("Unlocked All Levels");
           
				PlayerPrefs.SetInt (StaticVariables_m.strUnlockedLevelsNo, StaticVariables_m.TotalLevels);
		}

		public void UnlockAllBikes ()
		{
				print ("Unlocked All bikes");
				
				
				// Every character is '1', so PLayButtonStatus in BikeSelection_m shows the play
				// button for every bike index up to 14.
				PlayerPrefs.SetString (StaticVariables_m.UnlockedBikeDetails, "111111111111111");
			
		}

		public void UnlockedAll ()
		{
				print ("Unlocked all ");
				PlayerPrefs.SetInt (StaticVariables_m.strUnlockedLevelsNo, StaticVariables_m.TotalLevels);
				PlayerPrefs.SetString (StaticVariables_m.UnlockedBikeDetails, "111111111111111");
		}



		public void SetBuyValue ()
		{ 
				mtNoAds.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (0);
				mtUnlockAllbike.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (1);
				mtUnlockAllLevels.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (2);
				mtUnlockAll.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (3);
		}
}
