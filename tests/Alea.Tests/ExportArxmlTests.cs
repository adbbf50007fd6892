/*
 * Tests the three ARXML export menu items by importing a sample model, exporting it into a fresh
 * folder and checking the files written, the file references in the generated dcf and the exported
 * content. Imported and Export set up each case, while Files, FileRefs and Content turn the output
 * into plain, ordered strings for the assertions. Every test reuses the import helpers of
 * ImportArxmlTests, so an export always runs on a repository built by an earlier import.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Alea.Common.EaTools;
using Alea.Common.Other;
using EA;
using Xunit;

namespace Alea.Tests
{
    public class ExportArxmlTests
    {
        /// <summary>
        /// Without an argument the AllKinds.arxml data file is imported; the invalid-file test
        /// passes its own modified copy.
        /// </summary>
        private static Repository Imported(string arxml = null) =>
            ImportArxmlTests.Import(TestModel.Open(ImportArxmlTests.Model), arxml ?? ArXmlModelTests.DataFile("AllKinds.arxml"));

        /// <summary>
        /// Each call gets a new folder, so the folder holds only what this one export wrote; the
        /// DialogDriver built with that folder is disposed right after the click by the using
        /// block.
        /// </summary>
        private static string Export(Repository repository, string item)
        {
            var folder = TestModel.NewFolder();
            using (new DialogDriver(DialogDriver.Type(folder))) MainTests.Click(repository, item);
            return folder;
        }

        /// <summary>
        /// Cutting folder.Length + 1 characters also drops the separator, leaving paths relative to
        /// the folder. Ordinal order puts uppercase before lowercase and digits before letters, so
        /// "ProfileSettings.xml" (P, 80) comes before "ctaaSpeedo.dcf" (c, 99) and "P1.dcf" before
        /// "Packages.arxml".
        /// </summary>
        private static string[] Files(string folder) =>
            Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(f => f.Substring(folder.Length + 1)).OrderBy(f => f, System.StringComparer.Ordinal).ToArray();

        /// <summary>
        /// The text of every ARXML element in the dcf, in document order; the test expects these
        /// paths with forward slashes, unlike the Path.Combine paths of Files.
        /// </summary>
        private static string[] FileRefs(string dcf) => XDocument.Load(dcf).Descendants("ARXML").Select(e => e.Value).ToArray();

        /// <summary>The short names with their UUIDs and the references of an .arxml file.</summary>
        private static HashSet<string> Content(string arxml) => new HashSet<string>(XDocument.Load(arxml).Descendants().SelectMany(e =>
            e.Name.LocalName == "SHORT-NAME" ? new[] { $"{e.Parent.Name.LocalName} {e.Value} {(string)e.Parent.Attribute("UUID")}" }
            : e.Name.LocalName.EndsWith("REF") ? new[] { $"{e.Name.LocalName} {(string)e.Attribute("DEST")} {e.Value}" } : new string[0]));

        [Fact]
        public void ExportElementPackageAndProjectWriteTheirFilesTheDcfAndTheProfileSettings()
        {
            var repository = Imported();

            // With Genfile emptied, the assertions below expect the file under its package folder
            // as ComponentTypes/ctaaSpeedo.arxml.
            var swc = ImportArxmlTests.Find(repository, "ComponentTypes", "ctaaSpeedo");
            swc.Genfile = string.Empty;
            repository.SetTreeSelection(swc);
            // An element export writes the element's file, ProfileSettings.xml and a dcf named
            // after the element.
            var folder = Export(repository, Constants.menuItemExportEaElementToArxml);
            var swcFile = Path.Combine("ComponentTypes", "ctaaSpeedo.arxml");
            Assert.Equal(new[] { swcFile, "ProfileSettings.xml", "ctaaSpeedo.dcf" }, Files(folder));
            Assert.Equal(new[] { "ComponentTypes/ctaaSpeedo.arxml" }, FileRefs(Path.Combine(folder, "ctaaSpeedo.dcf")));
            // The receiver port's array data element gets an init value of its two elements, whatever was exported before.
            Assert.Equal(2, XDocument.Load(Path.Combine(folder, swcFile)).Descendants().Count(e => e.Name.LocalName == "NUMERICAL-VALUE-SPECIFICATION"));

            // A range with nothing after "to" exports an empty upper limit.
            ((Attribute)ImportArxmlTests.Find(repository, "DataTypes", "CmSpeed").Attributes.GetAt(0)).Default = "0 to";
            // A package export writes AllKinds.arxml and Packages.arxml with a dcf named after the
            // package.
            repository.SetTreeSelection(TestModel.Package(repository, "DataTypes"));
            folder = Export(repository, Constants.menuItemGenerateArxmlFilesFromEaPackage);
            Assert.Equal(new[] { "AllKinds.arxml", "DataTypes.dcf", "Packages.arxml", "ProfileSettings.xml" }, Files(folder));

            // The tree selection is still the DataTypes package, yet the project export also
            // writes the component file and names its dcf after the project P1.
            folder = Export(repository, Constants.menuItemGenerateArxmlFilesFromProject);
            Assert.Equal(new[] { "AllKinds.arxml", swcFile, "P1.dcf", "Packages.arxml", "ProfileSettings.xml" }, Files(folder));
            Assert.Equal(new[] { "AllKinds.arxml", "ComponentTypes/ctaaSpeedo.arxml", "Packages.arxml" }, FileRefs(Path.Combine(folder, "P1.dcf")));
            Assert.Equal("PROFILE", XDocument.Load(Path.Combine(folder, "ProfileSettings.xml")).Root.Name.LocalName);
            Assert.Contains("Information: Export successfully finished", repository.GetOutput("Alea"));
        }

        [Fact]
        public void AnExportOfImportedArxmlReadsBackWithTheSameElementsPackagesAndReferences()
        {
            var repository = Imported();
            // An operation invoked event that is also mapped to a task.
            Element mapping = TestModel.Package(repository, "ComponentTypes").Elements.AddNew("EvAddToHLMapping", Constants.StereotypeOfRteEventToTaskMapping);
            mapping.ConnectEaElements(ImportArxmlTests.Child(ImportArxmlTests.Find(repository, "ComponentTypes", "ctaaSpeedo"), "EvAdd"), "Connector", "Alea::AUTOSAR Connector");
            var folder = Export(repository, Constants.menuItemGenerateArxmlFilesFromProject);

            var exported = Content(Path.Combine(folder, "AllKinds.arxml"));
            // The exported file is read back with the same reader as the data files; any exception
            // thrown there fails the test.
            ArXmlModelTests.Read(Path.Combine(folder, "AllKinds.arxml"));
            var original = Content(ArXmlModelTests.DataFile("AllKinds.arxml"));
            // A composition of one software element gets no component prototypes.
            original.RemoveWhere(c => c.Contains("cpaaSpeedo") || c.Contains("APPLICATION-SW-COMPONENT-TYPE /ComponentTypes/ctaaSpeedo"));
            // Only missing entries count: the export may hold more than the original, as the
            // implementation checked next shows.
            Assert.Empty(original.Except(exported));
            Assert.Contains("SWC-IMPLEMENTATION ctaaSpeedo_Implementation", string.Join("|", exported));
            Assert.Contains("<UPPER-LIMIT INTERVAL-TYPE=\"OPEN\">255</UPPER-LIMIT>", File.ReadAllText(Path.Combine(folder, "AllKinds.arxml")));
            // Packages.arxml must name exactly these three packages, compared after sorting.
            Assert.Equal(new[] { "ComponentTypes", "DataTypes", "PortInterfaces" },
                XDocument.Load(Path.Combine(folder, "Packages.arxml")).Descendants().Where(e => e.Name.LocalName == "SHORT-NAME").Select(e => e.Value).OrderBy(n => n));
        }

        [Fact]
        public void APossibleErrorWithoutCodeAndAModeSwitchInterfaceWithoutModeGroupExport()
        {
            var repository = Imported();
            // The new attribute of the interface is given an empty type; the assertion below
            // expects it exported with error code 0.
            ImportArxmlTests.Find(repository, "PortInterfaces", "ptacsCalc").Attributes.AddNew("Underflow", string.Empty);
            // The new mode switch interface has no children, so it holds no mode group.
            Element modeSwitchInterface = TestModel.Package(repository, "PortInterfaces").Elements.AddNew("ptmsNew", "Alea::Mode Sw. Itf.");
            Element port = ImportArxmlTests.Find(repository, "ComponentTypes", "ctaaSpeedo").Elements.AddNew("ppareNew", "Alea::Receiver Port");
            port.ConnectEaElements(modeSwitchInterface, "Usage");

            var folder = Export(repository, Constants.menuItemGenerateArxmlFilesFromProject);

            Assert.Contains("Information: Export successfully finished", repository.GetOutput("Alea"));
            Assert.Contains("<ERROR-CODE>0</ERROR-CODE>", File.ReadAllText(Path.Combine(folder, "AllKinds.arxml")));
        }

        [Fact]
        public void TheExportStopsAndWritesNothingWhenTheCheckFindsAnError()
        {
            // The match includes a line feed and ten spaces, so it depends on the data file's line
            // ends and indentation; without a match Replace returns the text unchanged.
            var invalid = TestModel.WriteTemp("Invalid.arxml", File.ReadAllText(ArXmlModelTests.DataFile("AllKinds.arxml"))
                .Replace("<CATEGORY>VALUE</CATEGORY>\n          <SW-DATA-DEF-PROPS>", "<CATEGORY>TYPE_REFERENCE</CATEGORY>\n          <SW-DATA-DEF-PROPS>"));

            var repository = Imported(invalid);
            var folder = Export(repository, Constants.menuItemGenerateArxmlFilesFromProject);

            // The folder exists but stays empty, since the failing check stops the export before
            // any file is written.
            Assert.Empty(Files(folder));
            Assert.Contains("Information: The current activity was aborted due to errors in the checked EA-Elements. ", repository.GetOutput("Alea"));
        }
    }
}
