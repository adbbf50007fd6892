using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alea.Common.EaTools;

namespace Alea.Common.SystemTools
{
    /// <summary>
    /// The form of the add-in's progress dialogs: runs DoWork on a BackgroundWorker when shown, shows its
    /// progress, and closes with OK when the work is done (Abort when it failed, writing why to the output tab,
    /// or was cancelled).
    /// </summary>
    public abstract class DlgProgress : Form
    {
        private readonly Label _text = new Label { Location = new Point(12, 12), Size = new Size(400, 20) };
        private readonly ProgressBar _progressBar = new ProgressBar { Location = new Point(12, 38), Size = new Size(400, 20), Style = ProgressBarStyle.Marquee };
        private readonly Button _cancel = new Button { Text = "Cancel", Location = new Point(337, 68) };

        protected readonly BackgroundWorker Worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

        protected DlgProgress(string title)
        {
            Text = title;
            ClientSize = new Size(424, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Controls.AddRange(new Control[] { _text, _progressBar, _cancel });
            // This only requests cancellation. DoWork must check CancellationPending and set
            // e.Cancel.
            _cancel.Click += (sender, e) => Worker.CancelAsync();
            Worker.DoWork += (sender, e) => DoWork(e);
            Worker.ProgressChanged += (sender, e) => ShowProgress(e.ProgressPercentage, e.UserState as string);
            Worker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error != null) EaConsole.Output("Error: " + e.Error.Message);
                // Setting DialogResult closes the modal dialog.
                DialogResult = e.Error == null && !e.Cancelled ? DialogResult.OK : DialogResult.Abort;
            };
            // Started from Shown on the UI thread, so ProgressChanged and RunWorkerCompleted also
            // run there and may touch the controls.
            Shown += (sender, e) => Worker.RunWorkerAsync();
        }

        protected abstract void DoWork(DoWorkEventArgs e);

        /// <summary>Reports the step done (of the maximum) and its text from the worker.</summary>
        protected void ReportProgress(int done, int maximum, string text)
        {
            // Caps the percentage at 100 and gives 0 when maximum is 0 or less. For example, step
            // 3 of 8 reports 37, and step 9 of 8 reports 100.
            Worker.ReportProgress(maximum > 0 ? Math.Min(100, done * 100 / maximum) : 0, text);
        }

        private void ShowProgress(int percent, string text)
        {
            // The bar stays a marquee until the first report arrives.
            _progressBar.Style = ProgressBarStyle.Blocks;
            _progressBar.Value = percent;
            // A null text keeps the previous message.
            if (text != null) _text.Text = text;
        }
    }
}
