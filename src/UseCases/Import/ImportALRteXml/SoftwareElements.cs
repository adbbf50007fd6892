/*
 * Imports the XML software components into one EA package, matching SoftwareComponent elements to
 * Software Element model elements by UUID. UpdateSoftwareElements deletes model elements whose
 * UUID no longer appears. Then, for each component in XML order, it adds or updates the element
 * and hands it on to Files, Ports and Runnables. Port results from all components are pooled, so
 * that after the loop receiver ports can be connected to same-named sender ports of any component
 * and to those senders' port interfaces. One OsTasks and one Datatypes instance are shared across
 * all components, and a pending cancellation on the BackgroundWorker stops the run before
 * connecting and sorting.
 */
using System;
using System.Collections.Generic;
using Alea.Common.EaTools;
using System.Xml.Linq;
using EA;
using Alea.Common.ALRteXmlTools;
using System.ComponentModel;

namespace Alea.UseCases.Import.ImportALRteXml
{
    abstract class SoftwareElements
    {
        internal static void UpdateSoftwareElements(Package eaPackage, XElement xSoftwareComponents, BackgroundWorker backgroundWorker, Repository eaRepository, ref bool xmlHasChanged)
        {
            var xElementsByGuid = XmlHelpers.GetXElementsByUuid(xSoftwareComponents, new List<string> { "SoftwareComponent" });
            EaHelpers.RemoveOldEaElements(eaPackage, "Alea::Software Element", xElementsByGuid);
            var allExistingSwElementsByUuid = EaHelpers.GetEaElementsByUuid(eaPackage, "Alea::Software Element");

            AddAndUpdateSwElements(xSoftwareComponents, allExistingSwElementsByUuid, eaPackage, backgroundWorker, eaRepository, ref xmlHasChanged);

            // A cancellation during the component loop skips sorting and the model view refresh.
            if (backgroundWorker.CancellationPending)
            {
                return;
            }

            SortSoftwareElements(xSoftwareComponents, eaPackage, backgroundWorker);
            eaRepository.RefreshModelView(eaPackage.PackageID);
        }

