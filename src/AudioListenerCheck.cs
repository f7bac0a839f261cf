using UnityEngine;

/// <summary>
/// Applies the saved sound setting (1 on, 0 off) to the global listener volume.
/// </summary>
public class AudioListenerCheck : MonoBehaviour
{
	public static AudioListenerCheck Instance;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		SoundSetting ();
	}

	public void SoundSetting ()
	{
		if (PlayerPrefs.GetInt (StaticVariables_m.SoundStatus) == 1)
			AudioListener.volume = 1;
		else if (PlayerPrefs.GetInt (StaticVariables_m.SoundStatus) == 0)
			AudioListener.volume = 0;
	}
}
