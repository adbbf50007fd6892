/*
 * Imports a deserialized .arxml model into EA in two passes on the progress worker. The first pass
 * mirrors the AR-PACKAGE tree below the selected package. It matches or creates one EA-Element per
 * creatable AUTOSAR element and records each one, with its nested elements, in a map from AUTOSAR
 * path to EA-Element. The second pass runs the connector, implementation and composition updaters
 * over that map, so references are resolved only once all elements exist. Existing elements below
 * the AUTOSAR root are put in the map first, so references to elements that are not in the file
 * can resolve as well.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Alea.Common.EaTools;
using Alea.Common.EaTools.Finders;
using Alea.Common.Other;
using Alea.Common.SystemTools;
using Alea.UseCases.Import.ImportArxml.ConnectorUpdaters;
using EA;

namespace Alea.UseCases.Import.ImportArxml
{
    /// <summary>
    /// Reads the .arxml file and walks its AR-PACKAGES below the EA-Package: finds or creates each EA-Element,
    /// updates it, then links the elements by their AUTOSAR paths.
    /// </summary>
    internal class DlgImportArxmlFile : DlgProgress
    {
        private readonly string _filePath;
        private readonly Package _eaPackage;
        private readonly Repository _eaRepository;
        /// <summary>
        /// Paths built here have a leading slash followed by short names, such as
        /// "/Top/Sub/Swc/Port". Both passes share this map.
        /// </summary>
        private readonly Dictionary<string, Element> _eaElementsByPath = new Dictionary<string, Element>();
        /// <summary>
        /// Implementations are not created as EA-Elements; they are kept for the second pass.
        /// </summary>
        private readonly List<ArXml.SwcImplementation> _swcImplementations = new List<ArXml.SwcImplementation>();
        /// <summary>
        /// _done counts the elements visited across all packages, and _count holds the total from
        /// CountElements; together they drive the progress bar.
        /// </summary>
        private int _done, _count;

        public DlgImportArxmlFile(string filePath, Package eaPackage, Repository eaRepository) : base("Import Arxml File")
        {
            _filePath = filePath;
            _eaPackage = eaPackage;
            _eaRepository = eaRepository;
        }

        protected override void DoWork(DoWorkEventArgs e)
        {
            ArXml.Autosar autosar;
            using (var stream = File.OpenRead(_filePath))
            {
                autosar = (ArXml.Autosar)new XmlSerializer(typeof(ArXml.Autosar)).Deserialize(stream);
            }
            _count = CountElements(autosar.ArPackages);

            ContentUpdater.ResetCounters();
            // Without an AUTOSAR root above the selected package, only the elements below the
            // package itself are put in the map.
            var eaRootPackage = FindPackage.FindParent(_eaPackage, Constants.StereotypeOfAUTOSARRootPackage, _eaRepository) ?? _eaPackage;
            foreach (Element eaElement in FindElement.FindAll(eaRootPackage, Constants.stereotypesForExport))
            {
                // AddByPath overwrites equal paths, so an element the import visits later replaces
                // the entry made here for the same path.
                AddByPath(eaElement.GetElementPath(_eaRepository) + "/" + eaElement.Name, eaElement);
            }

            EaConsole.Output(Constants.InformationAddAnUpdateEaPackagesAndEaElements);
            // The empty parent path makes the first level of paths "/ShortName".
            ImportPackages(autosar.ArPackages, _eaPackage, string.Empty);

            EaConsole.Output(Constants.InformationUpdateConnectorsOfEaElements);
            // Element connectors run first. They include links queued by the element updaters
            // during the first pass, such as the type of an array element.
            ElementConnectorUpdater.RunConnectorUpdate(_eaElementsByPath, _eaRepository);
            PortConnectorUpdater.RunConnectorUpdate(_eaElementsByPath);
            AttributeConnectorUpdater.RunConnectorUpdate(_eaElementsByPath);
            ParameterConnectorUpdater.RunConnectorUpdate(_eaElementsByPath);
            foreach (var swcImplementation in _swcImplementations)
            {
                SwcImplementationUpdater.Update(swcImplementation, _eaElementsByPath);
            }
            // Compositions are updated last, after the port, attribute and parameter connectors
            // and the implementations.
            CompositionUpdater.RunCompositionUpdate(_eaElementsByPath, _eaRepository);
        }

        /// <summary>
        /// Null lists count as zero. For example, a package with 3 elements and one sub-package
        /// with 2 elements gives 5.
        /// </summary>
        private static int CountElements(List<ArXml.ArPackage> arPackages) =>
            arPackages?.Sum(p => (p.Elements?.Count ?? 0) + CountElements(p.ArPackages)) ?? 0;

        private void ImportPackages(List<ArXml.ArPackage> arPackages, Package eaParentPackage, string parentPath)
        {
            // The previous sibling's UUID and short name are passed to GetOrAddEaPackage; the
            // first package of each level gets nulls.
            ArXml.ArPackage predecessor = null;
            foreach (var arPackage in arPackages ?? new List<ArXml.ArPackage>())
            {
                var eaPackage = EaPackageTools.GetOrAddEaPackage(eaParentPackage, arPackage.UUID, arPackage.ShortName, predecessor?.UUID, predecessor?.ShortName);
                var path = parentPath + "/" + arPackage.ShortName;
                ImportElements(arPackage.Elements ?? new List<ArXml.Element>(), eaPackage, path);
                ImportPackages(arPackage.ArPackages, eaPackage, path);
                predecessor = arPackage;
            }
        }

        private void ImportElements(List<ArXml.Element> elements, Package eaPackage, string packagePath)
        {
            var byName = new Dictionary<string, Element>();
            var byUuid = new Dictionary<string, Element>();
            // The package's existing elements are looked up once, before the loop, and elements
            // created in the loop are not added to these maps.
            EaElementTools.GetExistingElementsByNameAndUuid(eaPackage, byName, byUuid);

            foreach (var element in elements)
            {
                // Progress is reported for every element, skipped ones included, so _done ends
                // equal to _count.
                ReportProgress(++_done, _count, element.ShortName);
                if (EaElementTools.IsNotCreatableElement(element))
                {
                    if (element is ArXml.SwcImplementation swcImplementation) _swcImplementations.Add(swcImplementation);
                    continue;
                }

                var stereotype = EaElementTools.GetEaElementStereotype(element);
                if (string.IsNullOrEmpty(stereotype)) continue;

                // A UUID match wins, a name match is the fallback, and a new element is created
                // only when neither is found. For example, an element renamed in the file but with
                // the same UUID is found by UUID and updated in place.
                if (!(element.UUID != null && byUuid.TryGetValue(element.UUID, out Element eaElement)) && !byName.TryGetValue(element.ShortName, out eaElement))
                {
                    eaElement = eaPackage.Elements.AddNew(element.ShortName, stereotype);
                    // The new element is saved at once, so it exists in the repository before its
                    // UUID and content are set.
                    eaElement.Update();
                }
                // The file's UUID is written even after a name match, so the next import finds the
                // element by UUID.
                eaElement.SetUuid(element.UUID);
                ContentUpdater.UpdateEaElement(eaElement, element, Path.GetFileName(_filePath), _eaRepository);
                eaElement.Update();
                AddByPath(packagePath + "/" + element.ShortName, eaElement);
            }
            // Refresh makes the package's collection include the elements added above.
            eaPackage.Elements.Refresh();
        }

        /// <summary>Keeps the element, and the elements inside it (ports, runnables, ...), by their AUTOSAR paths.</summary>
        private void AddByPath(string path, Element eaElement)
        {
            // The indexer overwrites, so a path seen twice keeps the last element.
            _eaElementsByPath[path] = eaElement;
            foreach (Element eaChild in eaElement.Elements)
            {
                AddByPath(path + "/" + eaChild.Name, eaChild);
            }
        }
    }
}
