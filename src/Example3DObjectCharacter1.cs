using UnityEngine;

/// <summary>
/// Level icons of the old level page: playable levels are opaque, the rest half transparent.
/// </summary>
public class Example3DObjectCharacter1 : MonoBehaviour
{
	public static Example3DObjectCharacter1 mee;
	public Renderer[] LevelIcons;

	void Awake ()
	{
		mee = this;
	}

	void Start ()
	{
		SetOpacityBasedOnEnabledLevels ();
	}

	public void SetOpacityBasedOnEnabledLevels ()
	{
		// Icon i is level i+1, playable up to the saved unlock count plus one.
		int playable = PlayerPrefs.GetInt (StaticVariables_m.strUnlockedLevelsNo) + 1;
		for (int i = 0; i < LevelIcons.Length; i++) {
			Color c = LevelIcons [i].material.color;
			c.a = i < playable ? 1f : 0.5f;
			LevelIcons [i].material.color = c;
		}
	}
}
