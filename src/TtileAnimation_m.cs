/*
 * Holds one GameObject reference; Start and IntroTtile have empty bodies.
 */
using UnityEngine;

public class TtileAnimation_m : MonoBehaviour 
{
		public GameObject _goOBJ;

		void Start () 
		{
		
		}

		void IntroTtile ()
		{

		}
}
