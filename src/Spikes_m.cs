/*
 * Drops _Spikes 1.3 units in local y, and the drop's completion calls Moveback. Moveback raises
 * them again and schedules the next drop mfDelay later, so one cycle takes mfSpeed + mfDelay
 * seconds.
 */
using UnityEngine;

public class Spikes_m : MonoBehaviour
{
	public GameObject _Spikes;
	public float mfSpeed;
	public float mfDelay;
	float mfdist;

	void Start()
	{
		mfdist = 1.3f;
		Invoke ("Spikes", mfDelay);
	}

	void Spikes()
	{
		iTween.MoveTo (_Spikes, iTween.Hash ("y", -mfdist, "time", mfSpeed, "easetype", iTween.EaseType.easeOutCirc, "islocal", true, "oncomplete", "Moveback", "oncompletetarget", gameObject));
	}

	void Moveback()
	{
		Invoke ("Spikes", mfDelay);
		iTween.MoveTo (_Spikes, iTween.Hash ("y", 0, "time", mfSpeed, "easetype", iTween.EaseType.easeOutCirc, "islocal", true));

	}
}
