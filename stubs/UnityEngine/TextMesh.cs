// Stand-in for UnityEngine.TextMesh: holds its text.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = "";
	}
}
