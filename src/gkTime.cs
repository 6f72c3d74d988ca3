using UnityEngine;
using System.Collections.Generic;

// Named pauses: the game's time stands still while any of them is on.
public static class gkTime {
	
	private static List<string> ms_oPauseNames = new List<string>();
	private static int ms_iLastFrame;
	private static float ms_fLastRealTime;
	private static float ms_fDeltaTime;
	
	public static bool paused {
		get {
			return ms_oPauseNames.Count > 0;
		}
	}
	
	// The real time of the frame, which runs on while paused
	public static float deltaTime {
		get {
			int iFrame = Time.frameCount;
			if(iFrame != ms_iLastFrame) {
				if(iFrame < ms_iLastFrame) {
					ms_iLastFrame = 0;
					ms_fLastRealTime = 0.0f;
				}
				ms_fDeltaTime = (Time.realtimeSinceStartup - ms_fLastRealTime) / (iFrame - ms_iLastFrame);
				ms_iLastFrame = iFrame;
				ms_fLastRealTime = Time.realtimeSinceStartup;
			}
			return ms_fDeltaTime;
		}
	}
	
	public static void Pause(string a_sPauseName, bool a_bPause) {
		ms_oPauseNames.Remove(a_sPauseName);
		if(a_bPause) {
			ms_oPauseNames.Add(a_sPauseName);
		}
		Time.timeScale = paused ? 0.0f : 1.0f;
	}
	
	// Is it the latest pause still on?
	public static bool IsTheCurrentPauseName(string a_sPauseName) {
		return paused && ms_oPauseNames[ms_oPauseNames.Count - 1] == a_sPauseName;
	}
}
