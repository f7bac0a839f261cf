using UnityEngine;

/// <summary>
/// Button and result sounds for the menu and the race; set in Awake so every Start can use it.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;
	public AudioSource ButtonClip, WinClip, FailClip, CoinClip;

	void Awake ()
	{
		Instance = this;
	}

	public void ButtonSound ()
	{
		ButtonClip.Play ();
	}

	public void LevelWin ()
	{
		WinClip.Play ();
	}

	public void LevelFail ()
	{
		FailClip.Play ();
	}

	public void CoinCollect ()
	{
		CoinClip.Play ();
	}
}
