/*
 * Tests of touch input. Buttons built by gkBuilderInputTouch report begin, end and cancel. A
 * full-screen toucher can be masked by a button. Pause names and the updateInPause and
 * resetInPause flags decide which touchers take input while gkTime is paused, and Activation
 * components act on a tap or at the level start. Hold and Release each set the simulated touch and
 * then step a frame, so a Tap spans two frames. Each test resets the player and makes the camera
 * before building anything.
 */
using UnityEngine;
using Xunit;

namespace Beaver.Tests
{
	public class GkInputTests
	{
		/// <summary>
		/// Counters for the button's events. xUnit makes a new instance for each test, so they
		/// start at 0.
		/// </summary>
		private int m_iBegins;
		private int m_iEnds;
		private int m_iCancels;

		// A camera showing 15 x 10 units on the 480 x 320 screen: 32 pixels a unit
		private static void MakeCamera()
		{
			GameObject rCamera = new GameObject("Camera", typeof(Camera));
			rCamera.tag = "MainCamera";
		}

		// A 2 x 2 units button at the screen's centre: pixels 208..272 x 128..192
		private static GameObject MakeButtonObject(string a_sName, bool a_bActive)
		{
			GameObject rButton = new GameObject(a_sName);
			rButton.transform.position = new Vector3(0, 0, 10);
			rButton.transform.localScale = new Vector3(2, 2, 1);
			rButton.active = a_bActive;
			return rButton;
		}

		private gkInputTouch MakeButton()
		{
			GameObject rButton = MakeButtonObject("Button", true);
			gkInputTouch rTouch = gkBuilderInputTouch.BuildButton(rButton, rButton);
			rTouch.onTouchBegin += delegate { m_iBegins++; };
			rTouch.onTouchEnd += delegate { m_iEnds++; };
			rTouch.onTouchCancel += delegate { m_iCancels++; };
			return rTouch;
		}

		private static void Hold(float a_fX, float a_fY)
		{
			UnityPlayer.Touch(true, new Vector2(a_fX, a_fY));
			UnityPlayer.Step();
		}

		private static void Release()
		{
			UnityPlayer.Touch(false, Vector2.zero);
			UnityPlayer.Step();
		}

		private static void Tap(float a_fX, float a_fY)
		{
			Hold(a_fX, a_fY);
			Release();
		}

		[Fact]
		public void ATapOnTheButtonEndsAndASlideOffCancels()
		{
			UnityPlayer.Reset();
			MakeCamera();
			gkInputTouch rButton = MakeButton();
			// (100, 100) lies outside the button's 208..272 x 128..192, so nothing begins.
			Tap(100, 100);
			Assert.Equal(0, m_iBegins);
			Hold(260, 180);
			Assert.True(rButton.isTouched);
			Assert.Equal(1, m_iBegins);
			Release();
			Assert.Equal(1, m_iEnds);
			Hold(240, 160);
			// The touch begun on the button and moved off it stays the button's touch.
			Hold(10, 10);
			Assert.True(rButton.isTouched);
			Release();
			Assert.False(rButton.isTouched);
			// Releasing off the button counts as a cancel, not an end, so the end count stays at
			// 1.
			Assert.Equal(1, m_iEnds);
			Assert.Equal(1, m_iCancels);
		}

		[Fact]
		public void AMaskLeavesItsTouchesToTheButtonWhoseScaledZoneIsTwiceAsLarge()
		{
			UnityPlayer.Reset();
			MakeCamera();
			gkInputTouch rButton = MakeButton();
			// The viewport rect 0,0,1,1 covers the whole screen.
			gkInputTouch rScreen = gkBuilderInputTouch.BuildScreenToucher(new GameObject("Wave"), new Rect(0, 0, 1, 1));
			// The mask leaves touches over the button to the button alone.
			rScreen.AddInputMask(rButton);
			Hold(240, 160);
			Assert.True(rButton.isTouched);
			Assert.False(rScreen.isTouched);
			Release();
			Hold(100, 50);
			Assert.True(rScreen.isTouched);
			// touchPosition reports the raw pixel point of the touch.
			Assert.Equal(new Vector3(100, 50, 0), rScreen.touchPosition);
			Release();
			// (290, 200) is outside the unscaled button, so the end count stays at 1.
			Tap(290, 200);
			Assert.Equal(1, m_iEnds);
			gkInputTouchZone rZone = rButton.touchZones[0];
			// A 2 x 2 zone around the centre, scaled by the button's 2, covers 4 x 4 units. That
			// is pixels 176..304 x 96..224, which holds (290, 200).
			rZone.screenZone.width = 2.0f;
			rZone.screenZone.height = 2.0f;
			rZone.screenZone.x = -1.0f;
			rZone.screenZone.y = -1.0f;
			Hold(290, 200);
			Assert.False(rScreen.isTouched);
			Release();
			Assert.Equal(2, m_iEnds);
		}

