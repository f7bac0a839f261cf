/*
 * When something enters its trigger, the brick falls. It either gains a Rigidbody after 1 s or
 * tweens down by moveDis over 20 s after mfdelay.
 */
using UnityEngine;

public class FallingBricks : MonoBehaviour
{
	public float moveDis;
	public bool rigidBodyEffect;
	public float mfdelay;
	float y;

	void Start()
	{
		// The starting height is stored so the tween target is relative to where the brick began.
		y = transform.position.y;
	}

	void Update()
	{
	}
	void OnTriggerEnter(Collider col)
	{
		print (col.GetComponent<Collider> ().name);
		if (rigidBodyEffect == true)
						Invoke ("FallRigidBody", 1);
		else
						FALL ();

	}

	void FallRigidBody()
	{
		if(gameObject.GetComponent<Rigidbody>()==null)
		{
								gameObject.AddComponent<Rigidbody>();
		}

	}
	void FALL()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("y", y - moveDis, "time", 20, "delay", mfdelay));
	}
}
