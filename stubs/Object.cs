// Engine stand-in (not the engine): the object model src/ uses (Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform), written from how src/ calls it. Engine.cs drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Gone => destroyed;

		// A destroyed object equals null and is false as a bool.
		public static implicit operator bool(Object o) => !(o is null) && !o.Gone;
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.Gone, bn = b is null || b.Gone;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		/// <summary>
		/// Unlike Unity, whose Equals treats a destroyed object as equal to null just as == does,
		/// this stub compares references only.
		/// </summary>
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		public static void Destroy(Object o) => Engine.Destroy(o);
		/// <summary>
		/// Unlike Unity, which also accepts a component and keeps its GameObject, this stub casts
		/// and throws for anything but a GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;

		/// <summary>
		/// Only a GameObject can be copied here; Unity also accepts a component, clones its object
		/// and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject g = Engine.Copy((GameObject)original, null);
			g.transform.position = position;
			g.transform.rotation = rotation;
			Engine.Wake(g);
			return g;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal bool activeSelf = true, asset, kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeSelf; set => SetActive(value); }

		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			activeSelf = value;
			if (value) Engine.Wake(this);
			// Deactivating stops the coroutines of every behaviour below.
			else foreach (MonoBehaviour b in Engine.Tree(this).SelectMany(o => o.components).OfType<MonoBehaviour>()) b.routines.Clear();
		}

		/// <summary>
		/// Unlike Unity, adding a component here does not run its Awake or OnEnable.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => Engine.Live(o) && o.name == name);
		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => Engine.Live(o) && o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal override bool Gone => destroyed || gameObject.destroyed;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value) => Engine.Send(gameObject, methodName, value);

		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Engine.Routine> routines = new List<Engine.Routine>();
		internal List<KeyValuePair<string, double>> invokes = new List<KeyValuePair<string, double>>();

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine, null);
		public Coroutine StartCoroutine(string methodName, object value) => Engine.Run(this, (IEnumerator)Engine.Call(this, methodName, value), methodName);
		public void StopCoroutine(string methodName)
		{
			foreach (Engine.Routine r in routines) if (r.name == methodName) r.done = true;
		}

		public void Invoke(string methodName, float time) => invokes.Add(new KeyValuePair<string, double>(methodName, Engine.now + time));
		public bool IsInvoking(string methodName) => invokes.Any(i => i.Key == methodName);

		internal override Component Clone()
		{
			MonoBehaviour b = (MonoBehaviour)base.Clone();
			b.awoken = b.started = false;
			b.routines = new List<Engine.Routine>();
			b.invokes = new List<KeyValuePair<string, double>>();
			return b;
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			// Setting a parent keeps the local position and rotation, so the world pose moves;
			// Unity's parent setter keeps the world pose instead.
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
		public Transform root => parent == null ? this : parent.root;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}
		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 forward => rotation * Vector3.forward;

		// Turns about the local axes.
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}
}
