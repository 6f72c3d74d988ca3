// Stand-in for UnityEngine.ParticleEmitter: whether it emits.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public bool enabled = true;

	}
}
