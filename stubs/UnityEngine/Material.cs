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

		public void SetTextureOffset(string a_sProperty, Vector2 a_f2Offset) { mainTextureOffset = a_f2Offset; }
		public void SetTextureScale(string a_sProperty, Vector2 a_f2Scale) { mainTextureScale = a_f2Scale; }
		public Vector2 GetTextureOffset(string a_sProperty) { return mainTextureOffset; }
		public void SetFloat(string a_sProperty, float a_fValue) { }
		public void SetColor(string a_sProperty, Color a_oColor) { color = a_oColor; }
		public Color GetColor(string a_sProperty) { return color; }
	}
}
