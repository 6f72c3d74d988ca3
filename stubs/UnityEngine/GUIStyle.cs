// Stand-in for UnityEngine.GUIStyle: the backgrounds of a button's states.
namespace UnityEngine
{
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();

		public static GUIStyle none
		{
			get { return new GUIStyle(); }
		}
	}
}
