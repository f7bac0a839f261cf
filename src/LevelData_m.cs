/*
 * On Awake, reads the start marker's world position and publishes mfGameTime as the level's time
 * limit in StaticVariables_m.GameTime.
 */
using UnityEngine;

public class LevelData_m : MonoBehaviour
{
	public Vector3 MvStartPos;
	public Vector3 mvMidpoint;
	public GameObject _goStartpos;
	public GameObject _goMidpoint;
	public float mfGameTime;
	void Awake()
	{
			
		MvStartPos =  _goStartpos.transform.position;
		StaticVariables_m.GameTime = mfGameTime;

	}
	

}
