/*
 * Rebuilds an EA element from an ARXML compu method. It deletes the existing attributes, hands the
 * unit reference on for connection, and turns each COMPU-SCALE of the internal-to-physical
 * conversion into one attribute. Each attribute's default value and tagged values carry the
 * scale's limits, coefficients, interval types, labels and description. The category is mapped
 * once from its ARXML text to an EA name, and that mapped name selects which values each attribute
 * gets. The element-level default value is written last.
 */
namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    using Alea.Common.Other;
    using Alea.UseCases.Import.ImportArxml.ConnectorUpdaters;

    using ArXml;

    using EA;

    using Attribute = EA.Attribute;
    using Element = ArXml.Element;

    internal class UpdateCompuMethod : UpdateBase
    {
        /// <summary>
        /// The old attributes are removed before any are added, so new attributes are indexed from
        /// zero. The as-cast yields null for any other element type, so this must only be reached
        /// through type-based dispatch.
        /// </summary>
        internal override void Update(EA.Element eaElement, ArXml.Element arxmlElement, EA.Repository eaRepository)
        {
            var compuMethod = arxmlElement as ArXml.CompuMethod;

            // Actions to update the compu method

            // 1. Remove all existing attributes
            RemoveAllAttributes(eaElement);

            // 2. Add UnitRef
            UpdateUnit(eaElement, compuMethod);

            // 3. Add new attributes
            AddAttributes(eaElement, compuMethod);

            // 4. Set the default value
            SetDefaultValue(eaElement, compuMethod);
        }

        /// <summary>
        /// Deletes from the last index down to zero, so each index still names an entry while the
        /// earlier ones remain; the refresh is deferred to one call at the end.
        /// </summary>
        private static void RemoveAllAttributes(EA.Element eaElement)
        {
            var numberOfAttributes = eaElement.Attributes.Count;
            for (var attributeIndex = numberOfAttributes - 1; attributeIndex >= 0; attributeIndex--)
            {
                eaElement.Attributes.DeleteAt((short)attributeIndex, false);
            }

            eaElement.Attributes.Refresh();
        }

        private static void UpdateUnit(EA.Element eaElement, ArXml.CompuMethod compuMethod)
        {
            // A missing or empty unit reference leaves the element without a unit link.
            if (compuMethod.UnitRef == null || string.IsNullOrEmpty(compuMethod.UnitRef.Text))
            {
                return;
            }

            ElementConnectorUpdater.AddEaElementAndPathToBeConnectedLaterOn(eaElement, compuMethod.UnitRef.Text);
        }

        /// <summary>
        /// Does nothing when there is no internal-to-physical conversion. Otherwise the category
        /// must be a key of MapCategoryFromArxmlToEa, or the indexer throws before any attribute is
        /// added.
        /// </summary>
        private static void AddAttributes(EA.Element eaElement, ArXml.CompuMethod compuMethod)
        {
            if (compuMethod.CompuInternalToPhys == null)
            {
                return;
            }

            var category = Constants.MapCategoryFromArxmlToEa[compuMethod.Category];

            foreach (var compuScale in compuMethod.CompuInternalToPhys.CompuScales)
            {
                // Because the collection is refreshed after each scale, Count here is the number
                // of attributes added so far: 0 for the first scale, 1 for the second, and so on.
                var index = eaElement.Attributes.Count;
                var name = GetAttributeName(compuScale, index, compuMethod.Category);

                var eaAttribute = AddNewAttribute(eaElement, name, index, category);
                SetAttributeInitValue(eaElement, eaAttribute, compuScale, category);
                AddScalingFactorAndValue(eaAttribute, compuScale, category);
                AddIntervalTypes(eaAttribute, compuScale);
                AddAdditionalNameTags(eaAttribute, compuScale, category);
                AddNote(eaAttribute, compuScale);

                // Refreshing makes the next iteration's Count include the attribute just added.
                eaElement.Attributes.Refresh();
            }
        }

        /// <summary>
        /// Prefers Symbol, then the COMPU-CONST text, then ShortLabel. If all are empty, the raw
        /// ARXML category decides: LINEAR gives an empty name and any other category a numbered
        /// placeholder. For example, index 2 gives "_anonymous002" and index 1234 gives
        /// "_anonymous1234".
        /// </summary>
        private static string GetAttributeName(
            ArXml.CompuScale compuScale, int index, string category)
        {
            var name = compuScale.Symbol;
            if (string.IsNullOrEmpty(name) && compuScale.CompuConst != null)
            {
                name = compuScale.CompuConst.Vt;
            }

            if (string.IsNullOrEmpty(name))
            {
                name = compuScale.ShortLabel;
            }

            if (string.IsNullOrEmpty(name))
            {
                if (category == "LINEAR")
                {
                    name = "";
                }
                else
                {
                    name = string.Format("_anonymous{0}", index.ToString("D3"));
                }
            }

            return name;
        }

        /// <summary>
        /// An empty name is stored as "_anonymous" with no number. The attribute is saved once
        /// before Pos is set, then saved again, so Pos is the collection count read at that point
        /// minus one.
        /// </summary>
        private static EA.Attribute AddNewAttribute(
            EA.Element eaElement,
            string name,
            int index,
            string category)
        {
            EA.Attribute attribute;
            if (string.IsNullOrEmpty(name))
            {
                attribute = eaElement.Attributes.AddNew("_anonymous", string.Empty);
            }
            else
            {
                attribute = eaElement.Attributes.AddNew(name, string.Empty);
            }

            attribute.Update();
            attribute.Pos = eaElement.Attributes.Count - 1;

            attribute.Update();

            return attribute;
        }

        /// <summary>
        /// For the range categories the default shows the range: limits 0 and 100 give "0 to 100",
        /// equal limits 5 and 5 give "5", and a missing limit gives an empty default. For
        /// BitfieldTextTable the default is the mask, and the lower limit goes into the Decimal
        /// Value tag. Any other category leaves the default as it was.
        /// </summary>
        private static void SetAttributeInitValue(
            EA.Element eaElement, EA.Attribute eaAttribute, ArXml.CompuScale compuScale, string category)
        {
            switch (category)
            {
                case "Identical":
                case "Linear":
                case "Scale-Linear":
                case "TextTable":
                case "Scale-LinearAndTextTable":
                    if (compuScale.LowerLimit == null || compuScale.UpperLimit == null)
                    {
                        eaAttribute.Default = "";
                    }
                    else if (compuScale.LowerLimit.Text != compuScale.UpperLimit.Text)
                    {
                        eaAttribute.Default = string.Format("{0} to {1}", compuScale.LowerLimit.Text, compuScale.UpperLimit.Text);
                    }
                    else
                    {
                        eaAttribute.Default = compuScale.LowerLimit.Text;
                    }

                    break;

                case "BitfieldTextTable":
                    eaAttribute.Default = compuScale.Mask;

                    // Only one value is kept per bit field entry, so differing limits are
                    // reported, but the lower limit is still used below.
                    if (compuScale.LowerLimit != null && compuScale.UpperLimit != null && compuScale.LowerLimit.Text != compuScale.UpperLimit.Text)
                    {
                        Alea.Common.EaTools.EaConsole.Output(
                            string.Format(
                                "Warning: CompuMethod {0}, which is of type BitfieldTextTable has a COMPU-SCALE with a LOWER-LIMIT different than the UPPER-LIMIT. This is not supported by Alea. ",
                                eaElement.Name),
                            eaAttribute);
                    }

                    Alea.Common.EaTools.EaAttributeTools.CreateNewTaggedValue(
                        eaAttribute, "Decimal Value", compuScale.LowerLimit?.Text ?? string.Empty);

                    break;
            }

            eaAttribute.Update();
        }

        /// <summary>
        /// Coefficient 0 becomes the offset and coefficient 1 the factor; coefficients 10 and 0.5
        /// give offset 10 and factor 0.5. Both tags are always written, empty when the coefficient
        /// is absent.
        /// </summary>
        private static void AddScalingFactorAndValue(
            EA.Attribute eaAttribute, ArXml.CompuScale compuScale, string category)
        {
            var scalingOffset = string.Empty;
            var scalingFactor = string.Empty;

            if (compuScale.CompuRationalCoeffs != null && compuScale.CompuRationalCoeffs.Values.Count > 0)
            {
                scalingOffset = compuScale.CompuRationalCoeffs.Values[0];
            }

            if (compuScale.CompuRationalCoeffs != null && compuScale.CompuRationalCoeffs.Values.Count > 1)
            {
                scalingFactor = compuScale.CompuRationalCoeffs.Values[1];
            }

            Alea.Common.EaTools.EaAttributeTools.CreateNewTaggedValue(eaAttribute, "Scaling Offset", scalingOffset);
            Alea.Common.EaTools.EaAttributeTools.CreateNewTaggedValue(eaAttribute, "Scaling Factor", scalingFactor);
        }

        /// <summary>
        /// A missing limit or interval type becomes "None". A known interval type is mapped to its
        /// EA name, and an unknown one is stored as given instead of throwing.
        /// </summary>
        private static void AddIntervalTypes(EA.Attribute eaAttribute, ArXml.CompuScale compuScale)
        {
            if (compuScale.LowerLimit == null || string.IsNullOrEmpty(compuScale.LowerLimit.IntervalType))
            {
                Alea.Common.EaTools.EaAttributeTools.CreateNewTaggedValue(eaAttribute, "Lower Limit Interval Type", "None");
            }
            else
            {
                Alea.Common.EaTools.EaAttributeTools.CreateNewTaggedValue(eaAttribute, "Lower Limit Interval Type",
                    Constants.MapArxmlDataConstrLimitIntervalTypeToEa.TryGetValue(compuScale.LowerLimit.IntervalType, out var lowerIntervalType) ? lowerIntervalType : compuScale.LowerLimit.IntervalType);
            }

            if (compuScale.UpperLimit == null || string.IsNullOrEmpty(compuScale.UpperLimit.IntervalType))
            {
                Alea.Common.EaTools.EaAttributeTools.CreateNewTaggedValue(eaAttribute, "Upper Limit Interval Type", "None");
            }
            else
            {
                Alea.Common.EaTools.EaAttributeTools.CreateNewTaggedValue(eaAttribute, "Upper Limit Interval Type",
                    Constants.MapArxmlDataConstrLimitIntervalTypeToEa.TryGetValue(compuScale.UpperLimit.IntervalType, out var upperIntervalType) ? upperIntervalType : compuScale.UpperLimit.IntervalType);
            }
        }

        /// <summary>
        /// Only the text-table categories get Symbol, Compu Const and Label tags; the identical and
        /// linear categories, and any category not listed, get none.
        /// </summary>
        private static void AddAdditionalNameTags(EA.Attribute eaAttribute, ArXml.CompuScale compuScale, string category)
        {
            switch (category)
            {
                case "Identical":
                case "Linear":
                case "Scale-Linear":
                    break;
                case "Scale-LinearAndTextTable":
                case "TextTable":
                case "BitfieldTextTable":
                    Alea.Common.EaTools.EaAttributeTools.CreateNewTaggedValue(eaAttribute, "Symbol", compuScale.Symbol);
                    Alea.Common.EaTools.EaAttributeTools.CreateNewTaggedValue(
                        eaAttribute, "Compu Const", compuScale.CompuConst != null ? compuScale.CompuConst.Vt : string.Empty);
                    Alea.Common.EaTools.EaAttributeTools.CreateNewTaggedValue(eaAttribute, "Label", compuScale.ShortLabel);
                    break;
            }
        }

        /// <summary>
        /// Without a description the attribute's notes are not set.
        /// </summary>
        private static void AddNote(EA.Attribute eaAttribute, ArXml.CompuScale compuScale)
        {
            if (compuScale.Desc != null)
            {
                eaAttribute.Notes = compuScale.Desc.L2.Text;
                eaAttribute.Update();
            }
        }

        /// <summary>
        /// Stored on the element rather than on an attribute; without a default value the existing
        /// tag is not changed.
        /// </summary>
        private static void SetDefaultValue(EA.Element eaElement, ArXml.CompuMethod compuMethod)
        {
            if (compuMethod.CompuInternalToPhys != null
            && compuMethod.CompuInternalToPhys.CompuDefaultValue != null)
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Compu Default Value", compuMethod.CompuInternalToPhys.CompuDefaultValue.V, Alea.Common.EaTools.ReportMode.DontReport);
            }
        }
    }
}
