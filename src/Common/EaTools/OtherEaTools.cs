/*
 * Interactive helpers for EA add-in commands: picking the project package, choosing a file or
 * folder, and checking whether a model is open. The file and folder choosers preload the last path
 * used for the given purpose from Properties.Settings. They store and save the new choice only
 * when the user confirms, and return null when the user cancels.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using Microsoft.WindowsAPICodePack.Dialogs;
using Alea.Common.SystemTools;
using Alea.Common.EaTools.Finders;
namespace Alea.Common.EaTools {
    public abstract class OtherEaTools {

        /// <summary>
        /// A null list returns null. No projects shows an error and returns null. Exactly one
        /// project is returned without asking. Several open a selection dialog, and cancelling it
        /// yields null.
        /// </summary>
        public static EA.Package ChooseProject(EA.Repository repository) {
            List<EA.Package> eaPackages = FindPackage.FindAllByStereotype("Project", repository);
            if (eaPackages != null) {
                switch (eaPackages.Count) {
                    case 0:
                        MessageBox.Show("No project found in EA-Model. ", "Operation aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case 1:
                        return eaPackages[0];
                    default:
                        SelectProjectDlg eaSelectProjectDlg = new SelectProjectDlg(eaPackages);
                        eaSelectProjectDlg.StartPosition = FormStartPosition.CenterParent;
                        if (eaSelectProjectDlg.ShowDialog(Alea.Common.SystemTools.ProcessTools.GetMainWindow()) == DialogResult.OK)
                            return eaPackages[eaSelectProjectDlg.SelectedProjectIdx];
                        break;
                }
            }
            return null;
        }
        /// <summary>
        /// recentFilePath chooses both the settings entry and the file filter; type chooses a save
        /// or an open dialog.
        /// </summary>
        public static string ChooseFilePath(RecentFilePath recentFilePath, ChooseFilePathType type) {
            string inputFilePath = String.Empty;
            string fileFilter = String.Empty;
            switch (recentFilePath) {
                case RecentFilePath.ArxmlImport:
                    inputFilePath = Properties.Settings.Default.ArxmlImportRecentFile;
                    fileFilter = "AUTOSAR System Description File (*.arxml)|*.arxml";
                    break;
                case RecentFilePath.ALRteXmlImport:
                    inputFilePath = Properties.Settings.Default.ALRteXmlImportRecentFile;
                    fileFilter = "ALRteXml File (*.xml)|*.xml";
                    break;
                case RecentFilePath.ALRteXmlExport:
                    inputFilePath = Properties.Settings.Default.ALRteXmlExportRecentFile;
                    fileFilter = "ALRteXml File (*.xml)|*.xml"; 
                    break;
            }

            string startDir = String.Empty;
            string fileName = String.Empty;

            // For Save the last path is preset even if that file no longer exists; for Open it is
            // preset only when the file still exists.
            if (type == ChooseFilePathType.Save || (type == ChooseFilePathType.Open && File.Exists(inputFilePath))) {
                try {
                    startDir = Path.GetDirectoryName(inputFilePath);
                    fileName = Path.GetFileName(inputFilePath);
                }
                catch (Exception) { }
            }

            // Every filter ends with an all-files choice, giving for example "AUTOSAR System
            // Description File (*.arxml)|*.arxml|All files (*.*)|*.*".
            fileFilter += "|All files (*.*)|*.*";
            DialogResult result = DialogResult.None;
            string outFilePath = String.Empty;
            switch (type) {
                case  ChooseFilePathType.Save:
                    SaveFileDialog saveFileDialog = new SaveFileDialog() { Filter = fileFilter, InitialDirectory = startDir, FileName = fileName };
                    result = saveFileDialog.ShowDialog(ProcessTools.GetMainWindow());
                    outFilePath = saveFileDialog.FileName;
                    break;
                case ChooseFilePathType.Open:
                    OpenFileDialog openFileDialog = new OpenFileDialog() { Filter = fileFilter, InitialDirectory = startDir, FileName = fileName };
                    result = openFileDialog.ShowDialog(ProcessTools.GetMainWindow());
                    outFilePath = openFileDialog.FileName;
                    break;
            }

            // Only a confirmed choice replaces the recent path and is saved, so a cancel keeps the
            // previous value and returns null.
            if (result == DialogResult.OK) {
                switch(recentFilePath) {
                    case RecentFilePath.ArxmlImport:
                        Properties.Settings.Default.ArxmlImportRecentFile = outFilePath;
                        break;
                    case RecentFilePath.ALRteXmlImport:
                        Properties.Settings.Default.ALRteXmlImportRecentFile = outFilePath;
                        break;
                    case RecentFilePath.ALRteXmlExport:
                        Properties.Settings.Default.ALRteXmlExportRecentFile = outFilePath;
                        break;
                }
                Properties.Settings.Default.Save();
                return outFilePath;
            }
            return null;
        }
        /// <summary>
        /// The using declaration disposes the dialog when the method returns, after its FileName
        /// has been read.
        /// </summary>
        public static string SelectTargetFolder(RecentFolder recentFolder) {
            using CommonOpenFileDialog folderBrowserDialog = new CommonOpenFileDialog();
            folderBrowserDialog.Title = "Select the export folder";
            folderBrowserDialog.IsFolderPicker = true;
            switch (recentFolder) {
                case RecentFolder.Arxml:
                    folderBrowserDialog.InitialDirectory = Properties.Settings.Default.ArxmlExportRecentFolder;
                    break;
                case RecentFolder.Visio:
                    folderBrowserDialog.InitialDirectory = Properties.Settings.Default.VisioSynchronizeRecentFolder;
                    break;
                case RecentFolder.DxlScriptFilePath:
                    folderBrowserDialog.InitialDirectory = Properties.Settings.Default.RecentDxlScriptFilePath;
                    break;

            }
            // With IsFolderPicker set, FileName holds the chosen folder path, which becomes the
            // new recent folder for this purpose.
            if (folderBrowserDialog.ShowDialog() == CommonFileDialogResult.Ok) {
                switch (recentFolder) {
                    case RecentFolder.Arxml:
                        Properties.Settings.Default.ArxmlExportRecentFolder = folderBrowserDialog.FileName;
                        break;
                    case RecentFolder.Visio:
                        Properties.Settings.Default.VisioSynchronizeRecentFolder = folderBrowserDialog.FileName;
                        break;
                    case RecentFolder.DxlScriptFilePath:
                        Properties.Settings.Default.RecentDxlScriptFilePath = folderBrowserDialog.FileName;
                        break;
                }
                Properties.Settings.Default.Save();
                return folderBrowserDialog.FileName;
            }
            return null;
        }
        /// <summary>
        /// A null or empty connection string means no model is open; GetSelectedPackage relies on
        /// this check.
        /// </summary>
        public static bool IsModelOpened(EA.Repository eaRepository) {
            return String.IsNullOrEmpty(eaRepository.ConnectionString) == false;
        }
    }
}
