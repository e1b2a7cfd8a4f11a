// Stand-in for Unity 4's engine (UnityEngine): value types, assets and plain components, with only
// the members that the game, the example and the tests call.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { float m = magnitude; return m > 0 ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		// Equal when less than 1e-5 apart, as in the engine.
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 left = target - current;
			float distance = left.magnitude;
			return distance <= maxDistanceDelta ? target : current + left / distance * maxDistanceDelta;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// The struct holds no values, so identity is empty, unlike Unity's (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	// Translation and scale only; the rotation is not kept.
	public struct Matrix4x4
	{
		internal Vector3 translation, scale;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Matrix4x4 m = new Matrix4x4();
			m.translation = pos;
			m.scale = s;
			return m;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public enum KeyCode { Escape }

	public enum PlayMode { StopAll }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class GUIStyle {}
	public class Texture : Object {}
	public class AudioClip : Object {}
	public class AnimationClip : Object {}
	public class Collider : Component {}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			EngineHost.Log("sound: " + clip.name);
		}

		/// <summary>
		/// Does nothing here; PlayOneShot only logs, so no sound is playing to stop.
		/// </summary>
		public void Stop() {}
	}

	// Play and CrossFade make the clip the playing one.
	public class Animation : Behaviour
	{
		internal string playing;

		public void Play(string animation)
		{
			playing = animation;
		}

		public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopAll)
		{
			playing = animation;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	// Moves its object straight toward destination by speed x deltaTime each frame, stopping exactly on it.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		/// <summary>
		/// Only stored: unlike Unity, it never shifts the object, and autoBraking and autoRepath
		/// below change nothing either.
		/// </summary>
		public float baseOffset;
		public bool autoBraking = true;
		public bool autoRepath = true;
		Vector3 target;
		bool hasPath, stopped;

		public Vector3 destination { get { return target; } set { target = value; hasPath = true; } }
		public float remainingDistance { get { return hasPath ? (target - transform.position).magnitude : 0; } }

		public void Stop(bool stopUpdates)
		{
			stopped = true;
		}

		void Update()
		{
			if (hasPath && !stopped)
				transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		}
	}
}
