// Stand-in for UnityEngine.AnimationClip: a length and its events; no curves.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length = 1.0f;
		public WrapMode wrapMode;
		internal List<AnimationEvent> m_oEvents = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent a_rEvent)
		{
			m_oEvents.Add(a_rEvent);
		}

		public AnimationEvent[] events
		{
			get { return m_oEvents.ToArray(); }
		}
	}
}
