// Stand-in for the Unity engine (UnityEngine): the frame loop and the host's API (scenes built in code,
// stepping frames), and Time. The host plays the engine's part through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public double due; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static AsyncOperation pendingLoad;

		public static bool quitRequested { get; internal set; }
		public static int loadedScene { get; private set; } = -1;

		public static void RegisterScene(int index, Action build) => scenes[index] = build;

		// Destroys every object not kept by DontDestroyOnLoad, then builds the scene.
		public static void LoadScene(int index)
		{
			if (!scenes.TryGetValue(index, out Action build)) throw new ArgumentException("Scene " + index + " is not registered");
			foreach (GameObject go in RootObjects())
				if (!go.keep) DestroyNow(go);
			loadedScene = index;
			build();
		}

		internal static AsyncOperation LoadSceneAsync(int index)
		{
			if (!scenes.ContainsKey(index)) throw new ArgumentException("Scene " + index + " is not registered");
			return pendingLoad = new AsyncOperation { scene = index };
		}

		public static GameObject[] RootObjects() => objects.FindAll(g => g.transform.parentT is null && !g.destroyed).ToArray();

		// One frame: Start, Update, coroutines, Invoke calls, LateUpdate, then the destroyed objects go.
		public static void Step(float deltaTime)
		{
			// Time advances only by the step the host passes, not by wall-clock time, so a frame
			// lasts exactly as long as the host says.
			Time.deltaTime = deltaTime;
			Time.now += Time.deltaTime;
			Time.frameCount++;
			AdvanceLoad();
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.awoken && Live(b))
				{
					b.started = true;
					if (Call(b, "Start") is IEnumerator e) b.StartCoroutine(e);
				}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Live(b)) Call(b, "Update");
			// Coroutines of an inactive object are only paused here and resume once it is active
			// again, whereas Unity stops them when the object is deactivated.
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.finished && co.owner.gameObject.activeInHierarchy && Ready(co)) Advance(co);
			coroutines.RemoveAll(c => c.finished);
			List<Invocation> due = invokes.FindAll(i => i.due <= Time.now + 1e-6);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Invocation i in due)
			{
				invokes.Remove(i);
				if (i.owner.destroyed) continue;
				if (Method(i.owner.GetType(), i.method) == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.owner, i.method);
			}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Live(b)) Call(b, "LateUpdate");
			var gone = doomed.FindAll(d => d.due <= Time.now + 1e-6);
			doomed.RemoveAll(d => d.due <= Time.now + 1e-6);
			foreach (var d in gone) DestroyNow(d.obj);
			Input.EndFrame();
		}

		// Steps until that much game time passed, or Application.Quit was called.
		public static void Run(float seconds, float dt = 1 / 30f)
		{
			int n = (int)Math.Ceiling(seconds / dt - 1e-4);
			for (int i = 0; i < n && !quitRequested; i++) Step(dt);
		}

		// Destroys everything (kept objects too) and clears time, input, prefabs and settings.
		public static void Reset()
		{
			for (int k = 0; k < 3 && objects.Count > 0; k++)
				foreach (GameObject go in objects.ToArray()) if (go.transform.parentT is null) DestroyNow(go);
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear();
			pendingLoad = null; quitRequested = false; loadedScene = -1;
			Time.Reset(); Input.Reset(); Resources.prefabs.Clear(); AudioSource.history.Clear();
			Settings.Reload(); PlayerPrefs.Reload();
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour b) list.Add(b);
			return list;
		}

		static bool Live(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		static void AdvanceLoad()
		{
			AsyncOperation op = pendingLoad;
			if (op == null) return;
			// Loading progress is set by frame count, not by real work: 0.3, 0.6, then 0.9 on the
			// third Step. It holds at 0.9 until allowSceneActivation is set, and then the next
			// Step loads the scene in one go.
			if (op.progress < 0.9f) op.progress = ++op.frames >= 3 ? 0.9f : op.frames * 0.3f;
			else if (op.allowSceneActivation)
			{
				pendingLoad = null;
				LoadScene(op.scene);
				op.progress = 1f;
				op.isDone = true;
			}
		}

		// ---- magic methods, found by reflection as in Unity ----

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return methods[(type, name)] = m;
		}

		// Calls the method if the component defines it; an exception is logged, as in Unity.
		internal static object Call(Component c, string name)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(c, null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
		}

		// Awake (once) and OnEnable, when the component's object is active in the hierarchy.
		internal static void Wake(Component c)
		{
			if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
			if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool before)
		{
			if (go.activeInHierarchy != before) Propagate(go, !before);
		}

		static void Propagate(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed) continue;
				if (active) Wake(c);
				else if (c.awoken && c is Behaviour b && b.enabled) Call(c, "OnDisable");
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Propagate(child.gameObject, active);
		}

		// ---- destruction ----

		internal static void MarkDestroy(Object obj, float t) => doomed.Add((obj, Time.now + t));

		internal static void DestroyNow(Object o)
		{
			if (o is null || o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				foreach (Component c in go.components.ToArray()) Kill(c, active);
				go.destroyed = true;
				go.transform.parentT?.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (o is Component c)
			{
				if (c is Transform) return;
				Kill(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void Kill(Component c, bool active)
		{
			if (c.awoken)
			{
				if (active && c is Behaviour b && b.enabled) Call(c, "OnDisable");
				Call(c, "OnDestroy");
			}
			c.destroyed = true;
			if (c is MonoBehaviour mb) StopCoroutines(mb, _ => true);
			invokes.RemoveAll(i => ReferenceEquals(i.owner, c));
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) throw new ArgumentNullException(nameof(routine));
			var co = new Coroutine { owner = owner, root = routine };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine co in coroutines)
				if (ReferenceEquals(co.owner, owner) && match(co)) co.finished = true;
		}

		static bool Ready(Coroutine co)
		{
			if (co.owner.destroyed) { co.finished = true; return false; }
			if (Time.frameCount <= co.waitFrame) return false;
			switch (co.wait)
			{
				case WaitForSeconds _: return Time.now >= co.waitUntil - 1e-5;
				case WWW w: if (!w.isDone) w.WaitDone(15000); return w.isDone;
				case AsyncOperation a: return a.isDone;
				case Coroutine c: return c.finished;
				default: return true;
			}
		}

		// Runs the routine until its next yield; a yielded IEnumerator runs nested, to its end.
		static void Advance(Coroutine co)
		{
			while (!co.finished)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.finished = true; return; }
				if (co.finished) return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.finished = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = y;
				co.waitFrame = Time.frameCount;
				if (y is WaitForSeconds w) co.waitUntil = Time.now + w.seconds;
				return;
			}
		}
	}

	public static class Time
	{
		internal static double now;
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		internal static void Reset() { now = 0; deltaTime = 0; frameCount = 0; }
	}
}
