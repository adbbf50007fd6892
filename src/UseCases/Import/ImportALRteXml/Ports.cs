/*
 * Synchronises the sender and receiver ports of one software element in the EA model with the
 * ports listed under the runnables of the matching XML software component, matching them by name.
 * Update drives the sequence: it collects the XML ports, deletes EA ports absent from the XML,
 * creates missing ones, refreshes data types, then gives every sender port a port interface
 * holding a single "data" attribute. The EA port dictionaries are mutated along the way, so ports
 * created in one step are seen by the next. The result merges both port kinds into one dictionary
 * whose keys carry a "ppare" or "ppase" prefix, so names cannot clash.
 */
using EA;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Attribute = EA.Attribute;
using Alea.Common.EaTools;
using Alea.Common.ALRteXmlTools;

namespace Alea.UseCases.Import.ImportALRteXml
{
    abstract class Ports
    {
        /// <summary>
        /// Removal runs before the EA dictionaries are read, so they never hold deleted elements.
        /// Data types are updated before the port interfaces because the interface step looks up
        /// each port's type through the same dataTypes object. Sender and receiver ports that are
        /// both named "Speed" come back as "ppaseSpeed" and "ppareSpeed".
        /// </summary>
        internal static Dictionary<string, Element> Update(Element eaSoftwareElement, XElement xSoftwareComponent, Package eaParentPackage, Datatypes dataTypes, Repository eaRepository)
        {
            // Get existing R-/S-Ports in XML and EA model
            var xReceiverPortsByName = GetXElementsByName(xSoftwareComponent, "ReceiverPort");
            var xSenderPortsByName = GetXElementsByName(xSoftwareComponent, "SenderPort");

            RemoveOldEaElements(eaSoftwareElement, "Alea::Receiver Port", xReceiverPortsByName);
            RemoveOldEaElements(eaSoftwareElement, "Alea::Sender Port", xSenderPortsByName);

            var eaReceiverPortsByName = EaHelpers.GetEaSubElementsByName(eaSoftwareElement, "Alea::Receiver Port");
            var eaSenderPortsByName = EaHelpers.GetEaSubElementsByName(eaSoftwareElement, "Alea::Sender Port");

            // Do the update
            AddAndUpdatePorts(xReceiverPortsByName, eaReceiverPortsByName, eaSoftwareElement, "Alea::Receiver Port");
            AddAndUpdatePorts(xSenderPortsByName, eaSenderPortsByName, eaSoftwareElement, "Alea::Sender Port");
            dataTypes.UpdateDataTypes(xSenderPortsByName, eaParentPackage);
            AddAndUpdatePortInterfaces(xSenderPortsByName, eaSenderPortsByName, eaParentPackage, dataTypes, eaRepository);

            return CombineSenderAndReceiverPortsIntoDictionary(eaReceiverPortsByName, eaSenderPortsByName);
        }

        /// <summary>
        /// Ports are looked for only one level below InitRunnable, CyclicRunnable and EventRunnable
        /// children. A port used by several runnables is stored once, keeping the first element in
        /// document order, so its Type comes from that first occurrence.
        /// </summary>
        private static Dictionary<string, XElement> GetXElementsByName(XElement xParentElement, string elementName)
        {
            var xElementsByName = new Dictionary<string, XElement>();
            foreach (var element in xParentElement.Elements())
            {
                if (element.Name.ToString() != "InitRunnable" &&
                    element.Name.ToString() != "CyclicRunnable" &&
                    element.Name.ToString() != "EventRunnable")
                {
                    continue;
                }

                foreach (var subElement in element.Elements())
                {
                    if (subElement.Name.ToString() == elementName)
                    {
                        var name = Alea.Common.ALRteXmlTools.XElementTools.GetAttributeValue(subElement, "Name");
                        if (!xElementsByName.ContainsKey(name))
                        {
                            xElementsByName.Add(name, subElement);
                        }
                    }
                }
            }
            return xElementsByName;
        }

        /// <summary>
        /// Walks the child collection from the last index down so that DeleteAt does not shift the
        /// indices of elements not yet visited. Only elements whose FQStereotype matches exactly
        /// are candidates for deletion.
        /// </summary>
        internal static void RemoveOldEaElements(Element eaParentElement, string fqStereotype, Dictionary<string, XElement> xElementsByName)
        {
            // elements with the given stereotype that are present in EA but not in XML
            // are deleted from eaParentElement
            for (short i = (short)(eaParentElement.Elements.Count - 1); i >= 0; i--)
            {
                Element eaSubElement = eaParentElement.Elements.GetAt(i);
                if (eaSubElement.FQStereotype == fqStereotype)
                {
                    var name = eaSubElement.Name;
                    if (!xElementsByName.ContainsKey(name))
                    {
                        eaParentElement.Elements.DeleteAt(i, true);
                        EaConsole.Output("Information: Deleted " + fqStereotype + " \"" + name + "\". ");
                    }
                }
                // The collection is refreshed after every index, so the next GetAt reads the state
                // left by any deletion.
                eaParentElement.Elements.Refresh();
            }
        }

