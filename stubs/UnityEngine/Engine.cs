// Stand-in for the Unity player's main loop: the scene, scene loading through builders that the host
// registers, the life cycle (Awake, Main, Start), messages by name, coroutines and time. Not Unity: it
// runs the game's scripts one fixed frame at a time and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static string pendingLevel;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static bool quitRequested;
		public static int frameCount;
		public static System.IO.TextWriter output = Console.Out;

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Empties the scene and the player's state (a new run of the player).
		public static void Reset()
		{
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear();
			pendingLevel = null; quitRequested = false; frameCount = 0;
			Time.Reset(); Input.Reset(); GUI.Reset(); Physics.Reset(); Application.loadedLevelName = string.Empty;
		}

		public static void LoadLevelNow(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.keptOnLoad) Remove(go);
			Application.loadedLevelName = name;
			foreach (string known in scenes.Keys) if (string.Equals(known, name, StringComparison.OrdinalIgnoreCase)) Application.loadedLevelName = known;
			building = true;
			try { build(); }
			finally { building = false; }
			AwakePending();
		}
		internal static void RequestLoad(string name) { pendingLevel = name; }

		internal static void Register(GameObject go) { objects.Add(go); }
		public static T MakePrefab<T>(T o) where T : Object
		{
			GameObject go = o as GameObject ?? (o as Component).gameObject;
			foreach (Transform t in AllIn(go.transform)) { t.gameObject.isPrefab = true; objects.Remove(t.gameObject); }
			return o;
		}
		static List<Transform> AllIn(Transform t)
		{
			List<Transform> all = new List<Transform> { t };
			foreach (Transform c in t.children) all.AddRange(AllIn(c));
			return all;
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			coroutines.RemoveAll(c => c.owner.gameObject == go);
		}

		public static void AwakePending()
		{
			if (building) return;
			foreach (GameObject go in objects.ToArray())
				if (go.active && !go.destroyed)
					foreach (Component c in go.components.ToArray())
					{
						MonoBehaviour b = c as MonoBehaviour;
						if (b == null || b.awoken) continue;
						b.awoken = true;
						Call(b, "Awake", null, true);
						Call(b, "Main", null, true);
					}
		}

		// Clones the object's whole hierarchy with its components; references inside it point at the clones.
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree(source, null, map);
			clone.name = source.name + "(Clone)";
			foreach (Object o in map.Values)
			{
				Component c = o as Component;
				if (c == null) continue;
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(c) as Object;
						Object mapped;
						if (!ReferenceEquals(value, null) && map.TryGetValue(value, out mapped)) f.SetValue(c, mapped);
					}
			}
			if (position.HasValue) { clone.transform.position = position.Value; clone.transform.rotation = rotation.Value; }
			AwakePending();
			return map[original];
		}
		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			map[source] = go;
			go.layer = source.layer; go.tag = source.tag; go.activeSelf = source.activeSelf;
			go.components.Clear();
			foreach (Component c in source.components)
			{
				Component copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				copy.gameObject = go;
				if (copy is MonoBehaviour) { ((MonoBehaviour)copy).awoken = false; ((MonoBehaviour)copy).started = false; }
				if (copy is Transform) ((Transform)copy).children = new List<Transform>();
				if (copy is ICloneState) ((ICloneState)copy).AfterClone();
				go.components.Add(copy);
				map[c] = copy;
			}
			Transform tr = go.transform;
			typeof(Transform).GetField("parentTransform", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tr, parent);
			if (parent != null) parent.children.Add(tr);
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, tr, map);
			return go;
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
				methods[key] = m;
			}
			return m;
		}
		internal static object Invoke(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
			catch (TargetInvocationException e) { throw Unwrap(e); }
		}
		static Exception Unwrap(TargetInvocationException e)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			return e;
		}
		// Calls a message handler; one that returns IEnumerator runs as a coroutine.
		public static void Call(MonoBehaviour b, string name, object arg, bool needsEnabled)
		{
			if (b.destroyed || (needsEnabled && !b.enabled && name != "Awake" && name != "Main")) return;
			try
			{
				object result = Invoke(b, name, arg);
				if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
			}
			catch (Exception e) { LogException(e); }
		}
		// Like the player, a script's exception is logged and the game goes on.
		static void LogException(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
		static void Broadcast(string name, object arg = null)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.active && !go.destroyed)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).started) Call((MonoBehaviour)c, name, arg, true);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine(owner, routine);
			co.Step();
			if (!co.done) coroutines.Add(co);
			return co;
		}

		public static void Frame()
		{
			Input.BeginFrame();
			AwakePending();
			foreach (GameObject go in objects.ToArray())
				if (go.active && !go.destroyed)
					foreach (Component c in go.components.ToArray())
					{
						MonoBehaviour b = c as MonoBehaviour;
						if (b != null && b.awoken && !b.started && b.enabled) { b.started = true; Call(b, "Start", null, true); }
					}
			Time.BeginFrame();
			if (Time.timeScale > 0)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				foreach (Coroutine co in coroutines.ToArray()) if (co.waitingFixed) co.waitingFixed = false;
			}
			Broadcast("Update");
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || !coroutines.Contains(co)) continue;
				if (co.owner.destroyed || !co.owner.gameObject.active) { coroutines.Remove(co); continue; }
				try { if (co.Ready()) co.Step(); }
				catch (Exception e) { LogException(e); }
				if (co.done) coroutines.Remove(co);
			}
			Broadcast("LateUpdate");
			GUI.BeginFrame();
			foreach (GameObject go in objects.ToArray())
				if (go.active && !go.destroyed)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).started && ((MonoBehaviour)c).enabled) { GUI.BeginCall(); Call((MonoBehaviour)c, "OnGUI", null, true); }
			GUI.EndFrame();
			foreach (GameObject go in objects.ToArray())
				if (go.active && go.camera != null)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).started) Call((MonoBehaviour)c, "OnPostRender", null, true);
			foreach (Object o in destroyQueue.ToArray())
			{
				if (o is GameObject) foreach (Transform t in AllIn(((GameObject)o).transform)) Remove(t.gameObject);
				else if (o is Component)
				{
					o.destroyed = true;
					((Component)o).gameObject.components.Remove((Component)o);
					coroutines.RemoveAll(co => co.owner == o);
				}
			}
			destroyQueue.Clear();
			frameCount++;
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; LoadLevelNow(level); }
		}

		public static void Quit()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour) Call((MonoBehaviour)c, "OnApplicationQuit", null, false);
			quitRequested = true;
		}
	}

	// A component whose copy needs its own state after Instantiate (particles, audio, animation).
	internal interface ICloneState { void AfterClone(); }

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForFixedUpdate : YieldInstruction { }

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done, waitingFixed;
		object waitingFor;
		float resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal bool Ready()
		{
			if (waitingFixed) return false;
			if (waitingFor is Coroutine) return ((Coroutine)waitingFor).done;
			if (waitingFor is WWW) return ((WWW)waitingFor).isDone;
			if (waitingFor is WaitForSeconds) return Time.time >= resumeAt;
			return true;
		}

		// Runs to the next yield that waits.
		internal void Step()
		{
			waitingFor = null;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch { done = true; stack.Clear(); throw; }
				if (!more) { stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
				waitingFor = y;
				if (y is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				if (y is WaitForFixedUpdate) waitingFixed = true;
				return;
			}
			done = true;
		}
	}
}
