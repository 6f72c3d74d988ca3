/*
 * Runs BeaverHost.dll through dotnet with seed 1 and a prefs file unique to the instance, feeds it
 * a script and returns everything it printed. Dispose deletes the prefs file, and runs on one
 * instance share that file.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Beaver.Tests
{
	/// Starts the host as a child process with a command script, on a fresh prefs file, and gives its output.
	public sealed class HostRun : IDisposable
	{
		/// <summary>
		/// The Guid gives each instance its own file, so tests running in parallel never share
		/// prefs.
		/// </summary>
		public readonly string prefsFile = Path.Combine(Path.GetTempPath(), "beaver-" + Guid.NewGuid().ToString("N") + ".txt");

		public string Run(string a_sScript, string a_sExtraArguments = "")
		{
			ProcessStartInfo oStart = new ProcessStartInfo("dotnet",
				"\"" + Path.Combine(AppContext.BaseDirectory, "BeaverHost.dll") + "\" --seed 1 --prefs \"" + prefsFile + "\" " + a_sExtraArguments);
			oStart.RedirectStandardInput = true;
			oStart.RedirectStandardOutput = true;
			oStart.UseShellExecute = false;
			oStart.WorkingDirectory = AppContext.BaseDirectory;
			using(Process oProcess = Process.Start(oStart))
			{
				// Semicolons in the script become lines, and a final quit ends the host. Closing
				// stdin gives the host end of input.
				oProcess.StandardInput.Write(a_sScript.Replace(";", "\n") + "\nquit\n");
				oProcess.StandardInput.Close();
				// Output is read to the end before WaitForExit, so a full pipe buffer cannot block
				// the child while the parent waits.
				string sOutput = oProcess.StandardOutput.ReadToEnd();
				oProcess.WaitForExit();
				return sOutput;
			}
		}

		public void Dispose()
		{
			// File.Delete does not throw when the host never created the file.
			File.Delete(prefsFile);
		}
	}
}
