/*
 * Routes each imported ARXML element to the code that copies its content onto the matching EA
 * element. UpdateEaElement first writes the common base and element properties. It then asks
 * GetUpdaterByArxmlElementType for a type-specific updater from the static Updaters table and runs
 * it; compositions go to CompositionUpdater instead. The updater instances live for the whole
 * process and each keeps an UpdateCounter, so ResetCounters must run before an import whose counts
 * are to be read on their own.
 */
namespace Alea.UseCases.Import.ImportArxml
{
    using Alea.Common.Other;
    using Alea.UseCases.Import.ImportArxml.ConnectorUpdaters;
    using Alea.UseCases.Import.ImportArxml.ElementUpdaters;

    using ArXml;

    using EA;

    using Attribute = EA.Attribute;
    using Element = ArXml.Element;

    /// <summary>
    /// Every member is static; being abstract, the class is not instantiated directly and only
    /// holds the dispatch state.
    /// </summary>
    public abstract class ContentUpdater
    {
        /// <summary>
        /// Readable by anyone but only settable here; ResetCounters sets it back to zero.
        /// </summary>
        public static int CompositionCount { get; private set; } = 0;

        /// <summary>
        /// Zeroes each registered updater's counter and CompositionCount; the updater objects
        /// themselves are kept and reused.
        /// </summary>
        internal static void ResetCounters()
        {
            foreach (var keyValuePair in Updaters)
            {
                keyValuePair.Value.UpdateCounter = 0;
            }

            CompositionCount = 0;
        }

        /// <summary>
        /// The common properties are written before the type-specific updater runs, so an updater
        /// can overwrite what UpdateBaseProperties and UpdateElementProperties set. An element that
        /// has no updater and is not a composition receives only those common properties.
        /// </summary>
        internal static void UpdateEaElement(EA.Element eaElement, Element arxmlElement, string fileName, EA.Repository eaRepository)
        {
            // Update the element properties if available.
            UpdateCommon.UpdateBaseProperties(eaElement, arxmlElement, fileName);
            UpdateCommon.UpdateElementProperties(eaElement, arxmlElement);

            var updater = GetUpdaterByArxmlElementType(arxmlElement);
            if (updater != null)
            {
                updater.Update(eaElement, arxmlElement, eaRepository);
                // Counted only after Update returns, so an updater that throws leaves its count
                // unchanged.
                updater.UpdateCounter++;
            }
            else if (arxmlElement is ArXml.CompositionSwComponentType)
            {
                // Compositions have no entry in Updaters; they go to CompositionUpdater, and no
                // UpdateCounter is touched for them.
                CompositionUpdater.SetComposition(arxmlElement as ArXml.CompositionSwComponentType);
            }
        }

