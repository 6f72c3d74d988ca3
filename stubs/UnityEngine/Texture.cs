// Stand-in for UnityEngine.Texture: a size, no pixels.
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 128;
		public int height = 128;
	}
}
