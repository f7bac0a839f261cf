/*
 * Shows a loading screen for the scene named in StaticVariables_m._sSceneToLoad. Start resets the
 * bar and waits 2 s before the asynchronous load begins. From then on, Update maps the load's
 * progress onto the fill bar and the percentage text each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingPage : MonoBehaviour
{

		public Image _progressBar;
		public Text _LoadingText;
		AsyncOperation _AsyncProcess;


		public Image [] _FootArray;
		public Sprite _enabledSpr;

	
		void Awake ()
		{
	
		}
	


		void Start ()
		{
				GameObject temp = new GameObject ();
				iTween.MoveTo (temp, iTween.Hash ("x", 10, "time", 1f));
				if (_progressBar) {
						_progressBar.fillAmount = 0f;
				}

				StartCoroutine (ChangeSceneWithDelay (2));

				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.HideGPlus, null);
		}

		IEnumerator ChangeSceneWithDelay (float delay)
		{
				yield return new WaitForSeconds (delay);	
				_AsyncProcess = SceneManager.LoadSceneAsync (StaticVariables_m._sSceneToLoad);
		
				// With activation allowed, the scene switches as soon as loading finishes.
				_AsyncProcess.allowSceneActivation = true;
		}

		void Update ()
		{
				// Nothing is shown until the delayed load has started and _AsyncProcess is set.
				if (_AsyncProcess != null) {
						if (_progressBar) {
								// Unity's load progress stops at 0.9 until activation, so dividing
								// by 0.9 maps loading onto 0 to 1. For example, 0.45 becomes a
								// half-filled bar and "50%".
								_progressBar.fillAmount = _AsyncProcess.progress / 0.9f;
						}
						_LoadingText.text = "Loading... " + Mathf.FloorToInt (_AsyncProcess.progress / 0.9f * 100) + "%";
				}
		}
	
}
