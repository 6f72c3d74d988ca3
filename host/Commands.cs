/*
 * Drives the player loop from typed commands. Run splits a line on spaces and tabs and acts on its
 * first word by sending touches, keys or Tapjoy points, then advances the game with
 * UnityPlayer.Step. Stepping stops early once UnityPlayer.quitRequested is set, and Run then
 * returns false, as it does for quit.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace BeaverHost
{
	/// The typed input: wait, tap, press, release, key, tapjoy, show, quit.
	public static class Commands
	{
		/// Runs one command line; false once the player quits.
		public static bool Run(string a_sLine)
		{
			string[] oWords = a_sLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if(oWords.Length == 0 || oWords[0].StartsWith("#"))
			{
				return true;
			}
			switch(oWords[0])
			{
			case "wait":
				// Seconds become whole frames. With a frame step of 0.02, wait 0.5 runs 25 steps,
				// and a missing argument runs none.
				Frames((int)Math.Round(Number(oWords, 1) / Time.c_fFrameStep));
				break;
			case "tap":
				Vector2 f2Point;
				if(!TapPoint(oWords, out f2Point))
				{
					break;
				}
				// A tap is a press held for one frame, then a release and one more frame. An
				// unknown target sends nothing.
				UnityPlayer.Touch(true, f2Point);
				Frames(1);
				UnityPlayer.Touch(false, f2Point);
				Frames(1);
				break;
			case "press":
				UnityPlayer.Touch(true, new Vector2(Number(oWords, 1), Number(oWords, 2)));
				Frames(1);
				break;
			case "release":
				UnityPlayer.Touch(false, Vector2.zero);
				Frames(1);
				break;
			case "key":
				UnityPlayer.Key(KeyCode.Escape);
				Frames(1);
				break;
			case "tapjoy":
				TapjoyPlugin.ReportEarnedTapPoints((int)Number(oWords, 1));
				Frames(1);
				break;
			case "show":
				ShowCommand.Show();
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("? " + a_sLine);
				break;
			}
			return !UnityPlayer.quitRequested;
		}

		private static void Frames(int a_iCount)
		{
			for(int i = 0; i < a_iCount && !UnityPlayer.quitRequested; i++)
			{
				UnityPlayer.Step();
			}
		}

		private static float Number(string[] a_oWords, int a_iIndex)
		{
			// A missing word reads as 0. Text that isn't a number makes float.Parse throw.
			return a_oWords.Length > a_iIndex ? float.Parse(a_oWords[a_iIndex], CultureInfo.InvariantCulture) : 0.0f;
		}

		/// `tap X Y`, or `tap NAME`: the screen point of the active object NAME.
		private static bool TapPoint(string[] a_oWords, out Vector2 a_f2Point)
		{
			a_f2Point = Vector2.zero;
			float fX;
			if(a_oWords.Length >= 3 && float.TryParse(a_oWords[1], NumberStyles.Float, CultureInfo.InvariantCulture, out fX))
			{
				a_f2Point = new Vector2(fX, Number(a_oWords, 2));
				return true;
			}
			// Anything but a number followed by a second word is a name, joined with single
			// spaces, so tap 5 looks for an object named 5.
			string sName = string.Join(" ", a_oWords, 1, a_oWords.Length - 1);
			GameObject rTarget = GameObject.Find(sName);
			if(rTarget == null || Camera.main == null)
			{
				Console.WriteLine("? no active object " + sName);
				return false;
			}
			gkInputTouch rTouch = rTarget.GetComponent<gkInputTouch>();
			// Without a gkInputTouch, the object's position is projected by the main camera and
			// its depth dropped.
			a_f2Point = rTouch != null ? rTouch.GetTouchZoneCenter() : (Vector2)Camera.main.WorldToScreenPoint(rTarget.transform.position);
			return true;
		}
	}
}
