// Stand-in for UnityEngine.Rect.
namespace UnityEngine
{
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float a_fX, float a_fY, float a_fWidth, float a_fHeight) { x = a_fX; y = a_fY; width = a_fWidth; height = a_fHeight; }

		/// <summary>
		/// These are read-only here, whereas Unity's xMin, yMin, xMax and yMax also have setters
		/// that move that edge.
		/// </summary>
		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
		public Vector2 center { get { return new Vector2(x + width * 0.5f, y + height * 0.5f); } }

		public bool Contains(Vector2 a_f2Point)
		{
			return a_f2Point.x >= xMin && a_f2Point.x < xMax && a_f2Point.y >= yMin && a_f2Point.y < yMax;
		}

		public bool Contains(Vector3 a_f3Point)
		{
			return Contains(new Vector2(a_f3Point.x, a_f3Point.y));
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "(x:{0:F0}, y:{1:F0}, width:{2:F0}, height:{3:F0})", x, y, width, height);
		}
	}
}
