// Stands in for Unity's AudioSource and AudioClip (UnityEngine): nothing is heard; volume, enabled and the clip last
// played are kept.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1;
		public AudioClip clip { get; set; }

		// The clip of the last PlayOneShot that sounded (a disabled or inactive source plays nothing, as in Unity).
		public AudioClip lastPlayedClip { get; private set; }

		public void PlayOneShot(AudioClip clip)
		{
			if (enabled && gameObject.activeInHierarchy) lastPlayedClip = clip;
		}
	}

	public class AudioClip : Object { }
}