        /// <summary>
        /// Only creates EA ports whose names are missing; ports that already exist are not changed
        /// here. Each new element is saved with Update and added to eaPortsByName, which is the
        /// caller's dictionary, so the interface step and the returned dictionary include it.
        /// </summary>
        private static void AddAndUpdatePorts(Dictionary<string, XElement> xPortsByName, Dictionary<string, Element> eaPortsByName, Element eaSoftwareElement, string stereotype)
        {
            foreach (var kvp in xPortsByName)
            {
                Element eaPort = null;
                if (eaPortsByName.ContainsKey(kvp.Key))
                {
                    eaPort = eaPortsByName[kvp.Key];
                }
                else
                {
                    eaPort = eaSoftwareElement.Elements.AddNew(kvp.Key, stereotype);
                    eaPort.Update();
                    eaPortsByName.Add(kvp.Key, eaPort);
                    EaConsole.Output("Information: Added new "+stereotype+" \"" + kvp.Key + "\". ", eaPort);
                }
            }
        }

        /// <summary>
        /// Prefixing keeps a receiver port and a sender port of the same name as separate entries;
        /// callers tell the kind apart by the prefix.
        /// </summary>
        private static Dictionary<string, Element> CombineSenderAndReceiverPortsIntoDictionary(Dictionary<string, Element> eaReceiverPortsByName, Dictionary<string, Element> eaSenderPortsByName)
        {
            Dictionary<string, Element> result = new Dictionary<string, Element>();
            foreach (var kvp in eaReceiverPortsByName)
            {
                // the ports are prefixed with ppare
                string realKey = "ppare" + kvp.Key;
                if (!result.ContainsKey(realKey))
                {
                    result[realKey] = kvp.Value;
                }
            }

            foreach (var kvp in eaSenderPortsByName)
            {
                // the ports are prefixed with ppase
                string realKey = "ppase" + kvp.Key;
                if (!result.ContainsKey(realKey))
                {
                    result[realKey] = kvp.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// The indexer on xSenderPortsByName throws KeyNotFoundException for a sender port name
        /// that is absent from the XML dictionary.
        /// </summary>
        private static void AddAndUpdatePortInterfaces(Dictionary<string, XElement> xSenderPortsByName, Dictionary<string, Element> eaSenderPortsByName, Package eaParentPackage, Datatypes dataTypes, Repository eaRepository)
        {
            // All created interfaces go into one PortInterfaces sub-package of eaParentPackage.
            var subPackage = Alea.Common.EaTools.EaPackageTools.GetOrCreateSubPackage(eaParentPackage, "PortInterfaces", "Alea::Alea Package");

            // in summary: creates one portinterface per senderport, binds portinterface to senderport by realisation
            foreach (var kvp in eaSenderPortsByName)
            {
                var eaSenderPort = kvp.Value;
                var senderPortName = kvp.Key;
                var typeOfData = Alea.Common.ALRteXmlTools.XElementTools.GetAttributeValue(xSenderPortsByName[senderPortName], "Type");

                // An existing interface is recognised only through the port's Realisation
                // connector. A newly created one is named after the port and connected the same
                // way, so the next import finds it instead of adding another.
                Element portInterface = EaHelpers.GetConnectedSupplierElement(eaSenderPort, "Realisation", "Alea::S/R Port Itf.", eaRepository);
                if (portInterface == null)
                {
                    portInterface = subPackage.Elements.AddNew(senderPortName, "Alea::S/R Port Itf.");
                    portInterface.Update();

                    Alea.Common.EaTools.EaElementTools.ConnectEaElements(eaSenderPort, portInterface, "Realisation", string.Empty, ReportMode.Report);
                }

                var attributeCount = portInterface.Attributes.Count;
                Attribute eaAttribute;
                // Exactly one attribute is reused as it is. With none or several, all are removed
                // and one new attribute named "data" is added, so three stale attributes become
                // one.
                if (attributeCount > 1 || attributeCount == 0)
                {
                    EaAttributeTools.RemoveAllAttributes(portInterface.Attributes);
                    eaAttribute = portInterface.Attributes.AddNew("data", typeOfData);
                    eaAttribute.Update();
                }
                else
                {
                    eaAttribute = portInterface.Attributes.GetAt(0);
                }

                // The type is always written as the XML Type string first, so a type not found in
                // dataTypes still appears as text.
                eaAttribute.Type = typeOfData;
                eaAttribute.Update();

                var dataType = dataTypes.GetDataTypeByName(typeOfData);

                // When the type is known, the attribute is bound to that element through
                // ClassifierID and takes its type text from the element name. Its name is forced
                // back to "data", which also renames a reused attribute.
                if (dataType != null)
                {
                    eaAttribute.ClassifierID = dataType.ElementID;
                    eaAttribute.Type = dataType.Name;
                    eaAttribute.Name = "data";
                    eaAttribute.Update();
                }
            }
        }
    }
}
