// Stand-in for UnityEngine.Renderer: `material` gives this renderer its own instance of the shared one.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		private Material m_rSharedMaterial;
		private bool m_bInstanced;

		public Material sharedMaterial
		{
			get { return m_rSharedMaterial; }
			set { m_rSharedMaterial = value; m_bInstanced = false; }
		}

		public Material material
		{
			get
			{
				if(!m_bInstanced)
				{
					m_rSharedMaterial = m_rSharedMaterial != null ? new Material(m_rSharedMaterial) : new Material((Shader)null);
					m_bInstanced = true;
				}
				return m_rSharedMaterial;
			}
			set { sharedMaterial = value; }
		}

	}
}
