// Stand-in for Unity's built-in components the scripts touch: physics bodies and colliders (no
// simulation), renderers and materials, lights, cameras, audio, animation, particles, and UnityEngine.UI.
namespace UnityEngine
{
	public class Rigidbody : Component { public bool isKinematic; }
	public class Collider : Component { public bool enabled = true; public bool isTrigger; }
	public class BoxCollider : Collider { }
	public class WheelCollider : Collider { public float motorTorque; }

	public sealed class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
	}

	public class Texture : Object { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats;
		/// <summary>
		/// material and sharedMaterial return the same object here, while Unity's material gives
		/// the renderer its own copy on first use, so a change made through material here also
		/// changes the shared material.
		/// </summary>
		public Material sharedMaterial { get => materials[0]; set => materials[0] = value; }
		public Material material { get => materials[0]; set => materials[0] = value; }
		public Material[] materials { get => mats ??= new[] { new Material() }; set => mats = value; }
	}
	public class MeshRenderer : Renderer { }

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (var go in Host.SceneObjects())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c) return c;
				return null;
			}
		}
		/// <summary>
		/// The screen point is ignored: the ray always starts at the camera and points along its
		/// forward axis, while Unity aims the ray through the given pixel.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public int playCount;
		public void Play() { isPlaying = true; playCount++; }
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		public string playing;
		public void CrossFade(string animation, float fadeLength) => playing = animation;
	}

	/// <summary>Alive for its duration after it is created.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		float startTime;
		internal override void Attached() => startTime = Time.time;
		public bool IsAlive(bool withChildren) => Time.time - startTime < duration;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }

	public class Image : Behaviour
	{
		public float fillAmount = 1;
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Scrollbar : Behaviour { public float value; }
}
