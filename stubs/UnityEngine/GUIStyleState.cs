// Stand-in for UnityEngine.GUIStyleState.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
	}
}
