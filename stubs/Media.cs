// Engine stand-in (not the engine): animation, sound, cameras, renderers, GUI textures and the
// blank art assets, written from how src/ calls them. No art: each clip is a blank 1 s placeholder.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUISkin : Object
	{
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4
	}

	public class AnimationState
	{
		public float time;
		public float length = 1;
		public float speed = 1;
		public WrapMode wrapMode = WrapMode.Once;
		internal bool running;
	}

	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private AnimationState playing;

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();

		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s != playing || !s.running) s.time = 0;
			playing = s;
			s.running = true;
			return true;
		}

		public void CrossFade(string animation) => Play(animation);

		public bool IsPlaying(string name) => playing == this[name] && playing.running;

		// A Once state stops at its length; Loop and PingPong go on.
		internal void Run(float dt)
		{
			if (playing == null || !playing.running) return;
			playing.time += dt * playing.speed;
			if (playing.wrapMode == WrapMode.Once && playing.time >= playing.length) playing.running = false;
		}

		internal override Component Clone()
		{
			Animation a = (Animation)base.Clone();
			a.states = new Dictionary<string, AnimationState>();
			a.playing = null;
			return a;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;
		private bool playing;
		private double started;

		public void Play() { playing = true; started = Engine.now; }
		public void Stop() => playing = false;
		public void Pause() => playing = false;
		public bool isPlaying => playing && clip != null && (loop || Engine.now < started + clip.length);
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Material
	{
		private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 o) ? o : Vector2.zero;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>True on a live, enabled texture whose inset, moved by its position times the screen, holds the point.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			Rect r = pixelInset;
			r.x += transform.position.x * Screen.width;
			r.y += transform.position.y * Screen.height;
			return enabled && Engine.Live(gameObject) && r.Contains(new Vector2(screenPosition.x, screenPosition.y));
		}
	}
}
