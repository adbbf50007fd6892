/*
 * Rebuilds an EA element from an ARXML sender-receiver interface. It writes the "Is Service" tag,
 * removes every attribute and adds one attribute per data element. Each new attribute gets the S/R
 * data element stereotype, its list position, UUID and description, and a deferred type link when
 * a type path exists. It also gets "Calibration Access" and "Use Queued Communication" tags, taken
 * from the first SwDataDefProps variant.
 */
using System;
using System.Collections.Generic;
using Alea.Common.EaTools;
using Alea.Common.Other;
using EA;
using ArXml;
using Attribute = EA.Attribute;

namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    internal class UpdateSenderReceiverInterface : UpdateBase
    {
        #region Overrides of UpdateBase

        internal override void Update(EA.Element eaElement, ArXml.Element arxmlElement, Repository eaRepository)
        {
            var senderReceiverInterface = arxmlElement as SenderReceiverInterface;

            EaElementTools.SetTaggedValue(eaElement, "Is Service", senderReceiverInterface.IsService, ReportMode.DontReport);

            UpdateAttributes(eaElement.Attributes, senderReceiverInterface.DataElements);
        }

        #endregion

        #region Private methods

        private static void UpdateAttributes(Collection attributes, List<VariableDataPrototype> dataElements)
        {
            // Remove all attributes (if any)
            EaAttributeTools.RemoveAllAttributes(attributes);

            // A null list leaves the interface with no attributes, the same as an empty list.
            if (dataElements != null)
            {
                for (var index = 0; index < dataElements.Count; index++)
                {
                    var variableDataPrototype = dataElements[index];
                    AddAttribute(attributes, variableDataPrototype, index);
                }

                // Makes sure the last operation is refreshed
                attributes.Refresh();
            }
        }

        private static void AddAttribute(Collection attributes, VariableDataPrototype variableDataPrototype, int index)
        {
            Attribute eaAttribute = attributes.AddNew(variableDataPrototype.ShortName, string.Empty);
            eaAttribute.Stereotype = "Alea::S/R Data Elem.";
            eaAttribute.Update();
            // The attribute is saved and its tagged value collection reloaded before any tags are
            // set, so the SetTaggedValue calls below work on the stored attribute.
            eaAttribute.TaggedValues.Refresh();

            // Pos is the data element's index in the ARXML list, so the EA order matches the file
            // order.
            eaAttribute.Pos = index;
            EaAttributeTools.SetUuid(eaAttribute, variableDataPrototype.UUID);
            UpdateCommon.UpdateDesc(eaAttribute, variableDataPrototype);

            // A null reference and an empty path are treated alike: a warning is printed and any
            // earlier type is cleared.
            if (variableDataPrototype.TypeTref == null || string.IsNullOrEmpty(variableDataPrototype.TypeTref.Text))
            {
                EaConsole.Output($"Warning: TypeTRef of the variable data prototype {variableDataPrototype.ShortName} is missing and therefor has no type. ");
                eaAttribute.Type = string.Empty;
            }
            else
            {
                // Non-empty type paths are not resolved here; they are passed with the attribute
                // to AttributeConnectorUpdater.
                ConnectorUpdaters.AttributeConnectorUpdater.AddEaAttributeAndPathToBeConnectedLaterOn(eaAttribute, variableDataPrototype.TypeTref.Text);
            }

            // Calibration Access
            if (variableDataPrototype.SwDataDefProps != null
                && variableDataPrototype.SwDataDefProps.SwDataDefPropsVariants.Count > 0
                && variableDataPrototype.SwDataDefProps.SwDataDefPropsVariants[0].SwCalibrationAccess != null)
            {
                // Only the first variant is read. Its ARXML access value is translated through
                // Constants.MapCalibrationAccessFromArxmlToEa before being stored.
                var swCalibrationAccess = Constants.MapCalibrationAccessFromArxmlToEa[variableDataPrototype.SwDataDefProps.SwDataDefPropsVariants[0].SwCalibrationAccess];

                EaAttributeTools.SetTaggedValue(eaAttribute, "Calibration Access", swCalibrationAccess, true);
            }
            else
            {
                // Without props, variants or an access value, the tag is written empty.
                EaAttributeTools.SetTaggedValue(eaAttribute, "Calibration Access", string.Empty, false);
            }

            // Implementation policy: Alea supports communication accessed with rte queued (and not 1-n). 
            if (variableDataPrototype.SwDataDefProps != null
                && variableDataPrototype.SwDataDefProps.SwDataDefPropsVariants.Count > 0
                && !string.IsNullOrEmpty( variableDataPrototype.SwDataDefProps.SwDataDefPropsVariants[0].SwImplPolicy )
                && variableDataPrototype.SwDataDefProps.SwDataDefPropsVariants[0].SwImplPolicy == "QUEUED")
            {
                // Only the exact text "QUEUED" sets the tag to "true"; any other policy, or none,
                // writes it empty.
                EaAttributeTools.SetTaggedValue(eaAttribute, "Use Queued Communication", "true", true);
            }
            else
            {
                EaAttributeTools.SetTaggedValue(eaAttribute, "Use Queued Communication", string.Empty, false);
            }

            // Final save of the position, type and tags set after the first Update.
            eaAttribute.Update();
        }

        #endregion
    }
}
