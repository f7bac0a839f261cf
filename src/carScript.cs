/*
 * Drives two rear wheels at enginePower torque from the first Space press on.
 */
using UnityEngine;

public class carScript : MonoBehaviour {

	public WheelCollider wheelRR,wheelRL;
	public int enginePower;
	private bool go;

	void Start ()
	{
	
	}

	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Space))
	    go=true;
		if(go)
		{
		wheelRR.motorTorque=enginePower;
		wheelRL.motorTorque=enginePower;
		}
	}
}
