// Stand-in for UnityEngine.AnimationEvent: a message sent to the animated object when the clip's time passes it.
namespace UnityEngine
{
	public class AnimationEvent
	{
		public string functionName;
		public float time;
		public float floatParameter;
		public int intParameter;
		public string stringParameter;
		public Object objectReferenceParameter;
	}
}
