// Stand-in for the Unity engine's built-in components and assets: camera, physics, rendering,
// audio (it prints what it plays or stops), animation and particles. Nothing is drawn or heard.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float aspect = 16f / 9f;
		public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; } }
	}

	public class Collider : Behaviour { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	/// <summary>A named asset.</summary>
	public class Asset : Object
	{
		public Asset(string name) { this.name = name; }
	}

	public class Material : Asset { public Material(string name) : base(name) { } }
	public class Texture : Asset { public Texture(string name) : base(name) { } }
	public class Texture2D : Texture { public Texture2D(string name) : base(name) { } }
	public class AudioClip : Asset { public AudioClip(string name) : base(name) { } }

	public class Renderer : Component
	{
		public Material material;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		static string Name(AudioClip c) { return c ? c.name : "(no clip)"; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("[audio] play " + Name(clip));
		}

		public void Stop()
		{
			if (isPlaying) Console.WriteLine("[audio] stop " + Name(clip));
			isPlaying = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("[audio] play " + Name(clip) + " at " + position); }
	}

	public class Animation : Behaviour
	{
		string playing = "";

		public void CrossFade(string animation) { playing = animation; }
		public bool IsPlaying(string animation) { return playing == animation; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditModeAttribute : Attribute { }
}
