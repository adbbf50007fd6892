/*
 * Drives the ARXML import from the menu click. It clears the element link cache, takes the
 * selected package and a file, starts a console log, runs DlgImportArxmlFile modally and then
 * prints one statistics line per content updater. A missing package or an empty file choice ends
 * the click before any log is started.
 */
using System.Windows.Forms;
using Alea.Common.EaTools;
using Alea.Common.Other;
using Alea.Common.SystemTools;
using EA;

namespace Alea.UseCases.Import.ImportArxml
{
    /// <summary>Import Arxml File...: adds and updates the EA-Elements of an .arxml file below the selected package.</summary>
    internal abstract class ArxmlImporter
    {
        internal static void Import(Repository eaRepository)
        {
            EaElementLink.ClearCache();

            var eaPackage = EaPackageTools.GetSelectedPackage(eaRepository);
            if (eaPackage == null) return;

            var filePath = OtherEaTools.ChooseFilePath(RecentFilePath.ArxmlImport, ChooseFilePathType.Open);
            if (string.IsNullOrEmpty(filePath)) return;

            EaConsole.Init(eaRepository, Constants.ActivityImportArxmlFile);
            EaConsole.Output(string.Format(Constants.InformationPrepareArxmlImport, filePath));

            var dialog = new DlgImportArxmlFile(filePath, eaPackage, eaRepository);
            // Any result other than OK closes the log without printing statistics.
            if (dialog.ShowDialog(ProcessTools.GetMainWindow()) != DialogResult.OK)
            {
                EaConsole.EndLogFileInfo();
                return;
            }

            EaConsole.Output(Constants.InformationImportStatistics);
            // The counters are reset at the start of the dialog's work, so each line counts only
            // this import: an updater that updated three elements prints 3.
            foreach (var updater in ContentUpdater.Updaters)
            {
                EaConsole.Output(string.Format(Constants.InformationImportStatisticsItem, updater.Key, updater.Value.UpdateCounter));
            }
            EaConsole.Output(Constants.InformationImportFinished);
            EaConsole.EndLogFileInfo();
        }
    }
}
