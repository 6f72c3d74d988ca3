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
			Console.WriteLine("level " + Application.loadedLevel + " " + Application.loadedLevelName);
			foreach(GUI.DrawnButton oButton in GUI.drawnButtons)
			{
				Rect oRect = oButton.rect;
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "button \"{0}\" {1} tap {2:F0} {3:F0}",
					oButton.label, oRect, oRect.center.x, UnityEngine.Screen.height - oRect.center.y));
			}
			foreach(GameObject rGameObject in UnityPlayer.SceneObjects())
			{
				TextMesh rText = rGameObject.active ? rGameObject.GetComponent<TextMesh>() : null;
				if(rText != null)
				{
					Console.WriteLine("text " + rGameObject.name + ": " + rText.text);
				}
			}
		}
	}
}
