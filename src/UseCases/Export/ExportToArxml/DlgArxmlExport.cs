/*
 * Runs the ARXML export on the progress dialog's worker: the AUTOSAR documents are first built in
 * memory and then written out. All steps share one dictionary of documents keyed by string.
 * CreateAsrElements and CreatePackageFile fill it, and the three writers read it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Alea.Common.EaTools;
using Alea.Common.EaTools.Finders;
using Alea.Common.Other;
using Alea.Common.SystemTools;
using EA;

namespace Alea.UseCases.Export.ExportToArxml
{
    /// <summary>
    /// Creates the AUTOSAR elements of the EA-Elements and writes them, the package file of the AUTOSAR root
    /// package, the .dcf file and ProfileSettings.xml to the target folder.
    /// </summary>
    internal class DlgArxmlExport : DlgProgress
    {
        private readonly string _targetFolder;
        private readonly List<Element> _eaElements;
        private readonly Repository _eaRepository;
        /// <summary>
        /// Null when single elements are exported rather than a package. Then no package file is
        /// made, and the first element names the .dcf file.
        /// </summary>
        private readonly Package _eaPackage;

        public DlgArxmlExport(string targetFolder, List<Element> eaElements, Repository eaRepository, Package eaPackage) : base("Export to Arxml File(s)")
        {
            _targetFolder = targetFolder;
            _eaElements = eaElements;
            _eaRepository = eaRepository;
            _eaPackage = eaPackage;
        }

        protected override void DoWork(DoWorkEventArgs e)
        {
            var autosarFiles = new Dictionary<string, ArXml.Autosar>();
            EaConsole.Output(Constants.InformationCreatePackagesAndElements);
            ArxmlExporter.CreateAsrElements(_eaRepository, _eaElements, autosarFiles, Worker);
            // Cancel is honoured only after the in-memory build; once writing starts, every file
            // is written.
            if (Worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            if (_eaPackage != null)
            {
                // The AUTOSAR root is looked for above the package first, and below it when
                // nothing is found above.
                var eaAutosarRoot = FindPackage.FindParent(_eaPackage, Constants.StereotypeOfAUTOSARRootPackage, _eaRepository)
                    ?? FindPackage.FindByStereotype(Constants.StereotypeOfAUTOSARRootPackage, _eaPackage);
                ArxmlExporter.CreatePackageFile(eaAutosarRoot, autosarFiles);
            }

            // Progress is set to 100 here because the writing steps report no progress of their
            // own.
            Worker.ReportProgress(100, Constants.ProgressWritingArxmlFiles);
            ArxmlExporter.WriteAsrFilesToDisk(autosarFiles, _targetFolder);
            // With no package, _eaElements must hold at least one element, or indexing [0] throws.
            var name = _eaPackage != null ? _eaPackage.Name : _eaElements[0].Name;
            EaConsole.Output(string.Format(Constants.InformationWriteDcfToDisk, name));
            ArxmlExporter.WriteDcfFileToDisk(autosarFiles, _targetFolder, name);
            EaConsole.Output(Constants.InformationWriteProfileSettingsToDisk);
            ArxmlExporter.WriteProfileSettingsFileToDisk(_targetFolder);
        }
    }
}
