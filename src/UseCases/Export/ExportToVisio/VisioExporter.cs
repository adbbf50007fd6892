/*
 * Synchronizes a Visio layered architecture drawing with the Software Elements of a chosen EA
 * project. SynchronizeVisio gathers the elements under the Application package and the optional
 * Bootloader package, runs the model check and writes each element's uuid back. It then opens or
 * creates SWAD_<project>.vsdx and updates its pages named Application and Bootloader. On each
 * page, shapes named "Swe_" plus uuid are matched to elements. Missing shapes are drawn with
 * default geometry, existing ones keep their geometry but get fresh text and supplier colors, and
 * shapes without an element are deleted. A supplier legend, the title and the date are refreshed,
 * and all shape geometry and colors are set as ShapeSheet formulas through CellsSRC.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alea.Common.EaTools;
using Alea.Common.EaTools.Finders;
using Alea.Common.SystemTools;
using EA;
using Microsoft.Office.Interop.Visio;
using Alea.Common.Other;
using Alea.UseCases.Other.Check;
using Application = Microsoft.Office.Interop.Visio.Application;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Alea.UseCases.Export.ExportToVisio
{
    internal abstract class VisioExporter
    {
        private const string VisioPageName = "Layered Software Architecture";

        /// <summary>
        /// Cancelling the project or folder choice returns before the console is initialised. A
        /// missing Application package aborts with a message box, while a missing Bootloader
        /// package just leaves an empty list. A failed model check aborts unless the user chooses
        /// to continue.
        /// </summary>
        internal static void SynchronizeVisio(Repository eaRepository)
        {
            EaElementLink.ClearCache();

            var eaProject = OtherEaTools.ChooseProject(eaRepository);
            if (eaProject == null)
            {
                return;
            }

            var targetFolder = OtherEaTools.SelectTargetFolder(RecentFolder.Visio);
            if (String.IsNullOrEmpty(targetFolder))
            {
                return;
            }

            EaConsole.Init(eaRepository, "Export and synchronize Visio layered architecture");
            EaConsole.Output($"Information: Find all Software Elements...");

            var eaApplicationPackage = FindPackage.FindByStereotype("Application", eaProject);
            if (eaApplicationPackage == null)
            {
                EaConsole.Output($"Error: The project {eaProject.Name} does not contain an EA-Package with stereotype Application. ");
                ShowFailedMessageBox();
                return;
            }

            var eaBootloaderPackage = FindPackage.FindByStereotype("Bootloader", eaProject);

            var eaApplicationSoftwareElements = FindElement.FindAll(eaApplicationPackage, "Alea::Software Element");
            var eaBootloaderSoftwareElements = new List<Element>();
            if (eaBootloaderPackage != null)
            {
                eaBootloaderSoftwareElements = FindElement.FindAll(eaBootloaderPackage, "Alea::Software Element");
            }

            // Because of the short-circuit, the question box appears only when the check fails.
            if (!DoCheck(eaApplicationSoftwareElements, eaBootloaderSoftwareElements, eaRepository) && !ShowIgnoreErrorMessageBox())
            {
                return;
            }

            // Each element's GetUuid result is written back through SetUuid before the pages are
            // touched. Shape names are later built from the same GetUuid value.
            CopyGuidToTagUuid(eaApplicationSoftwareElements);
            CopyGuidToTagUuid(eaBootloaderSoftwareElements);

            // For a project named Core this gives SWAD_Core.vsdx inside the chosen folder.
            var filePath = Path.Combine(targetFolder, String.Format("SWAD_{0}.vsdx", eaProject.Name));
            var visioDocument = OpenVisioFile(filePath);
            if (visioDocument == null)
            {
                ShowFailedMessageBox();
                return;
            }

            try
            {
                // A missing Application page only logs a warning. A missing Bootloader page is
                // skipped without any message.
                var visioPage = GetPageByName("Application", visioDocument);
                if (visioPage == null)
                {
                    EaConsole.Output($"Warning: Visio page Application not found. Skipping synchronization of Application. ");
                }
                else if (!UpdatePage(visioPage, eaApplicationSoftwareElements, eaProject.Name))
                {
                    // Returning here still runs the finally block, so the document is closed and
                    // Visio quits without Save being called.
                    ShowFailedMessageBox();
                    return;
                }

                var visioPageBootloader = GetPageByName("Bootloader", visioDocument);
                if (visioPageBootloader != null && !UpdatePage(visioPageBootloader, eaBootloaderSoftwareElements, eaProject.Name))
                {
                    ShowFailedMessageBox();
                    return;
                }

                EaConsole.Output($@"Information: Save and close Visio file {filePath}...");
                visioDocument.Save();
            }
            finally
            {
                // The document's Application is the Visio instance started in OpenVisioFile, so
                // quitting it ends that instance.
                visioDocument.Close();
                visioDocument.Application.Quit();
            }
            EaConsole.Output($@"Information: Synchronization successfully finished. ");
            EaConsole.EndLogFileInfo();
        }

        /// <summary>
        /// Button2 (No) is the default, so pressing Enter answers No and the synchronization stops.
        /// </summary>
        private static bool ShowIgnoreErrorMessageBox()
        {
            var result = MessageBox.Show(@"Ignore errors and continue with Visio synchronization? ", @"EA-Model Check failed", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        private static void ShowFailedMessageBox()
        {
            MessageBox.Show(@"Visio synchronization failed. See Alea output window for details. ", @"Visio export failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Both lists are checked together in one call with AbortMode.Skip. The result of
        /// Checker.InternalCheckEaElements is returned as is.
        /// </summary>
        private static bool DoCheck(List<Element> eaApplicationSoftwareElements, List<Element> eaBootloaderSoftwareElements, Repository eaRepository)
        {
            var allElements = new List<Element>();
            allElements.AddRange(eaApplicationSoftwareElements);
            allElements.AddRange(eaBootloaderSoftwareElements);
            return Checker.InternalCheckEaElements(allElements, eaRepository, AbortMode.Skip);
        }

        private static void CopyGuidToTagUuid(List<Element> eaSoftwareElements)
        {
            foreach (var eaSoftwareElement in eaSoftwareElements)
            {
                var uuid = eaSoftwareElement.GetUuid();
                eaSoftwareElement.SetUuid(uuid);
            }
        }

        /// <summary>
        /// Any exception while creating the folder, starting Visio or opening the file is logged
        /// with its message, stack trace and inner message. Visio is quit if it was started, and
        /// null is returned for the caller to report.
        /// </summary>
        private static Document OpenVisioFile(string filePath)
        {
            Application visioApplication = null;

            try
            {
                FileSystemTools.CreateDirectoryFromFilePath(filePath);

                visioApplication = new Application();
                EaConsole.Output($"Information: Open Visio file {filePath}...");

                // The template is read from a Resources folder beside the running assembly and is
                // used only when the target file does not exist yet.
                var templateFilePath = Path.Combine(AssemblyTools.GetCurrentAssemblyDirectory(), "Resources", "LayeredSoftwareArchitectureTemplate.vstx");

                return OpenOrCreateVisioDocument(visioApplication, filePath, templateFilePath);
            }
            catch (Exception exception)
            {
                EaConsole.Output($"Error: Synchronization failed. Error message: {exception.Message} {exception.StackTrace} {(exception.InnerException != null ? exception.InnerException.Message : string.Empty)}");
                if (visioApplication != null)
                {
                    visioApplication.Quit();
                }

                return null;
            }
        }

        /// <summary>
        /// Existing "Swe_" shapes are collected before new ones are drawn.
        /// RemoveUnnecessaryElements therefore sees only shapes that were on the page before this
        /// run, and none of those shapes has an element on the page list.
        /// </summary>
        private static bool UpdatePage(Page page, List<Element> eaSoftwareElements, string projectName)
        {
            var existingShapesByName = FindExistingShapes(page, "Swe_");
            var eaSoftwareElementsByIds = PutEaSoftwareElementsInDictionaryByUuid(eaSoftwareElements);
            AddMissingElementsAndUpdate(eaSoftwareElementsByIds, existingShapesByName, page);
            RemoveUnnecessaryElements(eaSoftwareElementsByIds, existingShapesByName);
            SetDateAndTitle(page, projectName);

            UpdateLegend(page, eaSoftwareElementsByIds);

            return true;
        }

        /// <summary>
        /// Collects the distinct non-empty Supplier values and keeps one shape named "Legend_" plus
        /// supplier for each. New legend shapes are placed in a row at x = 30 + i ×
        /// (LegendItemWidth + LegendBoxHorizontalSpacing) mm and y = 22 mm. For example, the third
        /// new entry (i = 2) starts two item-plus-spacing widths to the right of 30 mm. Existing
        /// legend shapes keep their geometry but get new text and colors.
        /// </summary>
        private static void UpdateLegend(Page page, Dictionary<string, Element> eaSoftwareElementsByUuids)
        {
            // The HashSet's enumeration order sets i, and so the slot a new legend shape gets.
            var suppliers = new HashSet<string>();
            foreach (var eaSoftwareElementByUuid in eaSoftwareElementsByUuids)
            {
                var supplier = eaSoftwareElementByUuid.Value.GetTaggedValueValue("Supplier");
                if (!String.IsNullOrEmpty(supplier) && !suppliers.Contains(supplier))
                {
                    suppliers.Add(supplier);
                }
            }

            var existingShapesByName = FindExistingShapes(page, "Legend_");
            var i = 0;
            foreach (var supplier in suppliers)
            {
                var shapeName = $"Legend_{supplier}";
                Shape shape = null;

                // Create new shape if not existing
                if (!existingShapesByName.ContainsKey(shapeName))
                {
                    // The rectangle's initial geometry is replaced by the formulas set just below.
                    shape = page.DrawRectangle(1, 1, 0.16, 0.18);
                    shape.Name = shapeName;
                    SetNoLine(shape);
                    SetPinPosTopLeft(shape);
                    SetShapeTextFontSize(shape, Constants.VisioDefaultFontSize);
                    SetShapeSizeAndPosition(shape, 30 + (i * (Constants.LegendItemWidth + Constants.LegendBoxHorizontalSpacing)), 22, Constants.LegendItemWidth, 10, Constants.VisioShapeDefaultAngle);
                }
                else
                {
                    shape = existingShapesByName[shapeName];
                }

                shape.Text = supplier;
                var shapeColors = Constants.MapSupplierColors[supplier];
                SetShapeBackgroundColor(shape, shapeColors.BackgroundColor);
                SetShapeTextColor(shape, shapeColors.TextColor);

                i++;
            }

            // Only Visio shapes are deleted here, not dictionary entries, so enumerating the
            // dictionary stays valid. The supplier is recovered by cutting the "Legend_" prefix
            // off the shape name.
            foreach (var existingShapeByName in existingShapesByName)
            {
                if (!suppliers.Contains(existingShapeByName.Key.Substring("Legend_".Length)))
                {
                    existingShapeByName.Value.Delete();
                }
            }

            var legendBoxShape = FindExistingShape(page, "LegendBox");
            if (legendBoxShape != null)
            {
                // After the loop, i equals the number of suppliers, so the box width is
                // LegendBoxHorizontalPadding + count × (LegendItemWidth +
                // LegendBoxHorizontalSpacing). The box is resized only if a shape named LegendBox
                // exists.
                SetShapeSizeAndPosition(legendBoxShape, Constants.LegendBoxXPos, Constants.LegendBoxYPos, Constants.LegendBoxHorizontalPadding + (i * (Constants.LegendItemWidth + Constants.LegendBoxHorizontalSpacing)), Constants.LegendBoxHeight, Constants.VisioShapeDefaultAngle);
            }
        }

        /// <summary>
        /// Keys carry the same "Swe_" prefix as shape names, so they can be compared directly with
        /// FindExistingShapes results. If two elements share a uuid, the later one in the list
        /// replaces the earlier.
        /// </summary>
        private static Dictionary<string, Element> PutEaSoftwareElementsInDictionaryByUuid(List<Element> eaSoftwareElements)
        {
            var result = new Dictionary<string, Element>();
            foreach (var eaSoftwareElement in eaSoftwareElements)
            {
                result["Swe_" + eaSoftwareElement.GetUuid()] = eaSoftwareElement;
            }

            return result;
        }

        /// <summary>
        /// Returns the first shape with exactly this name, or null if there is none.
        /// </summary>
        private static Shape FindExistingShape(Page visioPage, string shapeName)
        {
            foreach (Shape shape in visioPage.Shapes)
            {
                if (shape.Name == shapeName)
                {
                    return shape;
                }
            }

            return null;
        }

        /// <summary>
        /// Shapes with the same name collapse into one entry, and the last one enumerated is kept.
        /// </summary>
        private static Dictionary<string, Shape> FindExistingShapes(Page visioPage, string prefix)
        {
            var result = new Dictionary<string, Shape>();

            foreach (Shape shape in visioPage.Shapes)
            {
                if (shape.Name.StartsWith(prefix))
                {
                    result[shape.Name] = shape;
                }
            }

            return result;
        }

        /// <summary>
        /// When several shapes carry the same name, the last one enumerated gets the text. A
        /// missing Title or Date shape is simply skipped.
        /// </summary>
        private static void SetDateAndTitle(Page page, string projectName)
        {
            Shape titleShape = null;
            Shape dateShape = null;

            foreach (Shape shape in page.Shapes)
            {
                if (shape.Name == "Title")
                {
                    titleShape = shape;
                }

                if (shape.Name == "Date")
                {
                    dateShape = shape;
                }
            }

            if (titleShape != null)
            {
                titleShape.Text = $@"Layered Software Architecture for {projectName}";
            }

            if (dateShape != null)
            {
                dateShape.Text = $@"Date: {DateTime.Now.ToShortDateString()}";
            }
        }

        /// <summary>
        /// A new target is opened from the template and saved under filePath at once, so the later
        /// Save call writes to the target and not to the template. An existing file is opened
        /// directly, which keeps manual layout changes.
        /// </summary>
        private static Document OpenOrCreateVisioDocument(Application application, string filePath, string templateFilePath)
        {
            Document visioDocument;
            if (!File.Exists(filePath))
            {
                visioDocument = application.Documents.Open(templateFilePath);
                visioDocument.SaveAs(filePath);
            }
            else
            {
                visioDocument = application.Documents.Open(filePath);
            }

            return visioDocument;
        }

        private static Page GetPageByName(string name, Document doc)
        {
            foreach (Page visioPage in doc.Pages)
            {
                if (visioPage.Name == name)
                {
                    return visioPage;
                }
            }

            return null;
        }

        /// <summary>
        /// Deletes every pre-existing "Swe_" shape whose name has no matching element key, for
        /// example a shape left over from an element removed from the model.
        /// </summary>
        private static void RemoveUnnecessaryElements(Dictionary<string, Element> eaSoftwareElementsByIds, Dictionary<string, Shape> existingShapesByName)
        {
            foreach (var existingShapeByName in existingShapesByName)
            {
                if (!eaSoftwareElementsByIds.ContainsKey(existingShapeByName.Key))
                {
                    existingShapeByName.Value.Delete();
                }
            }
        }

        /// <summary>
        /// Only newly drawn shapes receive default size and position. Every matched shape, new or
        /// old, gets its text and colors refreshed through UpdateElement.
        /// </summary>
        private static void AddMissingElementsAndUpdate(Dictionary<string, Element> eaSoftwareElementsByIds, Dictionary<string, Shape> existingShapesByName, Page page)
        {
            foreach (var eaSoftwareElementByName in eaSoftwareElementsByIds)
            {
                Shape shape;
                if (existingShapesByName.ContainsKey(eaSoftwareElementByName.Key))
                {
                    shape = existingShapesByName[eaSoftwareElementByName.Key];
                }
                else
                {
                    shape = page.DrawRectangle(0, 0, 0.1, 0.1);
                    shape.Name = eaSoftwareElementByName.Key;
                    SetNoLine(shape);
                    SetPinPosTopLeft(shape);
                    SetShapeTextFontSize(shape, Constants.VisioDefaultFontSize);
                    SetDefaultSizeAndPosition(shape, eaSoftwareElementByName.Value);
                }

                UpdateElement(shape, eaSoftwareElementByName.Value);
            }
        }

        /// <summary>
        /// The first table hit wins: an entry for the element's name overrides any layer entry, and
        /// Software Layer is tried before BSW Layer. Both layers are looked up in the same category
        /// table.
        /// </summary>
        private static void SetDefaultSizeAndPosition(Shape shape, Element eaElement)
        {
            // Check if element in table with element named default sizes and positions
            if (Constants.DefaultVisioShapesSizeAndPositions.ContainsKey(eaElement.Name))
            {
                var visioShapeSizeAndPosition = Constants.DefaultVisioShapesSizeAndPositions[eaElement.Name];
                SetShapeSizeAndPosition(shape, visioShapeSizeAndPosition);
                return;
            }

            // Check if element in table with software layer default sizes and positions 
            var softwareLayer = eaElement.GetTaggedValueValue("Software Layer");
            if (Constants.VisioCategoryShapesSizeAndPositions.ContainsKey(softwareLayer))
            {
                var visioShapeSizeAndPosition = Constants.VisioCategoryShapesSizeAndPositions[softwareLayer];
                SetShapeSizeAndPosition(shape, visioShapeSizeAndPosition);
                return;
            }

            // Check if element in table with bsw layer default sizes and positions 
            var bswLayer = eaElement.GetTaggedValueValue("BSW Layer");
            if (Constants.VisioCategoryShapesSizeAndPositions.ContainsKey(bswLayer))
            {
                var visioShapeSizeAndPosition = Constants.VisioCategoryShapesSizeAndPositions[bswLayer];
                SetShapeSizeAndPosition(shape, visioShapeSizeAndPosition);
                return;
            }

            // If not in table use default value
            SetShapeSizeAndPosition(shape, Constants.VisioDefaultShapesSizeAndPosition);
        }

        /// <summary>
        /// Putting the pin at the top-left corner means the PinX and PinY values set in
        /// SetShapeSizeAndPosition give the position of the shape's top-left corner.
        /// </summary>
        private static void SetPinPosTopLeft(Shape shape)
        {
            // Location of pin (using formula) Width*0
            shape.CellsSRC[1, 1, 4].FormulaU = "Width*0";
            // Location of pin (using formula) Height*1
            shape.CellsSRC[1, 1, 5].FormulaU = "Height*1";
        }

        /// <summary>
        /// Without a Supplier value the fill becomes light grey and the text color is left as it
        /// was.
        /// </summary>
        private static void UpdateElement(Shape shape, Element eaSoftwareElement)
        {
            shape.Text = eaSoftwareElement.Name;

            var supplier = eaSoftwareElement.GetTaggedValueValue("Supplier");
            if (!String.IsNullOrEmpty(supplier))
            {
                SetShapeBackgroundColor(shape, Constants.MapSupplierColors[supplier].BackgroundColor);
                SetShapeTextColor(shape, Constants.MapSupplierColors[supplier].TextColor);
            }
            else
            {
                SetShapeBackgroundColor(shape, "RGB(220,220,220)");
            }
        }

        /// <summary>
        /// For pt = 8, the formula becomes "8 pt".
        /// </summary>
        private static void SetShapeTextFontSize(Shape shape, int pt)
        {
            // Font size (using formula)
            shape.CellsSRC[3, 0, 7].FormulaU = $"{pt} pt";
        }

        private static void SetShapeTextColor(Shape shape, string colorRgb)
        {
            // Text color (using formula)
            shape.CellsSRC[3, 0, 1].FormulaU = colorRgb;
        }

        private static void SetShapeBackgroundColor(Shape shape, string colorRgb)
        {
            // Fill color (using formula)
            shape.CellsSRC[1, 3, 0].FormulaU = colorRgb;
        }

        private static void SetNoLine(Shape shape)
        {
            // Line pattern 0, None, thus border is not shown
            shape.CellsSRC[1, 2, 2].FormulaU = "0";
        }

        /// <summary>
        /// Unpacks the stored fields into the overload that takes separate values.
        /// </summary>
        private static void SetShapeSizeAndPosition(Shape shape, VisioShapeSizeAndPosition visioShapeSizeAndPosition)
        {
            SetShapeSizeAndPosition(shape, visioShapeSizeAndPosition.xPos, visioShapeSizeAndPosition.yPos,
                                    visioShapeSizeAndPosition.width, visioShapeSizeAndPosition.height,
                                    visioShapeSizeAndPosition.angle);
        }

        /// <summary>
        /// Values are written as formulas with units, so Visio converts millimetres and degrees
        /// itself. For example, xPos 30 and yPos 22 become "30 mm" and "22 mm".
        /// </summary>
        private static void SetShapeSizeAndPosition(Shape shape, int xPos, int yPos, int width, int height, int angle)
        {
            // Location of pin (using formula): 0..*
            var myXPosFormula = $"{xPos} mm";

            // Location of pin (using formula): 0..*
            var myYPosFormula = $"{yPos} mm";

            // Width (using formula): 0..*
            var myWidthFormula = $"{width} mm";

            // Height (using formula): 0..*
            var myHeightFormula = $"{height} mm";

            // Angle (using formula): 0..*
            var myAngleFormula = $"{angle} deg";

            // Cells 0 to 3 and 6 of row 1 in section 1 receive PinX, PinY, Width, Height and
            // Angle, matching the LocPin cells 4 and 5 written by SetPinPosTopLeft.
            shape.CellsSRC[1, 1, 0].FormulaU = myXPosFormula;
            shape.CellsSRC[1, 1, 1].FormulaU = myYPosFormula;
            shape.CellsSRC[1, 1, 2].FormulaU = myWidthFormula;
            shape.CellsSRC[1, 1, 3].FormulaU = myHeightFormula;
            shape.CellsSRC[1, 1, 6].FormulaU = myAngleFormula;
        }
    }
}
