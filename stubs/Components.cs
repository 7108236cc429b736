// Stand-in for the Unity engine, which can't run here: the components the game's scripts use.
// No physics, rendering or sound: wheel rpm, velocity, collisions and triggers come from the host,
// and a sound played prints a line.
using System;

namespace UnityEngine {

	public class Rigidbody : Component {
		public Vector3 centerOfMass;
		public float mass = 1;
		public Vector3 velocity;
		public float drag;
	}

	public class Collider : Component {
	}

	public struct WheelFrictionCurve {
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;

		public override string ToString() { return "(extremum " + extremumValue + ", asymptote " + asymptoteValue + ")"; }
	}

	public class WheelCollider : Collider {
		public float steerAngle, motorTorque, brakeTorque, rpm, radius;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float pitch = 1;

		public void Play() { Console.WriteLine("sound from " + name); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Console.WriteLine("sound " + clip.name + " at " + position);
		}
	}

	public class Camera : Behaviour {
		public Rect pixelRect;
	}

	public class ParticleEmitter : Component {
		public float minSize, maxSize;
	}

	public class TextMesh : Component {
		public string text;
	}

	// Placed at transform.position in viewport units plus pixelInset in pixels, origin bottom-left.
	public class GUITexture : Behaviour {
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition) {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}

	public class GUIText : Behaviour {
		public string text;
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class GUISkin : Object {
	}

	public class GUIStyle {
	}

	// Rects in GUI pixels, origin top-left, mapped through matrix. Nothing is drawn.
	public static class GUI {
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		// Stand-in only: this frame's click in GUI pixels, set by the host.
		public static Vector2? click;

		public static void Box(Rect position, string text, GUIStyle style) { }

		public static bool Button(Rect position, string text, GUIStyle style) {
			if (click == null) return false;
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(position.x + position.width, position.y + position.height, 0));
			return new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(b.x - a.x), Math.Abs(b.y - a.y)).Contains(click.Value);
		}
	}
}
