// Stand-in for the Unity engine's GUI, physics, sound, animation, particle and camera parts. They
// keep what the scripts set and drew, so a host can read it back; nothing is simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public static GUIStyle none = new GUIStyle { name = "none" };
		public string name;
		public RectOffset padding;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public Font font;
	}

	public static class GUI
	{
		/// <summary>What OnGUI (and OnDrawGizmos) drew in the last frame, GUI rects counting y from the top.</summary>
		public static readonly List<string> drawn = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add($"Label \"{text}\" {position}"); }
		public static void Box(Rect position, Texture image, GUIStyle style) { drawn.Add($"Box {(image ? image.name : "none")} {position}"); }

		public static bool Button(Rect position, object content, GUIStyle style)
		{
			drawn.Add($"Button {(content is Texture ? content : style.name)} {position}");
			return Input.down && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { GUI.drawn.Add($"Gizmo line {color} {from} {to}"); }
	}

	public class GUITexture : Component
	{
		public Texture texture;
		public Rect pixelInset;

		// Position is a fraction of the screen, y from the bottom as for Input.
		public Rect GetScreenRect()
		{
			var p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true, isKinematic;
		public Vector3 force, torque;

		/// <summary>
		/// Forces and torques only add up in these fields; unlike Unity's physics, nothing moves
		/// the body.
		/// </summary>
		public void AddForce(Vector3 force) { this.force += force; }
		public void AddTorque(Vector3 torque) { this.torque += torque; }
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			AddForce(force);
			AddTorque(Vector3.Cross(position - transform.position, force));
		}
	}

	public class Collider : Component
	{
		public Rigidbody attachedRigidbody { get { return rigidbody; } }
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Collider thisCollider, otherCollider;
	}

	public class AudioClip : Object
	{
		public float length = 1;
		public bool isReadyToPlay = true;
	}

	public class AudioSource : Component
	{
		public string clipPlayed;
		public int plays;
		float until;

		public bool isPlaying { get { return Time.time < until; } }
		public void PlayOneShot(AudioClip clip)
		{
			clipPlayed = clip.name;
			plays++;
			until = Time.time + clip.length;
		}
	}

	public class Animation : Component
	{
		public string clipPlayed;
		public int plays;

		public void Play(string animation)
		{
			clipPlayed = animation;
			plays++;
		}
	}

	public class ParticleEmitter : Component
	{
		public float minEmission, maxEmission, emitterVelocityScale;
		public bool emit;
	}

	public class Camera : Component
	{
		public static Camera main
		{
			// The first active camera is returned whatever its tag, where Unity takes the camera
			// tagged MainCamera.
			get { return Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); }
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public override string ToString() { return color.ToString(); }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}
}
