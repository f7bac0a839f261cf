using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on each old menu page. Entry records the page as the menu state at once, since
/// MenuUI_canvas routes every click by mMeneState and CloseGemsPage returns by mPreviousState.
/// </summary>
public class MenuPopupAnimationEffect : MonoBehaviour
{
	public IEnumerator OnEntryAnimation (eMenuState _state)
	{
		StaticVariables_m.mPreviousState = StaticVariables_m.mMeneState;
		StaticVariables_m.mMeneState = _state;
		yield return null;
	}

	public IEnumerator OnExitAnimation ()
	{
		yield return new WaitForSeconds (0.3f);
		gameObject.SetActive (false);
	}
}
