namespace Alea.UseCases.Import.ImportArxml
{
    using Alea.UseCases.Import.ImportArxml.ConnectorUpdaters;
    using Alea.UseCases.Import.ImportArxml.ElementUpdaters;

    using ArXml;

    using EA;

    using Attribute = EA.Attribute;
    using Element = ArXml.Element;

    public abstract class ContentUpdater
    {
        public static int CompositionCount { get; private set; } = 0;

        internal static void ResetCounters()
        {
            foreach (var keyValuePair in Updaters)
            {
                keyValuePair.Value.UpdateCounter = 0;
            }

            CompositionCount = 0;
        }

        internal static void UpdateEaElement(EA.Element eaElement, Element arxmlElement, string fileName, EA.Repository eaRepository)
        {
            // Update the element properties if available.
            UpdateCommon.UpdateBaseProperties(eaElement, arxmlElement, fileName);
            UpdateCommon.UpdateElementProperties(eaElement, arxmlElement);

            var updater = GetUpdaterByArxmlElementType(arxmlElement);
            if (updater != null)
            {
                updater.Update(eaElement, arxmlElement, eaRepository);
                updater.UpdateCounter++;
            }
            else if (arxmlElement is ArXml.CompositionSwComponentType)
            {
                CompositionUpdater.SetComposition(arxmlElement as ArXml.CompositionSwComponentType);
            }
        }

        private static UpdateBase GetUpdaterByArxmlElementType(Element arxmlElement)
        {
            UpdateBase updater = null;

            if (arxmlElement is ArXml.ApplicationArrayDataType)
            {
                updater = Updaters["Application Array Data Type"];
            }
            else if (arxmlElement is ArXml.ApplicationRecordDataType)
            {
                updater = Updaters["Application Structure Data Type"];
            }
            else if (arxmlElement is ArXml.ApplicationPrimitiveDataType)
            {
                updater = Updaters["Application Primitive Data Type"];
            }
            else if (arxmlElement is ArXml.ClientServerInterface)
            {
                updater = Updaters["Client Server Interface"];
            }
            else if (arxmlElement is ArXml.CompuMethod)
            {
                updater = Updaters["Compu Method"];
            }
            else if (arxmlElement is ArXml.DataConstr)
            {
                updater = Updaters["Data Constr"];
            }
            else if (arxmlElement is ArXml.ImplementationDataType)
            {
                updater = Updaters["Implementation DataT ype"];
            }
            else if (arxmlElement is ArXml.ModeDeclarationGroup)
            {
                updater = Updaters["Mode Declaration Group"];
            }
            else if (arxmlElement is ArXml.ModeSwitchInterface)
            {
                updater = Updaters["Mode Switch Interface"];
            }
            else if (arxmlElement is ArXml.SenderReceiverInterface)
            {
                updater = Updaters["Sender Receiver Interface"];
            }
            else if (arxmlElement is ArXml.SwBaseType)
            {
                updater = Updaters["Base Type"];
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
                updater = Updaters["Component Type"];
            }
            else if (arxmlElement is ArXml.TriggerInterface)
            {
                updater = Updaters["Trigger Interface"];
            }
            else if (arxmlElement is ArXml.Unit)
            {
                updater = Updaters["Unit"];
            }
            else if (arxmlElement is ArXml.DataTypeMappingSet)
            {
                updater = Updaters["Data Mapping Set"];
            }

            if (updater != null)
            {
                return updater;
            }

            return null;
        }

        public static global::System.Collections.Generic.Dictionary<string, ElementUpdaters.UpdateBase> Updaters
        {
            get;
            private set;
        } = new global::System.Collections.Generic.Dictionary<string, ElementUpdaters.UpdateBase>()
        {
            { "Application Array Data Type"        , new UpdateApplicationArrayDataType()     },
            { "Application Structure Data Type"    , new UpdateApplicationStructureDataType() },
            { "Application Primitive Data Type"    , new UpdateApplicationPrimitiveDataType() },
            { "Base Type"                          , new UpdateSwBaseType()                   },
            { "Client Server Interface"            , new UpdateClientServerInterface()        },
            { "Component Type"                     , new UpdateSwComponentType()              },
            { "Compu Method"                       , new UpdateCompuMethod()                  },
            { "Data Constr"                        , new UpdateDataConstr()                   },
            { "Implementation DataT ype"           , new UpdateImplementationDataType()       },
            { "Mode Declaration Group"             , new UpdateModeDeclarationGroup()         },
            { "Mode Switch Interface"              , new UpdateModeSwitchInterface()          },
            { "Sender Receiver Interface"          , new UpdateSenderReceiverInterface()      },
            { "Trigger Interface"                  , new UpdateTriggerInterface()             },
            { "Unit"                               , new UpdateUnit()                         },
            { "Data Mapping Set"                   , new UpdateDataTypeMappingSet()           },
        };
    }
}
