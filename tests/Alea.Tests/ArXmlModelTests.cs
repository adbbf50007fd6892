/*
 * Tests the ArXml object model against one sample AUTOSAR file. The first test deserializes the
 * file with XmlSerializer, checks package order, a UUID and several references, then writes it,
 * reads the written copy and writes again to show the output is stable. The second test maps each
 * kind of element in the same file to the stereotype EaElementTools gives it. DataFile and Read
 * are shared helpers; CheckTests imports the same file through them.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Alea.Common.EaTools;
using Alea.Common.SystemTools;
using Xunit;

namespace Alea.Tests
{
    public class ArXmlModelTests
    {
        /// <summary>
        /// Looks for test data in a Data folder beside the test assembly, so the sample files must
        /// be copied to the build output; they are not read from the source tree.
        /// </summary>
        internal static string DataFile(string name) => Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", name);

        internal static ArXml.Autosar Read(string path)
        {
            // A new serializer is made for each call, and the using block closes the stream even
            // if Deserialize throws. A file whose root isn't an Autosar element makes
            // XmlSerializer throw InvalidOperationException.
            using (var stream = File.OpenRead(path)) return (ArXml.Autosar)new XmlSerializer(typeof(ArXml.Autosar)).Deserialize(stream);
        }

        [Fact]
        public void AnArxmlReadsWithItsPackagesNamesUuidsAndReferencesAndWritesBackTheSame()
        {
            var autosar = Read(DataFile("AllKinds.arxml"));

            // Assert.Equal on sequences compares element by element, so this also checks that
            // packages keep their file order.
            Assert.Equal(new[] { "DataTypes", "PortInterfaces", "ComponentTypes" }, autosar.ArPackages.Select(p => p.ShortName));
            var implementationDataType = (ArXml.ImplementationDataType)autosar.GetArPackage("DataTypes").Elements.Single(e => e.ShortName == "tSpeed");
            Assert.Equal("IDT-1", implementationDataType.UUID);
            Assert.Equal("/DataTypes/uint8", implementationDataType.SwDataDefProps.SwDataDefPropsVariants[0].BaseTypeRef.Text);
            var swc = (ArXml.ApplicationSwComponentType)autosar.GetArPackage("ComponentTypes").Elements[0];
            // Ports[1] is the client port, and its interface reference names a client-server
            // interface. Ports[0] is the sender, as the stereotype test below confirms.
            var port = (ArXml.RPortPrototype)swc.Ports[1];
            Assert.Equal("CLIENT-SERVER-INTERFACE", port.RequiredInterfaceTref.Dest);
            var sendPoint = swc.InternalBehaviors[0].Runnables[0].DataSendPoints[0];
            Assert.Equal("/PortInterfaces/ptasrSpeed/Speed", sendPoint.AccessedVariable.AutosarVariableIref.TargetDataPrototypeRef.Text);

            // The second write starts from a re-read of the first, so equal text shows that
            // everything SaveToFile emits reads back and writes out unchanged. The written text is
            // not compared with the source file.
            var written = Path.Combine(Path.GetTempPath(), "AleaTests", "AllKinds.written.arxml");
            FileHandling.SaveToFile(written, autosar, false);
            var again = Path.Combine(Path.GetTempPath(), "AleaTests", "AllKinds.again.arxml");
            FileHandling.SaveToFile(again, Read(written), false);
            Assert.Contains("xmlns=\"http://autosar.org/schema/r4.0\"", File.ReadAllText(written));
            Assert.Equal(File.ReadAllText(written), File.ReadAllText(again));
        }

        [Fact]
        public void EachKindGetsItsAleaStereotype()
        {
            var autosar = Read(DataFile("AllKinds.arxml"));
            // ToDictionary throws on a repeated short name, so short names in the sample file must
            // stay unique across all packages.
            var all = autosar.ArPackages.SelectMany(p => p.Elements).ToDictionary(e => e.ShortName);
            var swc = (ArXml.SwComponentType)all["ctaaSpeedo"];

            Assert.Equal("Alea::Base Type", EaElementTools.GetEaElementStereotype(all["uint8"]));
            Assert.Equal("Alea::Unit", EaElementTools.GetEaElementStereotype(all["KmPerH"]));
            Assert.Equal("Alea::Compu Method", EaElementTools.GetEaElementStereotype(all["CmSpeed"]));
            Assert.Equal("Alea::Data Constr.", EaElementTools.GetEaElementStereotype(all["DcSpeed"]));
            Assert.Equal("Alea::Impl. Data Type", EaElementTools.GetEaElementStereotype(all["tSpeed"]));
            Assert.Equal("Alea::Application Primitive Data Type", EaElementTools.GetEaElementStereotype(all["ApSpeed"]));
            Assert.Equal("Alea::Application Array Data Type", EaElementTools.GetEaElementStereotype(all["ApSpeeds"]));
            Assert.Equal("Alea::Application Structure Data Type", EaElementTools.GetEaElementStereotype(all["ApVehicle"]));
            Assert.Equal("Alea::Data Mapping Set", EaElementTools.GetEaElementStereotype(all["Mappings"]));
            Assert.Equal("Alea::S/R Port Itf.", EaElementTools.GetEaElementStereotype(all["ptasrSpeed"]));
            Assert.Equal("Alea::C/S Port Itf.", EaElementTools.GetEaElementStereotype(all["ptacsCalc"]));
            Assert.Equal("Alea::Mode Decl. Grp.", EaElementTools.GetEaElementStereotype(all["mdgState"]));
            Assert.Equal("Alea::Mode Sw. Itf.", EaElementTools.GetEaElementStereotype(all["ptmsState"]));
            Assert.Equal("Alea::Trigger Itf.", EaElementTools.GetEaElementStereotype(all["pttTick"]));
            // Ports, runnables, events and send points are nested inside the component rather than
            // being package elements, so they are reached through swc instead of the dictionary.
            Assert.Equal("Alea::Software Element", EaElementTools.GetEaElementStereotype(swc));
            Assert.Equal("Alea::Composition", EaElementTools.GetEaElementStereotype(all["ctaoVehicle"]));
            Assert.Equal("Alea::Sender Port", EaElementTools.GetEaElementStereotype(swc.Ports[0]));
            Assert.Equal("Alea::Client Port", EaElementTools.GetEaElementStereotype(swc.Ports[1]));
            Assert.Equal("Alea::Runnable", EaElementTools.GetEaElementStereotype(swc.InternalBehaviors[0].Runnables[0]));
            Assert.Equal("Alea::Timing Event", EaElementTools.GetEaElementStereotype(swc.InternalBehaviors[0].Events[0]));
            Assert.Equal("Alea::Data Send Point", EaElementTools.GetEaElementStereotype(swc.InternalBehaviors[0].Runnables[0].DataSendPoints[0]));
        }
    }
}
