/*
 * Drops _Spikes to local y -mfdist with easeInExpo, and the completion callback Moveback lifts
 * them back to 0 linearly. After the first mfStratDelay wait, the coroutine restarts itself, so a
 * new drop starts every mfDelay seconds whether or not the previous return has finished.
 */
using UnityEngine;
using System.Collections;

public class HammerScript : MonoBehaviour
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
		print ("calling" + val);
		yield return new WaitForSeconds (val);
		iTween.MoveTo (_Spikes, iTween.Hash ("y", -mfdist, "time", mfSpeed, "easetype", iTween.EaseType.easeInExpo, "islocal", true, "oncomplete", "Moveback", "oncompletetarget", gameObject));
				print ("calling::::::::::::::::::" + gameObject.name);
				StartCoroutine (Spikes (mfDelay));
	}

	void Moveback()
	{
		iTween.MoveTo (_Spikes, iTween.Hash ("y", 0, "time", mfSpeed, "easetype", iTween.EaseType.linear, "islocal", true));

	}
}
