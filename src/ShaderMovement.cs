/*
 * Scrolls this renderer's texture over time along one axis, with y taking precedence over x.
 */
using UnityEngine;

public class ShaderMovement : MonoBehaviour
{
		public bool Xaxis, Yaxis;
		public float scrollSpeed = 0.5f;
		
		void Update () {
				float offset = Time.time * scrollSpeed;
				if (Yaxis) {
						// Renderer.material gives this object its own material instance, so other
						// objects are unaffected.
						GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (0, offset);
				} else if (Xaxis) {
						GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (offset, 0);
				}
		}		
}
