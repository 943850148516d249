// Stand-in for Unity's AudioClip and AudioSource: no sound, but play state follows the clip's length in game time.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		bool m_Playing;
		double m_StartedAt;

		/// <summary>True from Play until Stop, or until the clip's length has passed (unless looping).</summary>
		public bool isPlaying
		{
			get
			{
				if (!m_Playing || clip == null) return false;
				if (!loop && Engine.s_Time - m_StartedAt >= clip.length) m_Playing = false;
				return m_Playing;
			}
		}
		public void Play() { if (clip == null) return; m_Playing = true; m_StartedAt = Engine.s_Time; }
		public void Stop() { m_Playing = false; }

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			AudioSource o = (AudioSource)src; clip = o.clip; loop = o.loop; playOnAwake = o.playOnAwake;
		}
	}
}
