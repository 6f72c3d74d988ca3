// Stand-in for UnityEngine.Mathf.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180.0f;
		public const float Rad2Deg = 180.0f / PI;
		public const float Epsilon = float.Epsilon;

		public static float Sin(float a_f) { return (float)Math.Sin(a_f); }
		public static float Cos(float a_f) { return (float)Math.Cos(a_f); }
		public static float Tan(float a_f) { return (float)Math.Tan(a_f); }
		public static float Atan(float a_f) { return (float)Math.Atan(a_f); }
		public static float Atan2(float a_fY, float a_fX) { return (float)Math.Atan2(a_fY, a_fX); }
		public static float Sqrt(float a_f) { return (float)Math.Sqrt(a_f); }
		public static float Pow(float a_f, float a_fP) { return (float)Math.Pow(a_f, a_fP); }
		public static float Abs(float a_f) { return Math.Abs(a_f); }
		public static int Abs(int a_i) { return Math.Abs(a_i); }
		public static float Min(float a_fA, float a_fB) { return a_fA < a_fB ? a_fA : a_fB; }
		public static int Min(int a_iA, int a_iB) { return a_iA < a_iB ? a_iA : a_iB; }
		public static float Max(float a_fA, float a_fB) { return a_fA > a_fB ? a_fA : a_fB; }
		public static int Max(int a_iA, int a_iB) { return a_iA > a_iB ? a_iA : a_iB; }
		public static float Sign(float a_f) { return a_f >= 0.0f ? 1.0f : -1.0f; }
		public static float Floor(float a_f) { return (float)Math.Floor(a_f); }
		public static float Round(float a_f) { return (float)Math.Round(a_f); }
		public static int FloorToInt(float a_f) { return (int)Math.Floor(a_f); }
		public static float Clamp(float a_f, float a_fMin, float a_fMax) { return a_f < a_fMin ? a_fMin : (a_f > a_fMax ? a_fMax : a_f); }
		public static int Clamp(int a_i, int a_iMin, int a_iMax) { return a_i < a_iMin ? a_iMin : (a_i > a_iMax ? a_iMax : a_i); }
		public static float Clamp01(float a_f) { return Clamp(a_f, 0.0f, 1.0f); }
		/// <summary>
		/// Unity clamps this result to 0..length, this stub returns the raw remainder; both give
		/// Repeat(-0.5, 2) = -0.5 - (-1) * 2 = 1.5.
		/// </summary>
		public static float Repeat(float a_f, float a_fLength) { return a_f - Floor(a_f / a_fLength) * a_fLength; }
	}
}
