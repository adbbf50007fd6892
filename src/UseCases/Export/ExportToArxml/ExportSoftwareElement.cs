/*
 * Turns an EA component element and its nested child elements into ArXml objects: a component type
 * with its ports and one internal behavior (runnables, events, access points), plus a separate
 * implementation object. The "Component Type" tag picks the component subclass and decides whether
 * an implementation and a behavior are produced at all. Cross-references are built as path strings
 * rather than object links, so the "{name}_InternalBehavior" naming used by the implementation,
 * the behavior and every event must stay in step. UUIDs for implementation and behavior are
 * generated once and written back into tags. Output lists are created only when something is
 * added, so they stay null otherwise.
 */
using Alea.Common.EaTools;
using ArXml;
using System;
using System.Collections.Generic;
using EaTools = Alea.Common.EaTools;

namespace Alea.UseCases.Export.ExportToArxml
{
    class ExportSoftwareElement
    {
        /// <summary>
        /// Returns null for "N/A" and "Calibration" components, which matches
        /// CreateApplicationSwComponentType: calibration types get no internal behavior, so there
        /// would be nothing for BehaviorRef to point at.
        /// </summary>
        internal static SwcImplementation CreateSwcImplementation(EA.Element eaElement, EA.Repository eaRepository)
        {
            var componentType = EaTools.EaElementTools.GetTaggedValueValue(eaElement, "Component Type");
            if (componentType == "N/A" || componentType == "Calibration")
            {
                return null;
            }

            // A UUID already stored in the tag is reused. A missing or empty one is generated as
            // an upper-case GUID and written back, so a later call on the same element finds and
            // reuses it.
            var uuid = EaTools.EaElementTools.GetTaggedValueValue(eaElement, "Sw. Impl. Uuid");
            if(string.IsNullOrEmpty(uuid))
            {
                uuid = Guid.NewGuid().ToString().ToUpper();
                EaTools.EaElementTools.SetTaggedValue(eaElement, "Sw. Impl. Uuid", uuid, EaTools.ReportMode.DontReport);
            }

            SwcImplementation swcImplementation = new SwcImplementation();
            swcImplementation.UUID = uuid;
            swcImplementation.ShortName = string.Format("{0}_Implementation", eaElement.Name);
            // The behavior path must equal the one AddInternalBehavior creates. For an element
            // named Foo whose element path is P, the result is "P/Foo/Foo_InternalBehavior".
            swcImplementation.BehaviorRef.Text = string.Format("{0}/{1}/{1}_InternalBehavior", eaElement.GetElementPath(eaRepository), eaElement.Name);

            return swcImplementation;
        }

        /// <summary>
        /// Builds the component type in a fixed order: subclass chosen from the "Component Type"
        /// tag, then base properties, ports, and an internal behavior for every type except
        /// Calibration.
        /// </summary>
        internal static SwComponentType CreateApplicationSwComponentType(EA.Element eaElement, EA.Repository eaRepository)
        {
            var componentType = eaElement.GetTaggedValueValue("Component Type");

            SwComponentType swComponentType;
            // A missing tag (null) or any unlisted value falls to the default branch and yields an
            // ApplicationSwComponentType, the same as "Application".
            switch (componentType)
            {
                case "Application":
                    swComponentType = new ApplicationSwComponentType();
                    break;
                case "Calibration":
                    swComponentType = new ParameterSwComponentType();
                    break;
                case "Complex Driver":
                    swComponentType = new ComplexDeviceDriverSwComponentType();
                    break;
                case "I/O - Hardware Abstraction":
                    swComponentType = new EcuAbstractionSwComponentType();
                    break;
                case "None-Volatile Memory-Block":
                    swComponentType = new NvBlockSwComponentType();
                    break;
                case "Sensor Actuator":
                    swComponentType = new SensorActuatorSwComponentType();
                    break;
                case "Service Proxy":
                    swComponentType = new ServiceProxySwComponentType();
                    break;
                case "Service":
                    swComponentType = new ServiceSwComponentType();
                    break;
                // "N/A" returns null before anything is built, so callers must expect a null
                // component.
                case "N/A":
                    return null;
                default:
                    swComponentType = new ApplicationSwComponentType();
                    break;
            }

            ExportCommon.AddBaseProperties(swComponentType, eaElement);

            AddPorts(swComponentType, eaElement, eaRepository);

            // Calibration components become ParameterSwComponentType with ports but no internal
            // behavior.
            if (componentType != "Calibration")
            {
                AddInternalBehavior(eaElement, swComponentType, eaRepository);
            }

            return swComponentType;
        }

