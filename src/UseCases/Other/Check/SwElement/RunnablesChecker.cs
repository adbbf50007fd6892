/*
 * Validates a runnable and the access points nested under it. CheckRunnable first requires exactly
 * one event linked to the runnable and, when asked, checks the runnable's name prefix against that
 * event. It then walks the runnable's children and, for each receive point, send point or server
 * call point, follows usage links from the point to a port and from the port to an interface. A
 * finding is recorded at the first missing link. Otherwise the usage connector's name is compared
 * with the interface's data elements or operations.
 */
using System.Collections.Generic;
using Alea.Common.Other;

namespace Alea.UseCases.Other.Check.SwElement;

internal abstract class RunnablesChecker
{

    #region Methods: internal

    internal static void CheckRunnable(EA.Element eaRunnable, EA.Repository eaRepository, bool doNameCheck)
    {
        CheckInvocationOfRunnable(eaRunnable, eaRepository, doNameCheck);

        // Children are checked even when the event check above recorded a finding.
        foreach (EA.Element eaRunnableChild in eaRunnable.Elements)
        {
            string stereotype = eaRunnableChild.FQStereotype;

            // Children with any other stereotype are skipped without a finding.
            if (stereotype == "Alea::Data Receive Point")
            {
                CheckDataReceivePoint(eaRunnableChild, eaRepository);
            }
            else if (stereotype == "Alea::Data Send Point")
            {
                CheckDataSendPoint(eaRunnableChild, eaRepository);
            }
            else if (stereotype == "Alea::Server Call Point")
            {
                CheckServerCallPoint(eaRunnableChild, eaRepository);
            }
        }
    }
    #endregion

    #region Methods: private

    /// <summary>
    /// Zero or several linked events each end the method with one finding. The prefix check is
    /// reached only with exactly one event, because the expected prefix comes from that event's
    /// stereotype.
    /// </summary>
    private static void CheckInvocationOfRunnable(EA.Element eaRunnable, EA.Repository eaRepository, bool doNameCheck)
    {
        List<EA.Element> eaLinkedEvents = Helpers.GetLinkedEvents(eaRunnable, eaRepository);

        if (eaLinkedEvents.Count == 0)
        {
            FindingManager.AddFinding(Constants.TheIsMissingAUsageAnAutosarConnectorFromAnEvent, eaRunnable);
            return;
        }

        if (eaLinkedEvents.Count > 1)
        {
            FindingManager.AddFinding(Constants.TheHasMoreThanOneAutosarConnectorFromEvents, eaRunnable);
            return;
        }

        if (doNameCheck)
        {
            CheckPrefix(eaRunnable, eaLinkedEvents[0], eaRepository);
        }
    }

    /// <summary>
    /// Event stereotypes missing from MapEventStereotypeToRunnablePrefix produce no finding, so
    /// those event kinds accept any runnable name.
    /// </summary>
    private static void CheckPrefix(EA.Element eaRunnable, EA.Element eaEvent, EA.Repository eaRepository)
    {
        if (Alea.Properties.Settings.Default.IgnoreNamingConventions)
        {
            return;
        }

        string eventStereotype = eaEvent.FQStereotype;

        if (Constants.MapEventStereotypeToRunnablePrefix.ContainsKey(eventStereotype))
        {
            var expectedPrefix = Constants.MapEventStereotypeToRunnablePrefix[eventStereotype];
            if (!eaRunnable.Name.StartsWith(expectedPrefix))
            {
                FindingManager.AddFinding(Constants.TheHasTheWrongOrNoPrefix, eaRunnable, expectedPrefix);
            }
        }
    }

    /// <summary>
    /// Each lookup depends on the one before it. Without a client port there is no interface to
    /// look up, so the method reports the missing link and stops.
    /// </summary>
    private static void CheckServerCallPoint(EA.Element eaServerCallPoint, EA.Repository eaRepository)
    {
        EA.Element eaClientPort = Helpers.GetUsedClientPort(eaServerCallPoint, eaRepository);
        if (eaClientPort == null)
        {
            FindingManager.AddFinding(Constants.TheIsMissingAUsageConnectorTo, eaServerCallPoint, "Alea::Client Port");
            return;
        }

        EA.Element eaCsInterface = Helpers.GetUsedCsInterface(eaClientPort, eaRepository);
        if (eaCsInterface == null)
        {
            // This finding is attached to the client port, the element that lacks the interface
            // connector, not to the call point.
            FindingManager.AddFinding(Constants.TheIsMissingAUsageConnectorTo, eaClientPort, "Alea::C/S Port Itf.");
            return;
        }

        // The usage name is read from the call point's connector to the client port and checked
        // against every operation of the interface.
        string usageName = Helpers.GetNameOfClientPortUsage(eaServerCallPoint, eaRepository);
        List<string> operations = Helpers.GetAllOperations(eaCsInterface);

        if (IsUsageNameMismatch(usageName, operations))
        {
            FindingManager.AddFinding(Constants.UsageConnectorNameNotMatchingOperation, eaServerCallPoint,
                usageName, "Alea::Server Call Point", eaServerCallPoint.Name,
                "Alea::Client Port", eaClientPort.Name,
                "Alea::C/S Port Itf.", eaCsInterface.Name);
        }
    }

