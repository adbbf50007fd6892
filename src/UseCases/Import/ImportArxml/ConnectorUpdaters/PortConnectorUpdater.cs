/*
 * Queues connectors from ports to port prototypes and creates them once all elements are known.
 * Provided ports get a "Realisation" connector and required ports a "Usage" connector; in both,
 * the port is the client and the element at the queued path is the supplier. RunConnectorUpdate
 * warns about and skips unresolved paths. It adds a connector only when none of the same type
 * already runs from the port to that supplier, so a repeated entry adds no duplicate. The static
 * list is emptied at the end of each run.
 */
using System.Collections.Generic;
using EA;

namespace Alea.UseCases.Import.ImportArxml.ConnectorUpdaters
{
    public abstract class PortConnectorUpdater
    {
        private class Info
        {
            public Element EaSourceElement { get; set; }
            public string DestinationPath { get; set; }
            public string ConnectorType { get; set; }
        }

        /// <summary>
        /// Static, so entries queued by every caller are handled together by the next run.
        /// </summary>
        private static List<Info> Infos { get; set; } = new List<Info>();

        internal static void AddProvidedPortToBeConnectedLaterOn(Element eaProvidedPort, string pathToPortPrototype)
        {
            Infos.Add(new Info
            {
                EaSourceElement = eaProvidedPort,
                DestinationPath = pathToPortPrototype,
                ConnectorType = "Realisation"
            });
        }

        internal static void AddRequiredPortToBeConnectedLaterOn(Element eaRequiredPort, string pathToPortPrototype)
        {
            Infos.Add(new Info
            {
                EaSourceElement = eaRequiredPort,
                DestinationPath = pathToPortPrototype,
                ConnectorType = "Usage"
            });            
        }

        internal static void RunConnectorUpdate(Dictionary<string, Element> eaElementsByPath)
        {
            foreach (var item in Infos)
            {
                if (!eaElementsByPath.ContainsKey(item.DestinationPath))
                {
                    Common.EaTools.EaConsole.Output(
                        string.Format(
                            "Warning: {0} ({1}) refers to an element with the path {2}, that does not exist! The link will not be established. ",
                            item.EaSourceElement.Name, 
                            item.EaSourceElement.Stereotype,
                            item.DestinationPath),
                            item.EaSourceElement);
                    continue;
                }

                var existingEaPortPrototype = eaElementsByPath[item.DestinationPath];

                if (!IsConnectorAlreadyExisting(item.EaSourceElement, existingEaPortPrototype, item.ConnectorType))
                {
                    // New connectors have an empty name.
                    dynamic eaConnector = item.EaSourceElement.Connectors.AddNew("", item.ConnectorType);
                    eaConnector.ClientID = item.EaSourceElement.ElementID;
                    eaConnector.SupplierID = existingEaPortPrototype.ElementID;
                    eaConnector.Update();
                }
            }

            Infos.Clear();
        }

        /// <summary>
        /// Scans the client's connectors linearly. A match needs the same type, this element as
        /// client and the given supplier, so a reversed connector or one of the other type does not
        /// count.
        /// </summary>
        private static bool IsConnectorAlreadyExisting(Element eaClientElement, Element eaSupplierElement, string connectorType)
        {
            foreach (dynamic connector in eaClientElement.Connectors)
            {
                if (connector.Type == connectorType && connector.ClientID == eaClientElement.ElementID && connector.SupplierID == eaSupplierElement.ElementID)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
