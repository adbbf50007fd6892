/*
 * Reads a log file once, at construction, and echoes each line that carries an INFO, WARN or ERROR
 * marker to the console as text after the marker. HasError turns true once any ERROR line is seen.
 */
using Alea.Common.EaTools;
using System;
using System.IO;

namespace Alea.UseCases.Sync.SyncDoorsSwrs {
    internal class DoorsLogFile {
        public bool HasError { get; private set; } = false;

        internal DoorsLogFile(string filePath) {
            // Markers are tried in the order INFO, WARN, ERROR and the first match wins, so a line
            // containing " INFO " counts as information even if it also holds " ERROR ". Lines
            // with no marker are skipped.
            foreach (var line in File.ReadAllLines(filePath)) {
                var info = line.IndexOf(" INFO ");
                if (info != -1) {
                    EaConsole.Output(string.Format("Information: {0}", line.Substring(info + " INFO ".Length)));
                    continue;
                }
                var warn = line.IndexOf(" WARN ");
                if (warn != -1) {
                    EaConsole.Output(string.Format("Warning: {0}", line.Substring(warn + " WARN ".Length)));
                    continue;
                }
                var error = line.IndexOf(" ERROR ");
                if (error != -1) {
                    HasError = true;
                    EaConsole.Output(string.Format("Error: {0}", line.Substring(error + " ERROR ".Length)));
                    continue;
                }
            }
        }
    }
}
