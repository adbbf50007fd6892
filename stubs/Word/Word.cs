// Stand-in for Microsoft.Office.Interop.Word (Word is a word processor and is not rebuilt): a document is the
// template's text; Find/Replace and InsertAfter work on that text, and SaveAs writes the text to the target.
using System;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    public enum WdExportFormat { wdExportFormatPDF = 17, wdExportFormatXPS = 18 }

    public class Application
    {
        public Application() { Documents = new Documents(this); }

        public Documents Documents { get; }
        public Document ActiveDocument { get; internal set; }
        public Selection Selection => new Selection(ActiveDocument);

        public void Quit() { ActiveDocument = null; }
    }

    public class Documents
    {
        private readonly Application application;

        internal Documents(Application application) { this.application = application; }

        public Document Add(ref object Template)
        {
            return application.ActiveDocument = new Document(File.ReadAllText((string)Template));
        }
    }

    public class Document
    {
        internal readonly StringBuilder Text;

        internal Document(string text) { Text = new StringBuilder(text); }

        public Range Content => new Range(this, 0, Text.Length);

        /// <summary>
        /// FileFormat is ignored and the plain text is written, whereas Word writes the document in
        /// the given format.
        /// </summary>
        public void SaveAs(object FileName, object FileFormat) => File.WriteAllText((string)FileName, Text.ToString());

        public void Close(object SaveChanges) { }
    }

    public class Range
    {
        internal readonly Document Document;

        internal Range(Document document, int start, int end)
        {
            Document = document;
            Start = start;
            End = end;
            Find = new Find(this);
        }

        public int Start { get; internal set; }
        public int End { get; internal set; }
        public Find Find { get; }

        public void InsertAfter(string Text)
        {
            Document.Text.Insert(End, Text);
            End += Text.Length;
        }
    }

    public class Selection
    {
        internal Selection(Document document) { Find = new Find(document.Content); }

        public Find Find { get; }
    }

    /// <summary>Finds Text in its range, which then is the found text; ReplaceWith and Replace (1: one, 2: all) replace it.</summary>
    public class Find
    {
        private readonly Range range;

        internal Find(Range range) { this.range = range; }

        public string Text { get; set; }

        public void ClearFormatting() { }

        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl)
        {
            var text = FindText is string findText ? findText : Text;
            var document = range.Document.Text;
            // MatchCase, MatchWholeWord, Wrap and the other options are ignored, so the search is
            // always ordinal and case-sensitive from the range's start. In Word, MatchCase false
            // matches regardless of case.
            var index = document.ToString(range.Start, range.End - range.Start).IndexOf(text, StringComparison.Ordinal);
            if (index < 0) return false;
            range.Start += index;
            range.End = range.Start + text.Length;
            var replaceMode = Replace is int mode ? mode : 0;
            if (replaceMode > 0)
            {
                var replacement = Convert.ToString(ReplaceWith);
                if (replaceMode == 2) document.Replace(text, replacement, range.Start, document.Length - range.Start);
                else document.Replace(text, replacement, range.Start, text.Length);
                range.End = range.Start + replacement.Length;
            }
            return true;
        }
    }
}
