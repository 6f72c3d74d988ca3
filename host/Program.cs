/*
 * Starts the host: reads name-value option pairs, then seeds the player, opens the prefs file,
 * registers the levels and loads level 0. It then runs each trimmed line of standard input as a
 * command until a command returns false, input ends or a quit is requested, and saves the prefs.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace BeaverHost
{
	/// The Unity player's part: options, the first level, then one command a line on standard input.
	public static class Program
	{
		public static int Main(string[] a_oArguments)
		{
			string sPrefs = "prefs.txt";
			int iSeed = 0;
			// An odd last argument is skipped, and an unknown name prints the usage and exits with
			// 2.
			for(int i = 0; i + 1 < a_oArguments.Length; i += 2)
			{
				switch(a_oArguments[i])
				{
				case "--platform":
					UnityPlayer.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), a_oArguments[i + 1]);
					break;
				case "--prefs":
					sPrefs = a_oArguments[i + 1];
					break;
				case "--seed":
					iSeed = int.Parse(a_oArguments[i + 1], CultureInfo.InvariantCulture);
					break;
				default:
					Console.Error.WriteLine("usage: BeaverHost [--platform IPhonePlayer|Android] [--prefs FILE] [--seed N]");
					return 2;
				}
			}
			UnityPlayer.SetSeed(iSeed);
			UnityPlayer.OpenPrefs(sPrefs);
			Levels.Register();
			UnityPlayer.Start(0);

			string sLine;
			while(!UnityPlayer.quitRequested && (sLine = Console.ReadLine()) != null)
			{
				if(!Commands.Run(sLine.Trim()))
				{
					break;
				}
			}
			PlayerPrefs.Save();
			return 0;
		}
	}
}
