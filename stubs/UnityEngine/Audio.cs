// Stand-in for Unity's AudioClip and AudioSource: no sound, but play state follows the clip's length in game time.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public bool mute;
		public float volume = 1f;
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
		public float time { get { return isPlaying ? (float)(Engine.s_Time - m_StartedAt) : 0f; } }
		public void Play() { if (clip == null) return; m_Playing = true; m_StartedAt = Engine.s_Time; }
		public void Stop() { m_Playing = false; }
		public void Pause() { m_Playing = false; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			AudioSource o = (AudioSource)src; clip = o.clip; loop = o.loop; playOnAwake = o.playOnAwake; mute = o.mute; volume = o.volume;
		}
	}
}
