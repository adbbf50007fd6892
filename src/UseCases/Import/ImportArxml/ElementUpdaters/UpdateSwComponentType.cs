/*
 * Imports an ARXML software component type into an EA element and its children. Update sets the
 * "Component Type" tag from the component's subtype and sets the UUID; when internal behaviors
 * exist, it also sets the first behavior's multiple-instantiation flag and UUID. It then creates
 * child elements for all ports, runnables and events in one call, and walks the same three lists
 * again in the same order, using a running offset to pair each created EA element with its ARXML
 * source. Ports are collected by name for port accesses and events, and runnables by name for
 * events, so ports must be processed before runnables and runnables before events. Port interface
 * paths are handed to PortConnectorUpdater, while event and port-access connectors are made
 * directly.
 */
using System;
using System.Collections.Generic;
using Alea.Common.EaTools;
using Alea.UseCases.Import.ImportArxml.ConnectorUpdaters;
using EA;
using ArXml;

namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    internal class UpdateSwComponentType : UpdateBase
    {
        #region Overrides of UpdateBase

        internal override void Update(EA.Element eaElement, ArXml.Element arxmlElement, Repository eaRepository)
        {
            var swComponentType = arxmlElement as SwComponentType;

            // The subtype checks run in order and the first match wins; a subtype not listed here
            // gets "N/A".
            if (swComponentType is ApplicationSwComponentType)
            {
                EaElementTools.SetTaggedValue(eaElement, "Component Type", "Application", ReportMode.DontReport);
            }
            else if (swComponentType is ParameterSwComponentType)
            {
                EaElementTools.SetTaggedValue(eaElement, "Component Type", "Calibration", ReportMode.DontReport);
            }
            else if (swComponentType is ComplexDeviceDriverSwComponentType)
            {
                EaElementTools.SetTaggedValue(eaElement, "Component Type", "Complex Driver", ReportMode.DontReport);
            }
            else if (swComponentType is EcuAbstractionSwComponentType)
            {
                EaElementTools.SetTaggedValue(eaElement, "Component Type", "I/O - Hardware Abstraction", ReportMode.DontReport);
            }
            else if (swComponentType is NvBlockSwComponentType)
            {
                EaElementTools.SetTaggedValue(eaElement, "Component Type", "None-Volatile Memory-Block", ReportMode.DontReport);
            }
            else if (swComponentType is SensorActuatorSwComponentType)
            {
                EaElementTools.SetTaggedValue(eaElement, "Component Type", "Sensor Actuator", ReportMode.DontReport);
            }
            else if (swComponentType is ServiceProxySwComponentType)
            {
                EaElementTools.SetTaggedValue(eaElement, "Component Type", "Service Proxy", ReportMode.DontReport);
            }
            else if (swComponentType is ServiceSwComponentType)
            {
                EaElementTools.SetTaggedValue(eaElement, "Component Type", "Service", ReportMode.DontReport);
            }
            else
            {
                EaElementTools.SetTaggedValue(eaElement, "Component Type", "N/A", ReportMode.DontReport);
            }

            UpdateCommon.UpdateUuid(eaElement, swComponentType);
            // Stays null when there are no internal behaviors; then only ports become children and
            // no runnables or events are processed. Behaviors after the first are ignored.
            SwcInternalBehavior swcInternalBehavior = null;
            if (swComponentType.InternalBehaviors != null && swComponentType.InternalBehaviors.Count > 0)
            {
                swcInternalBehavior = swComponentType.InternalBehaviors[0];
                // Both tags are read only from this first behavior.
                UpdateMultipleInstantiation(eaElement, swcInternalBehavior);
                UpdateInternalBehaviorUuid(eaElement, swcInternalBehavior);
            }

            // Children must exist before they are updated. AddPortsRunnablesAndEvents returns the
            // created EA elements, which UpdatePortsRunnablesAndEvents reads by position.
            UpdatePortsRunnablesAndEvents(AddPortsRunnablesAndEvents(eaElement, swComponentType, swcInternalBehavior), swComponentType, swcInternalBehavior, eaRepository);
        }

        #endregion

        #region private methods

        private static List<EA.Element> AddPortsRunnablesAndEvents(EA.Element eaSoftwareElement, SwComponentType swComponentType, SwcInternalBehavior swcInternalBehavior)
        {
            // The order used here (ports, then runnables, then events) is the order
            // UpdatePortsRunnablesAndEvents assumes when it steps its offset; changing one without
            // the other misaligns every child.
            List<ArXml.Element> allPortsRunnablesAndEvents = new List<ArXml.Element>();
            if (swComponentType.Ports != null)
            {
                foreach (var portPrototypeBase in swComponentType.Ports)
                {
                    allPortsRunnablesAndEvents.Add(portPrototypeBase);
                }
            }

            if (swcInternalBehavior != null && swcInternalBehavior.Runnables != null)
            {
                foreach (var runnableEntity in swcInternalBehavior.Runnables)
                {
                    allPortsRunnablesAndEvents.Add(runnableEntity);
                }
            }

            if (swcInternalBehavior != null && swcInternalBehavior.Events != null)
            {
                foreach (var eventEl in swcInternalBehavior.Events)
                {
                    allPortsRunnablesAndEvents.Add(eventEl);
                }
            }

            // No type map is passed for these children, unlike in AddPortAccesses.
            return EaElementTools.CreateChildElements(eaSoftwareElement, allPortsRunnablesAndEvents, null);
        }

        private static void UpdatePortsRunnablesAndEvents(List<EA.Element> eaPortsRunnablesAndEvents, SwComponentType swComponentType,
            SwcInternalBehavior swcInternalBehavior, Repository eaRepository)
        {
            // A shared index into the created children that runs across ports, runnables and
            // events in turn. With 2 ports, 3 runnables and 1 event, the ports use 0-1, the
            // runnables 2-4 and the event 5.
            var offset = 0;
            // Keyed by port ShortName; a repeated name overwrites the earlier entry. Runnable port
            // accesses and event connectors look ports up here, so they can only reach ports of
            // this component.
            var eaPorts = new Dictionary<string, EA.Element>();

            //Ports
            if (swComponentType.Ports != null)
            {
                foreach (var portPrototypeBase in swComponentType.Ports)
                {
                    if (portPrototypeBase is PPortPrototype)
                    {
                        var providedPort = portPrototypeBase as PPortPrototype;

                        // Provided ports pass their provided interface path to
                        // PortConnectorUpdater rather than linking the interface here.
                        PortConnectorUpdater.AddProvidedPortToBeConnectedLaterOn(eaPortsRunnablesAndEvents[offset], providedPort.ProvidedInterfaceTref.Text);

                    }
                    else if (portPrototypeBase is RPortPrototype)
                    {
                        var requiredPort = portPrototypeBase as RPortPrototype;

                        PortConnectorUpdater.AddRequiredPortToBeConnectedLaterOn(eaPortsRunnablesAndEvents[offset], requiredPort.RequiredInterfaceTref.Text);
                    }
                    else if (portPrototypeBase is PRPortPrototype)
                    {
                        var providedRequiredPort = portPrototypeBase as PRPortPrototype;

                        // PR ports are handed over as required ports, using their
                        // provided-required interface path.
                        PortConnectorUpdater.AddRequiredPortToBeConnectedLaterOn(eaPortsRunnablesAndEvents[offset], providedRequiredPort.ProvidedRequiredInterfaceTref.Text);
                    }
                    else
                    {
                        // Any other port subtype stops the import with an exception.
                        throw new NotImplementedException();
                    }

                    eaPortsRunnablesAndEvents[offset].Name = portPrototypeBase.ShortName;
                    eaPortsRunnablesAndEvents[offset].Update();

                    // The key is the name just assigned, so it equals the ARXML ShortName.
                    eaPorts[eaPortsRunnablesAndEvents[offset].Name] = eaPortsRunnablesAndEvents[offset];
                    // Advances once per port, whatever its subtype, which keeps the later
                    // runnables and events aligned.
                    offset++;
                }
            }


            // Runnable and Events
            var eaRunnables = new Dictionary<string, EA.Element>();
            if (swcInternalBehavior != null && swcInternalBehavior.Runnables != null)
            {
                foreach (var runnable in swcInternalBehavior.Runnables)
                {
                    var eaRunnable = eaPortsRunnablesAndEvents[offset];
                    // Registered before its port accesses are processed; events later find their
                    // runnable through this map.
                    eaRunnables[runnable.ShortName] = eaRunnable;

                    UpdateRunnableProperties(eaRunnable, runnable);
                    // Port accesses become children of the runnable. They are created first, then
                    // named and connected by position.
                    UpdatePortAccesses(AddPortAccesses(eaRunnable, runnable), runnable, eaPorts, eaRepository);

                    offset++;
                }
            }

            if (swcInternalBehavior != null && swcInternalBehavior.Events != null)
            {
                foreach (var eventEl in swcInternalBehavior.Events)
                {
                    var eaEvent = eaPortsRunnablesAndEvents[offset];
                    eaEvent.Name = eventEl.ShortName;

                    // The runnable is found by the last path segment of StartOnEventRef; a name
                    // not among this behavior's runnables makes the dictionary lookup throw.
                    var runnableName = GetLastPartOfPath(eventEl.StartOnEventRef.Text);
                    var eaRunnable = eaRunnables[runnableName];

                    // Timing event
                    if (eventEl is TimingEvent)
                    {
                        // Timing events get their own if. The init, operation-invoked and
                        // external-trigger checks below form a separate chain and are still
                        // evaluated for timing events.
                        var timingEvent = eventEl as TimingEvent;
                        // The period is stored as given, under the "Period [s]" tag.
                        EaElementTools.SetTaggedValue(eaEvent, "Period [s]", timingEvent.Period, ReportMode.DontReport);
                        // connect event to runnable
                        ElementConnectorUpdater.ConnectElements(eaEvent, eaRunnable, null, null, "Alea::AUTOSAR Connector", eaRepository);
                    }

                    // Init event
                    if (eventEl is InitEvent)
                    {
                        // connect event to runnable
                        ElementConnectorUpdater.ConnectElements(eaEvent, eaRunnable, null, null, "Alea::AUTOSAR Connector", eaRepository);
                    }
                    // Operation Invoked Event
                    else if (eventEl is OperationInvokedEvent)
                    {
                        //append first information - provided port
                        var operationInvokedEvent = eventEl as OperationInvokedEvent;
                        // With a context P-port path ending in "PpSpeed" and an operation path
                        // ending in "GetSpeed", the first connector is named "GetSpeed" and points
                        // to the element stored under "PpSpeed". That port must be one of this
                        // component's, or the lookup throws.
                        var contextPortRefName = GetLastPartOfPath(operationInvokedEvent.OperationIRef.ContextPPortRef.Text);

                        var targetProvidedOperationRefName = GetLastPartOfPath(operationInvokedEvent.OperationIRef.TargetProvidedOperationRef.Text);

                        // Create connectors - reversed directions
                        var connectors = new List<ElementConnectorUpdater.ConnectorInfo>();
                        connectors.Add(new ElementConnectorUpdater.ConnectorInfo
                        {
                            Name = targetProvidedOperationRefName,
                            SupplierId = eaPorts[contextPortRefName].ElementID,
                            Type = "Alea::AUTOSAR Connector"
                        });

                        // The second connector, unnamed, links the event to the runnable it
                        // starts.
                        connectors.Add(new ElementConnectorUpdater.ConnectorInfo
                        {
                            SupplierId = eaRunnable.ElementID,
                            Type = "Alea::AUTOSAR Connector"
                        });

                        ElementConnectorUpdater.ConnectElements(eaEvent, connectors, eaRepository);
                    }
                    // External Trigger
                    else if (eventEl is ExternalTriggerOccuredEvent)
                    {
                        var externalTriggerOccuredEvent = eventEl as ExternalTriggerOccuredEvent;
                        // Follows the same two-connector pattern as operation-invoked events, but
                        // the port comes from the context R-port and the connector is named after
                        // the trigger.
                        var contextRPortRefName = GetLastPartOfPath(externalTriggerOccuredEvent.TriggerIRef.ContextRPortRef.Text);
                        var targetTriggerRefName = GetLastPartOfPath(externalTriggerOccuredEvent.TriggerIRef.TargetTriggerRef.Text);
                        var connectors = new List<ElementConnectorUpdater.ConnectorInfo>();
                        connectors.Add(new ElementConnectorUpdater.ConnectorInfo
                        {
                            Name = targetTriggerRefName,
                            SupplierId = eaPorts[contextRPortRefName].ElementID,
                            Type = "Alea::AUTOSAR Connector"
                        });

                        connectors.Add(new ElementConnectorUpdater.ConnectorInfo
                        {
                            SupplierId = eaRunnable.ElementID,
                            Type = "Alea::AUTOSAR Connector"
                        });

                        ElementConnectorUpdater.ConnectElements(eaEvent, connectors, eaRepository);
                    }

                    // Saves the event name assigned at the top of the loop.
                    eaEvent.Update();
                    offset++;
                }
            }
        }

        private static List<EA.Element> AddPortAccesses(EA.Element eaRunnable, RunnableEntity runnableEntity)
        {
            List<ArXml.Element> allPortAccesses = new List<ArXml.Element>();
            // Labels each data access with its ARXML list name; server call points get no entry.
            var map = new Dictionary<ArXml.Element, string>();

            // The order is receive points, then send points, then server call points.
            // UpdatePortAccesses walks the lists in this same order with its own index.
            foreach (var variableAccess in runnableEntity.DataReceivePointByArguments)
            {
                allPortAccesses.Add(variableAccess);
                map[variableAccess] = "DATA-RECEIVE-POINT-BY-ARGUMENTS";
            }

            foreach (var variableAccess in runnableEntity.DataSendPoints)
            {
                allPortAccesses.Add(variableAccess);
                map[variableAccess] = "DATA-SEND-POINTS";
            }

            foreach (var synchronousServerCallPoint in runnableEntity.ServerCallPoints)
            {
                allPortAccesses.Add(synchronousServerCallPoint);
            }

            return EaElementTools.CreateChildElements(eaRunnable, allPortAccesses, map);
        }

        private static void UpdatePortAccesses(List<EA.Element> eaPortAccesses, RunnableEntity runnableEntity, Dictionary<string, EA.Element> eaPorts, Repository eaRepository)
        {
            var index = 0;

            // Receivers
            foreach (var variableAccess in runnableEntity.DataReceivePointByArguments)
            {
                // Holds one entry per access: the accessed port element maps to the name of the
                // accessed data element, both taken from last path segments.
                var connector = new Dictionary<EA.Element, string>();
                eaPortAccesses[index].Name = variableAccess.ShortName;
                eaPortAccesses[index].Update();

                // A PortPrototypeRef ending in "RpIn" selects eaPorts["RpIn"]; a port not on this
                // component makes the lookup throw.
                var eaPortId = GetLastPartOfPath(variableAccess.AccessedVariable.AutosarVariableIref.PortPrototypeRef.Text);
                var eaDataId = GetLastPartOfPath(variableAccess.AccessedVariable.AutosarVariableIref.TargetDataPrototypeRef.Text);

                // Port connection
                connector[eaPorts[eaPortId]] = eaDataId;
                ElementConnectorUpdater.ConnectElements(eaPortAccesses[index], connector, eaRepository);
                index++;
            }

            // Senders
            foreach (var variableAccess in runnableEntity.DataSendPoints)
            {
                var connector = new Dictionary<EA.Element, string>();
                eaPortAccesses[index].Name = variableAccess.ShortName;
                eaPortAccesses[index].Update();

                var eaPortId = GetLastPartOfPath(variableAccess.AccessedVariable.AutosarVariableIref.PortPrototypeRef.Text);
                var eaDataId = GetLastPartOfPath(variableAccess.AccessedVariable.AutosarVariableIref.TargetDataPrototypeRef.Text);

                // Port connection
                connector[eaPorts[eaPortId]] = eaDataId;
                ElementConnectorUpdater.ConnectElements(eaPortAccesses[index], connector, eaRepository);
                index++;
            }

            // Server
            foreach (var synchronousServerCallPoint in runnableEntity.ServerCallPoints)
            {
                var connector = new Dictionary<EA.Element, string>();
                eaPortAccesses[index].Name = synchronousServerCallPoint.ShortName;
                eaPortAccesses[index].Update();

                // Server calls use the context R-port and the required operation's name in place
                // of the port and data element.
                var portId = GetLastPartOfPath(synchronousServerCallPoint.OperationIRef.ContextRPortRef.Text);
                var operationId = GetLastPartOfPath(synchronousServerCallPoint.OperationIRef.TargetRequiredOperationRef.Text);

                // Port connection
                connector[eaPorts[portId]] = operationId;
                ElementConnectorUpdater.ConnectElements(eaPortAccesses[index], connector, eaRepository);
                index++;
            }
        }

        private static void UpdateRunnableProperties(EA.Element eaRunnable, RunnableEntity runnableEntity)
        {
            // Each tag is written only when the ARXML value is non-empty; otherwise this method
            // leaves that tag untouched.
            if (!string.IsNullOrEmpty(runnableEntity.CanBeInvokedConcurrently))
            {
                EaElementTools.SetTaggedValue(eaRunnable, "Can be invoked concurrently", runnableEntity.CanBeInvokedConcurrently, ReportMode.DontReport);
            }

            if (!string.IsNullOrEmpty(runnableEntity.MinimumStartInterval))
            {
                EaElementTools.SetTaggedValue(eaRunnable, "Minumium start interval", runnableEntity.MinimumStartInterval, ReportMode.DontReport);
            }

            if (!string.IsNullOrEmpty(runnableEntity.Symbol))
            {
                EaElementTools.SetTaggedValue(eaRunnable, "Symbol", runnableEntity.Symbol, ReportMode.DontReport);
            }


            eaRunnable.Name = runnableEntity.ShortName;
            eaRunnable.Update();
        }

        private static void UpdateMultipleInstantiation(EA.Element eaSoftwareElement, SwcInternalBehavior swcInternalBehavior)
        {
            EaElementTools.SetTaggedValue(eaSoftwareElement, "Supports multiple instantiation", swcInternalBehavior.SupportsMultipleInstantiation, ReportMode.DontReport);
        }

        private static void UpdateInternalBehaviorUuid(EA.Element eaElement, SwcInternalBehavior swcInternalBehavior)
        {
            // The behavior's UUID is stored on the component element itself, beside the
            // component's own UUID.
            EaElementTools.SetTaggedValue(eaElement, "Sw. Int. Behav. Uuid", swcInternalBehavior.UUID, ReportMode.DontReport);
        }

        /// <summary>
        /// ECU Extract elements are following ARXML standard path mixed up with guid. Returns last portion of element path.
        /// </summary>
        private static string GetLastPartOfPath(string path)
        {
            // "/Pkg/Swc/RpIn" gives "RpIn"; a path without a slash comes back whole.
            var index = path.LastIndexOf("/");
            return path.Substring(index + 1);
        }

        #endregion
    }
}
