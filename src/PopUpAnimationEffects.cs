using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on each race popup. Entry sets the game state at once: UI_Manager_m routes its buttons by
/// it, and GameManager_m stops its clock when it leaves Gameplay.
/// </summary>
public class PopUpAnimationEffects : MonoBehaviour
{
	public IEnumerator OnEntryAnimation (eGamestate _state)
	{
		StaticVariables_m.mGameState = _state;
		yield return null;
	}

	public IEnumerator OnExitAnimation (float _delay)
	{
		yield return new WaitForSeconds (_delay);
		gameObject.SetActive (false);
	}
}
