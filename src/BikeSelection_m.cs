/*
 * Runs the bike selection menu: one bike model is shown at a time on a spinning stand, and the
 * chosen index lives in StaticVariables_m.SelectedBike. The next and previous buttons change that
 * index and call SetBikeVisible. SetBikeVisible swaps the models and arrow buttons, then calls
 * PLayButtonStatus, which refreshes the cached price and picks the play or buy UI. Ownership is
 * kept in PlayerPrefs as a string with one character per bike, where '1' means unlocked.
 * BikePurchase pays for a bike with stored coins, and VideoAdBikepurchaseStatus unlocks one for
 * free. Update also pulses the background light between 0 and 2.
 */
using UnityEngine;
using UnityEngine.UI;
public class BikeSelection_m : MonoBehaviour
{
		public static BikeSelection_m Instance;
		public GameObject stand;
		public GameObject[] _myBikes;
		public GameObject _goNext;
		public GameObject _goPrev;
		public Camera mycam;
		public Light bgpointlight;
		public Light bikelight;
		/// <summary>
		/// While one of these flags is set, Update ramps bgpointlight. The code here sets at most
		/// one of them at a time.
		/// </summary>
		public bool increselight, decreselight;
		Vector3 mvScale;


		RaycastHit Hit;
		public bool mbHit;
		Ray Ray;
		/// <summary>
		/// Scales drag rotation. Touch uses it as is, and mouse rotation divides it by 3.
		/// </summary>
		float mfRotationSpeed = 100;

		[Header ("BikePrice")]

		public Text
				mtAmount;
		public GameObject Adbutton;
		/// <summary>
		/// Indexed by SelectedBike, so it needs an entry for every bike index that can be shown.
		/// </summary>
		public int [] msBikeprice;
		public GameObject _goPlayButton, _goBuyButton, _goPriceTAg;


		/// <summary>
		/// Set by SetBikePrice. BikePurchase reads it without recomputing it.
		/// </summary>
		int miBikePrice;

		void Awake ()
		{
				mvScale = new Vector3 (0.1f, 0.1f, 0.1f);
				Instance = this;

				// On first run, seeds the unlock string with 15 flag characters where only index 0
				// is '1', so just the first bike starts unlocked.
				if (!PlayerPrefs.HasKey (StaticVariables_m.UnlockedBikeDetails))
						PlayerPrefs.SetString (StaticVariables_m.UnlockedBikeDetails, "100000000000000");
				
		}


		// Use this for initialization
		void Start ()
		{
				SetBikeVisible ();
				SetGemsCount ();

				AdManager.instance.RunActions (AdManager.PageType.Upgrade, 1, 0);
		}
	
		// Update is called once per frame
		void Update ()
		{
		

				RotateStand ();

				// The intensity changes by 0.15 per frame, not scaled by Time.deltaTime. Going
				// from 2 down to 0 takes 14 frames (2 / 0.15 ≈ 13.3, rounded up), then holds for 3
				// s before rising again.
				if (decreselight) {
						bgpointlight.intensity = bgpointlight.intensity - 0.15f;
						if (bgpointlight.intensity <= 0) {
								bgpointlight.intensity = 0;
								Invoke ("increselightani", 3f);
								// Clearing the flag here means the Invoke is scheduled once and
								// not again on every following frame.
								decreselight = false;
						}
				}

				if (increselight) {
						bgpointlight.intensity = bgpointlight.intensity + 0.15f;
						if (bgpointlight.intensity >= 2) {
								bgpointlight.intensity = 2;
								Invoke ("reduselightani", 3f);
								increselight = false;
						}
			
				}

		}

