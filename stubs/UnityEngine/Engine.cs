// Stands in for the Unity player loop (UnityEngine). Engine is the entry point of the start and the tests only:
// scene loading, one frame per Step, application pause/quit, screen and input, and clearing the scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static string DataPath;
		public static bool DebugLog;
		public static event Action LateTick;
		public static event Action Cleared;

		internal static bool loading;
		internal static int frame;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> doomed = new List<Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		const float Epsilon = 1e-4f;

		internal sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
		}

		// While loading, new objects and components wait: EndLoad runs Awake and OnEnable in creation order.
		public static void BeginLoad() => loading = true;

		public static void EndLoad()
		{
			loading = false;
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.destroyed || !behaviour.gameObject.activeInHierarchy) continue;
				Awaken(behaviour);
				Enable(behaviour);
			}
		}

		public static List<GameObject> Roots() => new List<GameObject>(roots);

		public static void Step(float dt)
		{
			frame++;
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.started || !behaviour.live || behaviour.destroyed) continue;
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			RunCoroutines(true);
			CheckTriggers();
			ForEachRunning("Update");
			RunCoroutines(false);
			RunInvokes();
			if (LateTick != null)
				foreach (Action handler in LateTick.GetInvocationList())
				{
					try { handler(); }
					catch (Exception e) { Report(handler.Method.DeclaringType?.Name, handler.Method.Name, e.Message, e); }
				}
			GUI.labels.Clear();
			ForEachRunning("OnGUI");
			DestroyDoomed();
			Input.mouseDown = Input.mouseUp = false;
			Input.keysDown.Clear();
		}

		// Drops the whole scene and the registered assets without calling scripts, resets time and input, and reads
		// PlayerPrefs again from DataPath.
		public static void Clear()
		{
			foreach (GameObject root in roots) MarkDestroyed(root);
			roots.Clear();
			behaviours.Clear();
			colliders.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			touching.Clear();
			loading = false;
			frame = 0;
			Time.time = Time.deltaTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Input.mouseDown = Input.mouseUp = false;
			Input.keysDown.Clear();
			Input.mousePosition = Input.acceleration = Vector3.zero;
			GUI.labels.Clear();
			GUI.skin = new GUISkin();
			Resources.Clear();
			PlayerPrefs.Reload();
			Cleared?.Invoke();
		}

		public static void SendApplicationPause(bool paused)
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				if (behaviour.awoken && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy) Call(behaviour, "OnApplicationPause", paused);
			if (paused) PlayerPrefs.Save();
		}

		public static void SendApplicationQuit()
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				if (behaviour.awoken && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy) Call(behaviour, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		// Input takes effect in the next Step; a press, release or key lasts that one frame.
		public static void MouseDown(Vector3 pos) { Input.mousePosition = pos; Input.mouseDown = true; }
		public static void MouseUp(Vector3 pos) { Input.mousePosition = pos; Input.mouseUp = true; }
		public static void MouseMove(Vector3 pos) => Input.mousePosition = pos;
		public static void Accelerate(Vector3 acceleration) => Input.acceleration = acceleration;
		public static void KeyDown(KeyCode key) => Input.keysDown.Add(key);

		// ---- lifecycle ----

		internal static void Awaken(MonoBehaviour behaviour)
		{
			if (behaviour.awoken) return;
			behaviour.awoken = true;
			Call(behaviour, "Awake");
		}

		internal static void Enable(MonoBehaviour behaviour)
		{
			if (behaviour.live || !behaviour.awoken || !behaviour.enabled || behaviour.destroyed || !behaviour.gameObject.activeInHierarchy) return;
			behaviour.live = true;
			Call(behaviour, "OnEnable");
		}

		internal static void Disable(MonoBehaviour behaviour)
		{
			if (!behaviour.live) return;
			behaviour.live = false;
			Call(behaviour, "OnDisable");
		}

		// Awake (first time) and OnEnable for each script of an object that is now active, then its active children.
		internal static void Activate(GameObject gameObject)
		{
			if (loading) return;
			foreach (Component component in gameObject.components.ToArray())
			{
				if (!gameObject.activeInHierarchy) return;
				if (component is not MonoBehaviour behaviour) continue;
				Awaken(behaviour);
				Enable(behaviour);
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
				if (child.owner.activeInHierarchy) Activate(child.owner);
		}

		// OnDisable and the end of the coroutines of each script of the object and its children.
		internal static void Deactivate(GameObject gameObject)
		{
			foreach (Component component in gameObject.components.ToArray())
			{
				if (component is not MonoBehaviour behaviour) continue;
				StopCoroutines(behaviour);
				Disable(behaviour);
			}
			foreach (Transform child in gameObject.transform.children.ToArray()) Deactivate(child.owner);
		}

		static void ForEachRunning(string message)
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				if (behaviour.live && behaviour.started && !behaviour.destroyed) Call(behaviour, message);
		}

		static void DestroyDoomed()
		{
			while (doomed.Count > 0)
			{
				Object[] batch = doomed.ToArray();
				doomed.Clear();
				foreach (Object obj in batch)
				{
					if (obj.destroyed) continue;
					if (obj is GameObject gameObject)
					{
						Deactivate(gameObject);
						Transform parent = gameObject.transform.parentTransform;
						if (parent is null) roots.Remove(gameObject);
						else parent.children.Remove(gameObject.transform);
						MarkDestroyed(gameObject);
					}
					else if (obj is Component component && obj is not Transform)
					{
						if (component is MonoBehaviour behaviour)
						{
							StopCoroutines(behaviour);
							Disable(behaviour);
						}
						component.owner.components.Remove(component);
						component.destroyed = true;
					}
					else obj.destroyed = true;
				}
			}
			behaviours.RemoveAll(behaviour => behaviour.destroyed);
			colliders.RemoveAll(collider => collider.destroyed);
			invokes.RemoveAll(invocation => invocation.owner.destroyed);
		}

		static void MarkDestroyed(GameObject gameObject)
		{
			gameObject.destroyed = true;
			foreach (Component component in gameObject.components) component.destroyed = true;
			foreach (Transform child in gameObject.transform.children) MarkDestroyed(child.owner);
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// A method declared by the script's class or its bases above MonoBehaviour, any access level.
		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo method)) return method;
			for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == name);
			return methods[(type, name)] = method;
		}

		// Calls the message if the script has it; an exception is printed and the frame goes on. False when absent.
		internal static bool Call(MonoBehaviour behaviour, string name, object argument = null)
		{
			MethodInfo method = Method(behaviour.GetType(), name);
			if (method == null) return false;
			try { method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument }); }
			catch (TargetInvocationException e) { Report(behaviour.GetType().Name, name, e.InnerException.Message, e.InnerException); }
			return true;
		}

		// "[error] Type.Method: message" on stderr, with the stack trace when DebugLog is on.
		internal static void Report(string type, string method, string message, Exception exception = null)
		{
			Console.Error.WriteLine("[error] " + type + "." + method + ": " + message);
			if (DebugLog && exception != null) Console.Error.WriteLine(exception.StackTrace);
		}

		// ---- coroutines and Invoke ----

		// One step of the routine, up to its next yield.
		internal static void Advance(Coroutine coroutine)
		{
			coroutine.frame = frame;
			bool more;
			try { more = coroutine.routine.MoveNext(); }
			catch (Exception e)
			{
				string routineName = coroutine.routine.GetType().Name;
				Report(coroutine.owner.GetType().Name, routineName.Substring(1, Math.Max(0, routineName.IndexOf('>') - 1)), e.Message, e);
				more = false;
			}
			if (!more)
			{
				coroutine.done = true;
				return;
			}
			coroutine.waitingFor = coroutine.routine.Current;
			if (coroutine.waitingFor is WaitForSeconds wait) coroutine.resumeAt = Time.time + wait.seconds;
		}

		internal static void StopCoroutines(MonoBehaviour behaviour)
		{
			foreach (Coroutine coroutine in coroutines)
				if ((object)coroutine.owner == behaviour) coroutine.done = true;
		}

		// The fixed pass resumes WaitForFixedUpdate; the other pass resumes null, WWW, elapsed WaitForSeconds and
		// finished nested coroutines. Nothing resumes in the frame of its last step.
		static void RunCoroutines(bool fixedPass)
		{
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.owner.destroyed) coroutine.done = true;
				if (coroutine.done || coroutine.frame == frame) continue;
				object wait = coroutine.waitingFor;
				bool ready = wait is WaitForFixedUpdate ? fixedPass
					: !fixedPass && (wait is WaitForSeconds ? Time.time >= coroutine.resumeAt - Epsilon : wait is not Coroutine nested || nested.done);
				if (ready) Advance(coroutine);
			}
			coroutines.RemoveAll(coroutine => coroutine.done);
		}

		static void RunInvokes()
		{
			foreach (Invocation invocation in invokes.ToArray())
			{
				if (Time.time < invocation.at - Epsilon || !invokes.Remove(invocation) || invocation.owner.destroyed) continue;
				if (!Call(invocation.owner, invocation.method))
					Report(invocation.owner.GetType().Name, "Invoke", "no method " + invocation.method);
			}
		}

		// ---- triggers ----

		// Pairs of enabled colliders on active objects that start or stop overlapping get OnTriggerEnter or
		// OnTriggerExit on the scripts of both objects. A pair that drops out by disabling, deactivating or
		// destroying gets no exit, as in Unity.
		static void CheckTriggers()
		{
			List<Collider> active = colliders.FindAll(collider => collider.enabled && !collider.destroyed && collider.gameObject.activeInHierarchy);
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < active.Count; i++)
				for (int j = i + 1; j < active.Count; j++)
					if ((object)active[i].owner != active[j].owner && Collider.Overlap(active[i], active[j])) now.Add((active[i], active[j]));
			HashSet<(Collider, Collider)> before = touching;
			touching = now;
			foreach ((Collider a, Collider b) in now)
				if (!before.Contains((a, b))) Trigger(a, b, "OnTriggerEnter");
			foreach ((Collider a, Collider b) in before)
				if (!now.Contains((a, b)) && active.Contains(a) && active.Contains(b)) Trigger(a, b, "OnTriggerExit");
		}

		static void Trigger(Collider a, Collider b, string message)
		{
			foreach (MonoBehaviour behaviour in a.owner.GetComponents<MonoBehaviour>()) Call(behaviour, message, b);
			foreach (MonoBehaviour behaviour in b.owner.GetComponents<MonoBehaviour>()) Call(behaviour, message, a);
		}
	}
}
