/*
 * Makes the outgoing connectors of an EA element match a wanted set of supplier elements. Elements
 * can be queued with target paths; RunConnectorUpdate later resolves those paths against a
 * path-to-element map and turns each element's targets into Usage connectors. The public
 * ConnectElements overloads each build a map from supplier ElementID to ConnectorInfo, and all of
 * them end in the private overload. That overload deletes the element's client-side Usage
 * connectors to unwanted suppliers, adds connectors for wanted suppliers not yet linked, and then
 * writes name and UUID onto matching "Alea::AUTOSAR Connector" connectors.
 */
using Alea.Common.EaTools;
using EA;
using System.Collections.Generic;

namespace Alea.UseCases.Import.ImportArxml.ConnectorUpdaters
{
    public abstract class ElementConnectorUpdater
    {
        /// <summary>
        /// The queue is static and keyed by element, so repeated registrations of one element
        /// gather their paths into a single list. RunConnectorUpdate clears it at the end.
        /// </summary>
        private static readonly Dictionary<Element, List<string>> EaElementAndPathToConnect = new Dictionary<Element, List<string>>();

        /// <summary>
        /// Describes one wanted connector. Only the list overload reads SupplierId; the other paths
        /// key by ElementID instead.
        /// </summary>
        public class ConnectorInfo
        {
            public int SupplierId { get; set; }
            public string Name { get; set; }
            public string Type { get; set; }
            public string Uuid { get; set; }
        }

        public static void AddEaElementAndPathToBeConnectedLaterOn(Element eaElement, string path)
        {
            List<string> paths;

            if (EaElementAndPathToConnect.ContainsKey(eaElement))
                paths = EaElementAndPathToConnect[eaElement];
            else
            {
                paths = new List<string>();
                EaElementAndPathToConnect[eaElement] = paths;
            }

            paths.Add(path);
        }

        public static void RunConnectorUpdate(Dictionary<string, Element> eaElementsByPath, Repository eaRepository)
        {
            foreach (var eaElementAndPaths in EaElementAndPathToConnect)
            {
                var eaElement = eaElementAndPaths.Key;
                var paths = eaElementAndPaths.Value;

                var connectors = new Dictionary<int, ConnectorInfo>();

                foreach (var path in paths)
                {
                    // Null or empty paths are skipped without a warning.
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (!eaElementsByPath.ContainsKey(path))
                        {
                            Common.EaTools.EaConsole.Output(
                                string.Format(
                                    "Warning: {0} ({1}) refers to an element with the path {2}, that does not exist! The link will not be established. ",
                                    eaElement.Name,
                                    eaElement.FQStereotype,
                                    path),
                                    eaElement);
                            continue;
                        }

                        var eaSupplierElement = eaElementsByPath[path];
                        // Keying by supplier ID means two paths that resolve to the same element
                        // yield one connector.
                        connectors[eaSupplierElement.ElementID] = new ConnectorInfo
                        {
                            Type = "Usage"
                        };
                    }
                }

                // This call is made even when every path failed or was empty. The map is then
                // empty, so the private overload deletes all of the element's client-side Usage
                // connectors.
                ConnectElements(eaElement, connectors, eaRepository);
            }

            EaElementAndPathToConnect.Clear();
        }

        public static void ConnectElements(Element eaClient, List<ConnectorInfo> connectorInfos, Repository eaRepository)
        {
            var connectorInfosById = new Dictionary<int, ConnectorInfo>();

            foreach (var connectorInfo in connectorInfos)
            {
                // A later entry with the same SupplierId replaces an earlier one.
                connectorInfosById[connectorInfo.SupplierId] = connectorInfo;
            }

            ConnectElements(eaClient, connectorInfosById, eaRepository);
        }

