/*
 * Polls a DOORS process on the DlgProgress worker thread until it exits or the user cancels.
 */
using System.ComponentModel;
using System.Diagnostics;
using Alea.Common.SystemTools;

namespace Alea.Common.Doors
{
    /// <summary>Waits for DOORS to exit; Cancel ends the wait (DialogResult.Abort).</summary>
    internal class DlgWaitForDoors : DlgProgress
    {
        private readonly Process _doorsProcess;

        public DlgWaitForDoors(Process doorsProcess) : base("Waiting for DOORS to exit...")
        {
            _doorsProcess = doorsProcess;
        }

        protected override void DoWork(DoWorkEventArgs e)
        {
            // Each wait blocks at most 200 ms, so a Cancel click is noticed within about that
            // time. A process that has already exited returns true at once, and the loop body
            // never runs.
            while (!_doorsProcess.WaitForExit(200))
            {
                if (Worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }
    }
}
