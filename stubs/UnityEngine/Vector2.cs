// Stand-in for UnityEngine.Vector2.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Vector2 converts implicitly to and from Vector3, but this one has no such
	/// conversion, so callers pass the components, as Rect.Contains does.
	/// </summary>
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float a_fX, float a_fY) { x = a_fX; y = a_fY; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }

		public float sqrMagnitude { get { return x * x + y * y; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

		public static float Distance(Vector2 a_f2A, Vector2 a_f2B) { return (a_f2A - a_f2B).magnitude; }

		public static Vector2 operator +(Vector2 a_f2A, Vector2 a_f2B) { return new Vector2(a_f2A.x + a_f2B.x, a_f2A.y + a_f2B.y); }
		public static Vector2 operator -(Vector2 a_f2A, Vector2 a_f2B) { return new Vector2(a_f2A.x - a_f2B.x, a_f2A.y - a_f2B.y); }
		public static Vector2 operator *(Vector2 a_f2A, float a_fD) { return new Vector2(a_f2A.x * a_fD, a_f2A.y * a_fD); }
		public static Vector2 operator /(Vector2 a_f2A, float a_fD) { return new Vector2(a_f2A.x / a_fD, a_f2A.y / a_fD); }
		public static bool operator ==(Vector2 a_f2A, Vector2 a_f2B) { return (a_f2A - a_f2B).sqrMagnitude < 9.99999944e-11f; }
		public static bool operator !=(Vector2 a_f2A, Vector2 a_f2B) { return !(a_f2A == a_f2B); }

		public override bool Equals(object a_rOther) { return a_rOther is Vector2 && this == (Vector2)a_rOther; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
	}
}
