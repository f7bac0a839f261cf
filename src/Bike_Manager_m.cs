/*
 * Sets up the gameplay scene. Awake hides the in-game UI and loads the bike prefab for the
 * selected index from Resources, placing it at the saved resume position if one exists. Start then
 * shows the UI and plays its entry animation when a PopUpAnimationEffects component is present.
 */
using UnityEngine;


public class Bike_Manager_m : MonoBehaviour
{
		public static Bike_Manager_m instance;
		public GameObject _myBikes;
		public int BikeNo;
		public GameObject BikeBlastEffect; 
		public GameObject _goInGameUI;
		void Awake ()
		{
				instance = this;
				_goInGameUI.SetActive (false);
				
				ActivatingBike ();
	

		}
	
		void Start ()
		{
				ShowIngameUI ();
		}

		public void ShowIngameUI ()
		{
				_goInGameUI.SetActive (true); 

				if (_goInGameUI.GetComponent<PopUpAnimationEffects> ()) {
						StartCoroutine (_goInGameUI.GetComponent<PopUpAnimationEffects> ().OnEntryAnimation (eGamestate.Gameplay));
				}	
		}

		public void ActivatingBike ()
		{
				if (_myBikes == null) {
						// Loads the prefab only when no bike was assigned in the inspector. Its
						// name is "DevilsBike_NEW_" followed by the index, so bike 2 loads
						// "DevilsBike_NEW_2".
						_myBikes = Instantiate (Resources.Load ("DevilsBike_NEW_"+StaticVariables_m.SelectedBike))as GameObject;
				}
				
				// Vector3.zero is treated as "no resume position", so the bike keeps the prefab's
				// own position.
				if (StaticVariables_m._mvResumepos != Vector3.zero) {
						_myBikes.transform.localPosition = StaticVariables_m._mvResumepos;
				}


		}

	
}
