// Stand-in for UnityEngine.MeshFilter: `mesh` gives this filter its own copy of the shared mesh.
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		private Mesh m_rSharedMesh;
		private bool m_bInstanced;

		public Mesh sharedMesh
		{
			get { return m_rSharedMesh; }
			set { m_rSharedMesh = value; m_bInstanced = false; }
		}

		public Mesh mesh
		{
			get
			{
				if(!m_bInstanced)
				{
					m_rSharedMesh = m_rSharedMesh != null ? (Mesh)Object.Instantiate(m_rSharedMesh) : new Mesh();
					m_bInstanced = true;
				}
				return m_rSharedMesh;
			}
			set { sharedMesh = value; }
		}
	}
}
