// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog (the Windows folder picker):
// hands on to a small WinForms folder choice, a text box in which the path is typed, with OK and Cancel.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult { None = 0, Ok = 1, Cancel = 2 }

    public class CommonOpenFileDialog : IDisposable
    {
        public string Title { get; set; }
        public bool IsFolderPicker { get; set; }
        public string InitialDirectory { get; set; }
        public string FileName { get; private set; }

        /// <summary>
        /// This stub ignores IsFolderPicker and returns any non-blank path that is typed in. The
        /// real dialog picks files unless IsFolderPicker is true.
        /// </summary>
        public CommonFileDialogResult ShowDialog()
        {
            var path = new TextBox { Name = "FolderPath", Text = InitialDirectory ?? string.Empty, Location = new Point(10, 10), Width = 380 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(230, 40) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(315, 40) };
            using (var form = new Form { Text = Title, ClientSize = new Size(400, 75), AcceptButton = ok, CancelButton = cancel, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen })
            {
                form.Controls.AddRange(new Control[] { path, ok, cancel });
                if (form.ShowDialog() != DialogResult.OK || path.Text.Trim().Length == 0) return CommonFileDialogResult.Cancel;
                FileName = path.Text.Trim();
                return CommonFileDialogResult.Ok;
            }
        }

        public void Dispose() { }
    }
}
