// Stand-in for Microsoft.Office.Interop.Excel (Excel is not rebuilt): hands on to ClosedXML, which opens the
// template, sets the cells' values and formulas and saves the workbook as .xlsx.
using System;
using System.IO;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlOpenXMLWorkbook = 51 }

    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            return new Workbook(new XLWorkbook(new MemoryStream(File.ReadAllBytes(Filename))));
        }
    }

    public class Workbook
    {
        private readonly XLWorkbook workbook;

        internal Workbook(XLWorkbook workbook)
        {
            this.workbook = workbook;
            Sheets = new Sheets(workbook);
        }

        public Sheets Sheets { get; }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru,
            object TextCodepage, object TextVisualLayout, object Local)
        {
            // FileFormat, AccessMode and the other arguments are ignored, and ClosedXML always
            // writes .xlsx.
            workbook.SaveAs((string)Filename);
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook) => workbook.Dispose();
    }

    public class Sheets
    {
        private readonly XLWorkbook workbook;

        internal Sheets(XLWorkbook workbook) { this.workbook = workbook; }

        /// <summary>
        /// Only a sheet name works, since a number Index fails the string cast, whereas Excel also
        /// takes a 1-based position.
        /// </summary>
        public Worksheet this[object Index] => new Worksheet(workbook.Worksheet((string)Index));
    }

    public class Worksheet
    {
        internal Worksheet(IXLWorksheet worksheet) { Cells = new Range(worksheet); }

        public Range Cells { get; }

        public void Activate() => Cells.Worksheet.SetTabActive();
    }

    /// <summary>The sheet's cells: a value that starts with "=" is a formula, one that reads as a number is a number.</summary>
    public class Range
    {
        internal readonly IXLWorksheet Worksheet;

        internal Range(IXLWorksheet worksheet) { Worksheet = worksheet; }

        public object this[object RowIndex, object ColumnIndex]
        {
            // Reading a cell gives its value as text, whereas Excel's Cells[row, column] gives a
            // Range object.
            get => Worksheet.Cell(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex)).Value.ToString();
            set
            {
                var cell = Worksheet.Cell(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex));
                var text = Convert.ToString(value) ?? string.Empty;
                if (text.StartsWith("=")) cell.FormulaA1 = text.Substring(1);
                else if (double.TryParse(text, out var number)) cell.Value = number;
                else cell.Value = text;
            }
        }
    }
}
