// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), which cannot run here: the
// built-in components this game's scripts use. Nothing is drawn or heard: sound and animation
// only record what they were told to play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	/// <summary>An axis-aligned box round its object's position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 Min => transform.position + center - size / 2f;
		internal Vector3 Max => transform.position + center + size / 2f;

		internal bool Contains(Vector3 p) =>
			p.x > Min.x && p.x < Max.x && p.y > Min.y && p.y < Max.y && p.z > Min.z && p.z < Max.z;

		internal bool Overlaps(BoxCollider o) =>
			Min.x < o.Max.x && o.Min.x < Max.x && Min.y < o.Max.y && o.Min.y < Max.y && Min.z < o.Max.z && o.Min.z < Max.z;

		/// <summary>The distance along the ray to the box's surface, or -1 where it misses.</summary>
		internal float Intersect(Ray ray)
		{
			double near = 0, far = double.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { Min.x, Min.y, Min.z }, hi = { Max.x, Max.y, Max.z };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return -1f;
					continue;
				}
				double t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? (float)near : -1f;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Material : Object
	{
		public Material(string name) => this.name = name;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class ParticleSystem : Component
	{
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main =>
			EngineLoop.Live().Find(o => o.tag == "MainCamera" && o.GetComponent<Camera>() is Camera c && c.enabled)?.GetComponent<Camera>();

		/// <summary>Screen x and y are world x and y; the ray runs along +z from far behind the scene.</summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, -100000f), Vector3.forward);
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name) => this.name = name;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		[NonSerialized] public AudioClip lastPlayed;
		[NonSerialized] public int playCount;
		[NonSerialized] double playedAt = double.NegativeInfinity;

		/// <summary>From Play until the clip's length has passed in game time.</summary>
		public bool isPlaying => clip && EngineLoop.now < playedAt + clip.length;

		public void Play()
		{
			playedAt = EngineLoop.now;
			Played(clip);
		}
		public void PlayOneShot(AudioClip oneShot) => Played(oneShot);

		void Played(AudioClip c)
		{
			lastPlayed = c;
			playCount++;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Animation : Behaviour
	{
		public string playing;
		public void CrossFade(string animation) => playing = animation;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}
}
