/*
 * Tests the import of an ALRte XML file into the AUTOSAR package: the created software elements,
 * ports, runnables, events, files and tasks, the links between them, the UUIDs written back into
 * the file and a repeated import from an edited file. CopyOfTestFile gives every test its own copy
 * of the data file because the import writes into it, and the last test edits and saves that copy
 * between two imports. Import, Swc and Stereotypes wrap the menu click and the lookups, reusing
 * the helpers of ImportArxmlTests.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Alea.Common.EaTools;
using Alea.Common.Other;
using EA;
using Xunit;

namespace Alea.Tests
{
    public class ImportALRteXmlTests
    {
        /// <summary>
        /// The import writes Uuid attributes into the file it reads, so each test works on a
        /// temporary copy and leaves the data file as it is.
        /// </summary>
        private static string CopyOfTestFile() =>
            TestModel.WriteTemp("TwoComponents.xml", File.ReadAllText(ArXmlModelTests.DataFile("TwoComponents.xml")));

        private static Repository Import(Repository repository, string file)
        {
            repository.SetTreeSelection(TestModel.Package(repository, "AUTOSAR"));
            // The AUTOSAR package is selected before the click, and the DialogDriver built with
            // the file path is disposed right after it.
            using (new DialogDriver(DialogDriver.Type(file))) MainTests.Click(repository, Constants.menuItemImportALRteXmlFile);
            return repository;
        }

        /// <summary>
        /// SingleOrDefault gives null when the component is missing, which the second-import test
        /// relies on.
        /// </summary>
        private static Element Swc(Repository repository, string name) => ImportArxmlTests.Find(repository, "AUTOSAR", name);

        /// <summary>
        /// Pairs of name and stereotype in ordinal order, e.g. "Speed:Sender Port" before
        /// "Speedo.c:File" because ':' (58) sorts before 'o' (111), and uppercase names before
        /// lowercase ones.
        /// </summary>
        private static string Stereotypes(Element parent) => string.Join(" ", parent.Elements.Cast<Element>().Select(e => $"{e.Name}:{e.Stereotype}").OrderBy(s => s, System.StringComparer.Ordinal));

        [Fact]
        public void ImportAddsTheSoftwareElementsWithPortsRunnablesFilesAndTasksAndWritesTheUuidsBack()
        {
            var file = CopyOfTestFile();
            var repository = Import(TestModel.Open(ImportArxmlTests.Model), file);

            var speedo = Swc(repository, "ctaaSpeedo");
            Assert.Equal("Alea::Software Element", speedo.FQStereotype);
            Assert.Equal("Speedometer", speedo.Alias);
            Assert.Equal("Trusted", speedo.GetTaggedValueValue("Trusted"));
            Assert.Equal("Untrusted", Swc(repository, "ctaaDisplay").GetTaggedValueValue("Trusted"));
            Assert.Equal("EvriSpeedoInit:Init Event EvrpSpeedo10ms:Timing Event Speed:Sender Port Speedo.c:File riSpeedoInit:Runnable rpSpeedo10ms:Runnable", Stereotypes(speedo));
            var cyclic = ImportArxmlTests.Child(speedo, "rpSpeedo10ms");
            Assert.Equal("128", cyclic.GetTaggedValueValue("Min. Stack Size [byte]"));
            Assert.Equal("0.01", ImportArxmlTests.Child(speedo, "EvrpSpeedo10ms").GetTaggedValueValue("Period [s]"));
            Assert.Equal("Speed:Data Send Point", Stereotypes(cyclic));
            Assert.Equal("Speed:Data Receive Point", Stereotypes(ImportArxmlTests.Child(Swc(repository, "ctaaDisplay"), "rrDisplaySpeed")));
            // Stereotype is compared without the profile prefix here, unlike the FQStereotype
            // checks above.
            Assert.Equal(new[] { "HH", "HL", "LL" }, TestModel.Package(repository, "Tasks").Elements.Cast<Element>().Where(e => e.Stereotype == "Os Task").Select(e => e.Name).OrderBy(n => n));
            Assert.Equal("Alea::S/R Port Itf.", ((Element)TestModel.Package(repository, "PortInterfaces").Elements.GetAt(0)).FQStereotype);
            Assert.Equal("Alea::In-Code-Defined Data Type", ImportArxmlTests.Find(repository, "DataTypes", "tSpeed").FQStereotype);

            // Counts every Uuid attribute in the file after the import; the test expects nine, one
            // of them the UUID of ctaaSpeedo.
            var uuids = XDocument.Load(file).Descendants().Select(x => (string)x.Attribute("Uuid")).Where(u => u != null).ToList();
            Assert.Equal(9, uuids.Count);
            Assert.Contains(speedo.GetUuid(), uuids);
            Assert.Contains("Information: Import successfully finished.", repository.GetOutput("Alea"));
        }

        [Fact]
        public void PointsArePortsLinkedAndEventsMappedToTheirTasks()
        {
            var repository = Import(TestModel.Open(ImportArxmlTests.Model), CopyOfTestFile());
            var speedo = Swc(repository, "ctaaSpeedo");
            var display = Swc(repository, "ctaaDisplay");

            // The receive point sits below the runnable rrDisplaySpeed; its single connector must
            // lead to the component's own Speed port.
            var receivePoint = ImportArxmlTests.Child(ImportArxmlTests.Child(display, "rrDisplaySpeed"), "Speed");
            Assert.Equal(new[] { "Speed" }, ImportArxmlTests.Suppliers(repository, receivePoint, "Usage"));
            Assert.Equal(ImportArxmlTests.Child(display, "Speed").ElementID, receivePoint.Connectors.Cast<Connector>().Single().SupplierID);
            var sendPoint = ImportArxmlTests.Child(ImportArxmlTests.Child(speedo, "rpSpeedo10ms"), "Speed");
            Assert.Equal(ImportArxmlTests.Child(speedo, "Speed").ElementID, sendPoint.Connectors.Cast<Connector>().Single().SupplierID);
            Assert.Equal(new[] { "Speed" }, ImportArxmlTests.Suppliers(repository, ImportArxmlTests.Child(display, "Speed"), "Connector"));

            var mapping = ImportArxmlTests.Find(repository, "Tasks", "EvrpSpeedo10msToHLMapping");
            Assert.Equal("2", mapping.GetTaggedValueValue("Activation Offset [ms]"));
            // The mapping element is the client of one Connector to the event and one to the task
            // HL.
            Assert.Equal(new[] { "EvrpSpeedo10ms", "HL" }, ImportArxmlTests.Suppliers(repository, mapping, "Connector"));
        }

        [Fact]
        public void AFileThatIsNotALRteXmlEndsWithTheError()
        {
            var repository = Import(TestModel.Open(ImportArxmlTests.Model), TestModel.WriteTemp("NotALRteXml.xml", "<Other/>"));

            // The text is the message LINQ gives when First or Single runs on an empty sequence;
            // the click reports it in the Alea output instead of letting it escape into the test.
            Assert.Contains("Error: Sequence contains no elements", repository.GetOutput("Alea"));
        }

        [Fact]
        public void ASecondImportUpdatesInPlaceAndRemovesWhatTheFileNoLongerHas()
        {
            var file = CopyOfTestFile();
            var repository = Import(TestModel.Open(ImportArxmlTests.Model), file);
            var speedoId = Swc(repository, "ctaaSpeedo").ElementID;

            var xDocument = XDocument.Load(file);
            // Removing the last component first leaves one, which the Single call on the next line
            // needs; with two left it would throw.
            xDocument.Descendants("SoftwareComponent").Last().Remove();
            xDocument.Descendants("SoftwareComponent").Single().SetAttributeValue("Name", "ctaaSpeedometer");
            xDocument.Descendants("InitRunnable").Single().Remove();
            xDocument.Descendants("Files").Single().Remove();
            // A cycle time of 12.5 must come back as a period of 0.0125 s, i.e. divided by 1000.
            xDocument.Descendants("CyclicRunnable").Single().SetAttributeValue("CycleTime", "12.5");
            xDocument.Save(file);
            // The cultures are saved so the finally block can restore them for the tests that
            // follow, even when the import throws.
            var (defaultCulture, culture) = (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.CurrentCulture);
            // Under de-DE the comma is the decimal separator, so the expected 0.0125 shows that
            // "12.5" is parsed and written independently of the current culture.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try { Import(repository, file); }
            finally { (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.CurrentCulture) = (defaultCulture, culture); }

            Assert.Null(Swc(repository, "ctaaDisplay"));
            var speedo = Swc(repository, "ctaaSpeedometer");
            // The saved file still carries the Uuid attributes written by the first import, and
            // the renamed component is expected to keep its ElementID instead of being created
            // anew.
            Assert.Equal(speedoId, speedo.ElementID);
            Assert.DoesNotContain("riSpeedoInit:Runnable", Stereotypes(speedo));
            Assert.DoesNotContain("Speedo.c:File", Stereotypes(speedo));
            Assert.Equal("0.0125", ImportArxmlTests.Child(speedo, "EvrpSpeedo10ms").GetTaggedValueValue("Period [s]"));
            // Exactly one software element and one mapping are left after the second import, with
            // no duplicates.
            Assert.Single(TestModel.Package(repository, "AUTOSAR").Elements.Cast<Element>(), e => e.Stereotype == "Software Element");
            Assert.Single(TestModel.Package(repository, "Tasks").Elements.Cast<Element>(), e => e.Name == "EvrpSpeedo10msToHLMapping");
        }
    }
}
