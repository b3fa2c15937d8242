// Stand-in for the Unity engine (not the engine itself): audio and animation. No sound is played and
// no pose is shown; each component keeps the state that the scripts set, for the host to read.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
	}

	public class Animator : Component
	{
		// The state that Play was last given.
		public string state { get; private set; }

		public void Play (string stateName) { state = stateName; }
	}
}
