/*
 * Scrolls the main texture of the shared material along x or y in step with elapsed time.
 */
using UnityEngine;

public class RotateTexture : MonoBehaviour {
	public bool xAxis;
	public bool yAxis;
	
	private Material _mat;
	
	public float offset = 0f;
	
	public float scrollSpeed;
	
	void  Start (){
		// sharedMaterial is the asset used by every renderer holding it, so all of them scroll
		// together.
		_mat = GetComponent<Renderer>().sharedMaterial;
	}
	
	void  Update ()
	{
		offset=Time.time*scrollSpeed;
		if (xAxis)
			_mat.mainTextureOffset=new Vector2(offset,0);
		// When both axes are set, this later assignment wins and only y scrolls.
		if (yAxis)
			_mat.mainTextureOffset=new Vector2(0,offset);	
	}

}
