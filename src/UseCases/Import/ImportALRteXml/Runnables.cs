/*
 * Brings the runnables of one software element in the EA model in line with the InitRunnable,
 * CyclicRunnable and EventRunnable children of the XML component, matching them by UUID. Update
 * removes EA runnables whose UUID is gone from the XML, adds or updates the rest, then sorts them
 * into XML order. For each runnable it also maintains one linked event element whose stereotype
 * follows the runnable kind, maps that event to an OS task and updates receive and send points.
 * For event runnables it connects the event to its trigger port. The ports dictionary is the
 * prefixed one returned by Ports.Update, and UUIDs generated in EA are written back into the XML,
 * signalled through xmlHasChanged.
 */
using EA;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Alea.Common.EaTools;
using Alea.Common.ALRteXmlTools;

namespace Alea.UseCases.Import.ImportALRteXml
{
    abstract class Runnables
    {
        /// <summary>
        /// Sorting runs last so that runnables added in this call are placed too.
        /// </summary>
        internal static void Update(Element eaSoftwareElement, XElement xSoftwareComponent, Dictionary<string, Element> ports, OsTasks osTasks, Repository eaRepository, ref bool xmlHasChanged, ReportMode report)
        {
            // Get existing Runnables in XML and EA Model
            var xRunnableByGuid = XmlHelpers.GetXElementsByUuid(xSoftwareComponent, new List<string> { "InitRunnable", "CyclicRunnable", "EventRunnable" });
            EaHelpers.RemoveOldEaElements(eaSoftwareElement, "Alea::Runnable", xRunnableByGuid);
            var eaRunnablesByUuid = EaHelpers.GetEaSubElementsByUuid(eaSoftwareElement, "Alea::Runnable");

            // Do the update
            AddAndUpdateRunnables(xSoftwareComponent, eaRunnablesByUuid, eaSoftwareElement, ports, osTasks, eaRepository, report, ref xmlHasChanged);

            EaHelpers.SortChildElements(xSoftwareComponent, eaSoftwareElement, "Alea::Runnable", new List<string> { "InitRunnable", "CyclicRunnable", "EventRunnable" });
        }

        static void AddAndUpdateRunnables(XElement xSoftwareComponent, Dictionary<string, Element> eaRunnablesByUuid, Element eaSoftwareElement, Dictionary<string, Element> ports, OsTasks osTasks, Repository eaRepository, ReportMode report, ref bool xmlHasChanged)
        {
            // Runnables are processed in XML document order. Only the three runnable names are
            // collected, so AddAndUpdateEvent never takes its null branch here and eaEvent is set
            // for every runnable.
            var xRunnables = XmlHelpers.GetXElements(xSoftwareComponent, new List<string> { "InitRunnable", "CyclicRunnable", "EventRunnable" });
            foreach (var xRunnable in xRunnables)
            {
                var runnableUuid = Alea.Common.ALRteXmlTools.XElementTools.GetUuid(xRunnable);
                Element eaRunnable = null;
                Element eaEvent = null;

                // A runnable counts as existing only if the XML carries a UUID that an EA runnable
                // also has. Otherwise a new EA element is created, even when one with the same
                // name exists.
                if (!String.IsNullOrEmpty(runnableUuid) && (eaRunnablesByUuid.ContainsKey(runnableUuid)))
                {
                    eaRunnable = eaRunnablesByUuid[runnableUuid];
                    UpdateRunnableProperties(xRunnable, eaRunnable, report);

                    eaEvent = AddAndUpdateEvent(eaRunnable, xRunnable, eaSoftwareElement, ports, eaRepository, report);

                    AddAndUpdateRteTaskToEventMapping(xRunnable, eaEvent, osTasks, eaRepository, report);
                }
                else
                {
                    var runnableName = Alea.Common.ALRteXmlTools.XElementTools.GetAttributeValue(xRunnable, "Name");
                    eaRunnable = eaSoftwareElement.Elements.AddNew(runnableName, "Alea::Runnable");
                    eaRunnable.Update();
                    EaConsole.Output("Information: Added new Alea::Runnable \"" + runnableName + "\". ", eaRunnable);

                    // Without an XML UUID, the new EA element's UUID is written into the XML, and
                    // xmlHasChanged tells the caller the XML was modified. With one, the EA
                    // element is stamped with it. Either way the next import matches the pair.
                    if (String.IsNullOrEmpty(runnableUuid))
                    {
                        runnableUuid = Alea.Common.EaTools.EaElementTools.GetUuid(eaRunnable);
                        Alea.Common.ALRteXmlTools.XElementTools.SetUuid(xRunnable, runnableUuid);
                        xmlHasChanged = true;
                    }
                    else
                    {
                        Alea.Common.EaTools.EaElementTools.SetUuid(eaRunnable, runnableUuid);
                    }

                    // Properties of a just-created runnable are set with DontReport, so no change
                    // messages follow the "Added new" message.
                    UpdateRunnableProperties(xRunnable, eaRunnable, ReportMode.DontReport);
                    eaEvent = AddAndUpdateEvent(eaRunnable, xRunnable, eaSoftwareElement, ports, eaRepository, report);

                    AddAndUpdateRteTaskToEventMapping(xRunnable, eaEvent, osTasks, eaRepository, report);
                }

                // Receive and send points are updated after the event exists, for new and existing
                // runnables alike.
                DataReceivePoints.Update(eaRunnable, xRunnable, ports, ref xmlHasChanged, report);
                DataSendPoints.Update(eaRunnable, xRunnable, ports, ref xmlHasChanged, report);

                // Only an EventRunnable yields a Data Received Event, so only those runnables are
                // linked to a trigger port.
                if (eaEvent.FQStereotype == "Alea::Data Received Event")
                {
                    LinkReceivedEventToReceiverPort(xRunnable, ports, eaEvent);
                }
            }
        }

