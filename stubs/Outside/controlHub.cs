// Stand-in for the bike physics package's input hub (controlHub on the "gameScenario" object):
// its fields only; no bike physics.
using UnityEngine;

public class controlHub : MonoBehaviour
{
	public float Vertical;
	public float BrakePower;
	public bool rearBrakeOn, reverse, restartBike, fullRestartBike;
}
