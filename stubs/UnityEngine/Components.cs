// Plain stand-in for the Unity engine: camera, colliders, renderers, animation and audio. Nothing is
// drawn or heard, and no physics runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Orthographic, looking along +z, no rotation.
	public class Camera : Component
	{
		public float orthographicSize = 5;
		/// <summary>
		/// Unity returns the first enabled camera tagged MainCamera; this stub returns the first
		/// Camera found, tagged or not.
		/// </summary>
		public static Camera main => (Camera)FindObjectOfType(typeof(Camera));
		float scale => Screen.height / (2 * orthographicSize);

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(d.x * scale + Screen.width / 2f, d.y * scale + Screen.height / 2f, d.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 o = transform.position;
			return new Ray(new Vector3(o.x + (p.x - Screen.width / 2f) / scale, o.y + (p.y - Screen.height / 2f) / scale, o.z), new Vector3(0, 0, 1));
		}
	}

	public class Collider : Component
	{
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

		// Intersects the ray with the bounds, axis by axis.
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Bounds b = bounds;
			float near = 0, far = maxDistance;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (d == 0)
				{
					if (o < b.min[i] || o > b.max[i])
					{
						return false;
					}
					continue;
				}
				float t1 = (b.min[i] - o) / d, t2 = (b.max[i] - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far)
			{
				return false;
			}
			hitInfo.distance = near;
			hitInfo.point = ray.origin + ray.direction * near;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public override Bounds bounds => new Bounds(transform.position + center, size);
	}

	public class Collision { }

	public class Material : Object
	{
		public Color color;
	}

	public class Font : Object
	{
		public Material material = new Material();
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public Vector2[] uv;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal bool playing;
		public float time;
		public float speed = 1;
		public float length => clip.length;
	}

	// A state's time moves by speed each second until it passes its end, or 0 when running backwards.
	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
		public AnimationClip GetClip(string name) => this[name]?.clip;
		public bool IsPlaying(string name) => this[name]?.playing == true;
		public bool isPlaying => states.Values.Any(s => s.playing);
		public void Play() => Play(states.Keys.First());

		public void Play(string animation)
		{
			foreach (AnimationState s in states.Values)
			{
				s.playing = false;
			}
			this[animation].playing = true;
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states.Values.Where(s => s.playing))
			{
				s.time += s.speed * deltaTime;
				s.playing = s.speed > 0 ? s.time < s.length : s.time > 0;
			}
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Here Play only sets isPlaying, which stays true until Stop; in Unity it turns false once
		/// a non-looping clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
