/*
 * Tests three shared helpers against a minimal project tree. EaConsole should write to the Alea
 * output tab and to Alea.log in the temp folder. GetOrCreateSubPackage should reuse an existing
 * child package before creating one. FindPackage should search downward by stereotype and upward
 * for a parent.
 */
using System.IO;
using Alea.Common.EaTools;
using Alea.Common.EaTools.Finders;
using Xunit;

namespace Alea.Tests
{
    public class CommonToolsTests
    {
        private const string Model = @"<Model><Package name='Model'>
            <Package name='P1' stereotype='Project'>
              <Package name='Application' stereotype='Application'>
                <Package name='AUTOSAR' stereotype='Root Package'><Package name='Types'/></Package>
              </Package>
            </Package></Package></Model>";

        [Fact]
        public void EaConsoleWritesItsLinesToTheOutputTabAndTheLogFile()
        {
            var repository = TestModel.Open(Model);
            EaConsole.Init(repository, "Some activity");
            EaConsole.Output("Warning: something");

            var output = repository.GetOutput("Alea");
            Assert.Contains("Information: User started the activity \"Some activity\"...", output);
            Assert.Contains("Warning: something", output);
            // Path.GetTempPath ends with a directory separator, so plain concatenation gives the
            // log file path.
            var log = File.ReadAllText(Path.GetTempPath() + "Alea.log");
            Assert.Contains("Warning: something", log);
        }

        [Fact]
        public void GetOrCreateSubPackageFindsBeforeItCreates()
        {
            var repository = TestModel.Open(Model);
            var root = TestModel.Package(repository, "AUTOSAR");

            var found = EaPackageTools.GetOrCreateSubPackage(root, "Types");
            var created = EaPackageTools.GetOrCreateSubPackage(root, "Interfaces");

            Assert.Same(TestModel.Package(repository, "Types"), found);
            // Exactly two children, Types and the new Interfaces, show that the first call added
            // nothing.
            Assert.Equal(2, root.Packages.Count);
            // A newly created package carries the Alea Package stereotype on its element.
            Assert.Equal("Alea::Alea Package", created.Element.StereotypeEx);
        }

        [Fact]
        public void FindPackageWalksTheTreeDownAndUp()
        {
            var repository = TestModel.Open(Model);
            var model = TestModel.Package(repository, "Model");
            var types = TestModel.Package(repository, "Types");

            Assert.Equal("AUTOSAR", FindPackage.FindByStereotype("Root Package", model).Name);
            Assert.Equal("P1", FindPackage.FindParent(types, "Project", repository).Name);
            // A stereotype that no ancestor has gives null rather than an exception.
            Assert.Null(FindPackage.FindParent(types, "Bootloader", repository));
        }
    }
}
