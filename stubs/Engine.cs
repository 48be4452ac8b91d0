// Engine stand-in (not the engine): the one small class that runs frames. The host (example/) sets
// the scene builder, the touches and the held keys, and calls Start and Step; src/ never calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Builds a scene by name, for Application.LoadLevel; Scenes names them by index.</summary>
		public static Action<string> BuildScene;
		public static string[] Scenes = new string[0];
		/// <summary>What Input returns during the next Step.</summary>
		public static Touch[] Touches = new Touch[0];
		public static readonly HashSet<string> Keys = new HashSet<string>();
		/// <summary>Set by Application.Quit.</summary>
		public static bool Quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static double now;
		internal static string pendingLevel;
		private static readonly List<Object> doomed = new List<Object>();
		private static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal class Routine
		{
			public IEnumerator body;
			public string name;
			public double at;
			public int frame;
			public bool done;
		}

		/// <summary>Clears everything and loads the first scene.</summary>
		public static void Start(string scene)
		{
			objects.Clear();
			doomed.Clear();
			overlaps.Clear();
			now = 0;
			Time.time = Time.deltaTime = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			Quit = false;
			Load(scene);
		}

		/// <summary>Marks a built object as an asset: no messages, no Find, rays or triggers; Resources.Load finds it by the names given.</summary>
		public static void Prefab(GameObject prefab, params string[] names)
		{
			foreach (GameObject o in Tree(prefab)) { o.asset = true; objects.Remove(o); }
			foreach (string n in names) resources[n] = prefab;
		}

		public static void Step(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			Time.time = (float)now;
			Time.frameCount++;
			Each(b => { if (!b.started && b.enabled) { b.started = true; Call(b, "Start"); } });
			Each(b => { if (b.enabled) Call(b, "Update"); });
			Each(b =>
			{
				foreach (Routine r in b.routines.ToList())
					if (!r.done && r.frame < Time.frameCount && r.at <= now && Live(b.gameObject)) Advance(r);
				b.routines.RemoveAll(r => r.done);
				foreach (KeyValuePair<string, double> i in b.invokes.Where(i => i.Value <= now).ToList())
				{
					b.invokes.Remove(i);
					Call(b, i.Key);
				}
			});
			Move();
			// Trigger messages come after Update and coroutines, unlike Unity, where physics and
			// its trigger messages run before Update.
			Triggers();
			Each(b => { if (b.enabled) Call(b, "LateUpdate"); });
			GUI.Drawn.Clear();
			GUI.used = false;
			Each(b => { if (b.enabled) Call(b, "OnGUI"); });
			foreach (Object o in doomed.ToList()) Kill(o);
			doomed.Clear();
			if (pendingLevel != null) Load(pendingLevel);
		}

		private static void Load(string scene)
		{
			pendingLevel = null;
			foreach (GameObject o in objects.ToList()) if (!o.transform.root.gameObject.kept) Kill(o);
			overlaps.Clear();
			Application.loadedLevelName = scene;
			int built = objects.Count;
			BuildScene(scene);
			foreach (GameObject o in objects.Skip(built).ToList()) if (o.transform.parent == null) Wake(o);
		}

		internal static bool Live(GameObject o) => !o.destroyed && !o.asset && o.activeInHierarchy;

		internal static IEnumerable<GameObject> Tree(GameObject o) => new[] { o }.Concat(o.transform.children.SelectMany(c => Tree(c.gameObject)));

		private static IEnumerable<T> LiveComponents<T>() => objects.Where(Live).SelectMany(o => o.components).OfType<T>();

		private static void Each(Action<MonoBehaviour> message)
		{
			foreach (MonoBehaviour b in LiveComponents<MonoBehaviour>().ToList())
				if (!b.Gone && Live(b.gameObject)) message(b);
		}

		/// <summary>Awake once, then OnEnable, for every behaviour that has just gone live.</summary>
		internal static void Wake(GameObject root)
		{
			foreach (MonoBehaviour b in Tree(root).Where(Live).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
			{
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
				if (b.enabled && Live(b.gameObject)) Call(b, "OnEnable");
			}
		}

		/// <summary>Calls a message by name, whatever its access, and reports what it throws as the engine would.</summary>
		internal static object Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), name, args.Length);
			if (m == null) return null;
			try
			{
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		private static MethodInfo Method(Type type, string name, int count)
		{
			if (!methods.TryGetValue((type, name, count), out MethodInfo m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
				methods[(type, name, count)] = m;
			}
			return m;
		}

		internal static void Send(GameObject o, string name, object value)
		{
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
				if (Method(b.GetType(), name, 1) != null) Call(b, name, value); else Call(b, name);
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator body, string name)
		{
			Routine r = new Routine { body = body, name = name };
			owner.routines.Add(r);
			Advance(r);
			return new Coroutine();
		}

		// Runs to the next yield: a WaitForSeconds waits that many scaled seconds, anything else one frame.
		private static void Advance(Routine r)
		{
			r.frame = Time.frameCount;
			r.at = now;
			try
			{
				if (!r.body.MoveNext()) r.done = true;
				else if (r.body.Current is WaitForSeconds w) r.at = now + w.seconds;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				r.done = true;
			}
		}

		private static void Move()
		{
			float dt = Time.deltaTime;
			// Agents go straight to the destination at constant speed, with no path, acceleration
			// or stopping distance, unlike Unity's NavMeshAgent.
			foreach (AI.NavMeshAgent a in LiveComponents<AI.NavMeshAgent>().Where(a => a.enabled && a.hasDestination))
			{
				Vector3 to = a.destination - a.transform.position;
				a.transform.position = to.magnitude <= a.speed * dt ? a.destination : a.transform.position + to.normalized * (a.speed * dt);
			}
			// Rigidbodies move by velocity alone, with no gravity or collisions, unlike Unity,
			// whose Rigidbody uses gravity by default.
			foreach (Rigidbody r in LiveComponents<Rigidbody>()) r.transform.position += r.velocity * dt;
			foreach (Animation a in LiveComponents<Animation>()) a.Run(dt);
		}

		internal static IEnumerable<CapsuleCollider> Colliders() => LiveComponents<CapsuleCollider>().Where(c => c.radius > 0 && c.height > 0);

		// A trigger that starts or stops overlapping another collider gets OnTriggerEnter / OnTriggerExit.
		private static void Triggers()
		{
			List<CapsuleCollider> all = Colliders().ToList();
			HashSet<(Collider, Collider)> current = new HashSet<(Collider, Collider)>();
			// Any overlapping pair with a trigger counts, unlike Unity, where one of the two must
			// also have a Rigidbody.
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps(all[j])) current.Add((all[i], all[j]));
			foreach ((Collider a, Collider b) in current.Except(overlaps).ToList()) Touching(a, b, "OnTriggerEnter");
			foreach ((Collider a, Collider b) in overlaps.Except(current).Where(p => p.Item1 && p.Item2).ToList()) Touching(a, b, "OnTriggerExit");
			overlaps = current;
		}

		private static void Touching(Collider a, Collider b, string message)
		{
			if (a.isTrigger) Send(a.gameObject, message, b);
			if (b.isTrigger) Send(b.gameObject, message, a);
		}

		internal static void Destroy(Object o) => doomed.Add(o);

		private static void Kill(Object o)
		{
			if (o is GameObject g)
			{
				foreach (GameObject d in Tree(g).ToList()) { d.destroyed = true; objects.Remove(d); }
				g.transform.parent = null;
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>A live copy of an object, its children and their components, field values copied.</summary>
		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject g = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, activeSelf = original.activeSelf };
			g.transform.parent = parent;
			g.transform.localPosition = original.transform.localPosition;
			g.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component copy = c.Clone();
				copy.gameObject = g;
				g.components.Add(copy);
			}
			foreach (Transform child in original.transform.children) Copy(child.gameObject, g.transform);
			return g;
		}
	}
}