        static void AddAndUpdateSwElements(XElement xSoftwareComponents, Dictionary<string, Element> existingSwElementsByGuid, Package eaPackage, BackgroundWorker backgroundWorker, Repository eaRepository, ref bool xmlHasChanged)
        {
            // allSenderPorts is keyed by prefixed name, so when two components have a sender port
            // of the same name, the later component's port replaces the earlier one. Receiver
            // ports are kept in a list, and none is dropped.
            Dictionary<string, Element> allSenderPorts = new Dictionary<string, Element>();
            OsTasks osTasks = new OsTasks(eaPackage, eaRepository);
            Datatypes dataTypes = new Datatypes();
            List<Element> allReceiverPorts = new List<Element>();

            foreach (var element in xSoftwareComponents.Elements())
            {
                if (element.Name.ToString() != "SoftwareComponent")
                {
                    continue;
                }

                var swElementName = Alea.Common.ALRteXmlTools.XElementTools.GetAttributeValue(element, "Name");
                // Progress is reported as 0 percent with the component name as user state, before
                // the cancellation check.
                backgroundWorker.ReportProgress(0, swElementName);
                if (backgroundWorker.CancellationPending)
                {
                    return;
                }

                var swElementUuid = Alea.Common.ALRteXmlTools.XElementTools.GetUuid(element);

                // xmlReport stays DontReport for newly added elements, so Files and Runnables
                // print no change details for a component that was just added.
                var xmlReport = ReportMode.DontReport;
                Element eaSwElement = null;
                if (!String.IsNullOrEmpty(swElementUuid) && (existingSwElementsByGuid.ContainsKey(swElementUuid)))
                {
                    eaSwElement = existingSwElementsByGuid[swElementUuid];
                    UpdateSoftwareElementProperties(element, eaSwElement, ReportMode.Report);
                    xmlReport = ReportMode.Report;
                }
                else
                {
                    eaSwElement = eaPackage.Elements.AddNew(swElementName, "Alea::Software Element");
                    eaSwElement.Update();
                    EaConsole.Output("Information: Added new SoftwareElement \"" + swElementName + "\". ", eaSwElement);

                    // This follows the same UUID exchange as for runnables. A missing XML UUID is
                    // taken from the new element and written back, with xmlHasChanged set; a
                    // present one is copied onto the element.
                    if (String.IsNullOrEmpty(swElementUuid))
                    {
                        swElementUuid = Alea.Common.EaTools.EaElementTools.GetUuid(eaSwElement);
                        Alea.Common.ALRteXmlTools.XElementTools.SetUuid(element, swElementUuid);
                        xmlHasChanged = true;
                    }
                    else
                    {
                        Alea.Common.EaTools.EaElementTools.SetUuid(eaSwElement, swElementUuid);
                    }

                    UpdateSoftwareElementProperties(element, eaSwElement, ReportMode.DontReport);
                }
                Files.Update(eaSwElement, element, eaPackage, eaRepository, ref xmlHasChanged, xmlReport);

                // Ports are updated before runnables, which use the returned prefixed dictionary
                // for receive points, send points and trigger ports.
                var ports = Ports.Update(eaSwElement, element, eaPackage, dataTypes, eaRepository);
                AddSenderPorts(ports, allSenderPorts);
                AddReceiverPorts(ports, allReceiverPorts);

                Runnables.Update(eaSwElement, element, ports, osTasks, eaRepository, ref xmlHasChanged, xmlReport);
            }

            // Connections are made only after all components are processed, so a receiver can
            // reach a sender of a later component.
            ConnectReceiverPortsToSenderPorts(allReceiverPorts, allSenderPorts, eaRepository, backgroundWorker);
        }

