/*
 * Runs the system-resources Excel export through its menu item on small in-memory models and
 * checks the produced workbook cell by cell, along with the messages written to the Alea output
 * tab. Export puts a stubs folder ahead of PATH, gets a new target path, and clicks the menu while
 * a DialogDriver for that path is alive. The tests cover the normal layout, a project without a
 * Bootloader package, and a missing template.
 */
using System;
using System.IO;
using System.Linq;
using Alea.Common.Other;
using ClosedXML.Excel;
using EA;
using Xunit;

namespace Alea.Tests
{
    public class SystemResourcesTests
    {
        /// <summary>
        /// One application element carrying every tag that the sheet reads; its ROM and RAM pairs
        /// (100 and 20, 30 and 4) give the sums that the first test checks.
        /// </summary>
        private const string Application = @"<Package name='Application' stereotype='Application'>
              <Element name='ctaaApp' stereotype='Alea::Software Element' notes='The application'>
                <Tag name='Supplier' value='AL'/><Tag name='ASIL Level' value='B'/><Tag name='Trusted' value='Trusted'/>
                <Tag name='Trusted ROM Consumption' value='100'/><Tag name='Untrusted ROM Consumption' value='20'/>
                <Tag name='Trusted RAM Consumption' value='30'/><Tag name='Untrusted RAM Consumption' value='4'/>
                <Tag name='NVM Consumption' value='5'/><Tag name='Stack Consumption' value='6'/></Element></Package>";

        private const string Bootloader = @"<Package name='Bootloader' stereotype='Bootloader'>
              <Element name='ctaaBoot' stereotype='Alea::Software Element'><Tag name='Supplier' value='BMW'/></Element></Package>";

        /// <summary>
        /// Wraps the given packages in a project P1 below the root package, which is the project
        /// name the sheet header and messages refer to.
        /// </summary>
        private static string Model(string packages) => $"<Model><Package name='Model'><Package name='P1' stereotype='Project'>{packages}</Package></Package></Model>";

        private static string Export(Repository repository)
        {
            // Goes five directories up from the test binaries to the stubs/Excel folder; putting
            // it first on PATH makes lookups through PATH find it before any other entry.
            var stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "Excel"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            var target = Path.Combine(TestModel.NewFolder(), "SystemResources.xlsx");
            // The DialogDriver lives only while the click runs, so the export sees the dialog
            // answer for target and nothing after.
            using (new DialogDriver(DialogDriver.Type(target))) MainTests.Click(repository, Constants.menuItemGenerateSystemResources);
            return target;
        }

        [Fact]
        public void GenerateSystemResourcesWritesARowPerSoftwareElementBootloaderFirst()
        {
            var repository = TestModel.Open(Model(Application + Bootloader));
            var target = Export(repository);

            using (var workbook = new XLWorkbook(target))
            {
                var sheet = workbook.Worksheet("Memory Component Design");
                Assert.Equal("P1", sheet.Cell(1, 2).GetString());
                Assert.Equal(DateTime.Now.ToShortDateString(), sheet.Cell(2, 3).GetString());
                // The Bootloader package comes second in the model, yet its row (5) is written
                // above the application row (6).
                Assert.Equal("Bootloader ctaaBoot BMW", $"{sheet.Cell(5, 2).GetString()} {sheet.Cell(5, 3).GetString()} {sheet.Cell(5, 5).GetString()}");
                // Columns 2 to 9 (B to I): package, name, notes, supplier, ASIL level, trusted,
                // then trusted ROM 100 and untrusted ROM 20 in H and I.
                Assert.Equal("Application ctaaApp The application AL B Trusted 100 20",
                    string.Join(" ", Enumerable.Range(2, 8).Select(c => sheet.Cell(6, c).GetString())));
                // Columns J and M are formulas, not values: J6 = H6 + I6 = 100 + 20 = 120, M6 = K6
                // + L6 = 30 + 4 = 34.
                Assert.Equal("SUM(H6,I6) = 120, SUM(K6,L6) = 34", $"{sheet.Cell(6, 10).FormulaA1} = {sheet.Cell(6, 10).Value}, {sheet.Cell(6, 13).FormulaA1} = {sheet.Cell(6, 13).Value}");
                Assert.Equal("5 6", $"{sheet.Cell(6, 14).GetString()} {sheet.Cell(6, 15).GetString()}");
                // An empty C7 shows that only two element rows were written.
                Assert.True(sheet.Cell(7, 3).IsEmpty());
            }
            Assert.Contains("Information: Export to SystemResources.xlsx successfully finished. ", repository.GetOutput("Alea"));
        }

        [Fact]
        public void AProjectWithoutABootloaderPackageWarnsAndWritesTheApplication()
        {
            var repository = TestModel.Open(Model(Application));
            var target = Export(repository);

            // Without a Bootloader package the warning is logged, but the export still runs and
            // the application moves up to row 5.
            Assert.Contains("Warning: The Bootloader package was not found inside project \"P1\". ", repository.GetOutput("Alea"));
            using (var workbook = new XLWorkbook(target))
                Assert.Equal("ctaaApp", workbook.Worksheet("Memory Component Design").Cell(5, 3).GetString());
        }

        [Fact]
        public void AMissingTemplateGivesTheErrorAndNoFile()
        {
            var template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "SystemResources.xltx");
            // The template is renamed rather than deleted so that the finally block can bring it
            // back for the other tests that share the binaries folder.
            File.Move(template, template + ".away");
            try
            {
                var repository = TestModel.Open(Model(Application + Bootloader));
                var target = Export(repository);

                Assert.False(File.Exists(target));
                // The message names the full template path, so it is built from the same path that
                // was moved.
                Assert.Contains($"Error: File {template} is not existing. ", repository.GetOutput("Alea"));
                Assert.DoesNotContain("successfully finished", repository.GetOutput("Alea"));
            }
            finally
            {
                File.Move(template + ".away", template);
            }
        }
    }
}
