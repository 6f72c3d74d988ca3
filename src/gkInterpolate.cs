using UnityEngine;

// Eases and Bezier curves for the moves of the elements and the malus items.
public static class gkInterpolate {
	
	public enum EaseType {
		Linear,
		EaseInQuad,
		EaseOutQuad,
		EaseInOutQuad
	}
	
	// The eased value between start and start + distance after elapsed of duration
	public delegate float Function(float a_fStart, float a_fDistance, float a_fElapsedTime, float a_fDuration);
	
	public static Function Ease(EaseType a_eEaseType) {
		switch(a_eEaseType) {
		case EaseType.EaseInQuad:		return EaseInQuad;
		case EaseType.EaseOutQuad:		return EaseOutQuad;
		case EaseType.EaseInOutQuad:	return EaseInOutQuad;
		}
		return Linear;
	}
	
	// The point of the Bezier curve of the points at the eased time, held at the last point once elapsed reaches duration
	public static Vector3 Bezier(Function a_rEase, Vector3[] a_oPoints, float a_fElapsedTime, float a_fDuration) {
		float fT = a_fElapsedTime >= a_fDuration ? 1.0f : a_rEase(0.0f, 1.0f, a_fElapsedTime, a_fDuration);
		Vector3[] oPoints = (Vector3[])a_oPoints.Clone();
		for(int iLength = oPoints.Length - 1; iLength > 0; iLength--) {
			for(int i = 0; i < iLength; i++) {
				oPoints[i] = oPoints[i] + (oPoints[i + 1] - oPoints[i]) * fT;
			}
		}
		return oPoints[0];
	}
	
	private static float Linear(float a_fStart, float a_fDistance, float a_fElapsedTime, float a_fDuration) {
		return a_fStart + a_fDistance * Clamp(a_fElapsedTime / a_fDuration);
	}
	
	private static float EaseInQuad(float a_fStart, float a_fDistance, float a_fElapsedTime, float a_fDuration) {
		float fT = Clamp(a_fElapsedTime / a_fDuration);
		return a_fStart + a_fDistance * fT * fT;
	}
	
	private static float EaseOutQuad(float a_fStart, float a_fDistance, float a_fElapsedTime, float a_fDuration) {
		float fT = Clamp(a_fElapsedTime / a_fDuration);
		return a_fStart - a_fDistance * fT * (fT - 2.0f);
	}
	
	private static float EaseInOutQuad(float a_fStart, float a_fDistance, float a_fElapsedTime, float a_fDuration) {
		float fT = Clamp(a_fElapsedTime / a_fDuration) * 2.0f;
		if(fT < 1.0f) {
			return a_fStart + a_fDistance * 0.5f * fT * fT;
		}
		fT -= 1.0f;
		return a_fStart - a_fDistance * 0.5f * (fT * (fT - 2.0f) - 1.0f);
	}
	
	private static float Clamp(float a_fT) {
		return a_fT > 1.0f ? 1.0f : (a_fT < 0.0f ? 0.0f : a_fT);
	}
}
