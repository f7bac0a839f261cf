/*
 * Awake instantiates the prefab "Level_" plus the current level number from Resources and switches
 * the game state to Gameplay. SetSkipPOs copies that level's start and midpoint positions from its
 * LevelData_m into GameManager_m.
 */
using UnityEngine;

public class LevelMananger_m : MonoBehaviour
{
		[HideInInspector]
		public GameObject  _GoLevels;
		public int LevelNo = 4;
		void Awake ()
		{
				ActivatingLevels ();
		

		}

		void ActivatingLevels ()
		{
				_GoLevels = Instantiate (Resources.Load ("Level_" + LevelselectionPage.CurrentLevel))as GameObject;
				
				StaticVariables_m.mGameState = eGamestate.Gameplay;
		}

		void SetSkipPOs ()
		{
				GameManager_m.Instance.mvSkipPos = _GoLevels.GetComponent<LevelData_m> ().MvStartPos;
				GameManager_m.Instance.mvMidpointPos = _GoLevels.GetComponent<LevelData_m> ().mvMidpoint;
		}
}
