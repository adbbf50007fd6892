using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using EA;
using Alea.Common.EaTools;
using Alea.Common.ALRteXmlTools;

namespace Alea.UseCases.Import.ImportALRteXml
{
    /// <summary>
    /// Helper functions to access EA elements during the import
    /// </summary>
    abstract class EaHelpers
    {
        /// <summary>
        /// Returns a dictionary containing all EA elements inside the eaParentElement responding to the
        /// stereotype 'fqStereotype', using the 'element name'
        /// </summary>
        /// <param name="eaParentElement"></param>
        /// <param name="fqStereotype"></param>
        /// <returns></returns>
        static internal Dictionary<string, Element> GetEaSubElementsByName(Element eaParentElement, string fqStereotype)
        {
            Dictionary<string, Element> eaElementsByName = new Dictionary<string, Element>();

            foreach (Element e in eaParentElement.Elements)
            {
                if (e.FQStereotype == fqStereotype)
                {
                    // For duplicate names the last element in the collection wins.
                    eaElementsByName[e.Name] = e;
                }
            }
            return eaElementsByName;
        }

        /// <summary>
        /// Returns a dictionary containing all EA elements inside the eaParentPackage responding to the
        /// stereotype 'fqStereotype', using the 'element name'
        /// </summary>
        /// <param name="eaParentPackage"></param>
        /// <param name="fqStereotype"></param>
        /// <returns></returns>
        static internal Dictionary<string, Element> GetEaElementsByName(Package eaParentPackage, string fqStereotype)
        {
            Dictionary<string, Element> eaElementsByName = new Dictionary<string, Element>();

            foreach (Element e in eaParentPackage.Elements)
            {
                if (e.FQStereotype == fqStereotype)
                {
                    eaElementsByName[e.Name] = e;
                }
            }
            return eaElementsByName;
        }

        /// <summary>
        /// Returns a dictionary containing all EA elements inside the eaPackage responding to the
        /// stereotype 'fqStereotype', using the "uuid"
        /// </summary>
        /// <param name="eaPackage"></param>
        /// <param name="fqStereotype"></param>
        /// <returns></returns>
        static internal Dictionary<string, Element> GetEaElementsByUuid(Package eaPackage, string fqStereotype)
        {
            Dictionary<string, Element> eaElementsByUuid = new Dictionary<string, Element>();

            foreach (Element e in eaPackage.Elements)
            {
                if (e.FQStereotype == fqStereotype)
                {
                    string uuid = e.GetUuid();
                    // Elements with the same UUID overwrite each other; the last one wins.
                    eaElementsByUuid[uuid] = e;
                }
            }
            return eaElementsByUuid;
        }

        /// <summary>
        /// Returns a dictionary containing all EA elements inside the eaParentElement responding to the
        /// stereotype 'fqStereotype', using the "uuid"
        /// </summary>
        /// <param name="eaParentElement"></param>
        /// <param name="fqStereotype"></param>
        /// <returns></returns>
        static internal Dictionary<string, Element> GetEaSubElementsByUuid(Element eaParentElement, string fqStereotype)
        {
            Dictionary<string, Element> eaElementsByUuid = new Dictionary<string, Element>();

            foreach (Element e in eaParentElement.Elements)
            {
                if (e.FQStereotype == fqStereotype)
                {
                    string uuid = e.GetUuid();
                    eaElementsByUuid[uuid] = e;
                }
            }
            return eaElementsByUuid;
        }

        /// <summary>
        /// Removes all EA-elements from the eaPackage which responds to the stereotype 'fqStereotype'
        /// but are not part of the xmlElement list
        /// </summary>
        /// <param name="eaPackage"></param>
        /// <param name="fqStereotype"></param>
        /// <param name="xElementsByUuid"></param>
        static internal void RemoveOldEaElements(Package eaPackage, string fqStereotype, Dictionary<string, XElement> xElementsByUuid)
        {
            // Clear Data Elements
            // Go backwards to consider removed elements
            for (short elementIndex = (short)(eaPackage.Elements.Count - 1); elementIndex >= 0; elementIndex--)
            {
                Element e = eaPackage.Elements.GetAt(elementIndex);

                if (e.FQStereotype == fqStereotype)
                {
                    string name = e.Name;
                    string uuid = e.GetUuid();

                    // An element is deleted when its UUID is not a key of xElementsByUuid, which
                    // includes elements with no UUID.
                    if (!xElementsByUuid.ContainsKey(uuid))
                    {
                        eaPackage.Elements.DeleteAt(elementIndex, true);
                        EaConsole.Output($"Information: Deleted {fqStereotype} \"{name}\". ");
                    }
                }
            }
            // Refreshed once after all deletions so later reads of the collection no longer see
            // the deleted elements.
            eaPackage.Elements.Refresh();
        }

        /// <summary>
        /// Removes all EA-elements responding to the stereotype 'fqStereotype' from the eaParentElement
        /// but are not part of the xmlElement list
        /// </summary>
        /// <param name="eaParentElement"></param>
        /// <param name="fqStereotype"></param>
        /// <param name="xElementsByUuid"></param>
        static internal void RemoveOldEaElements(Element eaParentElement, string fqStereotype, Dictionary<string, XElement> xElementsByUuid)
        {
            // Clear Data Elements
            // Go backwards to consider removed elements
            for (short elementIndex = (short)(eaParentElement.Elements.Count - 1); elementIndex >= 0; elementIndex--)
            {
                Element e = eaParentElement.Elements.GetAt(elementIndex);

                if (e.FQStereotype == fqStereotype)
                {
                    string name = e.Name;
                    string uuid = e.GetUuid();

                    if (!xElementsByUuid.ContainsKey(uuid))
                    {
                        eaParentElement.Elements.DeleteAt(elementIndex, true);
                        EaConsole.Output($"Information: Deleted {fqStereotype} \"{name}\". ");
                    }
                }
                // Unlike the package overload, this refreshes the collection after every element.
                eaParentElement.Elements.Refresh();
            }
        }

