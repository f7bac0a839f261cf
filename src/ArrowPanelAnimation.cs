/*
 * Scrolls the texture of one material on this object's renderer over time, with indexValue
 * choosing the material. When front is set the vertical offset moves, reversed by backward;
 * otherwise the horizontal offset moves, reversed by ToLeft.
 */
using UnityEngine;

public class ArrowPanelAnimation : MonoBehaviour 
{
	public bool StartAnimation = true;
	public float offset;
	public float AnimationSpeed=1.0f;
	public bool ToLeft;
    public bool backward;
    public bool front;
    public int indexValue;

	void FixedUpdate () 
    {
		// The offset comes from total elapsed time and is not added up frame by frame: at speed
		// 0.5 and 4 seconds it is 2.
		offset =  Time.time * AnimationSpeed;
        if (front)
        {
            if (backward)
            {
                offset *=- 1;
            }
            GetComponent<Renderer>().materials[indexValue].mainTextureOffset = new Vector2 (GetComponent<Renderer>().materials[indexValue].mainTextureOffset.x, offset);
            if (offset >= 10 || offset <= -10)
            {
                offset = 0;
            }
        }
        else
        {
            if (ToLeft)
            {
                offset *= -1;
            }
            GetComponent<Renderer>().materials[indexValue].mainTextureOffset = new Vector2(offset, GetComponent<Renderer>().materials[indexValue].mainTextureOffset.y);
            if (offset >= 10 || offset <= -10)
            {
                offset = 0;
            }
            
        }
	}

}
