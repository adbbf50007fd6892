/*
 * Writes timestamped messages both to an EA output tab named "Alea" and to a log file in the temp
 * directory. Init must run before any Output call, because it binds the repository, prepares the
 * tab and sets the log path. Every public Output overload funnels into the private one, which
 * writes the same line to both targets. EndLogFileInfo reports the elapsed time since Init.
 */
using System;
using System.IO;
using Alea.Common.SystemTools;
using Alea.Common.Other;
namespace Alea.Common.EaTools {

    class EaConsole {
        private static EA.Repository _Repository;
        private const string TabName = "Alea";
        private static string _logFilePath;
        private static DateTime _startTime;

        public static void Init(EA.Repository Repository, string activityName) {
            _Repository = Repository;
            _Repository.CreateOutputTab(TabName);
            _Repository.EnsureOutputVisible(TabName);
            _Repository.ClearOutput(TabName);

            _startTime = DateTime.Now;
            // The file name is appended directly to what PathTools.GetTempPath returns, with no
            // separator added here.
            _logFilePath = String.Format("{0}Alea.log", PathTools.GetTempPath());
            // Output appends to this file, so deleting it here makes each activity start a fresh
            // log.
            if (File.Exists(_logFilePath)) File.Delete(_logFilePath);
            Output(String.Format("Information: User started the activity \"{0}\"...", activityName));
        }

        public static void EndLogFileInfo() {
            // The cast drops the fraction rather than rounding, so 12.9 seconds is reported as 12.
            int timeSpend = (int)(DateTime.Now - _startTime).TotalSeconds;
            Output(String.Format("Information: Time spent: {0} seconds. Log file written to \"{1}\" (double click to open). ", timeSpend, _logFilePath));
        }

        public static void Output(string text) {
            // An id of 0 writes a plain line that is not tied to any model object.
            Output(text, 0);
        }

        public static void Output(string text, EA.Element eaElement) {
            // The element ID is combined with Constants.EaConsoleElementMask by bitwise OR, so the
            // id passed to WriteOutput carries both the object ID and its kind; the next three
            // overloads do the same with their own masks.
            Output(text, eaElement.ElementID | Constants.EaConsoleElementMask);
        }

        public static void Output(string text, EA.Method eaMethod) {
            Output(text, eaMethod.MethodID | Constants.EaConsoleMethodMask);
        }

        public static void Output(string text, EA.Attribute eaAttribute) {
            Output(text, eaAttribute.AttributeID | Constants.EaConsoleAttributeMask);
        }

        public static void Output(string text, EA.Package eaPackage) {
            Output(text, eaPackage.PackageID | Constants.EaConsolePackageMask);
        }

        /// <summary>
        /// The tab line and the file line share one timestamp string, so the on-screen output and
        /// the log match line for line.
        /// </summary>
        private static void Output(string text, int id) {
            string logString = DateTime.Now.ToString() + " " + text;
            _Repository.WriteOutput(TabName, logString, id);
            File.AppendAllText(_logFilePath, logString +  Environment.NewLine);
        }
    }
}
