/*
 * Prints the screen's state for the `show` command: the loaded level and any current store or ad
 * pause, each drawn button with its tap point, each enabled touch zone whose centre is on screen,
 * and the text of each visible text mesh.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace BeaverHost
{
	/// `show`: what the screen holds now.
	public static class ShowCommand
	{
		public static void Show()
		{
			string sPause = "";
			// If several of these names match, the last one in the list is printed.
			foreach(string sPauseName in new string[] { "VirtualStore", "HUDManager", "Interstitial", "RemoveAds" })
			{
				if(gkTime.IsTheCurrentPauseName(sPauseName))
				{
					sPause = ", paused (" + sPauseName + ")";
				}
			}
			Console.WriteLine("level " + Application.loadedLevel + " " + Application.loadedLevelName + sPause);
			foreach(GUI.DrawnButton oButton in GUI.drawnButtons)
			{
				Rect oRect = oButton.rect;
				// The tap y is flipped from the rect's top-down y to screen y up, e.g. a centre at
				// y 100 on a 480-high screen taps at 380.
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "button \"{0}\" {1} tap {2:F0} {3:F0}",
					oButton.label, oRect, oRect.center.x, UnityEngine.Screen.height - oRect.center.y));
			}
			foreach(GameObject rGameObject in UnityPlayer.SceneObjects())
			{
				gkInputTouch rTouch = rGameObject.active ? rGameObject.GetComponent<gkInputTouch>() : null;
				// (-1, -1) marks an inactive object or a missing or disabled touch, so the
				// on-screen check below drops it.
				Vector2 f2Point = rTouch != null && rTouch.enabled ? rTouch.GetTouchZoneCenter() : new Vector2(-1, -1);
				if(f2Point.x >= 0 && f2Point.x <= UnityEngine.Screen.width && f2Point.y >= 0 && f2Point.y <= UnityEngine.Screen.height)
				{
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "touch \"{0}\" tap {1:F0} {2:F0}", rGameObject.name, f2Point.x, f2Point.y));
				}
			}
			foreach(GameObject rGameObject in UnityPlayer.SceneObjects())
			{
				TextMesh rText = rGameObject.active ? rGameObject.GetComponent<TextMesh>() : null;
				// A text mesh without a renderer still counts as shown.
				if(rText != null && (rText.renderer == null || rText.renderer.enabled))
				{
					Console.WriteLine("text " + rGameObject.name + ": " + rText.text);
				}
			}
		}
	}
}