		[Fact]
		public void PauseNamesChooseWhichButtonsTakeTapsAndResetInPauseDropsATouch()
		{
			UnityPlayer.Reset();
			MakeCamera();
			gkInputTouch rButton = MakeButton();
			// The button takes taps while HUDManager is the current pause name.
			rButton.pauseNamesOnWhichToBeActive.Add("HUDManager");
			gkInputTouch rScreen = gkBuilderInputTouch.BuildScreenToucher(new GameObject("Wave"), new Rect(0, 0, 1, 1));
			rScreen.resetInPause = true;
			int iScreenCancels = 0;
			rScreen.onTouchCancel += delegate { iScreenCancels++; };
			try
			{
				gkTime.Pause("HUDManager", true);
				Tap(240, 160);
				Assert.Equal(1, m_iEnds);
				gkTime.Pause("VirtualStore", true);
				// With VirtualStore now on top, the button's name is not current and the tap does
				// not begin.
				Tap(240, 160);
				Assert.Equal(1, m_iBegins);
				// updateInPause lets the button take the tap under any pause name.
				rButton.updateInPause = true;
				Tap(240, 160);
				Assert.Equal(2, m_iEnds);
				gkTime.Pause("VirtualStore", false);
				gkTime.Pause("HUDManager", false);
				Hold(100, 50);
				Assert.True(rScreen.isTouched);
				gkTime.Pause("HUDManager", true);
				// With resetInPause, pausing drops the held touch on the next step and fires one
				// cancel.
				UnityPlayer.Step();
				Assert.False(rScreen.isTouched);
				Assert.Equal(1, iScreenCancels);
			}
			finally
			{
				// Both names are released even when an assert fails.
				gkTime.Pause("VirtualStore", false);
				gkTime.Pause("HUDManager", false);
			}
		}

		[Fact]
		public void AnActionBeginsOnATapInTheStorePauseOrAtTheLevelStart()
		{
			UnityPlayer.Reset();
			MakeCamera();
			GameObject rShown = new GameObject("Shown");
			rShown.active = false;
			// The object stays inactive while its Activation is set up. In Unity, a component
			// added to an inactive object wakes only when the object is activated.
			GameObject rButton = MakeButtonObject("Activation", false);
			Activation rShow = rButton.AddComponent<Activation>();
			rShow.activate = true;
			rShow.objectToActivates = new gkSelectorGameObjects();
			rShow.objectToActivates.gameObjects.Add(rShown);
			rButton.active = true;
			GameObject rStarter = MakeButtonObject("Starter", false);
			// x 5 puts the starter well right of the tapped centre.
			rStarter.transform.position = new Vector3(5, 0, 10);
			Activation rHide = rStarter.AddComponent<Activation>();
			rHide.objectToActivates = new gkSelectorGameObjects();
			rHide.objectToActivates.gameObjects.Add(rButton);
			// The hiding Activation acts at the level start, not on a tap.
			rHide.actionBeginEvent.handledEvent = gkSelectorHandleEvents.EEvent.Start;
			try
			{
				gkTime.Pause("VirtualStore", true);
				gkTime.Pause("HUDManager", true);
				Tap(240, 160);
				// The test expects no action while HUDManager is on top, and action once
				// VirtualStore is the current name.
				Assert.False(rShown.active);
				gkTime.Pause("HUDManager", false);
				Tap(240, 160);
				Assert.True(rShown.active);
			}
			finally
			{
				gkTime.Pause("HUDManager", false);
				gkTime.Pause("VirtualStore", false);
			}
			rStarter.active = true;
			Assert.True(rButton.active);
			// Activating the starter runs its start on this step, and the step hides the button.
			UnityPlayer.Step();
			Assert.False(rButton.active);
		}
	}
}
