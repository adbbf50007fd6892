/*
 * Serves as the add-in entry point that the host calls through COM. It answers the host's requests
 * for menu items, for their enabled state and for their clicks from two fixed tables. Each entry
 * pairs a menu label with a predicate over the repository and an action, and the location string
 * picks the diagram table or the tree table. Both the state and the click handlers catch
 * exceptions: a failing state request disables the item, and a failing click is shown in a message
 * box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alea.Common.EaTools;
using Alea.Common.Other;
using Alea.UseCases.Export.ExportToArxml;
using Alea.UseCases.Export.ExportToSystemResources;
using Alea.UseCases.Export.ExportToVisio;
using Alea.UseCases.Import.ImportALRteXml;
using Alea.UseCases.Import.ImportArxml;
using Alea.UseCases.Other.Check;
using Alea.UseCases.Other.Layout;
using Alea.UseCases.Other.Misc;
using Alea.UseCases.Other.Model;
using Alea.UseCases.Sync.SyncDoorsSwrs;
using EA;

namespace Alea
{
    /// <summary>
    /// The add-in class that Enterprise Architect creates and calls: the "Alea" menu, its states and its clicks.
    /// </summary>
    [ComVisible(true)]
    public class Main
    {
        /// <summary>
        /// One menu entry. IsEnabled decides whether the host greys the item out, and Click runs
        /// the use case with the current repository.
        /// </summary>
        private class MenuItem
        {
            public Func<Repository, bool> IsEnabled;
            public Action<Repository> Click;
        }

        /// <summary>
        /// The model check comes first and &amp;&amp; short-circuits, so the selection is only
        /// queried in an opened model.
        /// </summary>
        private static bool IsModelOpenedAndPackageSelected(Repository eaRepository) =>
            OtherEaTools.IsModelOpened(eaRepository) && EaPackageTools.GetSelectedPackage(eaRepository) != null;

        private static bool IsModelOpenedAndElementSelected(Repository eaRepository) =>
            OtherEaTools.IsModelOpened(eaRepository) && EaElementTools.GetSelectedElement(eaRepository) != null;

        /// <summary>The items of the main menu and of the model tree's menu, in their order.</summary>
        private static readonly Dictionary<string, MenuItem> TreeItems = new Dictionary<string, MenuItem>
        {
            { Constants.menuItemCreateNewModel, new MenuItem { IsEnabled = r => true, Click = NewModelCreator.CreateNewModel } },
            { Constants.menuItemAddNewProject, new MenuItem { IsEnabled = CurrentTreeSelection.IsNotProjectAndNoProjectAsParent, Click = ItemAdder.AddEaProject } },
            { Constants.menuItemAddApplicationPackage, new MenuItem { IsEnabled = CurrentTreeSelection.ParentIsProjectAndHasNoApplicationSiblings, Click = ItemAdder.AddApplication } },
            { Constants.menuItemAddBootloaderPackage, new MenuItem { IsEnabled = CurrentTreeSelection.ParentIsProjectAndHasNoBootloaderSiblings, Click = ItemAdder.AddBootloader } },
            { Constants.menuItemAddAutosarRoot, new MenuItem { IsEnabled = CurrentTreeSelection.ParentIsApplicationOrBootloaderAndHasNoAutosarRootSiblings, Click = ItemAdder.AddAutosarRoot } },
            { Constants.menuItemImportArxmlFile, new MenuItem { IsEnabled = CurrentTreeSelection.IsAutosarRootOrBelow, Click = ArxmlImporter.Import } },
            { Constants.menuItemImportALRteXmlFile, new MenuItem { IsEnabled = CurrentTreeSelection.IsAutosarRootOrBelow, Click = ALRteImporter.Import } },
            { Constants.menuItemCheckEaElement, new MenuItem { IsEnabled = IsModelOpenedAndElementSelected, Click = r => Checker.CheckEaElement(r, false) } },
            { Constants.menuItemCheckEaPackage, new MenuItem { IsEnabled = IsModelOpenedAndPackageSelected, Click = Checker.CheckEaPackage } },
            { Constants.menuItemCheckProject, new MenuItem { IsEnabled = OtherEaTools.IsModelOpened, Click = Checker.CheckEaProject } },
            { Constants.menuItemExportEaElementToArxml, new MenuItem { IsEnabled = IsModelOpenedAndElementSelected, Click = ArxmlExporter.ExportEaElementToArxml } },
            { Constants.menuItemGenerateArxmlFilesFromEaPackage, new MenuItem { IsEnabled = CurrentTreeSelection.IsAutosarRootOrBelow, Click = ArxmlExporter.ExportEaPackageToArxml } },
            { Constants.menuItemGenerateArxmlFilesFromProject, new MenuItem { IsEnabled = OtherEaTools.IsModelOpened, Click = ArxmlExporter.ExportProjectToArxml } },
            { Constants.menuItemSynchronizeVisio, new MenuItem { IsEnabled = OtherEaTools.IsModelOpened, Click = VisioExporter.SynchronizeVisio } },
            { Constants.menuItemGenerateSystemResources, new MenuItem { IsEnabled = OtherEaTools.IsModelOpened, Click = SystemResourcesExporter.ExportSoftwareElements } },
            { Constants.menuItemSyncSoftwareRequirements, new MenuItem { IsEnabled = CurrentTreeSelection.IsProjectOrBelow, Click = DoorsSynchronizer.SyncSwrs } },
            { Constants.menuItemRemoveEmptyPackages, new MenuItem { IsEnabled = IsModelOpenedAndPackageSelected, Click = PackageRemover.RemoveEmptyEaPackages } },
            { Constants.menuItemFixUnderscores, new MenuItem { IsEnabled = IsModelOpenedAndPackageSelected, Click = NameCorrector.FixUnderscore } },
        };

        /// <summary>The items of a diagram's menu.</summary>
        private static readonly Dictionary<string, MenuItem> DiagramItems = new Dictionary<string, MenuItem>
        {
            { Constants.menuItemCheckEaElement, new MenuItem { IsEnabled = r => EaElementTools.GetSelectedDiagramElement(r) != null, Click = r => Checker.CheckEaElement(r, true) } },
            { Constants.menuItemArrangePorts, new MenuItem { IsEnabled = CurrentDiagramSelection.IsSoftwareElement, Click = Layouter.ArrangePorts } },
        };

        /// <summary>
        /// Any location other than the diagram one gets the tree items. The same label can
        /// therefore act differently per location: Check EA-Element passes true from a diagram and
        /// false from the tree. Keys within a table must be distinct, because a duplicate key in a
        /// collection initializer throws and fails the class's static initialization.
        /// </summary>
        private static Dictionary<string, MenuItem> ItemsOf(string location) =>
            location == Constants.LocationDiagram ? DiagramItems : TreeItems;

        /// <summary>
        /// Does no setup and returns an empty string; the repository is not used.
        /// </summary>
        public string EA_Connect(Repository Repository)
        {
            return string.Empty;
        }

        public object EA_GetMenuItems(Repository Repository, string Location, string MenuName)
        {
            // The host first asks with an empty menu name and gets the single top-level entry,
            // then asks with that name for its sub-items. Any other menu name gets an empty
            // string, so no items are added there.
            if (string.IsNullOrEmpty(MenuName)) return Constants.pluginName;
            if (MenuName != Constants.pluginName) return string.Empty;
            // The labels are sent as an array, and the same labels come back as ItemName in
            // EA_GetMenuState and EA_MenuClick.
            return ItemsOf(Location).Keys.ToArray();
        }

        public void EA_GetMenuState(Repository Repository, string Location, string MenuName, string ItemName, ref bool IsEnabled, ref bool IsChecked)
        {
            try
            {
                // An unknown label is disabled, and TryGetValue short-circuits so IsEnabled runs
                // only for a known item. IsChecked is never assigned, so it keeps the value the
                // host passed in.
                IsEnabled = ItemsOf(Location).TryGetValue(ItemName, out MenuItem item) && item.IsEnabled(Repository);
            }
            catch (Exception)
            {
                // A predicate that throws greys the item out instead of letting the exception
                // reach the host.
                IsEnabled = false;
            }
        }

        public void EA_MenuClick(Repository Repository, string Location, string MenuName, string ItemName)
        {
            // A click on a label that is not in the table for this location does nothing.
            if (!ItemsOf(Location).TryGetValue(ItemName, out MenuItem item)) return;
            try
            {
                item.Click(Repository);
            }
            catch (Exception e)
            {
                // e.ToString gives the exception type, message and stack trace, all shown in one
                // error box.
                MessageBox.Show(e.ToString(), Constants.ExceptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void EA_Disconnect()
        {
            // Forces a collection and waits for finalizers, so objects only waiting to be
            // finalized, such as runtime wrappers of the host's COM objects, are finalized before
            // this returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
