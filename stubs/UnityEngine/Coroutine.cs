// Stands in for Unity's yield instructions (UnityEngine): Coroutine, WaitForSeconds, WaitForFixedUpdate, and WWW,
// which answers an empty body at once (no network here). Engine.Step resumes the coroutines.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitingFor;
		internal float resumeAt;
		internal int frame; // the frame of its last step: it resumes on a later one
		internal bool done;
	}

	// Scaled time; 0 waits one frame.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Resumes early in the next frame, after the previous frame's destroys.
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class WWW
	{
		public WWW(string url) { }

		public string text => "";
	}
}