        /// <summary>
        /// Only direct children with one of the five port stereotypes become ports. Other children,
        /// such as runnables and events, are handled by AddInternalBehavior over the same Elements
        /// collection.
        /// </summary>
        static void AddPorts(SwComponentType swComponentType, EA.Element eaElement, EA.Repository eaRepository)
        {
            foreach (EA.Element eaPort in eaElement.Elements)
            {
                if (eaPort.FQStereotype == "Alea::Sender Port" ||
                   eaPort.FQStereotype == "Alea::Receiver Port" ||
                    eaPort.FQStereotype == "Alea::Server Port" ||
                    eaPort.FQStereotype == "Alea::Client Port" ||
                    eaPort.FQStereotype == "Alea::Trigger Receiver Port"
                    )
                {
                    // The list is created on the first matching port, so a component without ports
                    // keeps Ports null.
                    if (swComponentType.Ports == null)
                    {
                        swComponentType.Ports = new List<PortPrototypeBase>();
                    }

                    AddPort(eaPort, swComponentType.Ports, eaRepository);
                }
            }
        }

        /// <summary>
        /// Adds exactly one behavior per call, appended to InternalBehaviors, then fills it from
        /// the element's runnable and event children.
        /// </summary>
        static void AddInternalBehavior(EA.Element eaElement, SwComponentType swComponentType, EA.Repository eaRepository)
        {
            if (swComponentType.InternalBehaviors == null)
            {
                swComponentType.InternalBehaviors = new List<SwcInternalBehavior>();
            }

            SwcInternalBehavior swcInternalBehavior = new SwcInternalBehavior();
            swComponentType.InternalBehaviors.Add(swcInternalBehavior);

            ExportCommon.AddBaseProperties(swcInternalBehavior, eaElement);

            // This ShortName must be set before the child loop below, because every event builder
            // embeds swcInternalBehavior.ShortName in its StartOnEventRef path.
            swcInternalBehavior.ShortName = string.Format("{0}_InternalBehavior", eaElement.Name);
            // Same reuse-or-generate rule as the implementation UUID, but kept in its own tag, so
            // implementation and behavior get different UUIDs.
            var uuid = EaTools.EaElementTools.GetTaggedValueValue(eaElement, "Sw. Int. Behav. Uuid");
            if (string.IsNullOrEmpty(uuid))
            {
                uuid = Guid.NewGuid().ToString().ToUpper();
                EaTools.EaElementTools.SetTaggedValue(eaElement, "Sw. Int. Behav. Uuid", uuid, EaTools.ReportMode.DontReport);
            }
            swcInternalBehavior.UUID = uuid;

            var supportsMultipleInstantiation = EaTools.EaElementTools.GetTaggedValueValue(eaElement, "Supports multiple instantiation");
            // The tag text is copied verbatim; an empty or missing tag leaves the property
            // untouched.
            if (!string.IsNullOrEmpty(supportsMultipleInstantiation)) 
            {
                swcInternalBehavior.SupportsMultipleInstantiation = supportsMultipleInstantiation;
            }
            // Children are dispatched by exact stereotype match. Any other stereotype, including
            // the ports, is skipped here.
            foreach (EA.Element eaChildElement in eaElement.Elements)
            {
                if (eaChildElement.FQStereotype == "Alea::Runnable")
                {
                    AddRunnable(eaChildElement, swcInternalBehavior, eaRepository);
                }
                else if (eaChildElement.FQStereotype == "Alea::Init Event")
                {
                    AddInitEvent(eaChildElement, swcInternalBehavior, eaRepository);
                }
                else if (eaChildElement.FQStereotype == "Alea::Timing Event")
                {
                    AddTimingEvent(eaChildElement, swcInternalBehavior, eaRepository);
                }
                else if (eaChildElement.FQStereotype == "Alea::Operation Invoked Event")
                {
                    AddOperationInvokedEvent(eaChildElement, swcInternalBehavior, eaRepository);
                }
                else if (eaChildElement.FQStereotype == "Alea::External Trigger Event")
                {
                    AddExternalTriggerOccuredEvent(eaChildElement, swcInternalBehavior, eaRepository);
                }
            }
        }

