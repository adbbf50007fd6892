/*
 * Holds the single composition met during an ARXML import and applies it once the imported
 * elements exist. SetComposition stores the first composition; any later one is warned about and
 * ignored until RunCompositionUpdate resets the slot. RunCompositionUpdate writes each component
 * prototype's UUID onto the referenced component type. It then links each connector's provider
 * port to its requester port with an "Alea::AUTOSAR Connector" through ElementConnectorUpdater.
 * References missing from the path map are warned about and skipped one by one.
 */
using System.Collections.Generic;
using EA;
using Alea.Common.EaTools;

namespace Alea.UseCases.Import.ImportArxml.ConnectorUpdaters
{
    public class CompositionUpdater
    {
        /// <summary>
        /// Static, so the stored composition lives between calls; null means none is pending.
        /// </summary>
        private static ArXml.CompositionSwComponentType CompositionSwComponentType { get; set; }

        internal static void SetComposition(ArXml.CompositionSwComponentType compositionSwComponentType)
        {
            if (CompositionSwComponentType != null)
            {
                Common.EaTools.EaConsole.Output(
                    string.Format(
                        "Warning: Alea supports only one composition. The composition \"{0}\" will be ignored. ",
                        compositionSwComponentType.ShortName));
                return;
            }

            CompositionSwComponentType = compositionSwComponentType;
        }

        internal static void RunCompositionUpdate(Dictionary<string, Element> eaElementsByPath, Repository eaRepository)
        {
            // With no composition stored there is nothing to apply, and nothing is reset.
            if (CompositionSwComponentType == null)
                return;

            foreach (var component in CompositionSwComponentType.Components)
            {
                if (!eaElementsByPath.ContainsKey(component.TypeRef.Text))
                {
                    Common.EaTools.EaConsole.Output(
                        string.Format(
                            "Warning: The composition \"{0}\" references the application sw component type \"{1}\", that does not exist. ",
                            CompositionSwComponentType.ShortName,
                            component.TypeRef.Text));
                    continue;
                }

                var eaSwComponentPrototype = eaElementsByPath[component.TypeRef.Text];
                // The prototype UUID lands on the component type element itself, so two components
                // of the same type overwrite each other and the last one wins.
                EaElementTools.SetTaggedValue(eaSwComponentPrototype, "Uuid Prototype", component.UUID, ReportMode.DontReport);
            }

            foreach (var connector in CompositionSwComponentType.Connectors)
            {
                // Both ports must resolve; a missing provider or requester skips only that
                // connector.
                if (!eaElementsByPath.ContainsKey(connector.ProviderIRef.TargetPPortRef.Text))
                {
                    Common.EaTools.EaConsole.Output(string.Format(
                        "Warning: The composition \"{0}\" references the provider port \"{1}\", that does not exist. No connector will be added. ",
                        CompositionSwComponentType.ShortName,
                        connector.ProviderIRef.TargetPPortRef.Text));
                    continue;
                }

                var eaProvidedPort = eaElementsByPath[connector.ProviderIRef.TargetPPortRef.Text];

                if (!eaElementsByPath.ContainsKey(connector.RequesterIRef.TargetRPortRef.Text))
                {
                    Common.EaTools.EaConsole.Output(string.Format(
                        "Warning: The composition \"{0}\" references the requester port \"{1}\", that does not exist. No connector will be added. ",
                        CompositionSwComponentType.ShortName,
                        connector.RequesterIRef.TargetRPortRef.Text));
                    continue;
                }

                var eaRequiredPort = eaElementsByPath[connector.RequesterIRef.TargetRPortRef.Text];
                // The provider port is the client end and the requester the supplier; the
                // connector UUID is passed through, with a null name.
                ElementConnectorUpdater.ConnectElements(eaProvidedPort, eaRequiredPort, connector.UUID, null, "Alea::AUTOSAR Connector", eaRepository);
            }

            // Resetting lets a later import register a new composition without the
            // single-composition warning.
            CompositionSwComponentType = null;
        }
    }
}
