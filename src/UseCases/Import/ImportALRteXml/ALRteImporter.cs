/*
 * Lets the user import an ALRteXml file into the selected package. The user picks a file, the
 * console log starts, and a modal dialog runs the import. The success message and the log close
 * are written only when the dialog returns OK.
 */
using Alea.Common.EaTools;
using Alea.Common.SystemTools;
using EA;
using System.Windows.Forms;

namespace Alea.UseCases.Import.ImportALRteXml
{
    internal abstract class ALRteImporter
    {
        internal static void Import(Repository eaRepository)
        {
            var eaPackage = EaPackageTools.GetSelectedPackage(eaRepository);
            var filePath = OtherEaTools.ChooseFilePath(RecentFilePath.ALRteXmlImport, ChooseFilePathType.Open);

            // Cancelling the file choice returns before the console is started.
            if (string.IsNullOrEmpty(filePath))
                return;

            EaConsole.Init(eaRepository, "Import ALRteXml file");

            using var dialog = new DlgImportALRteXmlFile(filePath, eaPackage, eaRepository);
            if (dialog.ShowDialog(ProcessTools.GetMainWindow()) != DialogResult.OK)
                return;

            EaConsole.Output("Information: Import successfully finished.");

            EaConsole.EndLogFileInfo();
        }
    }
}
