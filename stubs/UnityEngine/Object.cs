// Stand-in for the Unity engine (UnityEngine), which cannot run here: objects, the object tree,
// components and scripts, as far as this game's scripts use them. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string objectName;

		public virtual string name { get => objectName; set => objectName = value; }

		static bool Alive(Object o) => !(o is null) && !o.destroyed;

		// As in the engine, a destroyed object equals null and tests false.
		public static bool operator ==(Object a, Object b) =>
			b is null ? !Alive(a) : a is null ? !Alive(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity also accepts a component here, copying its whole object and returning the
			// copy's matching component; this stub casts to GameObject, so a component argument
			// throws InvalidCastException.
			GameObject copy = EngineLoop.Clone((GameObject)original);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Destroys the object at the end of the frame, or after t seconds of game time.</summary>
		public static void Destroy(Object obj, float t = 0f) => EngineLoop.Destroy(obj, t);
	}

	public class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			EngineLoop.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		internal Component Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
		public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));
		public T[] GetComponents<T>() => components.FindAll(c => c is T && !c.destroyed).ConvertAll(c => (T)(object)c).ToArray();

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					return t;
			return default;
		}

		public Animation animation => GetComponent<Animation>();

		public static GameObject Find(string name) => EngineLoop.Find(name, true);

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws; here any
		/// string is compared as it stands.
		/// </summary>
		public static GameObject FindWithTag(string tag) => EngineLoop.Live().Find(o => o.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => EngineLoop.Live().FindAll(o => o.tag == tag).ToArray();

		/// <summary>Calls the method on every script of this object; with no receiver the engine logs an error.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!Deliver(methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Calls the method on the scripts of this object and of each of its parents.</summary>
		public void SendMessageUpwards(string methodName, object value = null)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= t.gameObject.Deliver(methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		bool Deliver(string methodName, object value)
		{
			if (!activeInHierarchy)
				return false;
			bool received = false;
			foreach (MonoBehaviour script in Scripts())
				received |= EngineLoop.Call(script, methodName, value == null ? null : new[] { value });
			return received;
		}

		internal List<MonoBehaviour> Scripts() =>
			components.FindAll(c => c is MonoBehaviour && !c.destroyed).ConvertAll(c => (MonoBehaviour)c);
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag => go.tag;
		public override string name { get => go.name; set => go.name = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
	}

	public class Transform : Component
	{
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the local position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				// Unlike Unity, whose parent setter keeps the world position and rotation by
				// changing the local ones, this stub leaves the local values as they are, so the
				// object jumps to sit relative to its new parent.
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent is null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) => position += rotation * translation;

		/// <summary>Turns by Euler angles in degrees about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 0f)
				rotation = Quaternion.LookRotation(direction);
		}

		public void LookAt(Transform target) => LookAt(target.position);

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// In this stub this is a plain field, so setting it calls nothing, while in Unity enabling
		/// or disabling a script calls its OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		[NonSerialized] internal readonly List<Routine> routines = new List<Routine>();

		internal class Routine
		{
			public IEnumerator body;
			public double wakeAt;
		}

		/// <summary>Starts the named coroutine of this script; it runs at once up to its first yield.</summary>
		public void StartCoroutine(string methodName)
		{
			var method = EngineLoop.Method(GetType(), methodName, 0);
			if (method == null)
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			else
				StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Routine { body = routine };
			routines.Add(r);
			EngineLoop.Step(this, r);
		}

		public static void print(object message) => Debug.Log(message);
	}
}
