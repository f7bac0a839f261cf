using UnityEngine;
public class SmoothFollowCs : MonoBehaviour
{
        // The target we are following
	public static SmoothFollowCs Instance;
        public Transform Target;

        // The distance in the x-z plane to the Target.
        public float mfDistance;
        // the height we want the camera to be above the Target
        public float mfHeight;
        public float mfDamping;
        public float mfRotationDamping;
        public float mfXpos;
        public bool mbSmoothRotaiton;
        public bool mbFollowBehind;
        private  Quaternion mqWantedRotation;
        private Vector3 mvWantedpostion = Vector3.zero;

 
  
        private float Xnew;
        private float Ynew;
        private float Znew;
        public float mfLerpSmooth;

        void Awake()
        {
            Instance = this;
        }	
	void Start ()
	{
		GetTarget();
		// CameraView only stores values. ApplyCameraView copies them at the end of Update, so a call
		// changes the offset from the next frame on.
		CameraView(4,1,-1);
	}

	void GetTarget()
	{
	if (Bike_Manager_m.instance._myBikes != null) 
		{
			Target = Bike_Manager_m.instance._myBikes.gameObject.transform;

	    }
	}
        void Update()
       {
         if (Target == null)
                return;
                
                  if (mbFollowBehind) 
                {
                    // In follow-behind mode mfXpos is ignored and the offset is straight back and
                    // up in the target's local space, whatever the sign of the view's z.
                    mvWantedpostion = Target.TransformPoint(0, mfHeight, -Mathf.Abs(mfDistance));
                }
                else 
               {
	                // The offset is in target-local space. CameraView(4,1,-1) places the camera 4
	                // right, 1 up and 1 behind the target.
	                mvWantedpostion = Target.TransformPoint(mfXpos, mfHeight, mfDistance);
	            }
	    	// Moves a fraction deltaTime*mfDamping of the remaining gap each frame. For example,
	    	// damping 5 at 60 fps closes about 8% per frame. Lerp clamps factors above 1, so large
	    	// damping snaps. The extra 0.5 raises the camera.
	    	transform.position = Vector3.Lerp(transform.position, mvWantedpostion+new Vector3(0,0.5f,0),Time.deltaTime * mfDamping);

                    if (mbSmoothRotaiton) 
                    {
	                    mqWantedRotation = Quaternion.LookRotation(Target.position - transform.position);
	                    transform.rotation = Quaternion.Slerp(transform.rotation, mqWantedRotation, Time.deltaTime * mfRotationDamping);
                    }
                    else
                   {
	                    // Looks at a point one unit above the target's pivot.
	                    transform.LookAt(Target.transform.position + new Vector3(0, 1, 0));
	                }
	       ApplyCameraView();
		}

		public void CameraView(float xpos,float ypos,float zpos)
		{
			Xnew=xpos;
			Ynew=ypos;
			Znew=zpos;
		}
		
		/// <summary>
		/// Copies the pending values with no interpolation. The smoothing comes only from the
		/// position lerp.
		/// </summary>
		void ApplyCameraView()
		{
			mfXpos=Xnew;
			mfHeight=Ynew;
			mfDistance= Znew; 
    	
		}
}
