/*
 * Swings an object around its local z axis with an iTween ping-pong loop. With isPendulam set, it
 * swings between PendulamAngle and its current rotation. Otherwise it faces y 0 or 180 depending
 * on mbleft and swings toward mfAngle.
 */
using UnityEngine;

public class Pendulam : MonoBehaviour
{
	public float mfSpeed;
	float mfAngle;
	float Angle;
	public bool mbleft;
	Vector3 Myangle;
	public bool isPendulam;
	public float PendulamAngle;

	void Start()
	{
		if (isPendulam)
						RotatePendulamFunction ();
				else
		{
				Myangle = transform.eulerAngles;
				Angle = Myangle.z;
				if (mbleft == true)
						Myangle.y = 180;
				else
						Myangle.y = 0;
				transform.eulerAngles = Myangle;
				// Mathf.Sin takes radians, and sin(200) ≈ -0.873. A starting z of 30 therefore
				// swings toward about -26.2.
				mfAngle = Angle * Mathf.Sin (200f);
				PendulamFunction ();
				}
	}

	void PendulamFunction()
	{
		iTween.RotateTo (gameObject, iTween.Hash ("z", mfAngle, "time", mfSpeed, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
	}

	void RotatePendulamFunction()
	{
		iTween.RotateFrom (gameObject, iTween.Hash ("z", PendulamAngle, "time", mfSpeed, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));

	}
}
