// Stand-in for UnityEngine.Texture2D: blank placeholders are 128x128.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		public Texture2D()
		{
		}

		public Texture2D(int a_iWidth, int a_iHeight)
		{
			width = a_iWidth;
			height = a_iHeight;
		}
	}
}
