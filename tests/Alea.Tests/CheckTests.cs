/*
 * Runs the Checker on a small in-memory EA model that pairs failing and passing elements. One test
 * goes through the menu commands for an element, a package and the whole project, including the
 * saved report and a report path that cannot be written. The others call InternalCheckEaElements
 * directly and read FindingManager's findings and per-severity counts. Each Check call opens the
 * model afresh and initialises EaConsole again before checking.
 */
using System;
using System.IO;
using System.Linq;
using Alea.Common.EaTools;
using Alea.Common.Other;
using Alea.UseCases.Other.Check;
using EA;
using Xunit;

namespace Alea.Tests
{
    public class CheckTests
    {
        /// <summary>
        /// SWR2 is realized through Realizer's Realisation connector, whose supplier is guid
        /// {SWR2}, while SWR1 has no realizer. Dc Bad differs from DcGood by the space in its name
        /// and by its missing Type tag.
        /// </summary>
        private const string Model = @"<Model><Package name='Model'><Package name='P1' stereotype='Project'>
            <Package name='Application' stereotype='Application'><Package name='AUTOSAR' stereotype='Root Package'>
              <Package name='PortInterfaces'>
                <Element name='srBad' stereotype='Alea::S/R Port Itf.'/>
                <Element name='ptasrGood' stereotype='Alea::S/R Port Itf.'><Attribute name='Speed' type='uint8'/></Element>
              </Package>
              <Package name='Requirements'>
                <Element name='SWR1' stereotype='Alea::Software Requirement' guid='{SWR1}'/>
                <Element name='SWR2' stereotype='Alea::Software Requirement' guid='{SWR2}'/>
                <Element name='Realizer' stereotype='Alea::Composition'><Connector type='Realisation' supplier='{SWR2}'/></Element>
              </Package>
              <Package name='DataTypes'>
                <Element name='Kmh' stereotype='Alea::Unit'><Tag name='Factor' value='1'/><Tag name='Offset' value='0'/></Element>
                <Element name='Dc Bad' stereotype='Alea::Data Constr.'><Tag name='Lower Limit Interval Type' value='Closed'/>
                  <Tag name='Upper Limit Interval Type' value='Closed'/><Tag name='Lower Limit Value' value='0'/><Tag name='Upper Limit Value' value='1'/></Element>
                <Element name='DcGood' stereotype='Alea::Data Constr.'><Tag name='Type' value='Internal'/><Tag name='Lower Limit Interval Type' value='Closed'/>
                  <Tag name='Upper Limit Interval Type' value='Closed'/><Tag name='Lower Limit Value' value='0'/><Tag name='Upper Limit Value' value='1'/></Element>
              </Package>
            </Package></Package></Package></Package></Model>";

        /// <summary>
        /// Searches only these three packages. Single throws if a name is absent or repeated, so
        /// element names in Model must stay unique.
        /// </summary>
        private static Element Element(Repository repository, string name) =>
            new[] { "PortInterfaces", "Requirements", "DataTypes" }.SelectMany(p => TestModel.Package(repository, p).Elements.Cast<Element>()).Single(e => e.Name == name);

        private static (bool, string[]) Check(params string[] names)
        {
            var repository = TestModel.Open(Model);
            EaConsole.Init(repository, "test");
            // Returns the checker's pass or fail result together with every finding formatted as
            // "Severity Name Message", the format the assertions below match against.
            var result = Checker.InternalCheckEaElements(names.Select(n => Element(repository, n)).ToList(), repository, AbortMode.Abort);
            return (result, FindingManager.CheckerFindings.Select(f => $"{f.Severity} {f.EaElement.Name} {f.Message}").ToArray());
        }

