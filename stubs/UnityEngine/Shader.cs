// Stand-in for UnityEngine.Shader: a name.
namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find(string a_sName)
		{
			Shader rShader = new Shader();
			rShader.name = a_sName;
			return rShader;
		}
	}
}
