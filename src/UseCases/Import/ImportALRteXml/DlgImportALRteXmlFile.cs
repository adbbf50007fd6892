/*
 * Imports an ALRteXml file on the progress worker. The whole file is loaded as an XDocument, and
 * its first software-components element is handed to SoftwareElements. The document is written
 * back to the same path only when that call reports a change through its ref flag.
 */
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Alea.Common.Other;
using Alea.Common.EaTools;
using Alea.Common.SystemTools;
using EA;

namespace Alea.UseCases.Import.ImportALRteXml
{
    /// <summary>
    /// Adds and updates the software elements of the ALRteXml file in the EA-Package; saves the file back
    /// when the import wrote UUIDs into it.
    /// </summary>
    internal class DlgImportALRteXmlFile : DlgProgress
    {
        private readonly string _filePath;
        private readonly Package _eaPackage;
        private readonly Repository _eaRepository;

        public DlgImportALRteXmlFile(string filePath, Package eaPackage, Repository eaRepository) : base("Import ALRteXml File")
        {
            _filePath = filePath;
            _eaPackage = eaPackage;
            _eaRepository = eaRepository;
        }

        protected override void DoWork(DoWorkEventArgs e)
        {
            var xDocument = XDocument.Load(_filePath);
            // First throws InvalidOperationException when the file has no such element, so the
            // import stops before the package is touched.
            var xSoftwareComponents = xDocument.Descendants(Constants.ALRteXmlElementNameSoftwareComponents).First();
            var xmlHasChanged = false;
            SoftwareElements.UpdateSoftwareElements(_eaPackage, xSoftwareComponents, Worker, _eaRepository, ref xmlHasChanged);
            // A cancelled run returns before saving, so changes to the XML in memory are dropped
            // while changes already made in the package stay.
            if (Worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            if (xmlHasChanged)
            {
                xDocument.Save(_filePath);
                EaConsole.Output(string.Format(Constants.InformationSaveALRteXmlFile, _filePath));
            }
        }
    }
}
