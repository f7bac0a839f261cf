/*
 * Loads the main menu scene by name whenever Escape is pressed.
 */
using UnityEngine;

public class toMainMenu : MonoBehaviour {

	void Start () {
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("u5bike_MainMenu");
	}
}
