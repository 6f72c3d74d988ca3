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

		private static readonly List<DrawnButton> ms_oDrawnButtons = new List<DrawnButton>();
		private static readonly List<Rect> ms_oPressedButtons = new List<Rect>();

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

		/// True when a touch that went down on the button, while it was drawn, is released on it (GUI space: y down from the top).
		private static bool DrawButton(Rect a_oRect, string a_sLabel)
		{
			DrawnButton oButton = new DrawnButton();
			oButton.rect = a_oRect;
			oButton.label = a_sLabel;
			ms_oDrawnButtons.Add(oButton);
			Vector3 f3Touch = Input.mousePosition;
			bool bOnButton = a_oRect.Contains(new Vector2(f3Touch.x, Screen.height - f3Touch.y));
			if(Input.GetMouseButtonDown(0) && bOnButton)
			{
				ms_oPressedButtons.Add(a_oRect);
			}
			return Input.GetMouseButtonUp(0) && bOnButton && ms_oPressedButtons.Contains(a_oRect);
		}

		/// Before the frame's OnGUI calls.
		internal static void BeginFrame()
		{
			ms_oDrawnButtons.Clear();
			if(Input.GetMouseButtonDown(0))
			{
				ms_oPressedButtons.Clear();
			}
		}
	}
}