        static void AddAndUpdateRteTaskToEventMapping(XElement xRunnable, Element eaEvent, OsTasks osTasks, Repository eaRepository, ReportMode report)
        {
            var priority = Alea.Common.ALRteXmlTools.XElementTools.GetAttributeValue(xRunnable, "Priority");
            var offset = Alea.Common.ALRteXmlTools.XElementTools.GetAttributeValue(xRunnable, "Offset");
            // No task mapping is made when Priority is empty or missing. Offset is passed through
            // even when it is empty.
            if (!String.IsNullOrEmpty(priority))
            {
                osTasks.MapEventToTask(eaEvent, priority, offset, report);
            }
        }

        static void UpdateRunnableProperties(XElement xRunnable, Element eaRunnable, ReportMode report)
        {
            var newName = Alea.Common.ALRteXmlTools.XElementTools.GetAttributeValue(xRunnable, "Name");
            // The name is updated before the event step, and AddAndUpdateEvent derives the event
            // name from the runnable's current name.
            Alea.Common.EaTools.EaElementTools.UpdateName(eaRunnable, newName, report);

            var stackSize = Alea.Common.ALRteXmlTools.XElementTools.GetAttributeValue(xRunnable, "MinStackSize");
            Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaRunnable, "Min. Stack Size [byte]", stackSize, report);
        }

        /// <summary>
        /// Each runnable has one event, found through its link of the matching stereotype. For a
        /// runnable named "Init" the event is named "EvInit", and the name is rewritten on every
        /// import so it follows runnable renames. Property changes are reported only for an
        /// existing event.
        /// </summary>
        static Element AddAndUpdateEvent(Element eaRunnable, XElement xRunnable, Element eaSoftwareElement, Dictionary<string, Element> ports, Repository eaRepository, ReportMode report)
        {
            string eventType;
            switch (xRunnable.Name.ToString())
            {
                case "InitRunnable":
                    eventType = "Alea::Init Event";
                    break;
                case "CyclicRunnable":
                    eventType = "Alea::Timing Event";
                    break;
                case "EventRunnable":
                    eventType = "Alea::Data Received Event";
                    break;
                default:
                    return null;
            }
            Element eaEvent = null;

            // check if exists already
            var linkedEventInfo = Alea.Common.EaTools.EaElementLink.GetLinkedEaElementInfo(eaRunnable, eaRepository, eventType);
            var expectedName = "Ev" + eaRunnable.Name;
            if (linkedEventInfo == null)
            {
                // add new
                eaEvent = EaElementTools.CreateNewEaElementAndConnect(expectedName, eventType, eaSoftwareElement.Elements, eaRunnable, "Connector", "Alea::AUTOSAR Connector", report);
                UpdateEventProperties(xRunnable, eaEvent, false);
            }
            else
            {
                //rename and update and return
                eaEvent = linkedEventInfo.EaElement;
                UpdateEventProperties(xRunnable, eaEvent, true);
            }

            eaEvent.Name = expectedName;
            eaEvent.Update();

            return eaEvent;
        }

        private static void LinkReceivedEventToReceiverPort(XElement xRunnable, Dictionary<string, Element> ports, Element eaDataReceivedEvent)
        {
            // Link ppare to trigger port
            string fullPortName = Alea.Common.ALRteXmlTools.XElementTools.GetAttributeValue(xRunnable, "TriggerPort");
            // Trigger ports are looked up with the receiver prefix used by Ports.Update, so
            // TriggerPort "Speed" becomes "ppareSpeed". An unknown name leaves the event
            // unconnected and prints no message.
            fullPortName = "ppare" + fullPortName;
            if (ports.ContainsKey(fullPortName))
            {
                Element receiverPort = ports[fullPortName];
                EaElementTools.ConnectEaElements(eaDataReceivedEvent, receiverPort, "Connector", "Alea::AUTOSAR Connector", ReportMode.Report);
            }
        }

        private static void UpdateEventProperties(XElement xRunnable, Element eaEvent, bool report)
        {
            // Only timing events carry a period.
            if (eaEvent.FQStereotype == "Alea::Timing Event")
            {
                string periodInMs = Alea.Common.ALRteXmlTools.XElementTools.GetAttributeValue(xRunnable, "CycleTime");
                // CycleTime is in milliseconds and is parsed culture-independently; double.Parse
                // throws if it is not a number. ToString uses the current culture, so for
                // CycleTime 10 a comma culture gives "0,01", which the replacement below turns
                // into "0.01".
                var periodInS = ((double.Parse(periodInMs, System.Globalization.CultureInfo.InvariantCulture))/1000).ToString();
                periodInS = periodInS.Replace(',', '.');

                string existingPeriodInS = Alea.Common.EaTools.EaElementTools.GetTaggedValueValue(eaEvent, "Period [s]");
                // The comparison is textual, so an existing "0.010" is rewritten to "0.01".
                if (existingPeriodInS != periodInS)
                {
                    Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaEvent, "Period [s]", periodInS, ReportMode.DontReport);
                    if (report) { EaConsole.Output("Information: Updated the Period[s] of the Timing Event from \"" + existingPeriodInS + "\" to \"" + periodInS + "\". ", eaEvent); }
                }
            }
        }
    }
}
