/*
 * Rebuilds an EA element from an ARXML trigger interface. It copies "Is Service" unchanged,
 * removes every attribute, and adds one stereotyped attribute per trigger with its UUID. When a
 * trigger has a software implementation policy, the policy is mapped and stored as "Implementation
 * Strategy". The attribute collection is refreshed only when at least one trigger was added.
 */
namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    using Alea.Common.EaTools;
    using Alea.Common.Other;

    using ArXml;

    using EA;
    using Element = EA.Element;

    internal class UpdateTriggerInterface : UpdateBase
    {
        internal override void Update(Element eaElement, ArXml.Element arxmlElement, Repository eaRepository)
        {
            var triggerInterface = arxmlElement as TriggerInterface;

            EaElementTools.SetTaggedValue(eaElement, "Is Service", triggerInterface.IsService, ReportMode.DontReport);

            EaAttributeTools.RemoveAllAttributes(eaElement.Attributes);

            if (triggerInterface.Triggers.Count > 0)
            {
                foreach (Trigger trigger in triggerInterface.Triggers)
                {
                    Attribute eaAttribute = eaElement.Attributes.AddNew(trigger.ShortName, string.Empty);
                    eaAttribute.Update();
                    eaAttribute.Stereotype = "Alea::Trigger";
                    EaAttributeTools.SetUuid(eaAttribute, trigger.UUID);

                    if (!string.IsNullOrEmpty(trigger.SwImplPolicy))
                    {
                        // A policy missing from the map makes this lookup throw
                        // KeyNotFoundException.
                        var swImplPolicy = Constants.MapArxmlSoftwareImplementationPolicyToEa[trigger.SwImplPolicy];
                        EaAttributeTools.SetTaggedValue(eaAttribute, "Implementation Strategy", swImplPolicy, false);
                    }

                    eaAttribute.Update();
                }
                eaElement.Attributes.Refresh();
            }
        }
    }
}