        static void UpdateSoftwareElementProperties(XElement xSoftwareComponent, Element eaSoftwareElement, ReportMode report)
        {
            // update element name if necessary
            var newSwElementName = Alea.Common.ALRteXmlTools.XElementTools.GetAttributeValue(xSoftwareComponent, "Name");
            Alea.Common.EaTools.EaElementTools.UpdateName(eaSoftwareElement, newSwElementName, report);

            var caption = Alea.Common.ALRteXmlTools.XElementTools.GetAttributeValue(xSoftwareComponent, "Caption");
            Alea.Common.EaTools.EaElementTools.UpdateAlias(eaSoftwareElement, caption, report);

            // update such that the swc belongs to the correct partition
            var modelTrustedTagValue = EaElementTools.GetTaggedValueValue(eaSoftwareElement, "Trusted");
            var xmlTrustedTagValue = Alea.Common.ALRteXmlTools.XElementTools.GetAttributeValue(xSoftwareComponent, "Trusted");
            // An XML Trusted value of "true" or "false" (case sensitive) sets the tag to "Trusted"
            // or "Untrusted" when it differs. Any other or missing value leaves the tag unchanged.
            if (xmlTrustedTagValue == "true" && modelTrustedTagValue != "Trusted")
            {
                EaElementTools.SetTaggedValue(eaSoftwareElement, "Trusted", "Trusted", ReportMode.DontReport);
                if (report == ReportMode.Report) { EaConsole.Output("Information: Updated the partition type of the SoftwareElement \"" + eaSoftwareElement.Name + "\" from \"" + modelTrustedTagValue + "\" to \"" + "Trusted" + "\". ", eaSoftwareElement); }
            }
            else if (xmlTrustedTagValue == "false" && modelTrustedTagValue != "Untrusted")
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaSoftwareElement, "Trusted", "Untrusted", ReportMode.DontReport);
                if (report == ReportMode.Report) { EaConsole.Output("Information: Updated the partition type of the SoftwareElement \"" + eaSoftwareElement.Name + "\" from \"" + modelTrustedTagValue + "\" to \"" + "Untrusted" + "\". ", eaSoftwareElement); }
            }
            // Saves the element even when nothing changed.
            eaSoftwareElement.Update();
        }

        static void AddSenderPorts(Dictionary<string, Element> ports, Dictionary<string, Element> allSenderPorts)
        {
            foreach (var kvp in ports)
            {
                // Keeps only entries with the sender prefix from Ports.Update; a key already
                // present is overwritten.
                if (kvp.Key.StartsWith("ppase"))
                {
                    allSenderPorts[kvp.Key] = kvp.Value;
                }
            }
        }

        static void AddReceiverPorts(Dictionary<string, Element> ports, List<Element> allReceiverPorts)
        {
            foreach (var kvp in ports)
            {
                if (kvp.Key.StartsWith("ppare"))
                {
                    allReceiverPorts.Add(kvp.Value);
                }
            }
        }

        static void ConnectReceiverPortsToSenderPorts(List<Element> allReceiverPorts, Dictionary<string, Element> allSenderPorts, Repository eaRepository, BackgroundWorker backgroundWorker)
        {
            backgroundWorker.ReportProgress(0, "Connect Receiver to Sender Ports");
            foreach (var eaReceiverPort in allReceiverPorts)
            {
                string name = eaReceiverPort.Name;
                // Matching is by name across components: a receiver named "Speed" connects to the
                // sender stored as "ppaseSpeed". A receiver without a same-named sender stays
                // unconnected.
                string portName = "ppase" + name;
                if (allSenderPorts.ContainsKey(portName))
                {
                    var eaSenderPort = allSenderPorts[portName];
                    Alea.Common.EaTools.EaElementTools.ConnectEaElements(eaReceiverPort, eaSenderPort, "Connector", "Alea::AUTOSAR Connector", ReportMode.Report);
                    ConnectReceiverPortToPortInterface(eaReceiverPort, eaSenderPort, eaRepository);
                }
            }
        }

        static void ConnectReceiverPortToPortInterface(Element eaReceiverPort, Element eaSenderPort, Repository eaRepository)
        {
            // The receiver is linked to the interface the sender realises. If the sender has none,
            // only the port-to-port connection exists.
            Element portInterface = EaHelpers.GetConnectedSupplierElement(eaSenderPort, "Realisation", "Alea::S/R Port Itf.", eaRepository);
            if (portInterface != null)
            {
                Alea.Common.EaTools.EaElementTools.ConnectEaElements(eaReceiverPort, portInterface, "Usage", string.Empty, ReportMode.Report);
            }
        }

        private static void SortSoftwareElements(XElement xSoftwareComponents, Package eaPackage, BackgroundWorker backgroundWorker)
        {
            backgroundWorker.ReportProgress(0, "Sort Software Elements");
            var swElementsByGuid = new Dictionary<string, Element>();

            // create a list of software elements by guid
            eaPackage.Elements.Refresh();
            foreach (Element element in eaPackage.Elements)
            {
                if (element.FQStereotype == "Alea::Software Element")
                {
                    var elementGuid = Alea.Common.EaTools.EaElementTools.GetUuid(element);
                    swElementsByGuid[elementGuid] = element;
                }
            }

            // Positions start at the sub-package count and rise in XML order. With two
            // sub-packages, the first matched component gets TreePos 2 and the next gets 3. XML
            // children without a matching element take no position.
            var packageCount = eaPackage.Packages.Count;

            // reorder
            foreach (var xSwComponent in xSoftwareComponents.Elements())
            {
                var guid = Alea.Common.ALRteXmlTools.XElementTools.GetUuid(xSwComponent);
                if (swElementsByGuid.ContainsKey(guid))
                {
                    swElementsByGuid[guid].TreePos = packageCount;
                    swElementsByGuid[guid].Update();
                    packageCount++;
                }
            }

            eaPackage.Elements.Refresh();
        }
    }
}