        /// <summary>
        /// Appends an event and points it at the linked runnable and at the provided operation of
        /// the linked server port.
        /// </summary>
        static void AddOperationInvokedEvent(EA.Element eaElement, SwcInternalBehavior swcInternalBehavior, EA.Repository eaRepository)
        {
            OperationInvokedEvent operationInvokedEvent = new OperationInvokedEvent();
            if (swcInternalBehavior.Events == null)
            {
                swcInternalBehavior.Events = new List<Event>();
            }

            swcInternalBehavior.Events.Add(operationInvokedEvent);

            ExportCommon.AddBaseProperties(operationInvokedEvent, eaElement);

            var elemInfos = eaElement.GetLinkedEaElementInfos(eaRepository, new List<string>()
            {
                "Alea::Runnable",
                "Alea::Server Port"
            });

            // Each linked element overwrites the matching reference, so with several linked
            // runnables or server ports the last one processed is kept.
            foreach (var linkedEaElementInfo in elemInfos)
            {
                if(linkedEaElementInfo.FQStereotype == "Alea::Runnable")
                {
                    // For a runnable path P, behavior Foo_InternalBehavior and runnable Run1, the
                    // text is "P/Foo_InternalBehavior/Run1".
                    operationInvokedEvent.StartOnEventRef.Text = string.Format("{0}/{1}/{2}", linkedEaElementInfo.Path, swcInternalBehavior.ShortName, linkedEaElementInfo.EaElement.Name);
                }
                else if(linkedEaElementInfo.FQStereotype == "Alea::Server Port")
                {
                    {
                        Reference reference = new Reference();
                        // The context reference names the server port itself by its full path.
                        operationInvokedEvent.OperationIRef.ContextPPortRef = reference;
                        reference.Dest = "P-PORT-PROTOTYPE";
                        reference.Text = linkedEaElementInfo.FullPath;
                    }

                    {
                        // The operation reference is the port's provided interface path plus "/"
                        // and the connector name, so the connector name serves as the operation
                        // segment. Without a provided interface, Dest is set but Text stays unset.
                        var linkedEaElementConnectorInfo = linkedEaElementInfo.EaElement.GetProvidedEaElementInfo(eaRepository);
                        Reference reference = new Reference();
                        operationInvokedEvent.OperationIRef.TargetProvidedOperationRef = reference;
                        reference.Dest = "CLIENT-SERVER-OPERATION";
                        if (linkedEaElementConnectorInfo != null)
                        {
                            reference.Text = linkedEaElementConnectorInfo.FullPath + "/" + linkedEaElementInfo.ConnectorName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors AddOperationInvokedEvent, but for a trigger receiver port, which is referenced
        /// as an R-port, and for the trigger taken from the port's used interface.
        /// </summary>
        static void AddExternalTriggerOccuredEvent(EA.Element eaElement, SwcInternalBehavior swcInternalBehavior, EA.Repository eaRepository)
        {
            ExternalTriggerOccuredEvent externalTriggerOccuredEvent = new ExternalTriggerOccuredEvent();
            if (swcInternalBehavior.Events == null)
            {
                swcInternalBehavior.Events = new List<Event>();
            }

            swcInternalBehavior.Events.Add(externalTriggerOccuredEvent);

            ExportCommon.AddBaseProperties(externalTriggerOccuredEvent, eaElement);

            var elemInfos = eaElement.GetLinkedEaElementInfos(eaRepository, new List<string>()
            {
                "Alea::Runnable",
                "Alea::Trigger Receiver Port"
            });

            foreach (var linkedEaElementInfo in elemInfos)
            {
                if (linkedEaElementInfo.FQStereotype == "Alea::Runnable")
                {
                    externalTriggerOccuredEvent.StartOnEventRef.Text = string.Format("{0}/{1}/{2}", linkedEaElementInfo.Path, swcInternalBehavior.ShortName, linkedEaElementInfo.EaElement.Name);
                }
                else if (linkedEaElementInfo.FQStereotype == "Alea::Trigger Receiver Port")
                {
                    {
                        Reference reference = new Reference();
                        externalTriggerOccuredEvent.TriggerIRef.ContextRPortRef = reference;
                        reference.Dest = "R-PORT-PROTOTYPE";
                        reference.Text = linkedEaElementInfo.FullPath;
                    }

                    {
                        // The target trigger is built as the used interface path plus "/" and the
                        // connector name; when no used interface is found, only Dest is filled.
                        var usedEaElementInfo = linkedEaElementInfo.EaElement.GetUsedEaElementInfo(eaRepository);
                        Reference reference = new Reference();
                        externalTriggerOccuredEvent.TriggerIRef.TargetTriggerRef = reference;
                        reference.Dest = "TRIGGER";
                        if (usedEaElementInfo != null) { 
                            reference.Text = usedEaElementInfo.FullPath + "/" + linkedEaElementInfo.ConnectorName;
                        }
                    }
                }
            }
        }

        static void AddTimingEvent(EA.Element eaElement, SwcInternalBehavior swcInternalBehavior, EA.Repository eaRepository)
        {
            TimingEvent timingEvent = new TimingEvent();
            if (swcInternalBehavior.Events == null)
            {
                swcInternalBehavior.Events = new List<Event>();
            }

            swcInternalBehavior.Events.Add(timingEvent);

            ExportCommon.AddBaseProperties(timingEvent, eaElement);

            // Only a single linked runnable is looked up; if none is linked, StartOnEventRef keeps
            // its initial text.
            var linkedElement = eaElement.GetLinkedEaElementInfo(eaRepository, "Alea::Runnable");
            if (linkedElement != null)
            {
                timingEvent.StartOnEventRef.Text = string.Format("{0}/{1}/{2}", linkedElement.Path, swcInternalBehavior.ShortName, linkedElement.EaElement.Name);
            }

            // Unlike the other optional tags, Period is assigned even when the tag is empty or
            // missing.
            timingEvent.Period = EaElementTools.GetTaggedValueValue(eaElement, "Period [s]");
        }

        /// <summary>
        /// Same as AddTimingEvent without a period: the event only carries base properties and the
        /// runnable reference.
        /// </summary>
        static void AddInitEvent(EA.Element eaElement, SwcInternalBehavior swcInternalBehavior, EA.Repository eaRepository)
        {
            InitEvent initEvent = new InitEvent();
            if (swcInternalBehavior.Events == null)
            {
                swcInternalBehavior.Events = new List<Event>();
            }

            swcInternalBehavior.Events.Add(initEvent);

            ExportCommon.AddBaseProperties(initEvent, eaElement);

            var linkedElement = eaElement.GetLinkedEaElementInfo(eaRepository, "Alea::Runnable");
            if (linkedElement != null)
            {
                initEvent.StartOnEventRef.Text = string.Format("{0}/{1}/{2}", linkedElement.Path, swcInternalBehavior.ShortName, linkedElement.EaElement.Name);
            }
        }

        /// <summary>
        /// The port is created first and added to the list, and then its ShortName, admin data and
        /// UUID are filled in.
        /// </summary>
        static void AddPort(EA.Element eaPort, List<PortPrototypeBase> ports, EA.Repository eaRepository)
        {
            PortPrototypeBase portPrototypeBase;
            // Sender and Server ports become P-ports; the other three stereotypes accepted by
            // AddPorts become R-ports.
            if (IsPPort(eaPort))
            {
                portPrototypeBase = CreatePPort(eaPort, eaRepository);
            }
            else
            {
                portPrototypeBase = CreateRPort(eaPort, eaRepository);
            }

            ports.Add(portPrototypeBase);

            // Set after creation, so the port's ShortName is always the EA element name.
            portPrototypeBase.ShortName = eaPort.Name;

            AddAdminData(portPrototypeBase);
            ExportCommon.AddUuid(portPrototypeBase, eaPort);
        }

        /// <summary>
        /// With no provided interface found, the P-port is returned with its interface reference
        /// left as constructed.
        /// </summary>
        static PPortPrototype CreatePPort(EA.Element eaPort, EA.Repository eaRepository)
        {
            var linkedElement = eaPort.GetProvidedEaElementInfo(eaRepository);

            PPortPrototype pPortPrototype = new PPortPrototype();

            if (linkedElement != null)
            {
                pPortPrototype.ProvidedInterfaceTref.Text = linkedElement.FullPath;
                // Only Sender and Server ports reach here, so anything that is not a Sender port
                // is treated as a Server port and gets the client-server interface type.
                if (eaPort.FQStereotype == "Alea::Sender Port")
                {
                    pPortPrototype.ProvidedInterfaceTref.Dest = "SENDER-RECEIVER-INTERFACE";
                }
                else
                {
                    pPortPrototype.ProvidedInterfaceTref.Dest = "CLIENT-SERVER-INTERFACE";
                }
            }

            return pPortPrototype;
        }

        /// <summary>
        /// The reference to the required interface and its Dest are filled only when a linked
        /// interface element exists; otherwise an empty R-port is returned.
        /// </summary>
        static PortPrototypeBase CreateRPort(EA.Element eaPort, EA.Repository eaRepository)
        {
            var linkedElement = eaPort.GetRequiredEaElementInfo(eaRepository);

            RPortPrototype rPortPrototype = new RPortPrototype();

            if (linkedElement != null && linkedElement.EaElement != null)
            {
                rPortPrototype.RequiredInterfaceTref.Text = linkedElement.FullPath;
                // The interface's stereotype is checked before the port's. A Receiver Port whose
                // required interface is a mode-switch interface therefore gets a
                // ModeSwitchReceiverComSpec, not a nonqueued one.
                if (linkedElement.EaElement.FQStereotype == "Alea::Mode Sw. Itf.")
                {
                    rPortPrototype.RequiredComSpecs = new List<ComSpecBase>();
                    ModeSwitchReceiverComSpec modeSwitchReceiverComSpec = new ModeSwitchReceiverComSpec();
                    rPortPrototype.RequiredComSpecs.Add(modeSwitchReceiverComSpec);
                    modeSwitchReceiverComSpec.EnhancedModeApi = "true";

                    if (linkedElement.EaElement.Attributes.Count > 0)
                    {
                        // Only the first attribute of the interface is used as the mode group,
                        // giving "{interface path}/{attribute name}".
                        EA.Attribute connectedDeclaration = linkedElement.EaElement.Attributes.GetAt(0);
                        modeSwitchReceiverComSpec.ModeGroupRef.Text = linkedElement.FullPath + "/" + connectedDeclaration.Name;
                    }
                    rPortPrototype.RequiredInterfaceTref.Dest = "MODE-SWITCH-INTERFACE";
                }
                else if (eaPort.FQStereotype == "Alea::Receiver Port")
                {
                    rPortPrototype.RequiredComSpecs = new List<ComSpecBase>();
                    NonqueuedReceiverComSpec nonqueuedReceiverComSpec = new NonqueuedReceiverComSpec();
                    rPortPrototype.RequiredComSpecs.Add(nonqueuedReceiverComSpec);
                    {
                        if (linkedElement.EaElement.Attributes.Count > 0)
                        {
                            EA.Attribute connectedDeclaration = linkedElement.EaElement.Attributes.GetAt(0);
                            nonqueuedReceiverComSpec.DataElementRef.Text = linkedElement.FullPath + "/" + connectedDeclaration.Name;
                            // The receiver's init value is derived from the type of the
                            // interface's first attribute.
                            nonqueuedReceiverComSpec.InitValue = CreateInitValue(connectedDeclaration, eaRepository);
                        }
                    }

                    rPortPrototype.RequiredInterfaceTref.Dest = "SENDER-RECEIVER-INTERFACE";
                }
                else if (eaPort.FQStereotype == "Alea::Client Port")
                {
                    // Client and trigger receiver ports get no com spec, so RequiredComSpecs stays
                    // unset for them.
                    rPortPrototype.RequiredInterfaceTref.Dest = "CLIENT-SERVER-INTERFACE";
                    
                }
                else if (eaPort.FQStereotype == "Alea::Trigger Receiver Port")
                {
                    rPortPrototype.RequiredInterfaceTref.Dest = "TRIGGER-INTERFACE";
                }
            }

            return rPortPrototype;
        }

        /// <summary>
        /// Produces a zero-filled init value shaped like the attribute's type: a scalar for types
        /// without child elements, a record for structures, and an array of scalars or records for
        /// arrays.
        /// </summary>
        static InitValue CreateInitValue(EA.Attribute eaAttribute, EA.Repository eaRepository)
        {
            InitValue initValue = new InitValue();
            // A classifier ID of 0 means no type is linked, so an empty InitValue is returned.
            if (eaAttribute.ClassifierID == 0)
            {
                return initValue;
            }

            var implementationDataType = eaRepository.GetElementByID(eaAttribute.ClassifierID);

            // A type with child elements must have the Category "Array" or "Structure". Any other
            // category throws NotSupportedException.
            if(implementationDataType.Elements.Count > 0)
            {
                var category = implementationDataType.GetTaggedValueValue("Category");
                switch (category)
                {
                    case "Array":
                        {
                            // The first child of an array type is taken as its element
                            // declaration, and that child's Size tag and used type drive the
                            // entries.
                            EA.Element implementationDataTypeElement = implementationDataType.Elements.GetAt(0);

                            ArrayValueSpecification arrayValueSpecification = new ArrayValueSpecification();
                            initValue.ArrayValueSpecification = arrayValueSpecification;

                            // The empty ArrayValueSpecification is already attached, so when the
                            // element type is not found the caller still receives an array with no
                            // entries.
                            var linkedImplementationDataTypeElement = implementationDataTypeElement.GetUsedEaElementInfo(eaRepository);
                            if (linkedImplementationDataTypeElement == null)
                            {
                                return initValue;
                            }

                            var elementTypeCategory = linkedImplementationDataTypeElement.EaElement.GetTaggedValueValue("Category");
                            // Size must parse as an int, or int.Parse throws. A Size of 0 leaves
                            // the array empty.
                            int size = int.Parse(implementationDataTypeElement.GetTaggedValueValue("Size"));

                            // Example: Size "3" with a Structure element type of two members gives
                            // three records, each with fields [0, 0]. With a non-structure element
                            // type it gives three numerical "0" entries.
                            for(int i = 0; i < size; i++) 
                            {
                                if (elementTypeCategory == "Structure")
                                {
                                    RecordValueSpecification recordValueSpecificationField = new RecordValueSpecification();
                                    arrayValueSpecification.Elements.Add(recordValueSpecificationField);
                                    AddRecordElements(linkedImplementationDataTypeElement.EaElement, recordValueSpecificationField, eaRepository);
                                }
                                else
                                {
                                    NumericalValueSpecification numericalValueSpecification = new NumericalValueSpecification();
                                    numericalValueSpecification.Value = "0";
                                    arrayValueSpecification.Elements.Add(numericalValueSpecification);
                                }
                            }
                        }
                        break;
                    case "Structure":
                        {
                            RecordValueSpecification recordValueSpecification = new RecordValueSpecification();
                            initValue.RecordValueSpecification = recordValueSpecification;
                            AddRecordElements(implementationDataType, recordValueSpecification, eaRepository);
                        }
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
            else
            {
                // A type with no child elements is treated as a scalar and initialised to "0".
                NumericalValueSpecification numericalValueSpecification = new NumericalValueSpecification();
                initValue.NumericalValueSpecification = numericalValueSpecification;
                numericalValueSpecification.Value = "0";
            }


            return initValue;
        }

        /// <summary>
        /// Adds one numerical field with value "0" per child element, in child order. A structure
        /// with three members therefore yields three zero fields.
        /// </summary>
        static void AddRecordElements(EA.Element eaImplementationDataType, RecordValueSpecification recordValueSpecification, EA.Repository eaRepository)
        {
            foreach (EA.Element eaImplementationDataTypeElement in eaImplementationDataType.Elements)
            {
                recordValueSpecification.Fields.Add(new NumericalValueSpecification { Value = "0" });
            }
        }

        /// <summary>
        /// Appends a runnable with base properties, optional tags and its access points taken from
        /// its child elements.
        /// </summary>
        static void AddRunnable(EA.Element eaElement, SwcInternalBehavior swcInternalBehavior, EA.Repository eaRepository)
        {
            if (swcInternalBehavior.Runnables == null)
            {
                swcInternalBehavior.Runnables = new List<RunnableEntity>();
            }

            ArXml.RunnableEntity runnableEntity = new ArXml.RunnableEntity();
            swcInternalBehavior.Runnables.Add(runnableEntity);

            ExportCommon.AddBaseProperties(runnableEntity, eaElement);

            // The match is a case-sensitive substring, so names such as "SwcInit" or "ReInitX" get
            // this data but "init" does not. It is assigned after AddBaseProperties, so this
            // AdminData is the one the runnable keeps.
            if (eaElement.Name.Contains("Init"))
            {
                runnableEntity.AdminData = new AdminData();
                Sdg sdg = new Sdg
                {
                    Gid = "edve:RunnableKind"
                };
                runnableEntity.AdminData.Sdgs.Add(sdg);
                Sd sd = new Sd
                {
                    Gid = null,
                    Text = "InitRunnable"
                };
                sdg.Sds.Add(sd);
            }

            // Each optional tag is copied verbatim only when non-empty; otherwise the property
            // keeps its default.
            var canBeInvokedConcurrently = eaElement.GetTaggedValueValue("Can be invoked concurrently");
            if (!string.IsNullOrEmpty(canBeInvokedConcurrently))
            {
                runnableEntity.CanBeInvokedConcurrently = canBeInvokedConcurrently;
            }

            var minimumStartInterval = eaElement.GetTaggedValueValue("Minumium start interval");
            if (!string.IsNullOrEmpty(minimumStartInterval))
            {
                runnableEntity.MinimumStartInterval = minimumStartInterval;
            }

            var symbol = eaElement.GetTaggedValueValue("Symbol");
            if (!string.IsNullOrEmpty(symbol))
            {
                runnableEntity.Symbol = symbol;
            }

            // Children with other stereotypes are ignored.
            foreach (EA.Element eaPort in eaElement.Elements)
            {
                if (eaPort.FQStereotype == "Alea::Data Receive Point")
                {
                    AddDataReceivePoint(eaPort, runnableEntity, eaRepository);
                }
                else if (eaPort.FQStereotype == "Alea::Data Send Point")
                {
                    AddDataSendPoint(eaPort, runnableEntity, eaRepository);
                }
                else if (eaPort.FQStereotype == "Alea::Server Call Point")
                {
                    AddSynchronousServerCallPoint(eaPort, runnableEntity, eaRepository);
                }
            }
        }

        /// <summary>
        /// The call point is added before its link is resolved, so an unlinked call point stays in
        /// the list with base properties only.
        /// </summary>
        static void AddSynchronousServerCallPoint(EA.Element eaElement, RunnableEntity runnableEntity, EA.Repository eaRepository)
        {
            if (runnableEntity.ServerCallPoints == null)
            {
                runnableEntity.ServerCallPoints = new List<SynchronousServerCallPoint>();
            }

            SynchronousServerCallPoint synchronousServerCallPoint = new SynchronousServerCallPoint();
            runnableEntity.ServerCallPoints.Add(synchronousServerCallPoint);

            ExportCommon.AddBaseProperties(synchronousServerCallPoint, eaElement);

            var linkedEaElement = eaElement.GetUsedEaElementInfo(eaRepository);
            if (linkedEaElement == null)
            {
                return;
            }
            // With a port named CsPort and connector GetValue, the ShortName is
            // "SC_CsPort_GetValue".
            synchronousServerCallPoint.ShortName = string.Format("SC_{0}_{1}", linkedEaElement.EaElement.Name, linkedEaElement.ConnectorName);

            synchronousServerCallPoint.OperationIRef = new OperationIRef { ContextRPortRef = new Reference() };
            synchronousServerCallPoint.OperationIRef.ContextRPortRef.Dest = "R-PORT-PROTOTYPE";
            synchronousServerCallPoint.OperationIRef.ContextRPortRef.Text = linkedEaElement.FullPath;

            var linkedImplementationElement =  linkedEaElement.EaElement.GetRequiredEaElementInfo(eaRepository);
            if (linkedImplementationElement != null)
            {
                synchronousServerCallPoint.OperationIRef.TargetRequiredOperationRef = new Reference { Dest = "CLIENT-SERVER-OPERATION" };
                // The operation reference is the port's required interface path plus "/" and the
                // connector name; it is omitted entirely when no required interface is found.
                synchronousServerCallPoint.OperationIRef.TargetRequiredOperationRef.Text = linkedImplementationElement.FullPath + "/" + linkedEaElement.ConnectorName;
            }
        }

        /// <summary>
        /// The send point is always added, but its name and target are filled only when both the
        /// sender port and its interface are found.
        /// </summary>
        static void AddDataSendPoint(EA.Element eaDataSendPoint, RunnableEntity runnableEntity, EA.Repository eaRepository)
        {
            var linkedEaElement = eaDataSendPoint.GetUsedEaElementInfo("Alea::Sender Port", eaRepository);
            // The sender port's interface is found through GetRealizedEaElementInfo, whereas the
            // receive point uses GetUsedEaElementInfo.
            var linkedEaElementSRPortIntf = linkedEaElement?.EaElement.GetRealizedEaElementInfo("Alea::S/R Port Itf.", eaRepository);

            if (runnableEntity.DataSendPoints == null)
            {
                runnableEntity.DataSendPoints = new List<VariableAccess>();
            }

            VariableAccess variableAccess = new VariableAccess();
            runnableEntity.DataSendPoints.Add(variableAccess);

            ExportCommon.AddBaseProperties(variableAccess, eaDataSendPoint);

            variableAccess.AccessedVariable.AutosarVariableIref.PortPrototypeRef.Dest = "P-PORT-PROTOTYPE";
            variableAccess.AccessedVariable.AutosarVariableIref.PortPrototypeRef.Text = linkedEaElement?.FullPath;

            // On an early return the port reference may hold a null text, and ShortName and the
            // target data reference stay as base properties left them.
            if (linkedEaElement == null || linkedEaElementSRPortIntf == null)
            {
                return;
            }

            // A connector name selects the data element. For port SPort and connector Speed, the
            // result is ShortName "SEND_SPort_Speed" and target "{interface path}/Speed".
            if(!string.IsNullOrEmpty(linkedEaElement.ConnectorName))
            {
                variableAccess.ShortName = string.Format("SEND_{0}_{1}", linkedEaElement.EaElement.Name, linkedEaElement.ConnectorName);
                variableAccess.AccessedVariable.AutosarVariableIref.TargetDataPrototypeRef.Text = linkedEaElementSRPortIntf.FullPath + "/" + linkedEaElement.ConnectorName;
            }
            else
            {
                // Without a connector name the interface's first attribute name is used instead,
                // which requires at least one attribute.
                var names = linkedEaElementSRPortIntf.EaElement.GetAttributeNames();
                variableAccess.ShortName = string.Format("SEND_{0}_{1}", linkedEaElement.EaElement.Name, names[0]);
                variableAccess.AccessedVariable.AutosarVariableIref.TargetDataPrototypeRef.Text = linkedEaElementSRPortIntf.FullPath + "/" + names[0];
            }
        }

        /// <summary>
        /// Like AddDataSendPoint with the prefix "REC_", but the port is resolved even when no
        /// interface is found, and PortPrototypeRef.Dest is not set here.
        /// </summary>
        static void AddDataReceivePoint(EA.Element eaDataReceivePoint, RunnableEntity runnableEntity, EA.Repository eaRepository)
        {
            var linkedEaElement = eaDataReceivePoint.GetUsedEaElementInfo("Alea::Receiver Port", eaRepository);
            var linkedEaElementSRPortIntf = linkedEaElement?.EaElement.GetUsedEaElementInfo("Alea::S/R Port Itf.", eaRepository);

            if (runnableEntity.DataReceivePointByArguments == null)
            {
                runnableEntity.DataReceivePointByArguments = new List<VariableAccess>();
            }

            VariableAccess variableAccess = new VariableAccess();
            runnableEntity.DataReceivePointByArguments.Add(variableAccess);

            ExportCommon.AddBaseProperties(variableAccess, eaDataReceivePoint);

            variableAccess.AccessedVariable.AutosarVariableIref.PortPrototypeRef.Text = linkedEaElement?.FullPath;
            if (linkedEaElement == null)
            {
                return;
            }

            // With a connector name the ShortName is always set, but the target data reference
            // only when the interface was found.
            if(!string.IsNullOrEmpty(linkedEaElement.ConnectorName))
            {
                variableAccess.ShortName = string.Format("REC_{0}_{1}", linkedEaElement.EaElement.Name, linkedEaElement.ConnectorName);

                if (linkedEaElementSRPortIntf != null)
                {
                    variableAccess.AccessedVariable.AutosarVariableIref.TargetDataPrototypeRef.Text = linkedEaElementSRPortIntf.FullPath + "/" + linkedEaElement.ConnectorName;
                }
            }
            else if (linkedEaElementSRPortIntf != null)
            {
                // Without a connector name, name and target both come from the interface's first
                // attribute; when the interface is also missing, only the port reference is
                // filled.
                var names = linkedEaElementSRPortIntf.EaElement.GetAttributeNames();
                variableAccess.ShortName = string.Format("REC_{0}_{1}", linkedEaElement.EaElement.Name, names[0]);
                variableAccess.AccessedVariable.AutosarVariableIref.TargetDataPrototypeRef.Text = linkedEaElementSRPortIntf.FullPath + "/" + names[0];
            }
        }

        /// <summary>
        /// Every exported port gets this same fixed admin data group, replacing any AdminData set
        /// on it before.
        /// </summary>
        static void AddAdminData(PortPrototypeBase portPrototypeBase)
        {
            portPrototypeBase.AdminData = new AdminData();
            Sdg sdg = new Sdg
            {
                Gid = "DV:DEV"
            };
            portPrototypeBase.AdminData.Sdgs.Add(sdg);
            Sd sd = new Sd();
            sd.Gid = "DV:ImportModePreset";
            sd.Text = "Keep";
            sdg.Sds.Add(sd);
        }

        /// <summary>
        /// Exact stereotype comparison: only Sender and Server ports count as provided ports, and
        /// every other stereotype returns false.
        /// </summary>
        static bool IsPPort(EA.Element eaPort)
        {
            if (eaPort.FQStereotype == "Alea::Sender Port" || eaPort.FQStereotype == "Alea::Server Port")
            {
                return true;
            }
            return false;
        }
    }
}
