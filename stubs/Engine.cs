// Stand-in for the engine's player loop, scene loading and coroutines: the one world the host
// drives a frame at a time (Application, Time, Coroutine, WaitForSeconds).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer { public MonoBehaviour owner; public string method; public float due; }
		class Builder { public Func<string, bool> matches; public Action<string> build; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		static readonly List<Builder> builders = new List<Builder>();
		static readonly List<Object> doomed = new List<Object>();
		static List<Behaviour> waking;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static string nextLevel;
		static int lastId;
		internal static int frame;

		/// <summary>Where an exception in a script goes; the count is what tests check.</summary>
		public static TextWriter errorLog = Console.Error;
		public static int errors;

		public static void Register(Func<string, bool> matches, Action<string> build) { builders.Add(new Builder { matches = matches, build = build }); }

		/// <summary>Keeps go and its children out of the scene until Object.Instantiate copies it.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			Changed();
			return go;
		}

		/// <summary>Drops every object and timer, for a fresh world (tests).</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) Kill(g);
			routines.Clear(); invokes.Clear(); builders.Clear(); doomed.Clear();
			nextLevel = null; waking = null; frame = 0; errors = 0;
			Time.Reset();
			AudioListener.volume = 1;
			Screen.fullScreen = false;
			Input.Reset();
			Physics.Reset();
			Application.loadedLevelName = "";
		}

		internal static int NextId() { return ++lastId; }
		static List<GameObject> live;
		/// <summary>Marks the scene changed: an object made, moved, activated or destroyed.</summary>
		internal static void Changed() { live = null; }
		internal static List<GameObject> Live() { return live ?? (live = objects.Where(g => g.InScene && g.activeInHierarchy).ToList()); }
		internal static IEnumerable<T> LiveComponents<T>() where T : Component
		{
			return Live().SelectMany(g => g.components.OfType<T>()).Where(c => c).ToList();
		}

		internal static Type TypeNamed(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name)).First(t => t != null);
		}

		internal static void Added(Component c)
		{
			if (!(c is Behaviour b)) return;
			if (waking != null) waking.Add(b);
			else if (c.gameObject.activeInHierarchy && c.gameObject.InScene) Wake(b);
		}

		internal static void Activated(GameObject go)
		{
			if (!go.InScene) return;
			foreach (Transform t in go.transform.SelfAndBelow().Where(t => t.gameObject.activeInHierarchy).ToList())
				foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>().ToList())
					if (waking != null) waking.Add(b); else Wake(b);
		}

		static void Wake(Behaviour b)
		{
			if (b.awoken || !b || !b.gameObject.activeInHierarchy || !b.gameObject.InScene) return;
			b.awoken = true;
			if (b is Animation a && a.playAutomatically) a.Play();
			Send(b, "Awake");
		}

		/// <summary>Calls the message by name, public or not; one returning IEnumerator runs as a coroutine.</summary>
		internal static void Send(Component c, string message, params object[] args)
		{
			if (!messages.TryGetValue((c.GetType(), message), out MethodInfo m))
			{
				for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				messages[(c.GetType(), message)] = m;
			}
			if (m == null) return;
			try
			{
				object r = m.Invoke(c, args);
				if (r is IEnumerator e) StartRoutine((MonoBehaviour)c, e);
			}
			catch (TargetInvocationException ex) { Fail(c, message, ex.InnerException); }
		}

		static void Fail(Component c, string where, Exception ex)
		{
			errors++;
			errorLog.WriteLine(c.GetType().Name + "." + where + " on " + c.name + ": " + ex);
		}

		internal static void SendAll(GameObject go, string message, params object[] args)
		{
			foreach (Behaviour b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, message, args);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Coroutine r = new Coroutine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return r;
		}

		static void Step(Coroutine r)
		{
			try
			{
				if (r.body.MoveNext()) { r.wait = r.body.Current; r.frame = frame; return; }
			}
			catch (Exception ex) { Fail(r.owner, "coroutine", ex); }
			r.done = true;
			routines.Remove(r);
		}

		static bool Ready(Coroutine r)
		{
			if (r.frame == frame) return false;
			switch (r.wait)
			{
				case WaitForSeconds w: return Time.time >= w.until;
				case Coroutine c: return c.done;
				default: return true;
			}
		}

		internal static void Destroy(Object o)
		{
			if (o != null) doomed.Add(o);
		}

		/// <summary>One frame: Start, mouse, physics, Update, coroutines, Invoke, OnGUI, destroys, level load.</summary>
		public static void Frame()
		{
			frame++;
			Time.Advance();
			foreach (Behaviour b in Behaviours().Where(b => !b.started && b.enabled))
			{
				if (!b.awoken) Wake(b);
				b.started = true;
				Send(b, "Start");
			}
			Input.SendMouse();
			Physics.Step();
			foreach (Behaviour b in Behaviours()) if (b.enabled && b) Send(b, "Update");
			foreach (Animation a in LiveComponents<Animation>()) a.Advance(Time.deltaTime);
			foreach (Coroutine r in routines.ToList())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { r.done = true; routines.Remove(r); }
				else if (!r.done && Ready(r)) Step(r);
			}
			foreach (Timer t in invokes.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
			{
				invokes.Remove(t);
				if (t.owner && t.owner.gameObject.activeInHierarchy) Send(t.owner, t.method);
			}
			GUI.RunFrame(Behaviours().Where(b => b.enabled).ToList());
			Input.EndFrame();
			foreach (Object o in doomed.ToList()) Kill(o);
			doomed.Clear();
			if (nextLevel != null) Load();
		}

		static List<Behaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components.OfType<Behaviour>()).ToList();
		}

		static void Kill(Object o)
		{
			if (o is GameObject go)
			{
				foreach (Transform t in go.transform.SelfAndBelow().ToList())
				{
					t.gameObject.destroyed = true;
					t.gameObject.components.ForEach(c => c.destroyed = true);
					objects.Remove(t.gameObject);
					Changed();
				}
				go.transform.parent?.children.Remove(go.transform);
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		internal static void LoadLevel(string name) { nextLevel = name; }

		static void Load()
		{
			string name = nextLevel;
			nextLevel = null;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Kill(g);
			invokes.RemoveAll(t => !t.owner);
			routines.RemoveAll(r => !r.owner);
			Application.loadedLevelName = name;
			Builder b = builders.FirstOrDefault(x => x.matches(name));
			if (b == null) throw new InvalidOperationException("no scene named " + name);
			Deferred(() => b.build(name));
		}

		/// <summary>Makes objects as a scene load or a copy does: Inspector values first, then Awake.</summary>
		static void Deferred(Action make)
		{
			if (waking != null) { make(); return; }
			waking = new List<Behaviour>();
			try { make(); }
			finally
			{
				List<Behaviour> woken = waking;
				waking = null;
				woken.ForEach(Wake);
			}
		}

		/// <summary>Copies an object and its children with their components and field values (all but
		/// [NonSerialized] ones),
		/// pointing references into the copied hierarchy at the copies.</summary>
		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Deferred(() =>
			{
				GameObject copy = Clone(source, null, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map.ToList())
					if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			});
			return map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			copy.self = source.self;
			map[source] = copy;
			Transform t = copy.transform, s = source.transform;
			map[s] = t;
			if (parent != null) t.parent = parent;
			t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
			foreach (Component c in source.components.Skip(1)) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in s.children.ToList()) Clone(child.gameObject, t, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.Name.Contains("k__BackingField") && f.FieldType == typeof(GameObject)) continue;
					object v = f.GetValue(from);
					if (v is Object o) v = map.TryGetValue(o, out Object mapped) ? mapped : o;
					else if (v is Array a && !(f.FieldType.GetElementType().IsValueType))
					{
						Array b = (Array)a.Clone();
						for (int i = 0; i < b.Length; i++)
							if (b.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) b.SetValue(m, i);
						v = b;
					}
					else if (v is ICloneable c && !(v is string)) v = c.Clone();
					f.SetValue(to, v);
				}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal object wait;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal readonly float until;
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly this long in this stub. In Unity, frame length depends on how
		/// long each frame really takes.
		/// </summary>
		public const float frameTime = 1f / 60f;
		public static float time, deltaTime, timeScale = 1, realtimeSinceStartup;

		internal static void Reset() { time = deltaTime = realtimeSinceStartup = 0; timeScale = 1; }
		internal static void Advance()
		{
			// deltaTime is the same every frame here: frameTime scaled by timeScale. For example,
			// at timeScale 0.5 it is 1/120 s. In Unity, deltaTime is measured from the real time
			// between frames.
			deltaTime = frameTime * timeScale;
			time += deltaTime;
			// This clock advances by a fixed frameTime each frame and ignores timeScale, so it
			// counts frames, not wall-clock time. Unity's realtimeSinceStartup reads the real
			// elapsed time.
			realtimeSinceStartup += frameTime;
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>
		/// This stub always gives false. Unity gives true when the game runs in its web player.
		/// </summary>
		public static bool isWebPlayer { get { return false; } }
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
	}
}
