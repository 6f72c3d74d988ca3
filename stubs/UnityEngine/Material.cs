// Stand-in for UnityEngine.Material: holds its texture, color and texture offset and scale.
namespace UnityEngine
{
	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = Vector2.one;

		public Material(Shader a_rShader)
		{
			shader = a_rShader;
			name = a_rShader != null ? a_rShader.name : "";
		}

		public Material(Material a_rSource)
		{
			CopyPropertiesFromMaterial(a_rSource);
			name = a_rSource.name;
		}

		internal Material()
		{
		}

		public void CopyPropertiesFromMaterial(Material a_rSource)
		{
			shader = a_rSource.shader;
			mainTexture = a_rSource.mainTexture;
			color = a_rSource.color;
			mainTextureOffset = a_rSource.mainTextureOffset;
			mainTextureScale = a_rSource.mainTextureScale;
		}

		/// <summary>
		/// Does nothing here and the value is dropped, while Unity sets the shader property on the
		/// material.
		/// </summary>
		public void SetFloat(string a_sProperty, float a_fValue) { }
	}
}
