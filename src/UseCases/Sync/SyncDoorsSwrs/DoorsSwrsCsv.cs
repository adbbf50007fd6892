/*
 * Parses a CSV file into rows of string fields, optionally taking the first row as headings, and
 * looks up cells by heading name. Load reads the whole file, and one pass over its characters
 * tracks where the current field began and whether it opened with a quote. Fields end at commas,
 * closing quotes or CRLF, and each CRLF ends a row. Quoted fields may hold commas, CRLF and
 * doubled quotes. UseHeadings must be set before Load.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Alea.UseCases.Sync.SyncDoorsSwrs {
    internal class DoorsSwrsCsv {
        internal bool UseHeadings { get; set; } = false;
        internal List<string> Headings { get; private set; }
        internal List<List<string>> Data { get; private set; } = new List<List<string>>();

        internal bool Load(string filePathCsv) {
            var contents = File.ReadAllText(filePathCsv);
            if (string.IsNullOrEmpty(contents)) {
                return false;
            }

            ParseCsv(contents);
            return true;
        }

        enum StartType {
            StartQuoted,
            StartNonQuoted
        }

        private void ParseCsv(string text) {
            // Without a trailing CRLF, the last row would never be added to Data.
            if (!text.EndsWith("\r\n")) text += "\r\n";
            int i = 0;
            StartType start = StartType.StartQuoted;
            int csvStart = -1;
            var row = new List<string>();
            // Stopping one character early keeps every text[i + 1] lookahead in range.
            while (i + 1 < text.Length) {
                var ch = text[i];
                if (csvStart < 0 && ch != '"' && ch != '\r' && (i == 0 || text[i - 1] == '\n')) {
                    csvStart = i;
                    start = StartType.StartNonQuoted;
                }
                switch (ch) {
                    case '"':
                    if (csvStart < 0) {
                        csvStart = i + 1;
                        start = StartType.StartQuoted;
                        break;
                    }
                    // A quote not followed by another quote closes a quoted field, and a doubled
                    // quote becomes one quote.
                    if (text[i + 1] != '"') {
                        var value = text.Substring(csvStart, i - csvStart);
                        value = value.Replace("\"\"", "\"");
                        row.Add(value);
                        csvStart = -1;
                        break;
                    }
                    i++;
                    break;
                    case '\r':
                    // A CR inside a quoted field, or one not followed by LF, stays part of the
                    // field.
                    if ((csvStart >= 0 && start == StartType.StartQuoted) || text[i + 1] != '\n') {
                        break;
                    }
                    if (csvStart >= 0) {
                        row.Add(text.Substring(csvStart, i - csvStart));
                        csvStart = -1;
                    }
                    if (Headings == null && UseHeadings) {
                        Headings = row;
                    }
                    else {
                        Data.Add(row);
                    }
                    row = new List<string>();
                    break;
                    case ',':
                    // With a,"b" the comma adds "a" and resets csvStart, because the quote case
                    // opens the next field. With a,,b the second comma adds "".
                    if (csvStart < 0 && text[i + 1] != '"') {
                        csvStart = i + 1;
                        start = StartType.StartNonQuoted;
                    }
                    else if (csvStart >= 0 && start == StartType.StartNonQuoted) {
                        var value = text.Substring(csvStart, i - csvStart);
                        row.Add(value);
                        csvStart = text[i + 1] != '"' ? i + 1 : -1;
                    }
                    break;
                }
                i++;
            }
        }

        internal string GetData(int rowIdx, string columnName) {
            // This matches the first heading that contains the name as a substring, not only an
            // exact match.
            int dataIdx = Headings.FindIndex(a => a.Contains(columnName));
            if (dataIdx == -1) return null;

            var dataRow = Data[rowIdx];
            return dataRow[dataIdx];
        }
    }
}
