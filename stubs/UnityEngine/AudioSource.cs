// Stand-in for UnityEngine.AudioSource: holds what plays; a clip plays for its length, nothing is heard.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1.0f;
		public float pitch = 1.0f;
		private float m_fPlayEnd = -1.0f;

		public bool isPlaying
		{
			get { return m_fPlayEnd >= 0.0f && (loop || Time.realtimeSinceStartup < m_fPlayEnd); }
		}

		public void Play()
		{
			// Pitch is ignored here; in Unity a higher pitch ends the clip sooner.
			m_fPlayEnd = Time.realtimeSinceStartup + (clip != null ? clip.length : 0.0f);
		}

		public void Stop()
		{
			m_fPlayEnd = -1.0f;
		}

		public void PlayOneShot(AudioClip a_rClip)
		{
		}

		public void PlayOneShot(AudioClip a_rClip, float a_fVolumeScale)
		{
		}
	}
}
