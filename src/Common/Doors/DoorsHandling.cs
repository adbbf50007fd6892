/*
 * Launches DOORS in batch mode to run a script and lets the user wait for it. StartDoors builds
 * the command line, logs it with the password masked, and returns the running process, or null if
 * it did not start. WaitForDoorsToExit takes that process and shows a modal dialog over the main
 * window, returning false when the dialog ends with Abort.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace Alea.Common.Doors
{
  using Alea.Common.EaTools;
  using Alea.Common.SystemTools;

  abstract class DoorsHandling
  {
    /// <summary>
    /// Read from application settings on every access, so a changed path takes effect at the next
    /// start.
    /// </summary>
    private static string DoorsExecutablePath => Properties.Settings.Default.DoorsExecutablePath;

    internal static Process StartDoors( string filePathScript, string username, string password)
    {
      EaConsole.Output( $"Information: Starting DOORS...");
      EaConsole.Output( $"Information: Using DOORS script: \"{filePathScript}\"");

      var doorsProcess = new Process
      {
        StartInfo =
        {
          FileName = DoorsExecutablePath,
          Arguments = $@"-b ""{filePathScript}"" -user {username} -password {password} -a \\doors-server.example\Globals\Menu\ -o READ_ONLY -O READ_ONLY",
        },
      };

      // Same arguments as the real command but with the password replaced, so only this copy is
      // written to the console.
      string loggedDoorsCommand = $@"-b ""{filePathScript}"" -user {username} -password {"******"} -a \\doors-server.example\Globals\Menu\ -o READ_ONLY -O READ_ONLY";

      EaConsole.Output( $"Information: Start {doorsProcess.StartInfo.FileName} {loggedDoorsCommand}");

      if (!doorsProcess.Start())
      {
        EaConsole.Output($"Error: Failed to start DOORS ({DoorsExecutablePath}).");
        return null;
      }

      EaConsole.Output($"Information: Started DOORS successfully. Waiting for DOORS to exit...");
      return doorsProcess;
    }

    internal static bool WaitForDoorsToExit(Process doorsProcess)
    {
      DlgWaitForDoors dlg = new DlgWaitForDoors(doorsProcess);
      if (dlg.ShowDialog(ProcessTools.GetMainWindow()) == DialogResult.Abort)
      {
        EaConsole.Output($"Information: Operation aborted by user. ");
        return false;
      }

      return true;
    }
  }
}
