// Stand-in for Unity's physics, animation and audio components and small engine types. Nothing is
// simulated beyond what Host does: no gravity, no collisions, no animation, no sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>Radians a second about world axes.</summary>
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size;
	}

	public class CharacterJoint : Component
	{
		public Rigidbody connectedBody;
	}

	/// <summary>What the host sends with OnCollisionEnter.</summary>
	public class Collision
	{
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;

		public Collision(GameObject other) => gameObject = other;
	}

	/// <summary>Nothing plays; the triggers set are kept for the host.</summary>
	public class Animator : Behaviour
	{
		public List<string> triggers = new List<string>();
		public bool stopped;

		public void SetTrigger(string name) => triggers.Add(name);
		public void Stop() => stopped = true;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	/// <summary>Blank art.</summary>
	public class Sprite : Object
	{
	}

	public class WaitForEndOfFrame
	{
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum KeyCode { None, Escape, LeftArrow, RightArrow }

	public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

	public enum SystemLanguage { English, Polish, German, Russian, Korean, Japanese, Spanish, French, Italian }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}