		void SetBikeVisible ()
		{
				print (StaticVariables_m.SelectedBike + "StaticVariables_m.SelectedBike");
				// Hides every model and then shows only the selected one. SelectedBike must lie
				// between 0 and _myBikes.Length - 1.
				for (int i=0; i<_myBikes.Length; i++)
						_myBikes [i].SetActive (false);
				_myBikes [StaticVariables_m.SelectedBike].SetActive (true);

				// Previous is hidden at index 0 and next at the last index. For example, with 5
				// bikes, index 4 hides next.
				if (StaticVariables_m.SelectedBike < 1) {
						_goPrev.SetActive (false);
				} else {
						_goPrev.SetActive (true);
				}
				if (StaticVariables_m.SelectedBike >= _myBikes.Length - 1) {
						_goNext.SetActive (false);
				} else {
						_goNext.SetActive (true);
				}

				PLayButtonStatus ();
				// Each bike change restarts the pulse as a dimming phase.
				increselight = false;
				decreselight = true;
		
		}

		void reduselightani ()
		{
				increselight = false;
				decreselight = true;
				// Cancels any further pending calls of the same name, so only one pulse cycle
				// stays scheduled.
				CancelInvoke ("reduselightani");
		}

		void increselightani ()
		{
				increselight = true;
				decreselight = false;
				CancelInvoke ("increselightani");
		}

		public void NextButton ()
		{
				// SetBikeVisible hides the next button at the last index, so this normally runs
				// only while SelectedBike is below it.
				if (StaticVariables_m.SelectedBike < _myBikes.Length) {
						StaticVariables_m.SelectedBike++;
				} else {
						StaticVariables_m.SelectedBike = _myBikes.Length;
				}

				SetBikeVisible ();

				// Each press toggles the bike light between green and cyan. PreviuosButton toggles
				// it between gray and blue.
				if (bikelight.color != Color.green) {
						bikelight.color = Color.green;
				} else {
						bikelight.color = Color.cyan;
				}

		}

		public void PreviuosButton ()
		{
				print ("Calling ");
				if (StaticVariables_m.SelectedBike > 0) {
						StaticVariables_m.SelectedBike--;
				} else {
						StaticVariables_m.SelectedBike = 0;
				}

				SetBikeVisible ();
				if (bikelight.color != Color.gray) {
						bikelight.color = Color.gray;
				} else {
						bikelight.color = Color.blue;
				}

		}

		void RotateStand ()
		{
				// Turns the stand 10 degrees per second about its up axis.
				stand.transform.Rotate (Vector3.up * 10 * Time.deltaTime);
		}

		public void StopBikeRotation ()
		{
				_myBikes [StaticVariables_m.SelectedBike].transform.eulerAngles = new Vector3 (0, 0, 0);
		}

		/// <summary>
		/// Casts a ray from the first touch, and only while the menu state is BikeSelection. A miss
		/// clears mbHit; a hit on a collider without the "Bike" tag leaves mbHit as it was. While
		/// mbHit is set, a moving touch spins the shown bike by -deltaPosition.x * 100 degrees.
		/// </summary>
		void TouchRotation ()
		{
				if (StaticVariables_m.mMeneState != eMenuState.BikeSelection)
						return;

				if (Input.touchCount > 0) {
						Ray = Camera.main.ScreenPointToRay (Input.touches [0].position);
				}

				if (Physics.Raycast (Ray, out Hit)) {

						if (Hit.collider.tag == "Bike") {
							
								mbHit = true;
						}
				} else {
						mbHit = false;
				}

				if (Input.touchCount >= 1 && mbHit) {

						Touch t = Input.GetTouch (0);

						if (t.phase == TouchPhase.Moved) {

								_myBikes [StaticVariables_m.SelectedBike].transform.Rotate (0, -t.deltaPosition.x * mfRotationSpeed, 0);
						}

				}
		}

		/// <summary>
		/// While the left button is held, the hit test uses mycam, and releasing the button clears
		/// mbHit. Rotation per frame is -(Mouse X * 100 / 3) degrees. For example, a Mouse X of 0.3
		/// turns the bike -10 degrees.
		/// </summary>
		void MouseROtation ()
		{
				if (Input.GetMouseButton (0)) {

						Ray = mycam.ScreenPointToRay (Input.mousePosition);

						if (Physics.Raycast (Ray, out Hit)) {

								if (Hit.collider.tag == "Bike") {

										print (Hit.collider.name);
									
										mbHit = true;
								} else {
										mbHit = false;
								}
						}
				}

				if (Input.GetMouseButtonUp (0)) {
						mbHit = false;
				}
		
				if (mbHit) {
						float velocity = Input.GetAxis ("Mouse X") * mfRotationSpeed / 3;
						_myBikes [StaticVariables_m.SelectedBike].transform.Rotate (Vector3.up * -velocity);

				}
 
		}

