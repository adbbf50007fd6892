/*
 * Tests the add-in's menu entry points and several tree menu items: the menu items per location,
 * creating a new model from a template, adding packages where allowed, removing empty packages and
 * renaming names with underscores. Click and IsEnabled call a new Main directly with a repository,
 * a menu location and a menu item, as a menu click or a menu state query would; other test classes
 * use them to run their menu items. The shared Model gives a project with an AUTOSAR root package
 * holding empty packages and an element with a nested element.
 */
using System.IO;
using System.Linq;
using Alea.Common.Other;
using EA;
using Xunit;

namespace Alea.Tests
{
    public class MainTests
    {
        /// <summary>
        /// A new Main for every call, so no state of the add-in carries over between clicks; the
        /// location defaults to the project tree.
        /// </summary>
        internal static void Click(Repository repository, string item, string location = Constants.LocationTreeView) =>
            new Main().EA_MenuClick(repository, location, Constants.pluginName, item);

        /// <summary>
        /// Only the enabled flag is returned; the checked flag is read and dropped.
        /// </summary>
        internal static bool IsEnabled(Repository repository, string item, string location = Constants.LocationTreeView)
        {
            bool enabled = false, isChecked = false;
            new Main().EA_GetMenuState(repository, location, Constants.pluginName, item, ref enabled, ref isChecked);
            return enabled;
        }

        [Fact]
        public void TheMenuHoldsTheJoinedItemsPerLocation()
        {
            var main = new Main();
            var repository = new Repository();
            // The main menu location returns just the add-in name, while the tree and diagram
            // locations return string arrays of items.
            Assert.Equal(Constants.pluginName, main.EA_GetMenuItems(repository, Constants.LocationMainMenu, ""));
            var treeItems = (string[])main.EA_GetMenuItems(repository, Constants.LocationTreeView, Constants.pluginName);
            Assert.Contains(Constants.menuItemAddNewProject, treeItems);
            // Arranging ports appears only in the diagram menu, not in the tree menu.
            Assert.DoesNotContain(Constants.menuItemArrangePorts, treeItems);
            Assert.Contains(Constants.menuItemArrangePorts, (string[])main.EA_GetMenuItems(repository, Constants.LocationDiagram, Constants.pluginName));
        }

        [Fact]
        public void CreateNewModelCopiesTheTemplateAndOpensTheCopy()
        {
            var repository = new Repository();
            var target = Path.Combine(Path.GetTempPath(), "AleaTests", "NewModel.qea");
            // The directory is created first so that File.Delete can run; deleting a missing file
            // does nothing, so File.Exists below proves a fresh copy.
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Delete(target);

            using (new DialogDriver(DialogDriver.Type(target))) Click(repository, Constants.menuItemCreateNewModel);

            Assert.True(File.Exists(target));
            Assert.Equal(target, repository.ConnectionString);
            // The folder of the chosen file is kept as the recent folder setting.
            Assert.Equal(Path.GetDirectoryName(target), Alea.Properties.Settings.Default.NewModelRecentFolder);
            Assert.Contains("Create new model from template", repository.GetOutput("Alea"));
        }
    
        /// <summary>
        /// Empty holds only the empty AlsoEmpty package, while Types holds an element with a nested
        /// element and two names with underscores.
        /// </summary>
        private const string Model = @"<Model><Package name='Model'>
            <Package name='P1' stereotype='Project'>
              <Package name='Application' stereotype='Application'>
                <Package name='AUTOSAR' stereotype='Root Package'>
                  <Package name='Empty'><Package name='AlsoEmpty'/></Package>
                  <Package name='Types'><Element name='my_name_x' stereotype='Alea::Base Type'><Element name='nested_unit' stereotype='Alea::Unit'/></Element></Package>
                </Package>
              </Package>
            </Package></Package></Model>";

        [Fact]
        public void AddPackageItemsCreateTheirPackagesWhereTheirPredicatesAllow()
        {
            var repository = TestModel.Open(Model);
            var model = TestModel.Package(repository, "Model");
            var project = TestModel.Package(repository, "P1");

            repository.SetTreeSelection(model);
            // Adding a project is enabled on the model package but not on a project, and the
            // bootloader package the other way round.
            Assert.True(IsEnabled(repository, Constants.menuItemAddNewProject));
            Assert.False(IsEnabled(repository, Constants.menuItemAddBootloaderPackage));
            Click(repository, Constants.menuItemAddNewProject);
            Assert.Equal("Project", TestModel.Package(repository, "My new project").StereotypeEx);

            repository.SetTreeSelection(project);
            Assert.False(IsEnabled(repository, Constants.menuItemAddNewProject));
            Assert.True(IsEnabled(repository, Constants.menuItemAddBootloaderPackage));
            Click(repository, Constants.menuItemAddBootloaderPackage);
            var bootloader = TestModel.Package(repository, "Bootloader");
            Assert.Equal("Bootloader", bootloader.StereotypeEx);

            repository.SetTreeSelection(bootloader);
            // A root package can be added under the new bootloader package; it becomes that
            // package's first child.
            Click(repository, Constants.menuItemAddAutosarRoot);
            Assert.Equal("Root Package", ((Package)bootloader.Packages.GetAt(0)).StereotypeEx);
        }

        [Fact]
        public void RemoveEmptyPackagesReportsTheCountAndKeepsThePackagesWithContent()
        {
            var repository = TestModel.Open(Model);
            repository.SetTreeSelection(TestModel.Package(repository, "AUTOSAR"));

            Click(repository, Constants.menuItemRemoveEmptyPackages);

            // Both Empty and AlsoEmpty are counted, so a package that holds nothing but empty
            // packages also counts as empty, while Types stays.
            Assert.Contains("(2 removed)", repository.GetOutput("Alea"));
            var root = TestModel.Package(repository, "AUTOSAR");
            Assert.Equal(new[] { "Types" }, root.Packages.Cast<Package>().Select(p => p.Name));
        }

        [Fact]
        public void FixUnderscoresCamelCasesTheNamesOfTheElementsBelow()
        {
            var repository = TestModel.Open(Model);
            repository.SetTreeSelection(TestModel.Package(repository, "AUTOSAR"));

            using (new DialogDriver()) Click(repository, Constants.menuItemFixUnderscores);

            var element = (Element)TestModel.Package(repository, "Types").Elements.GetAt(0);
            // "my_name_x" becomes "myNameX": each underscore is dropped and the letter after it
            // uppercased, and the nested element below is renamed as well.
            Assert.Equal("myNameX", element.Name);
            Assert.Equal("nestedUnit", ((Element)element.Elements.GetAt(0)).Name);
        }
    }
}
