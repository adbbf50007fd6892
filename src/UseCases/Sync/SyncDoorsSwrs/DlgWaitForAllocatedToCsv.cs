/*
 * Builds the allocation CSV in the constructor, before the dialog is shown, so the file already
 * exists for the user to open and edit while the dialog waits. The caller then reads
 * AllocatedToCsvFilePath.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Alea.Common.EaTools;
using Alea.Common.EaTools.Finders;
using Alea.Common.Other;
using Alea.Common.SystemTools;

namespace Alea.UseCases.Sync.SyncDoorsSwrs
{
    /// <summary>
    /// Writes the CSV of the EA-Elements that realize each requirement of the package (its DOORS Id, the names
    /// of the allocated EA-Elements) and waits while the user checks and saves it; OK goes on with that file.
    /// </summary>
    internal class DlgWaitForAllocatedToCsv : Form
    {
        public DlgWaitForAllocatedToCsv(EA.Package eaPackage, EA.Repository eaRepository)
        {
            // The name comes from a fixed format filled with the temp folder, so every run writes
            // to the same file and replaces the last one.
            AllocatedToCsvFilePath = string.Format(Constants.FilePathCsvSwadData, PathTools.GetTempPath());
            var csv = new StringBuilder();
            foreach (EA.Element eaRequirement in FindElement.FindAll(eaPackage, Constants.StereotypeOfSoftwareRequirement))
            {
                // The realizing elements' names are joined with single spaces into one field. A
                // requirement that nothing realizes gets an empty field, and a realizer counts
                // once for each realization the lookup returns.
                var allocatedTo = eaRequirement.GetRealizingEaElements(eaRepository).Select(e => e.Name);
                csv.AppendFormat(Constants.CsvSwadLineFormat, eaRequirement.GetTaggedValueValue(Constants.TaggedValueNameDoorsId), string.Join(" ", allocatedTo));
            }
            // The file is written before any control is created, so if the write throws, no dialog
            // appears.
            File.WriteAllText(AllocatedToCsvFilePath, csv.ToString());

            Text = "Allocated to";
            ClientSize = new Size(480, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.Add(new Label { Text = "Check and save the EA allocations to be written to DOORS, then press OK:", Location = new Point(12, 12), AutoSize = true });
            Controls.Add(new TextBox { Text = AllocatedToCsvFilePath, ReadOnly = true, Location = new Point(12, 38), Width = 456 });
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(312, 74) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(393, 74) };
            Controls.AddRange(new Control[] { ok, cancel });
            // Enter answers OK and Esc answers Cancel. Because each button carries a DialogResult,
            // clicking it closes the modal dialog with that result.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string AllocatedToCsvFilePath { get; }
    }
}
