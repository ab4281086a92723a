// Part of the plain engine stand-in (UnityEngine): audio source; inert, it keeps its clip, volume and playing state.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pan;
		public int priority = 128;
		public bool bypassEffects;
		public float time;
		public bool loop;
		public bool playOnAwake = true;
		bool m_Playing;

		public bool isPlaying { get { return m_Playing; } }
		public void Play() { m_Playing = clip != null; }
		public void Stop() { m_Playing = false; }
	}
}
