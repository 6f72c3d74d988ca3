// Stand-in for UnityEngine.Gizmos: editor drawing, nothing here.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawSphere(Vector3 a_f3Center, float a_fRadius) { }
		public static void DrawLine(Vector3 a_f3From, Vector3 a_f3To) { }
	}
}
