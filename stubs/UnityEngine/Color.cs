// Stand-in for UnityEngine.Color.
namespace UnityEngine
{
	/// <summary>
	/// Lacks Unity's operators, indexer, Lerp and other named colours.
	/// </summary>
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float a_fR, float a_fG, float a_fB, float a_fA) { r = a_fR; g = a_fG; b = a_fB; a = a_fA; }
		public Color(float a_fR, float a_fG, float a_fB) : this(a_fR, a_fG, a_fB, 1.0f) { }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}
}
