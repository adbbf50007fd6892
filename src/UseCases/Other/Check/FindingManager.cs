/*
 * Acts as the single, static collector of checker findings for a check run. Keeps one counter per
 * severity and an ordered list of findings. Each finding is also echoed to the EA output console
 * as it is added. Because all state is static and only grows, Clear has to be called before a new
 * run, or counts and findings from earlier runs carry over.
 */
using System.Collections.Generic;
using Alea.Common.EaTools;
using Alea.Common.Other;

namespace Alea.UseCases.Other.Check
{
    internal abstract class FindingManager
    {
        public static int ErrorCount { get; private set; }
        public static int WarningCount { get; private set; }
        public static int InformationCount { get; private set; }
        public static List<Item> CheckerFindings { get; private set; } = new List<Item>();

        internal class Item
        {
            public Severity Severity { get; set; }
            public string Message { get; set; }
            public EA.Element EaElement { get; set; }
        }

        internal static void Clear()
        {
            ErrorCount = 0;
            WarningCount = 0;
            InformationCount = 0;
            CheckerFindings.Clear();
        }

        /// <summary>
        /// Only Error, Warning and Information raise a counter, but every finding is added to the
        /// list whatever its severity. string.Format fills the message placeholders from list, so a
        /// message with more placeholders than arguments throws FormatException.
        /// </summary>
        internal static void AddFinding(CheckerFinding checkerFinding, EA.Element eaElement, params object[] list)
        {
            switch (checkerFinding.Severity)
            {
                case Severity.Error:
                    ErrorCount++;
                    break;
                case Severity.Warning:
                    WarningCount++;
                    break;
                case Severity.Information:
                    InformationCount++;
                    break;
            }

            var checkerItem = new Item()
            {
                Severity = checkerFinding.Severity,
                Message = string.Format(checkerFinding.Message, list),
                EaElement = eaElement,
            };

            CheckerFindings.Add(checkerItem);

            // Finally, log the finding as Output.
            EaConsole.Output($"{checkerItem.Severity.ToString()}: The {eaElement.StereotypeEx} {eaElement.Name} {checkerItem.Message}", eaElement);
        }
    }
}
