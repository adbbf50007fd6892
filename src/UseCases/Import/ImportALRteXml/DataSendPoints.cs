/*
 * Synchronizes the "Alea::Data Send Point" children of an EA runnable with the SenderPort children
 * of an XML runnable, matching them by uuid. Update first deletes EA points whose uuid has no
 * SenderPort. It then creates or renames one point per SenderPort and links each point to a port
 * found by a prefixed name. Finally it reorders the EA children to the XML order. When a
 * SenderPort has no uuid, the new EA element's uuid is written back to the XML and xmlHasChanged
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using EA;
using Alea.Common.ALRteXmlTools;
using Alea.Common.EaTools;

namespace Alea.UseCases.Import.ImportALRteXml
{
    abstract class DataSendPoints
    {
        internal static void Update(Element eaRunnable, XElement xRunnable, Dictionary<string, Element> ports, ref Boolean xmlHasChanged, ReportMode report)
        {
            Dictionary<string, XElement> xElementsByUuid = XmlHelpers.GetXElementsByUuid(xRunnable, new List<string> { "SenderPort" });
            // Deletion runs before the uuid map below is built, so that map holds only points
            // still present in the XML.
            EaHelpers.RemoveOldEaElements(eaRunnable, "Alea::Data Send Point", xElementsByUuid);

            // Get and update possibly renamed EA-Elements 
            Dictionary<string, Element> eaDataSendPointsByUuid = EaHelpers.GetEaSubElementsByUuid(eaRunnable, "Alea::Data Send Point");

            AddAndUpdateDataSendPoints(xRunnable, eaDataSendPointsByUuid, eaRunnable, ports, ref xmlHasChanged, report);

            // Sorting indexes EA points by each SenderPort's uuid, so it relies on the loop above
            // having created a point for every SenderPort.
            EaHelpers.SortChildElements(xRunnable, eaRunnable, "Alea::Data Send Point", new List<string> { "SenderPort" });
        }

        private static void AddAndUpdateDataSendPoints(XElement xRunnable, Dictionary<string, Element> eaDataSendPointsByUuid, Element eaSoftwareElement, Dictionary<string, Element> ports, ref Boolean xmlHasChanged, ReportMode report)
        {
            foreach (XElement xSenderPort in xRunnable.Elements())
            {
                if (xSenderPort.Name.ToString() == "SenderPort")
                {
                    string uuid = xSenderPort.GetUuid();
                    Element eaDataSendPoint = null;

                    if (!(string.IsNullOrEmpty(uuid)) && eaDataSendPointsByUuid.ContainsKey(uuid))
                    {
                        // Data Element uuid matches existing ea element -> update if required
                        eaDataSendPoint = eaDataSendPointsByUuid[uuid];

                        // Existing points report renames and new connections. Freshly created
                        // points use DontReport, so their initial setup is not reported as a
                        // change.
                        UpdateDataSendPointProperties(xSenderPort, eaDataSendPoint, ReportMode.Report);
                        ConnectToPort(eaDataSendPoint, ports, ReportMode.Report);
                    }
                    else
                    {
                        // Data Element uuid not found in ea file, create new element
                        eaDataSendPoint = xSenderPort.GetAttributeValue("Name").CreateNewEaElement("Alea::Data Send Point", eaSoftwareElement.Elements, report);

                        if (string.IsNullOrEmpty(uuid))
                        {
                            uuid = eaDataSendPoint.GetUuid();
                            xSenderPort.SetUuid(uuid);
                            xmlHasChanged = true;
                        }
                        else
                        {
                            // A uuid that is present in the XML but unknown in EA is copied onto
                            // the new element, so the next import matches it instead of creating
                            // it again.
                            eaDataSendPoint.SetUuid(uuid);
                        }

                        UpdateDataSendPointProperties(xSenderPort, eaDataSendPoint, ReportMode.DontReport);
                        ConnectToPort(eaDataSendPoint, ports, ReportMode.DontReport);
                    }
                }
            }
        }

        private static void UpdateDataSendPointProperties(XElement xSenderPort, Element eaDataSendPoint, ReportMode report)
        {
            // Get properties from xSenderPort
            string name = xSenderPort.GetAttributeValue("Name");

            eaDataSendPoint.UpdateName(name, report);
        }

        private static void ConnectToPort(Element eaDataSendPoint, Dictionary<string, Element> ports, ReportMode report)
        {
            // UpdateName runs before this, so the key uses the XML name. For example, a point
            // "Speed" looks up port "ppaseSpeed". If that port is missing, the point stays
            // unconnected.
            string portName = "ppase" + eaDataSendPoint.Name;

            if (ports.ContainsKey(portName))
            {
                Element eaPort = ports[portName];
                eaDataSendPoint.ConnectEaElements(eaPort, "Usage", string.Empty, report);
            }
        }

    }
}
