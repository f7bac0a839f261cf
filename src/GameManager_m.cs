/*
 * Runs the in-level session: the countdown timer, the coin display, freezing the bike through
 * Rigidbody.isKinematic, the tap-to-play intro skip and the restart from a checkpoint after a
 * failed level. Start registers Instance, then Initialize takes the bike from Bike_Manager_m and
 * the controlHub on "gameScenario" and calls ResettingGame. While the game state is Gameplay,
 * Update refreshes the coin text and, once the player has control, drives MobileControl_m and the
 * timer. Checkpoint data that GameWinStartConditions_m writes into StaticVariables_m is read back
 * when resuming.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager_m : MonoBehaviour 
{ 
	public static GameManager_m Instance;
	private GameObject ctrlHub;
   	private controlHub outsideControls;
	public static GameObject _goPlayer;
	[Header("coincollection")]
	public GameObject _coinParticle;
	[Header("Zoombie")]
	public GameObject _bullet;
	public GameObject _Gunpos;

	public Image _ImShadow;
	public float _mfAlpha ;
	public Vector3 mvSkipPos;
	public Vector3 mvMidpointPos;
	bool mbShadow;
	public Text mtTaptoplay;
	public Text mtGemsText;
	public Text mtTimeText;
	public float mfGameTime;
	public float ResumeTime;

	void Start()
	{
		mbShadow=false;
		Instance=this;
		Initialize();
		// Initialize has already run ResettingGame; unless the previous state was AddLevelFailed,
		// the timer and coin count are overwritten here with a fresh GameTime and zero.
		if(StaticVariables_m.mPreviousgameState !=eGamestate.AddLevelFailed)
		{
		mfGameTime=StaticVariables_m.GameTime;
		StaticVariables_m.CoinCount=0;
		}
		if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.InGame, 1, 0);
        }

        StaticVariables_m.mGameState = eGamestate.Gameplay;
	}

	void Update()
	{
	   if(StaticVariables_m.mGameState!=eGamestate.Gameplay)
	   return;
	   
	   GemsUpadetinText();

		if(StaticVariables_m.mbUserControl)
		 {
		   	MobileControl_m.Instance.AccelerationFunction();
			GetTmeUpDateText();
			mvMidpointPos = _goPlayer.transform.position;
		 }
	   if(Input.GetMouseButtonDown(0))
		 {	
		 }

	}

	public void PauseGame ()
	{
		_goPlayer.GetComponent<Rigidbody>().isKinematic=true;
	}

	public void ResumeGame ()
	{
		_goPlayer.GetComponent<Rigidbody>().isKinematic=false;
	}

	public void ResettingGame()
	{
		print( StaticVariables_m.mPreviousgameState+"   ");
		// fromresume selects a checkpoint restart: inputs are cleared, control is switched off,
		// then ResumeGameAfterLevelFailed moves the bike to the saved position and turns control
		// back on, and the saved time and coins are restored.
		if (MenuUI_canvas.fromresume)
		{
			print("calling add resume");
			outsideControls.rearBrakeOn=false;
			outsideControls.restartBike=false;
			outsideControls.fullRestartBike=false;
			outsideControls.reverse=false;
			StaticVariables_m.MbDrive=false;
			StaticVariables_m.mbBrake=false;
		_goPlayer.GetComponent<Rigidbody>().isKinematic=false;
		StaticVariables_m.mbUserControl=false;
		ResumeGameAfterLevelFailed();
		SmoothFollowCs.Instance.CameraView(4,1,-1);
		mtTaptoplay.text= " ";

		mfGameTime=StaticVariables_m.mfResumetime;
		StaticVariables_m.CoinCount=StaticVariables_m.ResumeCoin;
		mtGemsText.text=StaticVariables_m.CoinCount.ToString();
		}
        else
        {   
	        	print("Normal reset");	
			outsideControls.rearBrakeOn=false;
			outsideControls.restartBike=false;
			outsideControls.fullRestartBike=false;
			outsideControls.reverse=false;
			StaticVariables_m.MbDrive=false;
			StaticVariables_m.mbBrake=false;	
		_goPlayer.GetComponent<Rigidbody>().isKinematic=false;
		StaticVariables_m.mbUserControl=true;
		}
	}

	public void Initialize()
	{
		// _goPlayer is static, so GameWinStartConditions_m reaches the bike through the class; it
		// has to be set before ResettingGame touches its Rigidbody.
		_goPlayer=Bike_Manager_m.instance._myBikes;

		  ctrlHub=GameObject.Find("gameScenario");
		  outsideControls= ctrlHub.GetComponent<controlHub>();

		_Gunpos=_goPlayer;
		
		ResettingGame();
		_mfAlpha=0;
	
	}
	public void CoinCollectionEffect(Vector3 pos)
	{
	Instantiate(_coinParticle,pos,Quaternion.identity);
	}
	public void ShadowEffect()
	{
	   _ImShadow.color=new Color(_ImShadow.color.r,_ImShadow.color.g,_ImShadow.color.b,_mfAlpha);
	}
	public void Skipintro()
	{
		if(!StaticVariables_m.mbUserControl)
		{
			print("Game Start");
			// Freezes the bike for the one-second fade; Skip then moves it and unfreezes it.
			_goPlayer.GetComponent<Rigidbody>().isKinematic=true;
			mbShadow=true;
			GameWinStartConditions_m.Instance.SkipFadein();
			Invoke("Skip",1);

			mtTaptoplay.text= " ";
		}
	}
	void Skip()
	{
	    // The field itself is lowered, so repeated skips land 2, 4, 6 units behind the configured
	    // position along z.
	    mvSkipPos.z-=2f;
 	    _goPlayer.transform.position = mvSkipPos; 
        
	  _goPlayer.GetComponent<Rigidbody>().isKinematic=false;
	}

	public void GemsUpadetinText()
	{
		if(!mtGemsText)
		return;

		mtGemsText.text = string.Empty + StaticVariables_m.CoinCount ;
	}
	void GetTmeUpDateText()
	{
	    
		
		mfGameTime-= Time.deltaTime;
    	// On reaching zero the time is clamped, the bike frozen and the failed UI shown.
    	if (mfGameTime<=0) 
	    	{   
			        mfGameTime=0;  
			    	_goPlayer.GetComponent<Rigidbody>().isKinematic= true;
				 	UI_Manager_m.Instance.AddShowLevelFailed();			        
			  }
       
			   // Example: 125.7 seconds gives 2 minutes and 5 seconds, shown as "02 : 05".
			   int minutes = Mathf.FloorToInt(mfGameTime / 60f);
			   int seconds = Mathf.FloorToInt(mfGameTime % 60f);

			   mtTimeText.text = string.Empty + minutes.ToString("00") +" : "+seconds.ToString("00");
	}

	public void ResumeGameAfterLevelFailed()
	{
		print(" calling resetting Game");
		
		UI_Manager_m.Instance.ShowIngameUI();
		print(StaticVariables_m._mvResumepos+"StaticVariables_m._mvResumepos");
		// Uses localPosition, matching the local position the checkpoint saved.
		_goPlayer.transform.localPosition=StaticVariables_m._mvResumepos; 
		_goPlayer.GetComponent<Rigidbody>().isKinematic=false;
		StaticVariables_m.mbUserControl=true;
		UI_Manager_m.Instance.ActiveUIButton();
	

	}
}
