/*
 * A component with an empty Start and no other behaviour.
 */
using UnityEngine;

public class MenuScreen_m : MonoBehaviour
{


		void Start ()
		{

		}

}