        /// <summary>
        /// Searches the supplier element connected to 'eaClientElement'
        /// </summary>
        /// <param name="eaClientElement"></param>
        /// <param name="connectorType"></param>
        /// <param name="supplierFqStereotype"></param>
        /// <param name="eaRepository"></param>
        /// <returns></returns>
        static internal Element GetConnectedSupplierElement(Element eaClientElement, string connectorType, string supplierFqStereotype, Repository eaRepository)
        {
            Element eaSupplierElement = null;

            // Only connectors of the given type where eaClientElement is the client count; the
            // first supplier with the matching stereotype is returned, otherwise null.
            foreach (Connector eaConnector in eaClientElement.Connectors)
            {
                // Search for the correct connector. The supplier (==port) must match with the correct stereotype (component port)
                if ((eaConnector.Type == connectorType) && (eaConnector.ClientID == eaClientElement.ElementID))
                {
                    eaSupplierElement = eaRepository.GetElementByID(eaConnector.SupplierID);

                    if (eaSupplierElement.FQStereotype == supplierFqStereotype)
                    {
                        return eaSupplierElement;
                    }
                    else
                    {
                        // Reset so that a non-matching supplier of the last connector is not
                        // returned.
                        eaSupplierElement = null;
                    }
                }
            }
            return eaSupplierElement;
        }

        /// <summary>
        /// Searches the element connected to 'eaElement'
        /// </summary>
        /// <param name="eaElement"></param>
        /// <param name="connectorType"></param>
        /// <param name="fqStereotype"></param>
        /// <param name="eaRepository"></param>
        /// <returns></returns>
        static internal Element GetConnectedElement(Element eaElement, string connectorType, string fqStereotype, Repository eaRepository)
        {
            foreach (Connector eaConnector in eaElement.Connectors)
            {
                // Search for the correct connector. The connected element must match with the correct stereotype
                if (eaConnector.Type == connectorType)
                {
                    string direction = eaConnector.Direction;
                    // Only connectors with direction "Unspecified" count; eaElement may be at
                    // either end, and the first end with the matching stereotype is returned.
                    if ((eaConnector.ClientID == eaElement.ElementID) && (direction == "Unspecified"))
                    {
                        Element eaConnectedElement = eaRepository.GetElementByID(eaConnector.SupplierID);
                        string supplierFqStereotype = eaConnectedElement.FQStereotype;
                        if (fqStereotype == supplierFqStereotype)
                        {
                            return eaConnectedElement;
                        }
                    }

                    if ((eaConnector.SupplierID == eaElement.ElementID) && (direction == "Unspecified"))
                    {
                        Element eaConnectedElement = eaRepository.GetElementByID(eaConnector.ClientID);
                        string clientFqStereotype = eaConnectedElement.FQStereotype;
                        if (fqStereotype == clientFqStereotype)
                        {
                            return eaConnectedElement;
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Sorts the child elements in the EA file to reflect the sequence given in the XML file
        /// </summary>
        /// <param name="xParentElement"></param>
        /// <param name="eaParentElement"></param>
        /// <param name="fqStereotype"></param>
        /// <param name="xmlElementNames"></param>
        static internal void SortChildElements(XElement xParentElement, Element eaParentElement, string fqStereotype, List<string> xmlElementNames)
        {
            // Refreshed so that elements added earlier in this import are part of the lookup.
            eaParentElement.Elements.Refresh();

            Dictionary<string, Element> eaElementsByUuid = GetChildElementsByUuid(eaParentElement, fqStereotype);


            // pos counts only matching children, so other children leave no gaps: for SenderPort,
            // ReceiverPort, SenderPort the send points get 0 and 1.
            int pos = 0;
            foreach (XElement xChild in xParentElement.Elements())
            {
                if (xmlElementNames.Contains(xChild.Name.ToString()))
                {
                    string uuid = xChild.GetUuid();
                    // Throws when a matching XML child has no EA element with its UUID; callers
                    // create missing elements before sorting.
                    eaElementsByUuid[uuid].TreePos = pos;
                    eaElementsByUuid[uuid].Update();

                    pos++;
                }
            }
            eaParentElement.Elements.Refresh();
        }

        /// <summary>
        /// Returns all child elements of eaParentElement responding to the stereotype 'fqStereotype', using the "uuid"
        /// </summary>
        /// <param name="eaParentElement"></param>
        /// <param name="fqStereotype"></param>
        static private Dictionary<string, Element> GetChildElementsByUuid(Element eaParentElement, string fqStereotype)
        {
            Dictionary<string, Element> elementsByUuid = new Dictionary<string, Element>();

            // The index is a short, as GetAt takes one, so at most 32767 elements are read.
            for (short elementIndex = 0; elementIndex < eaParentElement.Elements.Count; elementIndex++)
            {
                Element e = eaParentElement.Elements.GetAt(elementIndex);

                if (e.FQStereotype == fqStereotype)
                {
                    string uuid = e.GetUuid();
                    elementsByUuid[uuid] = e;
                }
            }
            return elementsByUuid;
        }
    }
}
