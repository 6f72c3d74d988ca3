// Stand-in for UnityEngine.PlayerPrefs: ints and strings kept in the file the host names, so progress persists across runs.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static readonly SortedDictionary<string, string> ms_oValues = new SortedDictionary<string, string>();
		private static string ms_sFile;

		/// Reads the file (if any) the prefs are kept in from now on.
		internal static void Open(string a_sFile)
		{
			ms_sFile = a_sFile;
			ms_oValues.Clear();
			if(a_sFile == null || !File.Exists(a_sFile))
			{
				return;
			}
			foreach(string sLine in File.ReadAllLines(a_sFile))
			{
				int iTab = sLine.IndexOf('\t');
				if(iTab > 0)
				{
					ms_oValues[sLine.Substring(0, iTab)] = sLine.Substring(iTab + 1).Replace("\\n", "\n");
				}
			}
		}

		public static int GetInt(string a_sKey) { return GetInt(a_sKey, 0); }

		public static int GetInt(string a_sKey, int a_iDefault)
		{
			string sValue;
			int iValue;
			if(ms_oValues.TryGetValue(a_sKey, out sValue) && int.TryParse(sValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue))
			{
				return iValue;
			}
			return a_iDefault;
		}

		public static void SetInt(string a_sKey, int a_iValue)
		{
			ms_oValues[a_sKey] = a_iValue.ToString(CultureInfo.InvariantCulture);
		}

		public static string GetString(string a_sKey) { return GetString(a_sKey, ""); }

		public static string GetString(string a_sKey, string a_sDefault)
		{
			string sValue;
			return ms_oValues.TryGetValue(a_sKey, out sValue) ? sValue : a_sDefault;
		}

		public static void SetString(string a_sKey, string a_sValue)
		{
			ms_oValues[a_sKey] = a_sValue;
		}

		/// <summary>
		/// Only this call writes the file, and it does nothing until Open has named one; Unity also
		/// writes the prefs by itself when the application quits.
		/// </summary>
		public static void Save()
		{
			if(ms_sFile == null)
			{
				return;
			}
			List<string> oLines = new List<string>();
			foreach(KeyValuePair<string, string> rPair in ms_oValues)
			{
				oLines.Add(rPair.Key + "\t" + rPair.Value.Replace("\n", "\\n"));
			}
			File.WriteAllLines(ms_sFile, oLines);
		}
	}
}
