// Plain stand-in of the Unity 4 engine (UnityEngine): the built-in components the scripts use. Nothing is
// rendered or heard and no physics is simulated: components keep the state the scripts and the host give them.
// Only the host uses: the AudioClip(name, length) and Collision(transform) constructors, AudioSource.oneShots,
// Rigidbody.forces, the WheelCollider.rpm setter and WheelCollider.groundHit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The first active camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				GameObject found = GameObject.scene.Find(o => o.activeInHierarchy && o.tag == "MainCamera" && o.GetComponent(typeof(Camera)) != null);
				return found == null ? null : (Camera)found.GetComponent(typeof(Camera));
			}
		}
	}

	// Prints its text, with the object's name, whenever the text changes.
	public class GUIText : Behaviour
	{
		string shown = string.Empty;

		public string text
		{
			get { return shown; }
			set
			{
				if (value != shown)
					Console.WriteLine(gameObject.name + ": " + value);
				shown = value;
			}
		}
	}

	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		public bool isPlaying { get; private set; }
		public bool mute;
		public float pitch = 1;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public class Rigidbody : Component
	{
		public readonly List<(Vector3 force, Vector3 position)> forces = new List<(Vector3, Vector3)>();
		public Vector3 velocity;

		public void AddForceAtPosition(Vector3 force, Vector3 position) { forces.Add((force, position)); }
	}

	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		public WheelHit? groundHit;
		public float rpm { get; set; }
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };

		// True, with the contact, while the wheel touches the ground.
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = groundHit ?? default(WheelHit);
			return groundHit.HasValue;
		}
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class Collision
	{
		public readonly Transform transform;

		public Collision(Transform transform) { this.transform = transform; }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}
}
