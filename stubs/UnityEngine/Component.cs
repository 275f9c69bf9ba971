// Stands in for Unity's Component, Behaviour and MonoBehaviour (UnityEngine): scripts, their enabled state,
// coroutines and Invoke.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public string tag { get => owner.tag; set => owner.tag = value; }
		public override string name { get => owner.name; set => owner.name = value; }

		public T GetComponent<T>() => owner.GetComponent<T>();
		public T[] GetComponents<T>() => owner.GetComponents<T>();
		public void SendMessage(string methodName, object value = null) => owner.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;

		// Turning a script off calls OnDisable and stops its Update and OnGUI; coroutines and Invokes go on.
		public bool enabled
		{
			get => enabledFlag;
			set
			{
				enabledFlag = value;
				if (this is MonoBehaviour behaviour)
				{
					if (value) Engine.Enable(behaviour);
					else Engine.Disable(behaviour);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live; // live: OnEnable ran and OnDisable has not yet

		// Runs the routine at once up to its first yield; an inactive object starts none, as in Unity.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Engine.Report(GetType().Name, "StartCoroutine", "the game object '" + name + "' is inactive");
				return null;
			}
			var coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(coroutine);
			Engine.Advance(coroutine);
			return coroutine;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine coroutine in Engine.coroutines)
				if ((object)coroutine.owner == this && coroutine.routine == routine) coroutine.done = true;
		}

		// Unity stops by name only coroutines started by name, and none are.
		public void StopCoroutine(string methodName) { }

		public void StopAllCoroutines() => Engine.StopCoroutines(this);

		// Calls the method (any access level) after that many seconds of scaled time, even on an inactive object.
		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time });

		public void CancelInvoke() => Engine.invokes.RemoveAll(invocation => (object)invocation.owner == this);

		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(invocation => (object)invocation.owner == this && invocation.method == methodName);
	}
}
