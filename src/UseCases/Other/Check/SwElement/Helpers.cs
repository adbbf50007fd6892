/*
 * Gathers lookups used by the event checks on top of EaElementLink. They cover three kinds of
 * relation: linked elements, used elements (usage) and realized elements, each selected by a fully
 * qualified stereotype. Each lookup returns the related element or the connector name, or null
 * when no relation of that stereotype exists. Operation and data element names are read straight
 * from the interface's methods and attributes.
 */
using System.Collections.Generic;
using Alea.Common.EaTools;
using Alea.Common.Other;

namespace Alea.UseCases.Other.Check.SwElement
{
    internal abstract class Helpers
    {
        /// <summary>
        /// Collects the elements of any of the five event stereotypes linked to the runnable, in
        /// the order EaElementLink returns them.
        /// </summary>
        internal static List<EA.Element> GetLinkedEvents(EA.Element eaRunnable, EA.Repository eaRepository)
        {
            var linkedEaElementStereotypes = new List<string>()
            {
                "Alea::External Trigger Event",
                "Alea::Init Event",
                "Alea::Operation Invoked Event",
                "Alea::Timing Event",
                "Alea::Data Received Event"
            };

            var eaLinks = EaElementLink.GetLinkedEaElementInfos(eaRunnable, eaRepository, linkedEaElementStereotypes);
            var eaEvents = new List<EA.Element>();

            // Null from the lookup is turned into an empty list, so callers can iterate without a
            // null check.
            if (eaLinks == null)
                return eaEvents;

            foreach (var eaLink in eaLinks)
                eaEvents.Add(eaLink.EaElement);

            return eaEvents;
        }

        /// <summary>
        /// Null-conditional access returns null when no runnable is linked. The event checks rely
        /// on that null to report the missing link.
        /// </summary>
        internal static EA.Element GetTheLinkedRunnable(EA.Element eaEvent, EA.Repository eaRepository)
        {
            var eaLink = EaElementLink.GetLinkedEaElementInfo(eaEvent, eaRepository, "Alea::Runnable");
            return eaLink?.EaElement;
        }

        internal static EA.Element GetTheLinkedServerPort(EA.Element eaOperationInvokedEvent, EA.Repository eaRepository)
        {
            var eaLink = EaElementLink.GetLinkedEaElementInfo(eaOperationInvokedEvent, eaRepository, "Alea::Server Port");
            return eaLink?.EaElement;
        }

        /// <summary>
        /// Follows a realization, not a link or usage, from a port to its C/S interface.
        /// GetTheRealizedSrInterface does the same for S/R interfaces.
        /// </summary>
        internal static EA.Element GetTheRealizedCsInterface(EA.Element eaElement, EA.Repository eaRepository)
        {
            var eaLink = EaElementLink.GetRealizedEaElementInfo(eaElement, "Alea::C/S Port Itf.", eaRepository);
            return eaLink?.EaElement;
        }

        internal static EA.Element GetTheRealizedSrInterface(EA.Element eaElement, EA.Repository eaRepository)
        {
            var eaLink = EaElementLink.GetRealizedEaElementInfo(eaElement, "Alea::S/R Port Itf.", eaRepository);
            return eaLink?.EaElement;
        }

        /// <summary>
        /// Returns the name of the connector to the server port, not the port's own name. The event
        /// check compares it with operation names.
        /// </summary>
        internal static string GetNameOfServerPortLink(EA.Element eaElement, EA.Repository eaRepository)
        {
            return GetNameOfLink(eaElement, eaRepository, "Alea::Server Port");
        }

        internal static string GetNameOfClientPortUsage(EA.Element eaElement, EA.Repository eaRepository)
        {
            return GetNameOfUsage(eaElement, eaRepository, "Alea::Client Port");
        }

        internal static string GetNameOfReceiverPortUsage(EA.Element eaElement, EA.Repository eaRepository)
        {
            return GetNameOfUsage(eaElement, eaRepository, "Alea::Receiver Port");
        }

        internal static string GetNameOfSenderPortUsage(EA.Element eaElement, EA.Repository eaRepository)
        {
            return GetNameOfUsage(eaElement, eaRepository, "Alea::Sender Port");
        }

        /// <summary>
        /// Reads the connector name of the usage, or null when no element of that stereotype is
        /// used.
        /// </summary>
        private static string GetNameOfUsage(EA.Element eaElement, EA.Repository eaRepository, string fqStereotype)
        {
            var eaUsage = EaElementLink.GetUsedEaElementInfo(eaElement, fqStereotype, eaRepository);
            return eaUsage?.ConnectorName;
        }

        private static string GetNameOfLink(EA.Element eaElement, EA.Repository eaRepository, string fqStereotype)
        {
            var eaLink = EaElementLink.GetLinkedEaElementInfo(eaElement, eaRepository, fqStereotype);
            return eaLink?.ConnectorName;
        }


        internal static EA.Element GetUsedCsInterface(EA.Element eaElement, EA.Repository eaRepository)
        {
            return GetUsedElement(eaElement, eaRepository, "Alea::C/S Port Itf.");
        }

        internal static EA.Element GetUsedClientPort(EA.Element eaElement, EA.Repository eaRepository)
        {
            return GetUsedElement(eaElement, eaRepository, "Alea::Client Port");
        }

        internal static EA.Element GetUsedSenderPort(EA.Element eaElement, EA.Repository eaRepository)
        {
            return GetUsedElement(eaElement, eaRepository, "Alea::Sender Port");
        }

        internal static EA.Element GetUsedReceiverPort(EA.Element eaElement, EA.Repository eaRepository)
        {
            return GetUsedElement(eaElement, eaRepository, "Alea::Receiver Port");
        }

        internal static EA.Element GetUsedSrInterface(EA.Element eaElement, EA.Repository eaRepository)
        {
            return GetUsedElement(eaElement, eaRepository, "Alea::S/R Port Itf.");
        }

        /// <summary>
        /// Shared body of the GetUsed… helpers. The result is null when there is no usage of the
        /// given stereotype.
        /// </summary>
        private static EA.Element GetUsedElement(EA.Element eaElement, EA.Repository eaRepository,
            string fqStereotype)
        {
            var eaUsage = EaElementLink.GetUsedEaElementInfo(eaElement, fqStereotype, eaRepository);
            return eaUsage?.EaElement;
        }

        /// <summary>
        /// Keeps the order of the Methods collection, and duplicate names appear as many times as
        /// they occur.
        /// </summary>
        internal static List<string> GetAllOperations(EA.Element eaCsInterface)
        {
            var allOperations = new List<string>();
            foreach (EA.Method eaMethod in eaCsInterface.Methods)
                allOperations.Add(eaMethod.Name);

            return allOperations;
        }


        /// <summary>
        /// Lists attribute names in collection order, including duplicates.
        /// </summary>
        internal static List<string> GetAllDataElements(EA.Element eaSrInterface)
        {
            var allDataElements = new List<string>();
            foreach (EA.Attribute eaAttribute in eaSrInterface.Attributes)
                allDataElements.Add(eaAttribute.Name);

            return allDataElements;
        }
    }
}
