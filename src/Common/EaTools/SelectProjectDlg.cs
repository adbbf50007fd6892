/*
 * Modal dialog that lists project package names in the order given, so the chosen row index is
 * also the index into the caller's list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Alea.Common.EaTools
{
    /// <summary>Lets the user choose one of the model's projects.</summary>
    public class SelectProjectDlg : Form
    {
        private readonly ListBox _projects = new ListBox { Location = new Point(12, 12), Size = new Size(300, 150) };

        public SelectProjectDlg(List<EA.Package> eaProjects)
        {
            Text = "Select a project";
            ClientSize = new Size(324, 205);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(156, 172) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(237, 172) };
            foreach (EA.Package eaProject in eaProjects) _projects.Items.Add(eaProject.Name);
            // Preselects the first project. With an empty list this assignment throws
            // ArgumentOutOfRangeException, so callers must pass at least one project.
            _projects.SelectedIndex = 0;
            // Setting DialogResult closes the modal dialog with OK, the same as pressing the OK
            // button.
            _projects.DoubleClick += (sender, e) => DialogResult = DialogResult.OK;
            Controls.AddRange(new Control[] { _projects, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Matches the position in eaProjects because names were added in list order. It is -1 when
        /// nothing is selected.
        /// </summary>
        public int SelectedProjectIdx => _projects.SelectedIndex;
    }
}
