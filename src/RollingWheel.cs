/*
 * Each frame, Update turns the object about its local x axis in the negative direction, by mfSpeed
 * degrees per second.
 */
using UnityEngine;
using System.Collections;

public class RollingWheel : MonoBehaviour
{
	public float mfSpeed;

	void Start()
	{

	}

	IEnumerator Rotation()
	{
		print ("rotating");
		yield return new WaitForSeconds (0);
		this.transform.Rotate (new Vector3 (1,0,0) * mfSpeed * Time.deltaTime, Space.Self);
		StartCoroutine (Rotation ());
	}

	void Update()
	{
		Rotating ();
	}

	void Rotating()
	{
		if (gameObject != null)
						transform.Rotate (new Vector3 (-1, 0, 0) * mfSpeed * Time.deltaTime, Space.Self);
	}
}
