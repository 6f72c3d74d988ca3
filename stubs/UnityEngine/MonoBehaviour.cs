// Stand-in for UnityEngine.MonoBehaviour: the scripts' base; its messages are found by name.
using System;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_bAwoken;
		internal bool m_bStarted;
		internal bool m_bOnEnableCalled;
		internal Action m_rUpdate, m_rFixedUpdate, m_rLateUpdate, m_rOnGUI;
		internal bool m_bLoopMessagesBound;

		public static void print(object a_rMessage)
		{
			Debug.Log(a_rMessage);
		}
	}
}
