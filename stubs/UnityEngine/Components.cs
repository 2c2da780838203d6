// Stand-in for the Unity engine (not Unity itself): the built-in components that the game's scripts
// use, and the UI's Text and Slider. Nothing is drawn, played or simulated beyond what the scripts read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The enabled camera tagged "MainCamera".
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); } }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public float speed = 1f;
		internal AnimationClip clip;
	}

	public enum PlayMode { StopSameLayer, StopAll }

	// One clip plays at a time, for its length divided by its speed, in game time.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		float end;

		public AnimationState this[string name] { get { return states[name]; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { clip = clip };
		}

		public bool IsPlaying(string name) { return playing == name && Time.time < end; }

		public void Play(string name) { Play(name, PlayMode.StopSameLayer); }

		// The clip that is already playing goes on; any other replaces it.
		public void Play(string name, PlayMode mode)
		{
			if (IsPlaying(name))
				return;
			playing = name;
			end = Time.time + states[name].clip.length / states[name].speed;
		}

		internal override void Cloned()
		{
			states = states.ToDictionary(s => s.Key, s => new AnimationState { clip = s.Value.clip, speed = s.Value.speed });
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	public enum CollisionFlags { None = 0, CollidedBelow = 4 }

	// Moves its transform; the ground is y = 0.
	public class CharacterController : Component
	{
		public CollisionFlags Move(Vector3 motion)
		{
			var to = transform.position + motion;
			var grounded = to.y <= 0;
			if (grounded)
				to.y = 0;
			transform.position = to;
			return grounded ? CollisionFlags.CollidedBelow : CollisionFlags.None;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public struct RaycastHit { }

	public class GUISkin : Object { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class Slider : Behaviour
	{
		public float normalizedValue;
	}
}
