// Stand-in for UnityEngine.Vector3.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float a_fX, float a_fY, float a_fZ) { x = a_fX; y = a_fY; z = a_fZ; }
		public Vector3(float a_fX, float a_fY) { x = a_fX; y = a_fY; z = 0.0f; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public float this[int a_iIndex]
		{
			// Any index other than 0 or 1 reads or writes z, so 3 or -1 gives z; Unity throws
			// IndexOutOfRangeException for an index outside 0 to 2.
			get { return a_iIndex == 0 ? x : (a_iIndex == 1 ? y : z); }
			set { if(a_iIndex == 0) x = value; else if(a_iIndex == 1) y = value; else z = value; }
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { return Normalize(this); } }

		public void Normalize() { this = Normalize(this); }
		public void Set(float a_fX, float a_fY, float a_fZ) { x = a_fX; y = a_fY; z = a_fZ; }

		public static Vector3 Normalize(Vector3 a_f3Vector)
		{
			float fMagnitude = a_f3Vector.magnitude;
			return fMagnitude > 1e-5f ? a_f3Vector / fMagnitude : zero;
		}

		public static float SqrMagnitude(Vector3 a_f3Vector) { return a_f3Vector.sqrMagnitude; }
		public static float Distance(Vector3 a_f3A, Vector3 a_f3B) { return (a_f3A - a_f3B).magnitude; }
		public static Vector3 Cross(Vector3 a_f3A, Vector3 a_f3B)
		{
			return new Vector3(a_f3A.y * a_f3B.z - a_f3A.z * a_f3B.y, a_f3A.z * a_f3B.x - a_f3A.x * a_f3B.z, a_f3A.x * a_f3B.y - a_f3A.y * a_f3B.x);
		}
		public static Vector3 Scale(Vector3 a_f3A, Vector3 a_f3B) { return new Vector3(a_f3A.x * a_f3B.x, a_f3A.y * a_f3B.y, a_f3A.z * a_f3B.z); }
		public static Vector3 Min(Vector3 a_f3A, Vector3 a_f3B) { return new Vector3(Mathf.Min(a_f3A.x, a_f3B.x), Mathf.Min(a_f3A.y, a_f3B.y), Mathf.Min(a_f3A.z, a_f3B.z)); }
		public static Vector3 Max(Vector3 a_f3A, Vector3 a_f3B) { return new Vector3(Mathf.Max(a_f3A.x, a_f3B.x), Mathf.Max(a_f3A.y, a_f3B.y), Mathf.Max(a_f3A.z, a_f3B.z)); }

		public static Vector3 operator +(Vector3 a_f3A, Vector3 a_f3B) { return new Vector3(a_f3A.x + a_f3B.x, a_f3A.y + a_f3B.y, a_f3A.z + a_f3B.z); }
		public static Vector3 operator -(Vector3 a_f3A, Vector3 a_f3B) { return new Vector3(a_f3A.x - a_f3B.x, a_f3A.y - a_f3B.y, a_f3A.z - a_f3B.z); }
		public static Vector3 operator -(Vector3 a_f3A) { return new Vector3(-a_f3A.x, -a_f3A.y, -a_f3A.z); }
		public static Vector3 operator *(Vector3 a_f3A, float a_fD) { return new Vector3(a_f3A.x * a_fD, a_f3A.y * a_fD, a_f3A.z * a_fD); }
		public static Vector3 operator *(float a_fD, Vector3 a_f3A) { return a_f3A * a_fD; }
		public static Vector3 operator /(Vector3 a_f3A, float a_fD) { return new Vector3(a_f3A.x / a_fD, a_f3A.y / a_fD, a_f3A.z / a_fD); }
		public static bool operator ==(Vector3 a_f3A, Vector3 a_f3B) { return (a_f3A - a_f3B).sqrMagnitude < 9.99999944e-11f; }
		public static bool operator !=(Vector3 a_f3A, Vector3 a_f3B) { return !(a_f3A == a_f3B); }
		public static implicit operator Vector2(Vector3 a_f3Vector) { return new Vector2(a_f3Vector.x, a_f3Vector.y); }
		public static implicit operator Vector3(Vector2 a_f2Vector) { return new Vector3(a_f2Vector.x, a_f2Vector.y, 0.0f); }

		/// <summary>
		/// Equals uses the same tolerance as ==, so two vectors that differ by less than it count
		/// as equal; Unity's Equals compares the components exactly.
		/// </summary>
		public override bool Equals(object a_rOther) { return a_rOther is Vector3 && this == (Vector3)a_rOther; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}
}