        /// <summary>
        /// Tests the runtime type in a fixed order, takes the first match and returns null when
        /// nothing matches. Every key used here must exist in Updaters, or the dictionary indexer
        /// throws KeyNotFoundException.
        /// </summary>
        private static UpdateBase GetUpdaterByArxmlElementType(Element arxmlElement)
        {
            UpdateBase updater = null;

            if (arxmlElement is ArXml.ApplicationArrayDataType)
            {
                updater = Updaters[Constants.UpdateApplicationArrayDataType];
            }
            else if (arxmlElement is ArXml.ApplicationRecordDataType)
            {
                // Record data types are looked up under the structure data type key.
                updater = Updaters[Constants.UpdateApplicationStructureDataType];
            }
            else if (arxmlElement is ArXml.ApplicationPrimitiveDataType)
            {
                // Primitive types use the value data type key, which Updaters maps to an
                // UpdateApplicationPrimitiveDataType instance.
                updater = Updaters[Constants.UpdateApplicationValueDataType];
            }
            else if (arxmlElement is ArXml.ClientServerInterface)
            {
                updater = Updaters[Constants.UpdateClientServerInterface];
            }
            else if (arxmlElement is ArXml.CompuMethod)
            {
                updater = Updaters[Constants.UpdateCompuMethod];
            }
            else if (arxmlElement is ArXml.DataConstr)
            {
                updater = Updaters[Constants.UpdateDataConstr];
            }
            else if (arxmlElement is ArXml.ImplementationDataType)
            {
                updater = Updaters[Constants.UpdateImplementationDataType];
            }
            else if (arxmlElement is ArXml.ModeDeclarationGroup)
            {
                updater = Updaters[Constants.UpdateModeDeclarationGroup];
            }
            else if (arxmlElement is ArXml.ModeSwitchInterface)
            {
                updater = Updaters[Constants.UpdateModeSwitchInterface];
            }
            else if (arxmlElement is ArXml.SenderReceiverInterface)
            {
                updater = Updaters[Constants.UpdateSenderReceiverInterface];
            }
            else if (arxmlElement is ArXml.SwBaseType)
            {
                updater = Updaters[Constants.UpdateBaseType];
            }
            else if (arxmlElement is ArXml.ApplicationSwComponentType
                  || arxmlElement is ArXml.ParameterSwComponentType
                  || arxmlElement is ArXml.ComplexDeviceDriverSwComponentType
                  || arxmlElement is ArXml.EcuAbstractionSwComponentType
                  || arxmlElement is ArXml.NvBlockSwComponentType
                  || arxmlElement is ArXml.SensorActuatorSwComponentType
                  || arxmlElement is ArXml.ServiceProxySwComponentType
                  || arxmlElement is ArXml.ServiceSwComponentType)
            {
                // All eight component kinds listed here share one UpdateSwComponentType instance
                // and therefore one UpdateCounter.
                updater = Updaters[Constants.UpdateComponentType];
            }
            else if (arxmlElement is ArXml.TriggerInterface)
            {
                updater = Updaters[Constants.UpdateTriggerInterface];
            }
            else if (arxmlElement is ArXml.Unit)
            {
                updater = Updaters[Constants.UpdateUnit];
            }
            else if (arxmlElement is ArXml.DataTypeMappingSet)
            {
                updater = Updaters[Constants.UpdateDataMappingSet];
            }

            return updater;
        }

        /// <summary>
        /// Holds one instance per key, created once when the type is initialised and reused for
        /// every element of that kind. The setter is private, but callers can still change the
        /// dictionary's contents. Its fifteen entries cover every key GetUpdaterByArxmlElementType
        /// looks up.
        /// </summary>
        public static global::System.Collections.Generic.Dictionary<string, ElementUpdaters.UpdateBase> Updaters
        {
            get;
            private set;
        } = new global::System.Collections.Generic.Dictionary<string, ElementUpdaters.UpdateBase>()
        {
            { Constants.UpdateApplicationArrayDataType, new UpdateApplicationArrayDataType() },
            { Constants.UpdateApplicationStructureDataType, new UpdateApplicationStructureDataType() },
            { Constants.UpdateApplicationValueDataType, new UpdateApplicationPrimitiveDataType() },
            { Constants.UpdateBaseType, new UpdateSwBaseType() },
            { Constants.UpdateClientServerInterface, new UpdateClientServerInterface() },
            { Constants.UpdateComponentType, new UpdateSwComponentType() },
            { Constants.UpdateCompuMethod, new UpdateCompuMethod() },
            { Constants.UpdateDataConstr, new UpdateDataConstr() },
            { Constants.UpdateImplementationDataType, new UpdateImplementationDataType() },
            { Constants.UpdateModeDeclarationGroup, new UpdateModeDeclarationGroup() },
            { Constants.UpdateModeSwitchInterface, new UpdateModeSwitchInterface() },
            { Constants.UpdateSenderReceiverInterface, new UpdateSenderReceiverInterface() },
            { Constants.UpdateTriggerInterface, new UpdateTriggerInterface() },
            { Constants.UpdateUnit, new UpdateUnit() },
            { Constants.UpdateDataMappingSet, new UpdateDataTypeMappingSet() },
        };
    }
}