        [Fact]
        public void CheckElementPackageAndProjectListTheFindingsAndTheReport()
        {
            var repository = TestModel.Open(Model);
            repository.SetTreeSelection(Element(repository, "srBad"));
            MainTests.Click(repository, Constants.menuItemCheckEaElement);
            Assert.Contains("Warning: The Alea::S/R Port Itf. srBad does not have the recommended prefix (\"ptasr\"). ", repository.GetOutput("Alea"));

            repository.SetTreeSelection(TestModel.Package(repository, "Requirements"));
            // A DialogDriver with no answers lets progress dialogs run but closes any other modal
            // dialog and then fails the test when disposed.
            using (new DialogDriver()) MainTests.Click(repository, Constants.menuItemCheckEaPackage);
            Assert.Contains("Error: The Alea::Software Requirement SWR1 is not realized. ", repository.GetOutput("Alea"));
            // SWR2 is realized, so it yields no finding at all.
            Assert.DoesNotContain("SWR2", repository.GetOutput("Alea"));

            var report = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "P1_AleaCheckingReport.pdf");
            File.Delete(report);
            MainTests.Click(repository, Constants.menuItemCheckProject);
            var text = File.ReadAllText(report);
            Assert.Contains("Project: P1", text);
            // The project check counts all eight elements of Model. Its three errors match those
            // the other tests find for SWR1 (unrealized) and Dc Bad (the space and the missing
            // Type).
            Assert.Contains("Checked EA-Elements: 8", text);
            Assert.Contains("Errors: 3", text);
            Assert.Contains("The Alea::Software Requirement SWR1 is not realized.", text);
            Assert.Contains("The Alea::Data Constr. Dc Bad does contain a \" \".", text);
            Assert.DoesNotContain("<", text);

            // A report that can't be saved is an error, not a saved report.
            File.Delete(report);
            // A directory at the report's path makes saving the file fail. The finally block
            // removes that directory even if the click throws, so later runs can write the report
            // again.
            Directory.CreateDirectory(report);
            try { MainTests.Click(repository, Constants.menuItemCheckProject); }
            finally { Directory.Delete(report); }
            Assert.Contains("Error: Checker report generation failed.", repository.GetOutput("Alea"));
            Assert.DoesNotContain("Saved Checker Report", repository.GetOutput("Alea"));
        }

        [Fact]
        public void ARunnablesPrefixIsCheckedForTheSoftwareElementsOfOwnSuppliersOnly()
        {
            var repository = ImportArxmlTests.Import(TestModel.Open(ImportArxmlTests.Model), ArXmlModelTests.DataFile("AllKinds.arxml"));
            var swc = ImportArxmlTests.Find(repository, "ComponentTypes", "ctaaSpeedo");
            // Renaming the runnable to drop its rp prefix gives the prefix check something to
            // report.
            ImportArxmlTests.Child(swc, "rpCyclic").Name = "Cyclic";
            string[] PrefixFindings(string supplier)
            {
                EaElementTools.SetTaggedValue(swc, "Supplier", supplier, ReportMode.DontReport);
                Checker.InternalCheckEaElements(new[] { swc }.ToList(), repository, AbortMode.Abort);
                return FindingManager.CheckerFindings.Where(f => f.EaElement.Name == "Cyclic" && f.Message.Contains("prefix")).Select(f => f.Message).ToArray();
            }

            // For a supplier other than SupplierAL the runnable prefix is not checked at all. With
            // SupplierAL the finding names the expected prefix rp.
            Assert.Empty(PrefixFindings("BMW"));
            Assert.Equal(new[] { "has the wrong or no prefix. The correct prefix is rp. " }, PrefixFindings(Constants.SupplierAL));
        }

        [Fact]
        public void NamingConventionsFindASpaceAsAnError()
        {
            var (ok, findings) = Check("Dc Bad", "DcGood");
            // One element with an error fails the whole check, even though DcGood passes.
            Assert.False(ok);
            Assert.Contains("Error Dc Bad does contain a \" \". ", findings);
            Assert.DoesNotContain(findings, f => f.Contains("DcGood"));
        }

        [Fact]
        public void TaggedValueChecksReportAMissingValueWithTheCheckersSeverity()
        {
            var (_, findings) = Check("Dc Bad", "Kmh");
            Assert.Contains("Error Dc Bad is missing a value for tagged value Type. ", findings);
            // The same missing-tag check reports Error for a data constraint but Information for a
            // unit. Kmh has its Factor and Offset tags, so only the absent Display Name is
            // reported.
            Assert.Contains("Information Kmh is missing a value for tagged value Display Name. ", findings);
            Assert.DoesNotContain(findings, f => f.Contains("Factor"));
        }

        [Fact]
        public void FindingManagerCountsBySeverityAndOnlyErrorsFailTheCheck()
        {
            var (ok, _) = Check("srBad", "ptasrGood", "Kmh");
            // Three warnings and one information still pass the check; only errors make the result
            // false.
            Assert.True(ok);
            Assert.Equal(0, FindingManager.ErrorCount);
            Assert.Equal(3, FindingManager.WarningCount);
            Assert.Equal(1, FindingManager.InformationCount);

            // SWR1 alone fails, because an unrealized requirement is an error.
            Assert.False(Check("SWR1").Item1);
        }
    }
}