    /// <summary>
    /// Receive-side counterpart of the server call point check: point to receiver port, port to S/R
    /// interface, then the usage name against the interface's data elements.
    /// </summary>
    private static void CheckDataReceivePoint(EA.Element eaDataReceivePoint, EA.Repository eaRepository)
    {
        EA.Element eaReceiverPort = Helpers.GetUsedReceiverPort(eaDataReceivePoint, eaRepository);
        if (eaReceiverPort == null)
        {
            FindingManager.AddFinding(Constants.TheIsMissingAUsageConnectorTo, eaDataReceivePoint, "Alea::Receiver Port");
            return;
        }

        EA.Element eaSrInterface = Helpers.GetUsedSrInterface(eaReceiverPort, eaRepository);
        if (eaSrInterface == null)
        {
            // As on the client side, this finding is attached to the port rather than the receive
            // point.
            FindingManager.AddFinding(Constants.TheIsMissingAUsageConnectorTo, eaReceiverPort, "Alea::S/R Port Itf.");
            return;
        }

        string usageName = Helpers.GetNameOfReceiverPortUsage(eaDataReceivePoint, eaRepository);
        List<string> dataElements = Helpers.GetAllDataElements(eaSrInterface);

        if (IsUsageNameMismatch(usageName, dataElements))
        {
            FindingManager.AddFinding(Constants.UsageConnectorNameNotMatchingDataElement, eaDataReceivePoint,
                usageName, "Alea::Data Receive Point", eaDataReceivePoint.Name,
                "Alea::Receiver Port", eaReceiverPort.Name,
                "Alea::S/R Port Itf.", eaSrInterface.Name);
        }
    }

    private static void CheckDataSendPoint(EA.Element eaDataSendPoint, EA.Repository eaRepository)
    {
        EA.Element eaSenderPort = Helpers.GetUsedSenderPort(eaDataSendPoint, eaRepository);
        if (eaSenderPort == null)
        {
            FindingManager.AddFinding(Constants.TheIsMissingAUsageConnectorTo, eaDataSendPoint, "Alea::Sender Port");
            return;
        }

        // The send path finds the interface through a realization lookup instead of the
        // used-interface lookup of the receive path. It still reports the same missing-usage
        // finding when none is found.
        EA.Element eaSrInterface = Helpers.GetTheRealizedSrInterface(eaSenderPort, eaRepository);
        if (eaSrInterface == null)
        {
            FindingManager.AddFinding(Constants.TheIsMissingAUsageConnectorTo, eaSenderPort, "Alea::S/R Port Itf.");
            return;
        }

        string usageName = Helpers.GetNameOfSenderPortUsage(eaDataSendPoint, eaRepository);
        List<string> dataElements = Helpers.GetAllDataElements(eaSrInterface);

        if (IsUsageNameMismatch(usageName, dataElements))
        {
            FindingManager.AddFinding(Constants.UsageConnectorNameNotMatchingDataElement, eaDataSendPoint,
                usageName, "Alea::Data Send Point", eaDataSendPoint.Name,
                "Alea::Sender Port", eaSenderPort.Name,
                "Alea::S/R Port Itf.", eaSrInterface.Name);
        }
    }

    /// <summary>
    /// With one available name, an empty usage name is accepted and any other name must equal it:
    /// ["Speed"] with "" gives false, and with "Spd" gives true. With several names, the usage name
    /// must be one of them, so ["A","B"] with "" gives true. With no names at all, nothing is
    /// compared and false is returned.
    /// </summary>
    private static bool IsUsageNameMismatch(string usageName, List<string> availableNames)
    {
        if (availableNames.Count == 1)
        {
            return !string.IsNullOrEmpty(usageName) && usageName != availableNames[0];
        }

        return availableNames.Count > 1 && !availableNames.Contains(usageName);
    }
    #endregion

}
