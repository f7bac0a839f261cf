/*
 * Holds game-wide state shared by the scripts as static fields: key and name strings, the game,
 * menu and camera states, the drive and brake inputs, coin, level and bike counts, and the
 * checkpoint data used for resuming.
 */
using UnityEngine;

public static class StaticVariables_m
{
    public static string strUnlockedLevelsNo = " UnlockedLevels";
	public static string strCoinCount = "CoinCount";
	public static string UnlockedBikeDetails = " UnlockedBikes";
	public static string SoundStatus = "Sound";
	public static string _sSceneToLoad = "MenuScene";
    public static  string PermanentResume="PermanentResume";
    /// <summary>
    /// ResumeCoin, mfResumetime and _mvResumepos are written together when a checkpoint is passed
    /// and read back by GameManager_m on resume.
    /// </summary>
    public static int ResumeCoin = 0;
    public static float GameTime = 0;
    public static float mfResumetime = 0;

    public static eGamestate mGameState = eGamestate.None;
    public static eMenuState mMeneState = eMenuState.None;
    public static eCamaraState mCamaraState = eCamaraState.None;
    public static eMenuState mPreviousState = eMenuState.None;
    public static eGamestate mPreviousgameState = eGamestate.None;

    public static bool MbDrive = false;
	public static bool mbBrake = false;
    public static float AccelarationValue=0;
   /// <summary>
   /// BrakeValue starts at 1, the cap of the idle brake in MobileControl_m.
   /// </summary>
   public static float BrakeValue=1f;

	public static bool mbUserControl=false;
	public static bool mbIntro=false;
   
	public static int CoinCount = 0;
	public static int ZoobieCount = 0;

	public static int CurrentLevel = 1;
	public static int UnlockedLevels = 0;
	public static int TotalLevels = 14;

	public static int SelectedBike = 0;
	public static int UnlockedBike = 0;

	public static Vector3 _mvResumepos=Vector3.zero;
	public static Vector3 _mvResumerot=Vector3.zero;
}
