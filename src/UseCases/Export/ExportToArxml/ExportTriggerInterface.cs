/*
 * Builds an ARXML trigger interface from an EA element: Is Service is copied when present, and
 * each attribute becomes one trigger with its name and UUID. A trigger's Implementation Strategy
 * tagged value is translated through a constant map into its software implementation policy; an
 * empty value leaves the policy unset.
 */
using System;
using System.Collections.Generic;
using Alea.Common;
using Alea.Common.EaTools;
using Alea.Common.Other;
using ArXml;
using EA;
using Element = EA.Element;

namespace Alea.UseCases.Export.ExportToArxml
{
    public abstract class ExportTriggerInterface
    {
        internal static ArXml.Element Create(Element eaElement, Repository eaRepository)
        {
            TriggerInterface triggerInterface = new TriggerInterface();
            
            AddIsService(triggerInterface, eaElement);
            AddTriggers(eaElement, triggerInterface);
            
            return triggerInterface;
        }
        
        private static void AddTriggers(Element eaElement, TriggerInterface triggerInterface)
        {
            // With no attributes Triggers is not assigned, so no empty trigger list is written.
            if (eaElement.Attributes.Count > 0)
            {
                List<Trigger> triggers = new List<Trigger>();
                triggerInterface.Triggers = triggers;

                foreach (EA.Attribute eaAttr in eaElement.Attributes)
                {
                    var trigger = new Trigger();
                    triggers.Add(trigger);
                    trigger.ShortName = eaAttr.Name;
                    trigger.UUID = eaAttr.GetUuid();
                    string implStrategyEa = eaAttr.GetTaggedValueValue("Implementation Strategy");
                    if (!string.IsNullOrEmpty(implStrategyEa))
                        trigger.SwImplPolicy = Constants.MapEaSoftwareImplementationPolicyToArxml[implStrategyEa];
                }
            }
        }
        
        private static void AddIsService(TriggerInterface triggerInterface, Element eaElement)
        {
            string isService = eaElement.GetTaggedValueValue("Is Service");
            if (!string.IsNullOrEmpty(isService))
                triggerInterface.IsService = isService;
        }
    }
}
