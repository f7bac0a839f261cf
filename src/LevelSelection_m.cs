using UnityEngine;

/// <summary>
/// Placeholder component for the level selection screen.
/// </summary>
public class LevelSelection_m : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
	

	}
}
