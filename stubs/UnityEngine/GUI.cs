// Stand-in for UnityEngine.GUI: immediate buttons. Nothing is drawn; the buttons of the frame are kept for the host's `show`.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public struct DrawnButton
		{
			public Rect rect;
			public string label;
		}

		internal static readonly List<DrawnButton> ms_oDrawnButtons = new List<DrawnButton>();

		/// The buttons drawn in the last frame's OnGUI.
		public static List<DrawnButton> drawnButtons
		{
			get { return new List<DrawnButton>(ms_oDrawnButtons); }
		}

		public static bool Button(Rect a_oRect, string a_sText)
		{
			return Button(a_oRect, a_sText, (GUIStyle)null);
		}

		public static bool Button(Rect a_oRect, string a_sText, GUIStyle a_rStyle)
		{
			string sLabel = a_sText;
			if(string.IsNullOrEmpty(sLabel) && a_rStyle != null && a_rStyle.normal.background != null)
			{
				sLabel = a_rStyle.normal.background.name;
			}
			return DrawButton(a_oRect, sLabel);
		}

		public static bool Button(Rect a_oRect, Texture a_rImage)
		{
			return Button(a_oRect, a_rImage, null);
		}

		public static bool Button(Rect a_oRect, Texture a_rImage, GUIStyle a_rStyle)
		{
			return DrawButton(a_oRect, a_rImage != null ? a_rImage.name : "");
		}

		/// True when a touch that began on the button is released on it (GUI space: y down from the top).
		private static bool DrawButton(Rect a_oRect, string a_sLabel)
		{
			DrawnButton oButton = new DrawnButton();
			oButton.rect = a_oRect;
			oButton.label = a_sLabel;
			ms_oDrawnButtons.Add(oButton);
			if(!Input.GetMouseButtonUp(0))
			{
				return false;
			}
			Vector3 f3Release = Input.mousePosition;
			Vector3 f3Press = Input.pressPosition;
			return a_oRect.Contains(new Vector2(f3Release.x, Screen.height - f3Release.y))
				&& a_oRect.Contains(new Vector2(f3Press.x, Screen.height - f3Press.y));
		}
	}
}
