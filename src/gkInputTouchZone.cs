using UnityEngine;
using System;

// A zone of the screen that takes touches
[Serializable]
public class gkInputTouchZone {
	
	// In the local space of zoneTransform (its graphic's unit quad by default), or in viewport units when zoneTransform is null
	public Rect screenZone = new Rect(-0.5f, -0.5f, 1.0f, 1.0f);
	public Transform zoneTransform;
	
	// The zone in screen pixels (y up), from where the zone's object is now
	public Rect ComputePixelZone() {
		if(zoneTransform == null) {
			return new Rect(screenZone.x * Screen.width, screenZone.y * Screen.height, screenZone.width * Screen.width, screenZone.height * Screen.height);
		}
		Camera rCamera = Camera.main;
		if(rCamera == null) {
			return new Rect();
		}
		Vector3 f3Min = new Vector3(float.MaxValue, float.MaxValue, 0.0f);
		Vector3 f3Max = new Vector3(float.MinValue, float.MinValue, 0.0f);
		for(int i = 0; i < 4; i++) {
			Vector3 f3Corner = new Vector3(i % 2 == 0 ? screenZone.xMin : screenZone.xMax, i < 2 ? screenZone.yMin : screenZone.yMax, 0.0f);
			Vector3 f3Screen = rCamera.WorldToScreenPoint(zoneTransform.TransformPoint(f3Corner));
			f3Min = Vector3.Min(f3Min, f3Screen);
			f3Max = Vector3.Max(f3Max, f3Screen);
		}
		return new Rect(f3Min.x, f3Min.y, f3Max.x - f3Min.x, f3Max.y - f3Min.y);
	}
}
