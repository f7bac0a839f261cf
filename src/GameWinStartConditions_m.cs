/*
 * Trigger volume whose reaction depends on its own tag: start, end, win, fail, fade, zoom and
 * checkpoint zones act when a collider tagged "Bike" enters. The start zone hands control to the
 * player and disables itself, the end zone shows the completion pages, the fail zone freezes the
 * bike and shows the resume page, and the zoom zones set the SmoothFollowCs offset. The Fadein,
 * FadeOut and SkipFadein tweens write a 0 to 1 alpha into GameManager_m._mfAlpha through Valueto.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameWinStartConditions_m : MonoBehaviour 
{
	public static GameWinStartConditions_m Instance;
	void Start ()
	{	
		Instance=this;
		
		// The collider is switched on at start whatever its state in the scene.
		if(!gameObject.GetComponent<BoxCollider>().enabled)
		gameObject.GetComponent<BoxCollider>().enabled=true;

		if(SmoothFollowCs.Instance)
		{
			SmoothFollowCs.Instance.CameraView(4,1,-1);
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Bike")
		{
			if(gameObject.tag =="Start")
			{
				print("Calling trigger enter");
				// Acts only while mbUserControl is false; it freezes the bike, gives control,
				// disables this collider and after 0.2 s widens the camera through setRotation.
				if(!StaticVariables_m.mbUserControl )
				{
					StaticVariables_m.mGameState =eGamestate.Gameplay;
		    		GameManager_m._goPlayer.GetComponent<Rigidbody>().isKinematic=true;
		    		StaticVariables_m.mbUserControl=true;
		    	 	UI_Manager_m.Instance.ActiveUIButton();
					gameObject.GetComponent<BoxCollider>().enabled=false;
		    		Invoke("setRotation",0.2f);
		    		if(GameManager_m.Instance.mtTaptoplay.text !=" ")
		    		GameManager_m.Instance. mtTaptoplay.text=" ";
				}	
		    }
			
			else if(gameObject.tag =="End")
			{
				print("game End");
				if(SmoothFollowCs.Instance)
				{
				SmoothFollowCs.Instance.CameraView(0,1.2f,-4);
				}
		    	GameManager.instance.ShowLevelCompletePage();
		    	UI_Manager_m.Instance.ShowLevelWin();
		    }

		   else if(gameObject.tag =="Levelwin")
			{
				if(SmoothFollowCs.Instance)
		    	SmoothFollowCs.Instance.CameraView(0,1.2f,-4);
		    }
			else if(gameObject.tag =="Levelfail")
			{
				GameManager_m._goPlayer.GetComponent<Rigidbody>().isKinematic=true;
				GameManager.instance.ShowResumePage();
		    }
			else if(gameObject.tag =="fade")
			{
		    	gameObject.GetComponent<BoxCollider>().enabled=false;
			}
			else if(gameObject.tag =="ZoomOut")
			{
				if(SmoothFollowCs.Instance)
		    	SmoothFollowCs.Instance.CameraView(8,1,2);
			}
			else if(gameObject.tag =="ZoomIn")
			{
				if(SmoothFollowCs.Instance)
		    	SmoothFollowCs.Instance.CameraView(4,1,-1);
			}
			else if(gameObject.tag =="CheckPoint")
			{
					// Saves the bike's local position, coin count and time left. The collider is then
					// disabled, so each checkpoint saves only once.
					StaticVariables_m._mvResumepos=Bike_Manager_m.instance._myBikes.transform.localPosition;
					gameObject.GetComponent<BoxCollider>().enabled=false;
					StaticVariables_m.ResumeCoin=StaticVariables_m.CoinCount;
					StaticVariables_m.mfResumetime=GameManager_m.Instance.mfGameTime;
					SoundController.instance.PlayClip(SoundController.instance.SavePoint);

					print(StaticVariables_m.ResumeCoin +"StaticVariables_m.ResumeCoin");
					print(StaticVariables_m._mvResumepos+"StaticVariables_m._mvResumepos");
			}
		}
	}
	void Fadein()
	{
	    // Valueto receives 0 to 255 and stores it divided by 255; for example 127.5 becomes an
	    // alpha of 0.5.
	    iTween.ValueTo(this.gameObject,iTween.Hash("from",0,"to",255,"time",0.5f,"easetype",iTween.EaseType.linear,"onupdate","Valueto","oncomplete",
		"FadeOut","oncompletetarget",this.gameObject));
	}
	void FadeOut()
	{
		// Fades back to 0 after a 1.7 s hold, so a full Fadein cycle lasts 0.5 + 1.7 + 0.5 = 2.7
		// s.
		iTween.ValueTo(this.gameObject,iTween.Hash("from",255,"to",0,"time",0.5f,"delay",1.7f,"onupdate","Valueto"));
	}
	public void SkipFadein()
	{
		// Same as Fadein but 0.6 s long; GameManager_m.Skipintro calls it when the intro is
		// skipped.
		iTween.ValueTo(this.gameObject,iTween.Hash("from",0,"to",255,"time",0.6f,"easetype",iTween.EaseType.linear,"onupdate","Valueto","oncomplete",
		"FadeOut","oncompletetarget",this.gameObject));
	}
	void Valueto(float val)
	{
		GameManager_m.Instance._mfAlpha=val/255;
	}

	void setRotation()
	{
		if(SmoothFollowCs.Instance)
		{
		  	    SmoothFollowCs.Instance.CameraView(8,1,2);
		}
    }
}
