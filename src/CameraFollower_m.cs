/*
 * Moves the camera between preset viewpoints and keeps it following the object named DevilsBike.
 * Start collects the "Side"-tagged children of _goCameraPOS into _LiCampos, and one second later
 * SetIntroCameraView picks entry 2 and records the follow offsets. CameraViewChange tweens the
 * camera to another entry, and SetingupCamerarFollow then records the camera and anchor offsets
 * again, which LateUpdate adds to the player's position each frame.
 */
using UnityEngine;
using System.Collections.Generic;
public class CameraFollower_m : MonoBehaviour
{

	public static CameraFollower_m Instance;
	public GameObject _goPlayer;
	public Transform _Target;
	public GameObject _goCameraPOS;
	public List<GameObject> _LiCampos=new List<GameObject>();
	private Vector3 CamOffset;
	private Vector3 cameraposOffset;
	public bool mbStartFollow;
	private bool mbViewMoving;
	public GameObject Obj;
	void Awake ()
	{
		
	}

	void Start ()
	{
		mbStartFollow = false;
		Instance=this;
		_goPlayer=GameObject.Find("DevilsBike");

	_LiCampos.Clear();
	
	// Child order decides the indices: start is entry 2, side 0, back 1 and zoom 3, so the anchor
	// needs at least four Side-tagged children.
	CamerapositionFind();
	Invoke("SetIntroCameraView",1);
	}
	void LateUpdate()
	{
		if(Obj==null)
		    return;
        if(Obj.tag == "Side")
		{
			if(mbStartFollow && !mbViewMoving)
			{
				transform.position=_goPlayer.transform.position+CamOffset;	
				this.gameObject.transform.LookAt(_Target.transform.position+new Vector3(0,0,1));
    		}
			else
			{
				this.gameObject.transform.LookAt(_goPlayer.transform);
			}

		}

		// Keeps the anchor that carries the viewpoints at a fixed offset from the player, so the
		// stored viewpoints travel with the bike.
		if(_goPlayer!=null&&mbStartFollow)
					_goCameraPOS.transform.position=_goPlayer.transform.position+cameraposOffset;
	}
#region Camera Activities 
	public void CameraViewChange(string msString)
	{ 
		msString=msString.ToLower();
		switch (msString) 
		{
			case "start":
				Obj=_LiCampos[2]; ;
			break;
			case "side":
				Obj=_LiCampos[0];;
			break;
			case "back":
				Obj=_LiCampos[1];; 
			break;
			case "zoom":
				Obj=_LiCampos[3];;
			break;
		}
    // One-second move, which LateUpdate leaves to the tween. SetingupCamerarFollow runs when it
    // completes and re-captures the offsets from wherever the camera ended.
    mbViewMoving=true;
    iTween.MoveTo(this.gameObject,iTween.Hash("position",Obj.transform.position,"time",1,"easetype",iTween.EaseType.easeInOutSine,"oncompletetarget",this.gameObject,"oncomplete","SetingupCamerarFollow"));	}

	void CamerapositionFind()
	{
		foreach(Transform ChildPos in _goCameraPOS.transform)
		{
			if( ChildPos.tag == "Side")
			{
				_LiCampos.Add(ChildPos.gameObject); 
			}
		}

	}	
	void SetingupCamerarFollow()
	{
	mbStartFollow=true;
	mbViewMoving=false;
	// Both offsets are measured from Obj and the anchor, not from the camera, so on the intro
	// call, where no tween ran, the next LateUpdate puts the camera onto viewpoint 2.
	CamOffset= Obj.gameObject.transform.position- _goPlayer.transform.position;
	cameraposOffset=_goCameraPOS.transform.position-_goPlayer.transform.position;
	}
	void SetIntroCameraView()
	{
			Obj=_LiCampos[2];
		    SetingupCamerarFollow();

	}
#endregion
}
