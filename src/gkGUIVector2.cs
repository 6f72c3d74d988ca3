using UnityEngine;
using System;

// A point or a size of the GUI in viewport units: (0, 0) the bottom left corner of the camera's view, (1, 1) its top right one
[Serializable]
public class gkGUIVector2 {
	public	float	x;	// Horizontal, in widths of the viewport
	public	float	y;	// Vertical (up), in heights of the viewport
	
	// The point in pixels of the screen (z 0)
	public Vector3 GetViewportPointInPixel(Rect a_oPixelRect) {
		return new Vector3(a_oPixelRect.x + x * a_oPixelRect.width, a_oPixelRect.y + y * a_oPixelRect.height, 0.0f);
	}
	
	// The size in pixels (z 0)
	public Vector3 GetViewportSizeInPixel(Rect a_oPixelRect) {
		return new Vector3(x * a_oPixelRect.width, y * a_oPixelRect.height, 0.0f);
	}
}
