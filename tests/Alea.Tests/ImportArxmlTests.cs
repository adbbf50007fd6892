/*
 * Tests the ARXML import: the elements, stereotypes, tagged values and connectors it creates, and
 * how a second import updates the same elements, found by UUID or by name, instead of adding
 * copies. Model and the helpers Import, Find, Child and Suppliers are internal and also serve the
 * export and ALRte XML tests. Variant makes modified copies of the AllKinds.arxml data file by
 * plain text replacement, so that a second import sees a changed file.
 */
using System.IO;
using System.Linq;
using Alea.Common.EaTools;
using Alea.Common.Other;
using EA;
using Xunit;

namespace Alea.Tests
{
    public class ImportArxmlTests
    {
        /// <summary>
        /// A project P1 with an Application package holding the AUTOSAR root package; the import
        /// helpers select that root package before they import.
        /// </summary>
        internal const string Model = @"<Model><Package name='Model'><Package name='P1' stereotype='Project'>
            <Package name='Application' stereotype='Application'><Package name='AUTOSAR' stereotype='Root Package'/></Package>
            </Package></Package></Model>";

        /// <summary>
        /// The root package is selected once, then the files are imported one after another, each
        /// click with its own DialogDriver for that file's path.
        /// </summary>
        internal static Repository Import(Repository repository, params string[] files)
        {
            repository.SetTreeSelection(TestModel.Package(repository, "AUTOSAR"));
            foreach (var file in files)
            {
                using (new DialogDriver(DialogDriver.Type(file))) MainTests.Click(repository, Constants.menuItemImportArxmlFile);
            }
            return repository;
        }

        /// <summary>
        /// Null when the package holds no element of that name; SingleOrDefault throws when it
        /// holds two.
        /// </summary>
        internal static Element Find(Repository repository, string packageName, string name) =>
            TestModel.Package(repository, packageName).Elements.Cast<Element>().SingleOrDefault(e => e.Name == name);

        /// <summary>
        /// Unlike Find this throws when no child has the name, so a missing child fails the test at
        /// once.
        /// </summary>
        internal static Element Child(Element parent, string name) => parent.Elements.Cast<Element>().Single(e => e.Name == name);

        /// <summary>
        /// An element's Connectors also hold the ones where it is the supplier, so the ClientID
        /// check keeps only its outgoing connectors of the given type; names are sorted for a
        /// stable comparison.
        /// </summary>
        internal static string[] Suppliers(Repository repository, Element client, string type) =>
            client.Connectors.Cast<Connector>().Where(c => c.ClientID == client.ElementID && c.Type == type)
                .Select(c => repository.GetElementByID(c.SupplierID).Name).OrderBy(n => n).ToArray();

        [Fact]
        public void ImportCreatesTheElementsWithTheirStereotypesTaggedValuesAndConnectors()
        {
            var repository = Import(TestModel.Open(Model), ArXmlModelTests.DataFile("AllKinds.arxml"));

            var baseType = Find(repository, "DataTypes", "uint8");
            Assert.Equal("Alea::Base Type", baseType.FQStereotype);
            Assert.Equal("8", baseType.GetTaggedValueValue("Size"));
            Assert.Equal("BT-1", baseType.GetUuid());
            var implementationDataType = Find(repository, "DataTypes", "tSpeed");
            Assert.Equal("Alea::Impl. Data Type", implementationDataType.FQStereotype);
            // The implementation data type uses its compu method, data constraint and base type,
            // listed sorted.
            Assert.Equal(new[] { "CmSpeed", "DcSpeed", "uint8" }, Suppliers(repository, implementationDataType, "Usage"));
            var srInterface = Find(repository, "PortInterfaces", "ptasrSpeed");
            Assert.Equal("Alea::S/R Port Itf.", srInterface.FQStereotype);
            var swc = Find(repository, "ComponentTypes", "ctaaSpeedo");
            Assert.Equal("Alea::Software Element", swc.FQStereotype);
            var port = Child(swc, "ppaseSpeed");
            Assert.Equal("Alea::Sender Port", port.FQStereotype);
            Assert.Equal(new[] { "ptasrSpeed" }, Suppliers(repository, port, "Realisation"));
            var compuScale = (EA.Attribute)Find(repository, "DataTypes", "CmSpeed").Attributes.GetAt(0);
            Assert.Equal("Closed", compuScale.GetTaggedValueValue("Lower Limit Interval Type"));
            var output = repository.GetOutput("Alea");
            Assert.Contains("Information: Import successfully finished.", output);
            // The output reports a count per kind of element, here one base type.
            Assert.Contains("Information: Base Type: 1", output);
            Assert.DoesNotContain("Warning", output);
        }
    
        /// <summary>
        /// Replace changes every occurrence in the whole text, so a renamed short name also renames
        /// each reference to it.
        /// </summary>
        private static string Variant(string from, string to) =>
            TestModel.WriteTemp("Variant.arxml", File.ReadAllText(ArXmlModelTests.DataFile("AllKinds.arxml")).Replace(from, to));

