// Stand-in for UnityEngine.Quaternion: Euler angles in Unity's order (z, then x, then y), products, inverse.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float a_fX, float a_fY, float a_fZ, float a_fW) { x = a_fX; y = a_fY; z = a_fZ; w = a_fW; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float a_fAngle, Vector3 a_f3Axis)
		{
			Vector3 f3Axis = a_f3Axis.normalized;
			float fHalf = a_fAngle * Mathf.Deg2Rad * 0.5f;
			float fSin = (float)Math.Sin(fHalf);
			return new Quaternion(f3Axis.x * fSin, f3Axis.y * fSin, f3Axis.z * fSin, (float)Math.Cos(fHalf));
		}

		public static Quaternion Euler(float a_fX, float a_fY, float a_fZ)
		{
			return AngleAxis(a_fY, Vector3.up) * AngleAxis(a_fX, Vector3.right) * AngleAxis(a_fZ, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 a_f3Euler)
		{
			return Euler(a_f3Euler.x, a_f3Euler.y, a_f3Euler.z);
		}

		public static Quaternion Inverse(Quaternion a_oRotation)
		{
			return new Quaternion(-a_oRotation.x, -a_oRotation.y, -a_oRotation.z, a_oRotation.w);
		}

		public Vector3 eulerAngles
		{
			get
			{
				// Inverse of Euler: rotation = Ry * Rx * Rz.
				float fSinX = 2.0f * (w * x - y * z);
				float fX = Math.Abs(fSinX) >= 1.0f ? (float)Math.Sign(fSinX) * 90.0f : (float)Math.Asin(fSinX) * Mathf.Rad2Deg;
				float fY = (float)Math.Atan2(2.0f * (w * y + x * z), 1.0f - 2.0f * (x * x + y * y)) * Mathf.Rad2Deg;
				float fZ = (float)Math.Atan2(2.0f * (w * z + x * y), 1.0f - 2.0f * (x * x + z * z)) * Mathf.Rad2Deg;
				return new Vector3(Mathf.Repeat(fX, 360.0f), Mathf.Repeat(fY, 360.0f), Mathf.Repeat(fZ, 360.0f));
			}
		}

		public static Quaternion operator *(Quaternion a_oA, Quaternion a_oB)
		{
			return new Quaternion(
				a_oA.w * a_oB.x + a_oA.x * a_oB.w + a_oA.y * a_oB.z - a_oA.z * a_oB.y,
				a_oA.w * a_oB.y + a_oA.y * a_oB.w + a_oA.z * a_oB.x - a_oA.x * a_oB.z,
				a_oA.w * a_oB.z + a_oA.z * a_oB.w + a_oA.x * a_oB.y - a_oA.y * a_oB.x,
				a_oA.w * a_oB.w - a_oA.x * a_oB.x - a_oA.y * a_oB.y - a_oA.z * a_oB.z);
		}

		public static Vector3 operator *(Quaternion a_oRotation, Vector3 a_f3Point)
		{
			Vector3 f3Axis = new Vector3(a_oRotation.x, a_oRotation.y, a_oRotation.z);
			Vector3 f3T = 2.0f * Vector3.Cross(f3Axis, a_f3Point);
			return a_f3Point + a_oRotation.w * f3T + Vector3.Cross(f3Axis, f3T);
		}

		public static bool operator ==(Quaternion a_oA, Quaternion a_oB)
		{
			// Unity compares the dot product itself, so q and -q, which are the same rotation, are
			// unequal there, while the absolute value here makes them equal.
			return Math.Abs(a_oA.x * a_oB.x + a_oA.y * a_oB.y + a_oA.z * a_oB.z + a_oA.w * a_oB.w) > 0.999999f;
		}

		public static bool operator !=(Quaternion a_oA, Quaternion a_oB) { return !(a_oA == a_oB); }
		/// <summary>
		/// Unity's Equals compares the four components exactly, while this one uses the tolerant ==
		/// above.
		/// </summary>
		public override bool Equals(object a_rOther) { return a_rOther is Quaternion && this == (Quaternion)a_rOther; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode(); }
	}
}
