// Stand-in for UnityEngine.Behaviour: a component that can be enabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool m_bEnabled = true;

		public bool enabled
		{
			get { return m_bEnabled; }
			set
			{
				if(m_bEnabled == value)
				{
					return;
				}
				m_bEnabled = value;
				UnityPlayer.OnEnabledChanged(this);
			}
		}
	}
}
