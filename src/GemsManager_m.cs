/*
 * When enabled, fills three pack price labels from ExternalInterfaceHandler using button indices
 * 4, 5 and 6. GemsUpdation adds Amount to the stored coin count, and a negative Amount lowers it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GemsManager_m : MonoBehaviour
{
		public static GemsManager_m Instance;

		public Text Pack1, Pack2, Pack3;

		void OnEnable ()
		{
				// Setting Instance on enable as well as in Start makes it available as soon as the
				// panel is shown.
				Instance = this;
				Pack1.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (4);
				Pack2.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (5);
				Pack3.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons (6);
		}

		// Use this for initialization
		void Start ()
		{
				Instance = this;
		}

		public void GemsUpdation (int Amount)
		{
				PlayerPrefs.SetInt (StaticVariables_m.strCoinCount, PlayerPrefs.GetInt (StaticVariables_m.strCoinCount) + Amount);
				print (Amount + "======Gems added");
		}

}
