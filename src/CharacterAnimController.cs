/*
 * Loops a character between two clips when characterSelction is set: it cross-fades to _clip1,
 * waits _delay seconds, cross-fades to _clip2, waits again, and repeats.
 */
using UnityEngine;

public class CharacterAnimController : MonoBehaviour {
	private Animation _self;
	public bool characterSelction;
	public AnimationClip _clip1,_clip2;
	public float _delay;

	void Start () {
		// Drops the swap that OnEnable already scheduled, so only one loop runs.
		CancelInvoke();
		if(!characterSelction)
		SetAnimation();
		else
	    SetIdleAnimation();
	}

	void  OnEnable ()
	{
		// OnEnable runs before Start, so _self is cached here for both paths, and again after each
		// re-enable.
		_self=GetComponent<Animation>();
		if(characterSelction)
		{
		      CancelInvoke();
			  SetIdleAnimation();
	    }
	}
	
	void SetIdleAnimation()
	{
	    _self.CrossFade(_clip1.name, 1.0f);
	    Invoke("After",_delay);
	}
	
	void After()
	{
	   _self.CrossFade(_clip2.name, 1.0f);
	   Invoke("SetIdleAnimation",_delay);
	}

	void SetAnimation()
	{
	}

}