		void PLayButtonStatus ()
		{
				SetBikePrice ();
				string unlockString = PlayerPrefs.GetString (StaticVariables_m.UnlockedBikeDetails);

				print (unlockString);

				// Reads the single flag character at SelectedBike. A '1' shows only the play
				// button; anything else shows the buy button, price tag and ad button.
				if (unlockString.Substring (StaticVariables_m.SelectedBike, 1) == "1") {
						_goPlayButton.SetActive (true); 
						_goBuyButton.SetActive (false); 
						_goPriceTAg.SetActive (false);
						Adbutton.SetActive (false);

				} else {
						_goPlayButton.SetActive (false); 
						_goBuyButton.SetActive (true); 
						_goPriceTAg.SetActive (true);
						Adbutton.SetActive (true);

				}

				MenuUI_canvas.Instance.SetVideoButtonVisibilityAndCount ();
		}

		int SetBikePrice ()
		{
				// Caches the price in miBikePrice; BikePurchase depends on this having run for the
				// current bike.
				miBikePrice = msBikeprice [StaticVariables_m.SelectedBike];

				// Concatenating with string.Empty turns the int price into text.
				mtAmount.text = string.Empty + miBikePrice;

				return miBikePrice;
		}
		public void BikePurchase ()
		{
				// If the price exceeds the stored coins, the call goes to AdManager.BuyItem and
				// nothing is deducted. Otherwise the coins are deducted and the flag is set. For
				// example, a price of 500 with 1200 coins leaves 700.
				if (miBikePrice > PlayerPrefs.GetInt (StaticVariables_m.strCoinCount)) {	

						AdManager.instance.BuyItem (0, true, null);
						print ("Unlock All Bikes");
				} else {
						PlayerPrefs.SetInt (StaticVariables_m.strCoinCount, PlayerPrefs.GetInt (StaticVariables_m.strCoinCount) - miBikePrice);
						string unlockString = PlayerPrefs.GetString (StaticVariables_m.UnlockedBikeDetails);
						// Rebuilds the string with only the flag at SelectedBike changed to '1'.
						// The other flags and the length stay the same.
						char[] unlockFlags =  unlockString.ToCharArray ();
						unlockFlags [StaticVariables_m.SelectedBike] = '1';
						
						unlockString = string.Empty;
						for (int i=0; i<unlockFlags.Length; i++) {
								unlockString = unlockString + unlockFlags [i];
						}
						
						PlayerPrefs.SetString (StaticVariables_m.UnlockedBikeDetails, unlockString);
				}
				// Refreshes the buttons and the coin label so they match the new stored state.
				PLayButtonStatus ();
				SetGemsCount ();
		}

		void SetGemsCount ()
		{
				MenuUI_canvas.Instance.mtBikeSelGEmCount.text = string.Empty + PlayerPrefs.GetInt (StaticVariables_m.strCoinCount);
		}

		/// <summary>
		/// Unlocks the selected bike the same way BikePurchase does, but without touching the coin
		/// count.
		/// </summary>
		public void VideoAdBikepurchaseStatus ()
		{
				string unlockString = PlayerPrefs.GetString (StaticVariables_m.UnlockedBikeDetails);
				char[] unlockFlags =  unlockString.ToCharArray ();
				unlockFlags [StaticVariables_m.SelectedBike] = '1';
		
				unlockString = string.Empty;
				for (int i=0; i<unlockFlags.Length; i++) {
						unlockString = unlockString + unlockFlags [i];
				}
		
				PlayerPrefs.SetString (StaticVariables_m.UnlockedBikeDetails, unlockString);
				PLayButtonStatus ();
		}




}
