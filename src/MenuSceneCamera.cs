/*
 * Drives the menu intro. Start fades a black overlay out, and IntroductionCamera moves the camera
 * to _goPos1 over 5 s while the gate rises and the camera rolls to z 0. iTween's oncomplete then
 * calls rotation by name, which moves and turns the camera to _goPos2 over 2 s and finally calls
 * LoadMenu to show the menu. Fixedpos jumps straight to that final pose.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuSceneCamera : MonoBehaviour
{
	public  static MenuSceneCamera instance;
	public GameObject _goPos1, _goPos2;
	public GameObject _goGate;
	public Image _ImShadow;
	float _mfAlpha = 1;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		FadeOut ();
	}

	void Update()
	{
		// The overlay stays black until the fade starts and ends fully transparent.
		if (_ImShadow)
			_ImShadow.color = new Color (_ImShadow.color.r, _ImShadow.color.g, _ImShadow.color.b, _mfAlpha);
	}

	public void IntroductionCamera()
	{
		// The completion handlers are found by their method names, so renaming rotation or
		// LoadMenu breaks the chain.
		iTween.MoveTo (gameObject, iTween.Hash ("position", _goPos1.transform.position, "time", 5, "easetype", iTween.EaseType.linear, "islocal",true,"oncomplete","rotation","oncompletetarget",gameObject));
		iTween.MoveTo (_goGate, iTween.Hash ("y",1, "time", 1,"delay",2.2f, "easetype", iTween.EaseType.easeInOutSine, "islocal",true));
		iTween.RotateTo (gameObject, iTween.Hash ("z", 0, "time", 1,"delay",0.2f, "easetype", iTween.EaseType.easeInOutSine));
	
	}
		
	void rotation()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", _goPos2.transform.position,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", _goPos2.transform.eulerAngles, "time", 2, "easetype", iTween.EaseType.easeInOutSine,"oncomplete","LoadMenu","oncompletetarget",gameObject));
	}

	void LoadMenu()
	{
		MenuUI_canvas.Instance.ShowMenuScreen ();
	}

	public void Fixedpos()
	{
		gameObject.transform.position = _goPos2.transform.position;
		gameObject.transform.eulerAngles = _goPos2.transform.eulerAngles;
	}

	void FadeOut()
	{
		// Tweens from 255 down to 0 over 1.5 s after a 1.7 s delay. Valueto divides by 255, so
		// alpha goes from 1 to 0; a value of 127.5 gives 0.5.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 255, "to", 0, "time", 1.5f,"delay",1.7f, "onupdate", "Valueto"));
	}

	void Valueto(float val)
	{
		_mfAlpha = val / 255;
	}

}
