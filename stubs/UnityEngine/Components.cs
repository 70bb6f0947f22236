// Stand-in for the Unity engine: plain components and assets that keep what the scripts set and play.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RigidbodyInterpolation { None, Interpolate }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public Vector3 centerOfMass;
		public RigidbodyInterpolation interpolation;
	}

	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque, rpm;
	}

	public struct WheelHit { }

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool loop, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		/// <summary>The clips handed to PlayOneShot, in order.</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		/// <summary>
		/// The delay is ignored and isPlaying turns true at once, where Unity starts the clip only
		/// after delay seconds.
		/// </summary>
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public class AudioListener : Behaviour { }

	public class AnimationState
	{
		/// <summary>Seconds; the host sets it for a clip, 1 unless it does.</summary>
		public float length = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>The clip last played or faded to; "default" for Play().</summary>
		public string lastPlayed;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// An unknown name creates a state of length 1 here, where Unity's indexer returns
				// null for a clip the component lacks.
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}

		public void Play() { lastPlayed = "default"; }
		public void Play(string animation) { lastPlayed = animation; }
		public void CrossFade(string animation) { lastPlayed = animation; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Collision
	{
		public Collider collider;

		public Collision(Collider collider) { this.collider = collider; }
	}

	public class ControllerColliderHit
	{
		public Collider collider;

		public ControllerColliderHit(Collider collider) { this.collider = collider; }
	}
}
