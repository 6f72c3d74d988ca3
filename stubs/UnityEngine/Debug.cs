// Stand-in for UnityEngine.Debug: logs print to the console; drawing does nothing.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>
		/// Prints only the message; Unity also records a stack trace with each entry.
		/// </summary>
		public static void Log(object a_rMessage) { Console.WriteLine(a_rMessage); }
		public static void LogWarning(object a_rMessage) { Console.WriteLine("Warning: " + a_rMessage); }
		public static void LogError(object a_rMessage) { Console.WriteLine("Error: " + a_rMessage); }
		public static void DrawLine(Vector3 a_f3Start, Vector3 a_f3End) { }
		public static void DrawLine(Vector3 a_f3Start, Vector3 a_f3End, Color a_oColor) { }
		public static void DrawLine(Vector3 a_f3Start, Vector3 a_f3End, Color a_oColor, float a_fDuration) { }
	}
}
