// Stands in for Unity's UnityEvent (UnityEngine.Events): persistent listeners (the scene's inspector wiring) with
// their call states, and listeners added at run time.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public enum UnityEventCallState { Off, EditorAndRuntime, RuntimeOnly }

	public abstract class UnityEventBase
	{
		internal readonly List<UnityAction> persistentCalls = new List<UnityAction>();
		internal readonly List<UnityEventCallState> persistentStates = new List<UnityEventCallState>();

		// The start wires the scene's buttons with this, as the inspector would (state RuntimeOnly).
		public void AddPersistentListener(UnityAction call)
		{
			persistentCalls.Add(call);
			persistentStates.Add(UnityEventCallState.RuntimeOnly);
		}

		public void SetPersistentListenerState(int index, UnityEventCallState state) { persistentStates[index] = state; }
	}

	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> runtimeCalls = new List<UnityAction>();

		public void AddListener(UnityAction call) => runtimeCalls.Add(call);
		public void RemoveListener(UnityAction call) => runtimeCalls.Remove(call);
		public void RemoveAllListeners() => runtimeCalls.Clear();

		// Persistent listeners not turned Off, then the run-time ones; the list is taken before any of them runs.
		public void Invoke()
		{
			var calls = new List<UnityAction>();
			for (int i = 0; i < persistentCalls.Count; i++)
				if (persistentStates[i] != UnityEventCallState.Off) calls.Add(persistentCalls[i]);
			calls.AddRange(runtimeCalls);
			foreach (UnityAction call in calls) call();
		}
	}
}
