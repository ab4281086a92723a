// Part of the plain engine stand-in (UnityEngine): animation components; inert, they keep what is set on them.
// The clips hold no data here, so a clip plays for the frame it starts in and has ended by the next.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum AnimationPlayMode { Stop = 0, Mix = 2 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f;
		public int layer;
		public AnimationBlendMode blendMode;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		string m_Playing;
		int m_StartFrame = -1;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!m_States.TryGetValue(name, out s)) return null;
				return s;
			}
		}

		internal override Component CloneFor(GameObject owner)
		{
			Animation a = (Animation)base.CloneFor(owner);
			a.m_States = new Dictionary<string, AnimationState>();
			foreach (AnimationState s in m_States.Values) a.AddClip(s.clip, s.name);
			return a;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = new AnimationState();
			s.name = newName;
			s.clip = clip;
			m_States[newName] = s;
		}

		internal bool isPlaying { get { return m_Playing != null && Time.frameCount <= m_StartFrame; } }
		public bool IsPlaying(string name) { return isPlaying && m_Playing == name; }

		/// <summary>
		/// This stub always returns true, even for a name that has no clip, whereas Unity's Play
		/// returns false when the animation is not found.
		/// </summary>
		bool Start(string name)
		{
			m_Playing = name;
			m_StartFrame = Time.frameCount;
			return true;
		}

		public bool Play() { return Start(clip == null ? "" : clip.name); }
		public bool Play(string animation) { return Start(animation); }
		public bool Play(string animation, AnimationPlayMode mode) { return Start(animation); }
		public void Stop() { m_Playing = null; }
		public void Stop(string name) { if (m_Playing == name) m_Playing = null; }
		/// <summary>
		/// Rewind and Blend do nothing in this stub, whereas Unity resets the time and changes the
		/// weight.
		/// </summary>
		public void Rewind() { }
		public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { Start(animation); }
		public void Blend(string animation, float targetWeight = 1f, float fadeLength = 0.3f) { }
		public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
		{
			// With CompleteOthers this stub starts the animation only when nothing is playing and
			// otherwise drops it, whereas Unity plays it after the current one ends.
			if (queue == QueueMode.PlayNow || !isPlaying) Start(animation);
			return this[animation];
		}
		public AnimationState CrossFadeQueued(string animation, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
		{
			return PlayQueued(animation, queue, mode);
		}
	}
}
