// Stand-in for UnityEngine.AnimationState: a clip's play state in an Animation.
namespace UnityEngine
{
	public class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public bool enabled;
		public float time;
		public float speed = 1.0f;
		public float weight = 1.0f;
		public WrapMode wrapMode;

		public float length
		{
			get { return clip.length; }
		}

	}
}
