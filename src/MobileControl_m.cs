/*
 * Turns the on-screen accelerator and brake buttons into throttle and brake values on the shared
 * controlHub. Each button instance, chosen by its tag, only sets the MbDrive or mbBrake flag on
 * press and release. AccelerationFunction turns those flags into the ramped AccelarationValue and
 * BrakeValue in StaticVariables_m and writes them to Vertical and BrakePower. It runs from this
 * component's Update unless a GameManager end or pause flag is set, and GameManager_m also calls
 * it through Instance.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class MobileControl_m : MonoBehaviour,IPointerUpHandler,IPointerDownHandler
{

	public static MobileControl_m Instance;
	public GameObject ctrlHub;
	public controlHub outsideControls;
	void Start()
	{
      	Instance=this;

		ctrlHub=GameObject.Find("gameScenario");
		outsideControls= ctrlHub.GetComponent<controlHub>();
	    outsideControls.Vertical=0.05f;
	    StaticVariables_m.mGameState = eGamestate.Gameplay;
	}
	public void OnPointerDown(PointerEventData ped)
	{
		if(gameObject.tag == "Accelerator")     
		StaticVariables_m.MbDrive=true;
		if(gameObject.tag == "Brake")     
		StaticVariables_m.mbBrake=true;
	}

	public void OnPointerUp(PointerEventData ped)
	{
		if(gameObject.tag == "Accelerator")     
		StaticVariables_m.MbDrive=false;

		if(gameObject.tag == "Brake")     
		StaticVariables_m.mbBrake=false;
	}

	public void AccelerationFunction()
	{
		
		Debug.Log(StaticVariables_m.MbDrive + "====:Name"+StaticVariables_m.mGameState);
		if(StaticVariables_m.MbDrive)
   {
       
       StaticVariables_m.BrakeValue = 0;
          outsideControls.rearBrakeOn = false;
       // Throttle rises 0.5 per second up to a cap of 1, so from zero it takes about 2 s to reach
       // full.
       if(StaticVariables_m.AccelarationValue <1)
       StaticVariables_m.AccelarationValue += 0.5f * Time.deltaTime;
       else
       StaticVariables_m.AccelarationValue =1;
      
   }
   else if(!StaticVariables_m.mbBrake)
   {

       // With neither button held, the brake creeps up 0.1 per second to 1 and the throttle idles
       // at 0.01.
       if(StaticVariables_m.BrakeValue <1)
       StaticVariables_m.BrakeValue += 0.1f * Time.deltaTime;
        else
       StaticVariables_m.BrakeValue =1;
       outsideControls.rearBrakeOn = true;
       StaticVariables_m.AccelarationValue = 0.01f;
   }
    if(StaticVariables_m.mbBrake)
   {
       outsideControls.rearBrakeOn = true;
       
       // A held brake ramps 100 per second to 40, reaching the cap in 0.4 s, and the throttle
       // drops to 0.
       if(StaticVariables_m.BrakeValue <40)
       StaticVariables_m.BrakeValue += 100 * Time.deltaTime;
       else
       StaticVariables_m.BrakeValue = 40;
      
       StaticVariables_m.AccelarationValue = 0;
       outsideControls.BrakePower=StaticVariables_m.BrakeValue;
   }
   else
   {
      outsideControls.Vertical = StaticVariables_m.AccelarationValue;
   }
   // These final writes run in every branch and override the Vertical set just above.
   outsideControls.BrakePower=StaticVariables_m.BrakeValue;
   outsideControls.Vertical = StaticVariables_m.AccelarationValue;
	}

void SetAccelerationAfterRelase()
{
	if(!outsideControls.rearBrakeOn)
	return;

	outsideControls.rearBrakeOn=false;
}

	void Update()
	{
		if(GameManager.isTimeUp || GameManager.isGamepause || GameManager.isLevelFail || GameManager.isLevelComplete)
		{
			return;
		}
		AccelerationFunction();
	}
}