        public static void ConnectElements(Element eaClient, Element eaSupplier, string uuid, string name, string stereotype, Repository eaRepository)
        {
            var connectors = new Dictionary<int, ConnectorInfo>
            {
                [eaSupplier.ElementID] = new ConnectorInfo
                {
                    Type = stereotype,
                    Uuid = uuid,
                    Name = name,
                }
            };

            ConnectElements(eaClient, connectors, eaRepository);
        }

        //For port connectors
        public static void ConnectElements(Element eaElement, Dictionary<Element, string> eaElementsToBeConnected, Repository eaRepository)
        {
            // Each dictionary value becomes the connector name, and every connector gets the Usage
            // type.
            var newConnectors = new Dictionary<int, ConnectorInfo>();

            foreach (var eaElementAndConnectorName in eaElementsToBeConnected)
            {
                newConnectors[eaElementAndConnectorName.Key.ElementID] = new ConnectorInfo
                {
                    Name = eaElementAndConnectorName.Value,
                    Type = "Usage"
                };
            }

            ConnectElements(eaElement, newConnectors, eaRepository);
        }

        private static void ConnectElements(Element eaElement, Dictionary<int, ConnectorInfo> eaElementsToBeConnected, Repository eaRepository)
        {
            // Supplier IDs already linked by a kept connector; these get no new connector.
            var existingEaElements = new HashSet<int>();

            // Iterates from the end, so deleting at i leaves the positions still to visit
            // unchanged.
            for (var i = (short) (eaElement.Connectors.Count - 1); i >= 0; i--)
            {
                dynamic eaConnector = eaElement.Connectors.GetAt(i);
                // Only Usage connectors with this element as client are pruned; other types, and
                // connectors where it is the supplier, are left alone.
                if (eaConnector.Type == "Usage" && eaElement.ElementID == eaConnector.ClientID)
                {
                    if (!eaElementsToBeConnected.ContainsKey(eaConnector.SupplierID))
                    {
                        eaElement.Connectors.DeleteAt(i, true);
                    }
                    else
                    {
                        existingEaElements.Add(eaConnector.SupplierID);
                    }
                }
                else if (eaConnector.FQStereotype == "Alea::AUTOSAR Connector" && eaElement.ElementID == eaConnector.ClientID
                    && eaElementsToBeConnected.ContainsKey(eaConnector.SupplierID))
                {
                    // An AUTOSAR connector from this element to a wanted supplier counts as
                    // existing, so no second connector is added beside it. AUTOSAR connectors to
                    // unwanted suppliers are not deleted.
                    existingEaElements.Add(eaConnector.SupplierID);
                }
            }

            foreach (var eaSupplier in eaElementsToBeConnected)
            {
                if (!existingEaElements.Contains(eaSupplier.Key))
                {
                    // The new connector takes the ConnectorInfo Name and Type; CompositionUpdater,
                    // for example, passes "Alea::AUTOSAR Connector" as the Type.
                    dynamic eaConnector = eaElement.Connectors.AddNew(eaSupplier.Value.Name, eaSupplier.Value.Type);
                    eaConnector.ClientID = eaElement.ElementID;
                    eaConnector.SupplierID = eaSupplier.Key;
                    eaConnector.Update();
                }
            }

            // trigger client, supplier ends reload
            eaElement.Connectors.Refresh();

            // After the refresh the collection also holds the connectors just added, so this pass
            // names and stamps UUIDs on new AUTOSAR connectors as well as existing ones.
            foreach (dynamic eaConnector in eaElement.Connectors)
            {
                if (eaConnector.FQStereotype == "Alea::AUTOSAR Connector" && eaElement.ElementID == eaConnector.ClientID 
                    && eaElementsToBeConnected.ContainsKey(eaConnector.SupplierID))
                {
                    var connectorInfo = eaElementsToBeConnected[eaConnector.SupplierID];
                    eaConnector.Name = connectorInfo.Name;
                    EaConnectorTools.SetUuid(eaConnector, connectorInfo.Uuid);
                    eaConnector.Update();
                }
            }
        }
    }
}
