using UnityEngine;

// Sets up the touch input of an object
public static class gkBuilderInputTouch {
	
	// A button: touches on the zone object's own area
	public static gkInputTouch BuildButton(GameObject a_rOwner, GameObject a_rZoneObject) {
		gkInputTouchZone oZone = new gkInputTouchZone();
		oZone.zoneTransform = a_rZoneObject.transform;
		return Build(a_rOwner, oZone);
	}
	
	// A screen toucher: touches on a part of the screen, in viewport units
	public static gkInputTouch BuildScreenToucher(GameObject a_rOwner, Rect a_oViewportRect) {
		gkInputTouchZone oZone = new gkInputTouchZone();
		oZone.screenZone = a_oViewportRect;
		return Build(a_rOwner, oZone);
	}
	
	// An object takes touches through one input touch (a copied object keeps its own)
	private static gkInputTouch Build(GameObject a_rOwner, gkInputTouchZone a_oZone) {
		gkInputTouch rInputTouch = a_rOwner.GetComponent<gkInputTouch>();
		if(rInputTouch == null) {
			rInputTouch = a_rOwner.AddComponent<gkInputTouch>();
		}
		if(rInputTouch.touchZones.Count == 0) {
			rInputTouch.touchZones.Add(a_oZone);
		}
		return rInputTouch;
	}
}
