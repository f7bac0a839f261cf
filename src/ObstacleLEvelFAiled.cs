/*
 * When a Bike-tagged collider enters, hides the bike, plays the blast sound, spawns the blast
 * effect at its position and shows the resume page.
 */
using UnityEngine;

public class ObstacleLEvelFAiled : MonoBehaviour 
{
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Bike")
			{
			Bike_Manager_m.instance._myBikes.SetActive(false);
			SoundController.instance.PlayClip(SoundController.instance.BikeBlast);
			Instantiate(Bike_Manager_m.instance.BikeBlastEffect,Bike_Manager_m.instance._myBikes.transform.position,Quaternion.identity);
		
			GameManager.instance.ShowResumePage();
			}

	}
}
