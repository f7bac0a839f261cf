/*
 * After mfStratDelay, thrusts _Spikes to local x -mfdist with easeInExpo, and Moveback returns
 * them to 0 with easeOutCirc. The coroutine restarts itself, so a new thrust starts every mfDelay
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Speare_m : MonoBehaviour
{
	public GameObject _Spikes;
	public float mfSpeed;
	public float mfDelay;
	public float mfdist;
	public float mfStratDelay;

	void Start()
	{
		StartCoroutine (Spikes (mfStratDelay));
	}
	IEnumerator Spikes(float val)
	{
		yield return new WaitForSeconds (val);
		iTween.MoveTo (_Spikes, iTween.Hash ("x", -mfdist, "time", mfSpeed, "easetype", iTween.EaseType.easeInExpo, "islocal", true, "oncomplete", "Moveback", "oncompletetarget", gameObject));
		StartCoroutine (Spikes (mfDelay));
	}

	void Moveback()
	{
		iTween.MoveTo (_Spikes, iTween.Hash ("x", 0, "time", mfSpeed, "easetype", iTween.EaseType.easeOutCirc, "islocal", true));
	}
}
