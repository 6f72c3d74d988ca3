/*
 * Static passthroughs to Unity's PlayerPrefs for int and string values under string keys; Flush
 * calls PlayerPrefs.Save to write pending changes out.
 */
using UnityEngine;

// The game's saved values: the engine's PlayerPrefs, kept on disk by Flush.
public static class gkPlayerPrefs {
	
	/// <summary>
	/// Unity's PlayerPrefs gives 0 for a key that was never set.
	/// </summary>
	public static int GetInt(string a_sKey) {
		return PlayerPrefs.GetInt(a_sKey);
	}
	
	public static int GetInt(string a_sKey, int a_iDefaultValue) {
		return PlayerPrefs.GetInt(a_sKey, a_iDefaultValue);
	}
	
	public static void SetInt(string a_sKey, int a_iValue) {
		PlayerPrefs.SetInt(a_sKey, a_iValue);
	}
	
	public static string GetString(string a_sKey, string a_sDefaultValue) {
		return PlayerPrefs.GetString(a_sKey, a_sDefaultValue);
	}
	
	public static void SetString(string a_sKey, string a_sValue) {
		PlayerPrefs.SetString(a_sKey, a_sValue);
	}
	
	public static void Flush() {
		PlayerPrefs.Save();
	}
}
