/*
 * Rotates an object in one of two modes. With rotateAround set, it spins at 50 degrees per second
 * about its own up axis, or its right axis. Otherwise, after delay seconds, it tweens one rotation
 * angle to _val. The first set flag picks the axis: x, then y, then z.
 */
using UnityEngine;
using System.Collections;

public class RotatingObjects : MonoBehaviour 
{
	public bool xDir,yDir,zDir;
	public float _val,time,delay;
	public iTween.EaseType effectType;
	public iTween.LoopType loopType;

	public bool rotateAround;

	void Start ()
	{
		if(!rotateAround)
		StartCoroutine("Call");
	}
	
	void Update ()
	{
	    // zDir is not checked in this mode, so only y or x spin happens here.
	    if(rotateAround)
		{	
		   if(yDir)
			  transform.RotateAround(transform.position,transform.up,Time.deltaTime*50f);
		   else if(xDir)
			  transform.RotateAround(transform.position,transform.right,Time.deltaTime*50f);
		}
	}

	IEnumerator Call()
	{
	  yield return new WaitForSeconds(delay);
	  if(xDir)
	  iTween.RotateTo (gameObject,iTween.Hash ("x",_val,"looptype",loopType,"time",time,"easeType",effectType));
	  else if(yDir)
	  iTween.RotateTo (gameObject,iTween.Hash ("y",_val,"looptype",loopType,"time",time,"easeType",effectType));
	  else if(zDir)
	  iTween.RotateTo (gameObject,iTween.Hash ("z",_val,"looptype",loopType,"time",time,"easeType",effectType));
	}

}
