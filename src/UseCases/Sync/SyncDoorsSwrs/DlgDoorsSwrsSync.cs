/*
 * Builds the sync dialog in code, with four labelled text boxes and OK and Cancel buttons. Module
 * path and view name are read from the package's tagged values when the form is created and
 * written back when it closes with OK. User name and password are not stored and reach the caller
 * only through properties.
 */
using System.Drawing;
using System.Windows.Forms;
using Alea.Common.EaTools;
using Alea.Common.Other;

namespace Alea.UseCases.Sync.SyncDoorsSwrs
{
    /// <summary>Asks for the DOORS login and the module and view to sync; the package keeps module and view.</summary>
    internal class DlgDoorsSwrsSync : Form
    {
        private readonly TextBox _username = new TextBox { Name = "Username" };
        private readonly TextBox _password = new TextBox { Name = "Password", UseSystemPasswordChar = true };
        private readonly TextBox _modulePath = new TextBox { Name = "ModulePath" };
        private readonly TextBox _viewName = new TextBox { Name = "ViewName" };

        public DlgDoorsSwrsSync(EA.Package eaPackage)
        {
            Text = "Sync DOORS Software Requirements";
            ClientSize = new Size(420, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // A missing tagged value gives an empty box instead of null.
            _modulePath.Text = EaPackageTools.GetTaggedValueValue(eaPackage, Constants.TaggedValueNameModulePath) ?? string.Empty;
            _viewName.Text = EaPackageTools.GetTaggedValueValue(eaPackage, Constants.TaggedValueNameViewName) ?? string.Empty;
            var fields = new[] { ("Username", _username), ("Password", _password), ("Module Path", _modulePath), ("View Name", _viewName) };
            for (int i = 0; i < fields.Length; i++)
            {
                // Rows are 28 pixels apart, and each label sits 3 pixels lower than its box: row 3
                // puts the label at y 99 and the box at y 96.
                Controls.Add(new Label { Text = fields[i].Item1, Location = new Point(12, 15 + i * 28), AutoSize = true });
                fields[i].Item2.Location = new Point(110, 12 + i * 28);
                fields[i].Item2.Width = 295;
                Controls.Add(fields[i].Item2);
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(249, 132) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(330, 132) };
            Controls.AddRange(new Control[] { ok, cancel });
            // Enter triggers OK and Escape triggers Cancel, and each button's DialogResult closes
            // the form with that result.
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += (sender, e) =>
            {
                // Any result other than OK, including closing the window, leaves the package's
                // tagged values unchanged.
                if (DialogResult != DialogResult.OK) return;
                EaPackageTools.SetTaggedValue(eaPackage, Constants.TaggedValueNameModulePath, ModulePath, true);
                EaPackageTools.SetTaggedValue(eaPackage, Constants.TaggedValueNameViewName, ViewName, true);
            };
        }

        public string Username => _username.Text;
        public string Password => _password.Text;
        public string ModulePath => _modulePath.Text;
        public string ViewName => _viewName.Text;
    }
}
