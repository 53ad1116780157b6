// Plain stand-in for the Unity engine: objects, components and the frame that calls scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		// As in the engine, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => this == o as Object;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Unlike Unity, which removes a destroyed component and destroys at the end of the frame,
		/// this stub ignores anything but a GameObject and destroys it at once.
		/// </summary>
		public static void Destroy(Object o) => (o as GameObject)?.Kill();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; a component original throws
			// InvalidCastException, while Unity clones the component's object.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Engine.components.Where(c => type.IsInstanceOfType(c) && c.gameObject.live).ToArray();
			Object[] array = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, array, found.Length);
			return array;
		}

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool active = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		internal bool live => !destroyed && active && (transform.parent == null || transform.parent.gameObject.live);
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();

		/// <summary>
		/// Unity runs Awake inside AddComponent; here the new component waits for the next
		/// Engine.Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Engine.components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.components.Select(c => c.gameObject).FirstOrDefault(g => g.name == name && g.live);

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				Engine.Call(c, methodName, value);
			}
		}

		public void BroadcastMessage(string methodName, object value = null)
		{
			foreach (Component c in transform.GetComponentsInChildren<Component>())
			{
				Engine.Call(c, methodName, value);
			}
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				copy.Attach(c.Copy());
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		internal void Kill()
		{
			if (destroyed)
			{
				return;
			}
			destroyed = true;
			transform.parent?.children.Remove(transform);
			foreach (Transform t in transform.Tree())
			{
				foreach (Component c in t.gameObject.components)
				{
					Engine.Call(c, "OnDestroy");
					c.destroyed = t.gameObject.destroyed = true;
					Engine.components.Remove(c);
				}
			}
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Animation animation => gameObject.animation;
		public Camera camera => GetComponent<Camera>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		// Active objects only, this one first, as in the engine.
		public T[] GetComponentsInChildren<T>() where T : Component =>
			transform.Tree().Where(t => t.gameObject.live).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

		internal Component Copy()
		{
			// The clone is shallow, so fields pointing into the original hierarchy still point
			// there; Unity remaps such references to the copy.
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion rotation;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		// Keeps the world position, as the engine does.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
		internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.ToArray().SelectMany(c => c.Tree()));
	}

	public class MonoBehaviour : Component
	{
		// Runs to the first yield at once, then one step each frame after Update.
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	/// <summary>
	/// Not the engine's API: the host's entry, which runs a frame or destroys every object.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
		static int frameCount;

		public static void Frame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = Time.fixedDeltaTime = deltaTime;
			Time.time += deltaTime;
			MonoBehaviour[] all = components.OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour b in all.Where(b => !b.awoken && b.gameObject.live))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in all.Where(b => b.awoken && !b.started && Live(b)))
			{
				b.started = true;
				Call(b, "Start");
			}
			Each(all, "FixedUpdate");
			Each(all, "Update");
			foreach (var c in coroutines.ToArray().Where(c => c.frame < frameCount))
			{
				// The yielded value is ignored and the routine advances every frame, whereas Unity
				// waits on values such as WaitForSeconds.
				if (!Live(c.owner) || !Step(c.routine))
				{
					coroutines.Remove(c);
				}
			}
			foreach (var i in invokes.ToArray().Where(i => i.time <= Time.time))
			{
				invokes.Remove(i);
				if (Live(i.owner))
				{
					Call(i.owner, i.method);
				}
			}
			foreach (Animation a in components.OfType<Animation>().Where(Live).ToArray())
			{
				a.Advance(deltaTime);
			}
			Each(all, "LateUpdate");
			GUI.drawn.Clear();
			Each(all, "OnGUI");
		}

		public static void Clear()
		{
			foreach (Component c in components.ToArray())
			{
				c.gameObject.Kill();
			}
			coroutines.Clear();
			invokes.Clear();
			GUI.drawn.Clear();
		}

		static bool Live(Component c) => !c.destroyed && c.gameObject.live;

		static void Each(MonoBehaviour[] all, string method)
		{
			foreach (MonoBehaviour b in all.Where(b => b.started && Live(b)))
			{
				Call(b, method);
			}
		}

		// Calls a message on the most derived class that declares it; an exception is logged.
		internal static object Call(object target, string method, object arg = null)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			if (Step(routine))
			{
				coroutines.Add((owner, routine, frameCount));
			}
		}

		static bool Step(IEnumerator routine)
		{
			try
			{
				return routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
		}
	}
}
