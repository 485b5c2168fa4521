// Stand-in for the Unity engine (not the engine itself): the built-in components the game's
// scripts use. Nothing is rendered and no sound is heard; an AudioSource logs what it plays.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Keeps the parameters the scripts set; Rebind puts it back to its first state.</summary>
	public sealed class Animator : Behaviour
	{
		private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetInteger(string name, int value)
		{
			parameters[name] = value;
		}

		public void Rebind()
		{
			parameters.Clear();
		}
	}

	public sealed class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
	}

	public sealed class Camera : Behaviour
	{
		/// <summary>The camera on the object tagged MainCamera.</summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			if (!mute && isPlaying)
			{
				Debug.Log("sound: " + clip.name + (loop ? " (loop)" : string.Empty));
			}
		}

		public void Stop()
		{
			if (!mute && isPlaying)
			{
				Debug.Log("sound stopped: " + clip.name);
			}
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			if (!mute && oneShot != null)
			{
				Debug.Log("sound: " + oneShot.name);
			}
		}
	}

	public class Collider2D : Behaviour
	{
	}
}
