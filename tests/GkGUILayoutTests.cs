/*
 * Tests of the GUI list. A gkGUILayoutFiller clones a template item into a gkGUILayout and stacks
 * the copies from the top. An item re-wraps its size when its parts change, and the list scrolls
 * by focus requests or by drags. MakeList builds the shared scene (camera, list, template) and
 * fills it, and each test resets the player first. Positions and sizes change only on
 * UnityPlayer.Step, so the tests step before reading them.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Beaver.Tests
{
	public class GkGUILayoutTests
	{
		// A list 10 high at the top of a 10 units high view, filled by items 1 high (a 1 high title and an inactive 3 high description)
		private static gkGUILayoutFiller MakeList(int a_iCount, out List<gkGUITransform> a_oItems)
		{
			GameObject rCamera = new GameObject("GUICamera");
			rCamera.tag = "MainCamera";
			rCamera.AddComponent<Camera>();
			rCamera.transform.position = new Vector3(0, 0, -10);
			GameObject rList = new GameObject("List");
			rList.transform.position = new Vector3(0, 5, 0);
			rList.AddComponent<gkGUITransform>().size = new Vector2(15, 10);
			gkGUILayoutFiller oFiller = new gkGUILayoutFiller();
			oFiller.layout = rList.AddComponent<gkGUILayout>();
			GameObject rItem = new GameObject("Item");
			oFiller.template = rItem.AddComponent<gkGUITransform>();
			rItem.AddComponent<gkGUIWrap>();
			AddPart(rItem, "Title", 1).transform.localPosition = new Vector3(0, -1, 0);
			// The inactive description does not count in the wrapped height, so each item starts 1
			// unit high.
			AddPart(rItem, "Description", 3).active = false;
			UnityPlayer.MakePrefab(rItem);
			oFiller.FillGUILayout(a_iCount);
			a_oItems = new List<gkGUITransform>();
			// GrabLaidOutGUIs fills the list passed by ref with the copies in layout order.
			oFiller.GrabLaidOutGUIs(ref a_oItems);
			UnityPlayer.Step();
			return oFiller;
		}

		private static GameObject AddPart(GameObject a_rParent, string a_sName, float a_fHeight)
		{
			GameObject rPart = new GameObject(a_sName);
			rPart.transform.parent = a_rParent.transform;
			rPart.AddComponent<gkGUITransform>().size = new Vector2(15, a_fHeight);
			return rPart;
		}

		[Fact]
		public void TheFillerHoldsExactlyCountCopiesStackedInOrderFromTheTop()
		{
			UnityPlayer.Reset();
			List<gkGUITransform> oItems;
			gkGUILayoutFiller oFiller = MakeList(3, out oItems);
			Assert.Equal(3, oItems.Count);
			// Each 1-high copy is placed right below the previous one: 0, -1, -2.
			Assert.Equal(new[] { 0.0f, -1.0f, -2.0f }, oItems.ConvertAll(rItem => rItem.transform.localPosition.y));

			oFiller.FillGUILayout(2);
			List<gkGUITransform> oRefilled = new List<gkGUITransform>();
			oFiller.GrabLaidOutGUIs(ref oRefilled);
			// Refilling with fewer copies keeps the first two objects themselves, not new clones.
			Assert.Equal(oItems.GetRange(0, 2), oRefilled);
			UnityPlayer.Step();
			// The surplus copy is destroyed only after the step. Unity's overloaded == makes a
			// destroyed object compare equal to null.
			Assert.True(oItems[2] == null);
			Assert.Equal(2, oFiller.layout.transform.GetChildCount());
		}

		[Fact]
		public void AnOpenedDescriptionPushesTheNextItemDown()
		{
			UnityPlayer.Reset();
			List<gkGUITransform> oItems;
			MakeList(2, out oItems);
			oItems[0].transform.Find("Description").gameObject.active = true;
			// The wrap and the transform are both marked dirty before stepping, so the item
			// re-measures its parts.
			oItems[0].GetComponent<gkGUIWrap>().SetWrapperDirty();
			oItems[0].SetDirtyGUI();
			UnityPlayer.Step();
			Assert.Equal(new Vector2(15, 4), oItems[0].size);
			// Title 1 + description 3 gives a height of 4, so the second item moves from -1 to -4.
			Assert.Equal(-4.0f, oItems[1].transform.localPosition.y);

			// a description that wraps its own text: the item wraps the description's wrapped size
			GameObject rDescription = oItems[0].transform.Find("Description").gameObject;
			rDescription.AddComponent<gkGUIWrap>();
			AddPart(rDescription, "Text", 5);
			oItems[0].GetComponent<gkGUIWrap>().SetWrapperDirty();
			oItems[0].SetDirtyGUI();
			UnityPlayer.Step();
			// The nested wrap reports the 5-high text, so the item is title 1 + 5 = 6 high.
			Assert.Equal(new Vector2(15, 6), oItems[0].size);
		}

		[Fact]
		public void FocusAndDragScrollWithinTheContentAndScrollingComesBackToTheStart()
		{
			UnityPlayer.Reset();
			List<gkGUITransform> oItems;
			gkGUILayoutFiller oFiller = MakeList(16, out oItems);
			gkGUITransform rList = oFiller.layout.GetComponent<gkGUITransform>();
			// The content is 16 high in a 10-high area, so showing item 12 scrolls the content up
			// by 3.
			rList.RequestFocus(oItems[12]);
			UnityPlayer.Step();
			// item 12 spans 12..13 of the content: its bottom at the area's bottom (-10)
			Assert.Equal(-9.0f, oItems[12].transform.localPosition.y);

			// UpdateGUIScrolling brings the scroll back to the start, with item 0 at the top
			// again.
			rList.UpdateGUIScrolling();
			UnityPlayer.Step();
			Assert.Equal(0.0f, oItems[0].transform.localPosition.y);

			// 32 pixels a unit: a drag up of 64 pixels begun on the list scrolls 2 units; a longer one stops at the end of the content
			UnityPlayer.Touch(true, new Vector2(240, 100));
			UnityPlayer.Step();
			UnityPlayer.Touch(true, new Vector2(240, 164));
			UnityPlayer.Step();
			Assert.Equal(2.0f, oItems[0].transform.localPosition.y, 4);
			// The drag from 100 to 320 would scroll 6.875 units. The 16-high content in the
			// 10-high area allows only 6, so item 15 ends at -15 + 6 = -9.
			UnityPlayer.Touch(true, new Vector2(240, 320));
			UnityPlayer.Step();
			Assert.Equal(-9.0f, oItems[15].transform.localPosition.y, 4);
			// Releasing ends the drag, so no touch is left held after the test.
			UnityPlayer.Touch(false, Vector2.zero);
			UnityPlayer.Step();
		}

		[Fact]
		public void ViewportUnitsGiveScreenPixels()
		{
			gkGUIVector2 oPoint = new gkGUIVector2 { x = 0.1f, y = 0.9f };
			Rect oPixelRect = new Rect(240, 0, 240, 320);
			// Viewport x 0.1 of the 240-wide rect starting at 240 gives 240 + 24 = 264. Viewport y
			// 0.9 of 320 gives 288. The size form drops the rect's offset and gives 24, 288.
			Assert.Equal(new Vector3(264, 288, 0), oPoint.GetViewportPointInPixel(oPixelRect));
			Assert.Equal(new Vector3(24, 288, 0), oPoint.GetViewportSizeInPixel(oPixelRect));
		}
	}
}
