/*
 * Builds a new Excel workbook from a bundled template and fills it with the Software Elements of a
 * chosen EA project, then opens the result in Excel. ExportSoftwareElements picks the project and
 * starts the console. SaveToExcelFile gets a target path from GetFilePath and opens the template
 * through Excel interop. It collects the elements under the packages stereotyped Bootloader and
 * Application and fills one worksheet through the Write helpers before saving. The last chosen
 * file name is kept in user settings to prefill the next dialog, and the Excel COM objects are
 * closed and released in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alea.Common.EaTools;
using Alea.Common.EaTools.Finders;
using Alea.Common.Other;
using Alea.Common.SystemTools;
using EA;
using Excel = Microsoft.Office.Interop.Excel;

namespace Alea.UseCases.Export.ExportToSystemResources
{
    internal class SystemResourcesExporter
    {
        /// <summary>
        /// Cancelling the project choice returns before EaConsole.Init, so no console session is
        /// opened. The success message depends on SaveToExcelFile returning true, while
        /// EndLogFileInfo runs on both outcomes.
        /// </summary>
        public static void ExportSoftwareElements(Repository eaRepository)
        {
            var eaProject = OtherEaTools.ChooseProject(eaRepository);
            if (eaProject == null)
            {
                return;
            }

            EaConsole.Init(eaRepository, "Export to System Resources (Excel)");

            if (SaveToExcelFile(eaProject))
            {
                EaConsole.Output($@"Information: Export to SystemResources.xlsx successfully finished. ");
            }
            EaConsole.EndLogFileInfo();
        }

        /// <summary>
        /// Returns the chosen path, or null when the dialog is not confirmed. A stored path such as
        /// D:\Exports\Sys.xlsx is split into initial directory D:\Exports and file name Sys.xlsx.
        /// The setting is overwritten only after OK.
        /// </summary>
        private static string GetFilePath()
        {
            string initialDirectory = null;
            string fileName = null;

            if (!String.IsNullOrEmpty(Properties.Settings.Default.SystemResourcesRecentFilename))
            {
                initialDirectory = Path.GetDirectoryName(Properties.Settings.Default.SystemResourcesRecentFilename);
                fileName = Path.GetFileName(Properties.Settings.Default.SystemResourcesRecentFilename);
            }

            var dialog = new SaveFileDialog
            {
                Filter = @"Excel Workbook (*.xlsx)|*.xlsx|All files (*.*)|*.*",
                Title = @"Specify the directory and file name of the new SystemResources.xlsx Export",
                InitialDirectory = initialDirectory,
                FileName = fileName,
            };
            // With no stored recent file name, fileName stays null, so the dialog starts with the
            // default name instead of an empty field.
            if (String.IsNullOrEmpty(dialog.FileName))
            {
                dialog.FileName = "SystemResources.xlsx";
            }

            // ProcessTools.GetMainWindow supplies the owner window for the dialog.
            if (dialog.ShowDialog(ProcessTools.GetMainWindow()) != DialogResult.OK)
            {
                return null;
            }

            // The choice is persisted at once, so it is remembered even if the export that follows
            // fails.
            Properties.Settings.Default.SystemResourcesRecentFilename = dialog.FileName;
            Properties.Settings.Default.Save();

            return dialog.FileName;
        }

        /// <summary>
        /// Returns false when no path is chosen or the template file is missing. Exceptions from
        /// Excel are not caught here: the finally block cleans up and the exception reaches the
        /// caller. The success path ends by starting Excel on the saved file.
        /// </summary>
        private static bool SaveToExcelFile(Package eaProject)
        {
            var filePath = GetFilePath();
            if (String.IsNullOrEmpty(filePath))
            {
                return false;
            }

            EaConsole.Output($@"Information: Export to {filePath}...");

            // The template is looked up in a Resources folder beside the running assembly.
            var templateFilePath = Path.Combine(AssemblyTools.GetCurrentAssemblyDirectory(), "Resources", "SystemResources.xltx");
            if (!File.Exists(templateFilePath))
            {
                EaConsole.Output($@"Error: File {templateFilePath} is not existing. ");
                return false;
            }

            // The old target file is removed before Excel starts, so SaveAs later writes to a path
            // that holds no file.
            FileSystemTools.DeleteFileIfExists(filePath);

            var excelApp = new Excel.Application();

            if (excelApp == null)
            {
                return false;
            }

            Excel.Workbook workbook = null;
            try
            {
                // The third argument (ReadOnly) is false and the tenth (Editable) is true, so
                // Excel opens the .xltx template itself rather than a new workbook based on it.
                // The template on disk is never saved, because SaveAs writes to filePath and Close
                // is called with false.
                workbook = excelApp.Workbooks.Open(templateFilePath, Type.Missing,
                                                   false, Type.Missing, Type.Missing, Type.Missing,
                                                   Type.Missing, Type.Missing, Type.Missing, true,
                                                   Type.Missing, Type.Missing, Type.Missing,
                                                   Type.Missing, Type.Missing);
                // The sheet key comes from Constants.ExcelSheetOfMemoryComponentDesign.
                Excel.Worksheet worksheet = workbook.Sheets[Constants.ExcelSheetOfMemoryComponentDesign];
                worksheet.Activate();

                // Either package may be absent. A missing one only produces a warning and leaves
                // its list null, which WriteSoftwareElements skips, so the file is still written
                // with the project name and date.
                var applicationPackage = FindPackage.FindByStereotype("Application", eaProject);
                var bootloaderPackage = FindPackage.FindByStereotype("Bootloader", eaProject);

                List<Element> eaApplicationSoftwareElements = null;
                List<Element> eaBootloaderSoftwareElements = null;

                if (applicationPackage == null)
                {
                    EaConsole.Output($@"Warning: The Application package was not found inside project ""{eaProject.Name}"". ", eaProject);
                }
                else
                {
                    eaApplicationSoftwareElements = FindElement.FindAll(applicationPackage, "Alea::Software Element");
                }

                if (bootloaderPackage == null)
                {
                    EaConsole.Output($@"Warning: The Bootloader package was not found inside project ""{eaProject.Name}"". ", eaProject);
                }
                else
                {
                    eaBootloaderSoftwareElements = FindElement.FindAll(bootloaderPackage, "Alea::Software Element");
                }

                // Element rows, project name and date go into separate cells, so the order of
                // these three calls does not matter.
                WriteSoftwareElements(eaApplicationSoftwareElements, eaBootloaderSoftwareElements, worksheet);
                WriteProjectName(eaProject.Name, worksheet);
                WriteDateGenerated(worksheet);
                workbook.SaveAs(filePath, Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing,
                                Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing,
                                Type.Missing, Type.Missing);
            }
            finally
            {
                // workbook stays null when Open throws, so only the Excel instance is quit then.
                // Releasing the COM references after Quit lets the Excel process end.
                if (workbook != null)
                {
                    workbook.Close(false, Type.Missing, Type.Missing);
                    if (Marshal.IsComObject(workbook)) Marshal.ReleaseComObject(workbook);
                }
                excelApp.Quit();
                if (Marshal.IsComObject(excelApp)) Marshal.ReleaseComObject(excelApp);
            }

            // This is reached only when no exception occurred. Excel is started as a separate
            // process on the saved file, and the path is quoted so spaces survive.
            Process.Start("Excel", $"\"{filePath}\"");
            return true;
        }

        private static void WriteDateGenerated(Excel.Worksheet worksheet)
        {
            // Row 2, column 3 is cell C2. The date uses the current culture's short format.
            worksheet.Cells[2, 3] = DateTime.Now.ToShortDateString();
        }

        private static void WriteProjectName(string projectName, Excel.Worksheet worksheet)
        {
            // Row 1, column 2 is cell B1.
            worksheet.Cells[1, 2] = projectName;
        }

        /// <summary>
        /// Rows start at 5. Bootloader elements come first, then Application elements on the
        /// following rows in list order. For example, 2 Bootloader and 3 Application elements fill
        /// rows 5–6 and 7–9. A null list adds no rows.
        /// </summary>
        private static void WriteSoftwareElements(List<Element> eaApplicationSoftwareElements, List<Element> eaBootloaderSoftwareElements, Excel.Worksheet worksheet)
        {
            int startRow = 5;

            if (eaBootloaderSoftwareElements != null)
            {
                foreach (var eaBootloaderSoftwareElement in eaBootloaderSoftwareElements)
                {
                    worksheet.Cells[startRow, (Int32) Columns.SoftwarePart] = "Bootloader";
                    worksheet.Cells[startRow, (Int32) Columns.SoftwareElement] = eaBootloaderSoftwareElement.Name;
                    worksheet.Cells[startRow, (Int32) Columns.Description] = eaBootloaderSoftwareElement.Notes;
                    worksheet.Cells[startRow, (Int32) Columns.Supplier] =
                        eaBootloaderSoftwareElement.GetTaggedValueValue("Supplier");
                    worksheet.Cells[startRow, (Int32) Columns.ASIL] =
                        eaBootloaderSoftwareElement.GetTaggedValueValue("ASIL Level");
                    // The Partition column is filled from the tagged value named "Trusted".
                    worksheet.Cells[startRow, (Int32) Columns.Partition] =
                        eaBootloaderSoftwareElement.GetTaggedValueValue("Trusted");
                    worksheet.Cells[startRow, (Int32) Columns.TrustedROM] =
                        eaBootloaderSoftwareElement.GetTaggedValueValue("Trusted ROM Consumption");
                    worksheet.Cells[startRow, (Int32) Columns.UntrustedROM] =
                        eaBootloaderSoftwareElement.GetTaggedValueValue("Untrusted ROM Consumption");
                    worksheet.Cells[startRow, (Int32) Columns.TrustedRAM] =
                        eaBootloaderSoftwareElement.GetTaggedValueValue("Trusted RAM Consumption");
                    worksheet.Cells[startRow, (Int32) Columns.UntrustedRAM] =
                        eaBootloaderSoftwareElement.GetTaggedValueValue("Untrusted RAM Consumption");
                    // Both format placeholders receive the current row. For row 5, the Constants
                    // format string is filled with 5 and 5, so each row's total refers to its own
                    // cells.
                    worksheet.Cells[startRow, (Int32) Columns.TotalROM] = String.Format(Constants.FormulaForTotalRom, startRow, startRow);
                    worksheet.Cells[startRow, (Int32) Columns.TotalRAM] = string.Format(Constants.FormulaForTotalRam, startRow, startRow);
                    worksheet.Cells[startRow, (Int32) Columns.NVM] =
                        eaBootloaderSoftwareElement.GetTaggedValueValue("NVM Consumption");
                    worksheet.Cells[startRow, (Int32) Columns.Stack] =
                        eaBootloaderSoftwareElement.GetTaggedValueValue("Stack Consumption");
                    // Writing an empty string overwrites whatever the template holds in that cell.
                    worksheet.Cells[startRow, (Int32) Columns.Comment] = string.Empty;
                    startRow++;
                }
            }

            if (eaApplicationSoftwareElements != null)
            {
                foreach (var eaApplicationSoftwareElement in eaApplicationSoftwareElements)
                {
                    worksheet.Cells[startRow, (Int32) Columns.SoftwarePart] = "Application";
                    worksheet.Cells[startRow, (Int32) Columns.SoftwareElement] = eaApplicationSoftwareElement.Name;
                    worksheet.Cells[startRow, (Int32) Columns.Description] = eaApplicationSoftwareElement.Notes;
                    worksheet.Cells[startRow, (Int32) Columns.Supplier] =
                        eaApplicationSoftwareElement.GetTaggedValueValue("Supplier");
                    worksheet.Cells[startRow, (Int32) Columns.ASIL] =
                        eaApplicationSoftwareElement.GetTaggedValueValue("ASIL Level");
                    worksheet.Cells[startRow, (Int32) Columns.Partition] =
                        eaApplicationSoftwareElement.GetTaggedValueValue("Trusted");
                    worksheet.Cells[startRow, (Int32) Columns.TrustedROM] =
                        eaApplicationSoftwareElement.GetTaggedValueValue("Trusted ROM Consumption");
                    worksheet.Cells[startRow, (Int32) Columns.UntrustedROM] =
                        eaApplicationSoftwareElement.GetTaggedValueValue("Untrusted ROM Consumption");
                    worksheet.Cells[startRow, (Int32) Columns.TrustedRAM] =
                        eaApplicationSoftwareElement.GetTaggedValueValue("Trusted RAM Consumption");
                    worksheet.Cells[startRow, (Int32) Columns.UntrustedRAM] =
                        eaApplicationSoftwareElement.GetTaggedValueValue("Untrusted RAM Consumption");
                    worksheet.Cells[startRow, (Int32) Columns.TotalROM] = String.Format(Constants.FormulaForTotalRom, startRow, startRow);
                    worksheet.Cells[startRow, (Int32) Columns.TotalRAM] = string.Format(Constants.FormulaForTotalRam, startRow, startRow);
                    worksheet.Cells[startRow, (Int32) Columns.NVM] =
                        eaApplicationSoftwareElement.GetTaggedValueValue("NVM Consumption");
                    worksheet.Cells[startRow, (Int32) Columns.Stack] =
                        eaApplicationSoftwareElement.GetTaggedValueValue("Stack Consumption");
                    worksheet.Cells[startRow, (Int32) Columns.Comment] = string.Empty;
                    startRow++;
                }
            }
        }

        /// <summary>
        /// Values are 1-based Excel column numbers, so SoftwarePart is column B and Comment is
        /// column P. Column A is never written. The total columns sit right after the ROM pair and
        /// the RAM pair they sum.
        /// </summary>
        private enum Columns
        {
            SoftwarePart = 2,
            SoftwareElement = 3,
            Description = 4,
            Supplier = 5,
            ASIL = 6,
            Partition = 7,
            TrustedROM = 8,
            UntrustedROM = 9,
            TotalROM = 10,
            TrustedRAM = 11,
            UntrustedRAM = 12,
            TotalRAM = 13,
            NVM = 14,
            Stack = 15,
            Comment = 16
        }
    }
}
