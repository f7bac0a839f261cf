/*
 * Moves a target object by moveDis along x or y once, either when something enters the trigger or
 * at Start when move is set. It then makes the ZombieeTrigger on its first child, if present,
 * shoot.
 */
using UnityEngine;

public class TriggerToMove : MonoBehaviour
{
	public GameObject _targetObj;
	public float moveDis,moveTime,delay;
	public bool xDir,move;

	private ZombieeTrigger _zombiee;

	void Start ()
	{
		// Only the first child is checked for a ZombieeTrigger, and any other children are
		// ignored.
		if(transform.childCount>0)
		_zombiee=transform.GetChild(0).GetComponent<ZombieeTrigger>();

		if(move)Check();
	}

	void OnTriggerEnter ()
	{
		// The collider is switched off first, so the move fires once.
		GetComponent<Collider>().enabled=false;
		if(xDir)
		{
		float val=_targetObj.transform.position.x;
		// The move is relative to the target's position now, for example x 10 with moveDis 3 gives
		// 13.
		iTween.MoveTo (_targetObj,iTween.Hash("x",val+moveDis,"time",moveTime,"delay",delay));
		}
		else
		{
		float val=_targetObj.transform.position.y;
		iTween.MoveTo (_targetObj,iTween.Hash("y",val+moveDis,"time",moveTime,"delay",delay));
		}

		if(_zombiee!=null)
		{
			_zombiee.Shoot();
		}
	}
	void Check ()
	{
		// Check repeats the trigger's move at Start, so the trigger path then stays off.
		GetComponent<Collider>().enabled=false;
		if(xDir)
		{
		float val=_targetObj.transform.position.x;
		iTween.MoveTo (_targetObj,iTween.Hash("x",val+moveDis,"time",moveTime,"delay",delay));
		}
		else
		{
		float val=_targetObj.transform.position.y;
		iTween.MoveTo (_targetObj,iTween.Hash("y",val+moveDis,"time",moveTime,"delay",delay));
		}

		if(_zombiee!=null)
		{
			_zombiee.Shoot();
		}
	}
}
