/*
 * Rebuilds an EA element from an ARXML mode switch interface. It writes the "Is Service" tag and
 * replaces all attributes with at most one attribute for the interface's mode group, carrying the
 * group's UUID and optional description.
 */
using Alea.Common.EaTools;
using Alea.UseCases.Import.ImportArxml.ConnectorUpdaters;
using EA;
using ArXml;

namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    public class UpdateModeSwitchInterface : UpdateBase
    {
        #region Protected methods

        internal override void Update(EA.Element eaElement, ArXml.Element arxmlElement, Repository eaRepository)
        {
            var modeSwitchInterface = arxmlElement as ArXml.ModeSwitchInterface;

            EaElementTools.SetTaggedValue(eaElement, "Is Service", modeSwitchInterface.IsService, ReportMode.DontReport);

            UpdateModeGroup(eaElement, modeSwitchInterface);
        }

        #endregion

        #region private methods

        private static void UpdateModeGroup(EA.Element eaElement, ModeSwitchInterface modeSwitchInterface)
        {
            // Remove all attributes (if any)
            EaAttributeTools.RemoveAllAttributes(eaElement.Attributes);

            // Without a mode group the element is left with no attributes.
            if (modeSwitchInterface.ModeGroup != null)
            {
                EA.Attribute eaAttribute = eaElement.Attributes.AddNew(modeSwitchInterface.ModeGroup.ShortName, string.Empty);
                eaAttribute.Update();
                eaElement.Attributes.Refresh();

                EaAttributeTools.SetUuid(eaAttribute, modeSwitchInterface.ModeGroup.UUID);
                if (modeSwitchInterface.ModeGroup.Desc != null)
                {
                    // Only the L2 text of the description is copied.
                    eaAttribute.Notes = modeSwitchInterface.ModeGroup.Desc.L2.Text;

                }
                // The attribute's type is not set here. Instead, the attribute and the mode
                // group's type reference path are passed to AttributeConnectorUpdater.
                AttributeConnectorUpdater.AddEaAttributeAndPathToBeConnectedLaterOn(eaAttribute, modeSwitchInterface.ModeGroup.TypeTref.Text);

                eaAttribute.Update();
            }

        }

        #endregion
    }
}
