/*
 * Checks the event elements of a software component for their required links. Init and timing
 * events must link to a runnable, and timing events also need a period. Operation invoked events
 * are followed from the event to its server port and from the port to the realized C/S interface.
 * There the connector name must match an operation. The link lookups come from Helpers, and all
 * problems are reported through FindingManager.
 */
using System;
using Alea.Common.EaTools;
using Alea.Common.Other;

namespace Alea.UseCases.Other.Check.SwElement
{
    internal abstract class EventsChecker
    {
        internal static void CheckExternalTriggerEvent(EA.Element eaElement, EA.Repository eaRepository)
        {

        }

        internal static void CheckInitEvent(EA.Element eaElement, EA.Repository eaRepository)
        {
            var eaRunnable = EaElementLink.GetLinkedEaElementInfo(eaElement, eaRepository, "Alea::Runnable");
            if (eaRunnable == null)
                FindingManager.AddFinding(Constants.InitEventMissingLinkToRunnable, eaElement);
        }

        /// <summary>
        /// A missing runnable is reported, but checking goes on. A missing server port or interface
        /// ends the check, because the operation comparison needs both.
        /// </summary>
        internal static void CheckOperationInvokedEvent(EA.Element eaOperationInvokedEvent, EA.Repository eaRepository)
        {
            var eaRunnable = Helpers.GetTheLinkedRunnable(eaOperationInvokedEvent, eaRepository);
            if (eaRunnable == null)
                FindingManager.AddFinding(Constants.OperationInvokedEventMissingLinkToRunnable, eaOperationInvokedEvent);

            var eaServerPort = Helpers.GetTheLinkedServerPort(eaOperationInvokedEvent, eaRepository);
            if (eaServerPort == null)
            {
                FindingManager.AddFinding(Constants.OperationInvokedEventMissingLinkToServerPort, eaOperationInvokedEvent);
                return;
            }

            var eaCsInterface = Helpers.GetTheRealizedCsInterface(eaServerPort, eaRepository);
            if (eaCsInterface == null)
            {
                FindingManager.AddFinding(Constants.ServerPortMissingRealisationToCSInterface, eaOperationInvokedEvent);
                return;
            }

            var nameOfServerPortLink = Helpers.GetNameOfServerPortLink(eaOperationInvokedEvent, eaRepository);
            var allOperations = Helpers.GetAllOperations(eaCsInterface);

            // With one operation, an unnamed connector is accepted and any other name must match
            // exactly. With several operations, the name must be one of them, so an unnamed
            // connector is reported. For example, with operations ["Get","Set"], a link named
            // "Get" passes. With zero operations nothing is checked.
            if (allOperations.Count == 1)
            {
                if (!String.IsNullOrEmpty(nameOfServerPortLink) && nameOfServerPortLink !=  allOperations[0])
                    FindingManager.AddFinding(Constants.ConnectorNameNotMatchingOperation, eaOperationInvokedEvent, nameOfServerPortLink, eaOperationInvokedEvent.Name, eaServerPort.Name, eaCsInterface.Name);
                return;
            }

            if (allOperations.Count > 1)
            {
                if (!allOperations.Contains(nameOfServerPortLink))
                    FindingManager.AddFinding(Constants.ConnectorNameNotMatchingOperation, eaOperationInvokedEvent, nameOfServerPortLink, eaOperationInvokedEvent.Name, eaServerPort.Name, eaCsInterface.Name);
            }
        }

        /// <summary>
        /// Both checks are independent, so an event with neither a runnable link nor a period gets
        /// two findings.
        /// </summary>
        internal static void CheckTimingEvent(EA.Element eaTimingEvent, EA.Repository eaRepository)
        {
            var eaRunnable = EaElementLink.GetLinkedEaElementInfo(eaTimingEvent, eaRepository, "Alea::Runnable");
            if (eaRunnable == null) 
                FindingManager.AddFinding(Constants.TimingEventMissingLinkToRunnable, eaTimingEvent);

            var period = EaElementTools.GetTaggedValueValue(eaTimingEvent, "Period [s]");
            if (String.IsNullOrEmpty(period))
                FindingManager.AddFinding(Constants.TimingEventMissingPeriod, eaTimingEvent, "Period [s]");
        }
    }
}