        [Fact]
        public void ASecondImportUpdatesRatherThanDuplicates()
        {
            const string dataConstraintRef = "<DATA-CONSTR-REF DEST=\"DATA-CONSTR\">/DataTypes/DcSpeed</DATA-CONSTR-REF>";
            // The invalid value is inserted right after the data constraint reference, so only the
            // first import sets it.
            var repository = Import(TestModel.Open(Model), Variant(dataConstraintRef,
                dataConstraintRef + "<INVALID-VALUE><NUMERICAL-VALUE-SPECIFICATION><VALUE>255</VALUE></NUMERICAL-VALUE-SPECIFICATION></INVALID-VALUE>"));
            Assert.Equal("255", Find(repository, "DataTypes", "tSpeed").GetTaggedValueValue("Invalid Value"));
            var ids = TestModel.Package(repository, "DataTypes").Elements.Cast<Element>().Select(e => e.ElementID).ToArray();
            var arrayElementId = Child(Find(repository, "DataTypes", "tSpeeds"), "Speed").ElementID;
            var portId = Child(Find(repository, "ComponentTypes", "ctaaSpeedo"), "ppaseSpeed").ElementID;

            Import(repository, Variant("ppaseSpeed", "ppaseVelocity"));

            Assert.Contains("Information: Import successfully finished.", repository.GetOutput("Alea"));
            Assert.Single(TestModel.Package(repository, "AUTOSAR").Packages.Cast<Package>(), p => p.Name == "DataTypes");
            // The same ElementIDs in the same order show that the second import updated the
            // DataTypes elements rather than creating new ones.
            Assert.Equal(ids, TestModel.Package(repository, "DataTypes").Elements.Cast<Element>().Select(e => e.ElementID).ToArray());
            // The second file has no invalid value, so the tagged value is emptied rather than
            // kept.
            Assert.Equal("", Find(repository, "DataTypes", "tSpeed").GetTaggedValueValue("Invalid Value"));
            // An element without a UUID is found again by its name.
            Assert.Equal(arrayElementId, Child(Find(repository, "DataTypes", "tSpeeds"), "Speed").ElementID);
            var swc = Find(repository, "ComponentTypes", "ctaaSpeedo");
            Assert.Equal(portId, Child(swc, "ppaseVelocity").ElementID);
            Assert.Equal(new[] { "ptasrSpeed" }, Suppliers(repository, Child(swc, "ppaseVelocity"), "Realisation"));
            var eaEvent = Child(swc, "EvCyclic");
            // The second import must not add another AUTOSAR Connector to the event.
            Assert.Single(eaEvent.Connectors.Cast<Connector>(), c => c.ClientID == eaEvent.ElementID && c.FQStereotype == "Alea::AUTOSAR Connector");
        }

        [Fact]
        public void ABitfieldScaleNeedsNoUpperLimitAndASecondImportClearsTheByteOrderThatWentAway()
        {
            // The byte order is inserted before each native declaration, the compu method becomes
            // a bitfield text table and its upper limit is dropped; the import must still finish.
            var repository = Import(TestModel.Open(Model), TestModel.WriteTemp("First.arxml", File.ReadAllText(ArXmlModelTests.DataFile("AllKinds.arxml"))
                .Replace("<NATIVE-DECLARATION>", "<BYTE-ORDER>MOST-SIGNIFICANT-BYTE-LAST</BYTE-ORDER><NATIVE-DECLARATION>")
                .Replace("<CATEGORY>LINEAR</CATEGORY>", "<CATEGORY>BITFIELD_TEXTTABLE</CATEGORY>")
                .Replace("<UPPER-LIMIT INTERVAL-TYPE=\"OPEN\">255</UPPER-LIMIT>", "")));
            Assert.Contains("Information: Import successfully finished.", repository.GetOutput("Alea"));
            Assert.Equal("0", ((EA.Attribute)Find(repository, "DataTypes", "CmSpeed").Attributes.GetAt(0)).GetTaggedValueValue("Decimal Value"));
            // The byte order MOST-SIGNIFICANT-BYTE-LAST is stored as "Intel".
            Assert.Equal("Intel", Find(repository, "DataTypes", "uint8").GetTaggedValueValue("Byte Order"));

            Import(repository, ArXmlModelTests.DataFile("AllKinds.arxml"));

            // The original file has no byte order, so the second import clears the tagged value to
            // an empty string.
            Assert.Equal("", Find(repository, "DataTypes", "uint8").GetTaggedValueValue("Byte Order"));
        }

        [Fact]
        public void AnElementFoundByUuidKeepsItsIdAfterARename()
        {
            var repository = Import(TestModel.Open(Model), ArXmlModelTests.DataFile("AllKinds.arxml"));
            var id = Find(repository, "DataTypes", "uint8").ElementID;

            // Replace is case sensitive, so every "uint8" becomes "UInt8" while the UUID stays,
            // and the element is matched by it.
            Import(repository, Variant("uint8", "UInt8"));

            Assert.Null(Find(repository, "DataTypes", "uint8"));
            Assert.Equal(id, Find(repository, "DataTypes", "UInt8").ElementID);
        }

        [Fact]
        public void AReferenceToAMissingPathGivesTheWarning()
        {
            // The angle brackets limit the replacement to element text that is exactly this path.
            var repository = Import(TestModel.Open(Model), Variant(">/DataTypes/uint8<", ">/DataTypes/Missing<"));

            Assert.Contains("tSpeed (Alea::Impl. Data Type) refers to an element with the path /DataTypes/Missing, that does not exist!", repository.GetOutput("Alea"));
            // The import goes on after the warning: the two references that resolve still become
            // Usage connectors.
            Assert.Equal(new[] { "CmSpeed", "DcSpeed" }, Suppliers(repository, Find(repository, "DataTypes", "tSpeed"), "Usage"));
        }
    }
}
