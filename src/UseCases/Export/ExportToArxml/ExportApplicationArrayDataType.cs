/*
 * Builds an AUTOSAR ApplicationArrayDataType from an EA array data type. The category is fixed to
 * ARRAY, and calibration access and the dynamic size profile come from tagged values. The array's
 * single element description is filled from the child elements stereotyped as Application Array
 * Element. Its type reference and category come from the first Usage link of that child.
 */
using System;
using Alea.Common.EaTools;
using Alea.Common.Other;
using EA;

using static Alea.Common.EaTools.EaElementTools;

namespace Alea.UseCases.Export.ExportToArxml
{
    internal static class ExportApplicationArrayDataType
    {
        internal static ArXml.Element Create(Element eaElement, Repository eaRepository)
        {
            ArXml.ApplicationArrayDataType element = new ArXml.ApplicationArrayDataType();

            AddSwDataDefProps(eaElement, element);

            element.Category = "ARRAY";

            string dynamicArraySizeProfile = EaElementTools.GetTaggedValueValue(eaElement, "Dynamic Array Size Profile");
            // The tag value is translated through a Constants map; an empty tag leaves the profile
            // unset.
            if (!string.IsNullOrEmpty(dynamicArraySizeProfile)) element.DynamicArraySizeProfile = Constants.MapDynamicArraySizeProfileFromEaToArxml[dynamicArraySizeProfile];

            // Every matching child writes into the same element.Element, so with several matching
            // children the values of the last one remain.
            foreach (Element eaChild in eaElement.Elements)
            {
                if (eaChild.FQStereotype == "Alea::Application Array Element")
                {
                    ExportCommon.AddBaseProperties(element.Element, eaChild);

                    // These three tags are read from the array element itself, not from the child.
                    string handling = EaElementTools.GetTaggedValueValue(eaElement, "Dynamic Array Size Handling");
                    if (!string.IsNullOrEmpty(handling)) element.Element.ArraySizeHandling = Constants.MapArraySizeHandlingFromEaToArxml[handling];

                    string semantics = EaElementTools.GetTaggedValueValue(eaElement, "Size Semantic");
                    if (!string.IsNullOrEmpty(semantics)) element.Element.ArraySizeSemantics = Constants.MapArraySizeSemanticsFromEaToArxml[semantics];

                    string size = EaElementTools.GetTaggedValueValue(eaElement, "Size");
                    if (!string.IsNullOrEmpty(size)) element.Element.MaxNumberOfElements = size;

                    var infos = EaElementLink.GetLinkedEaElementInfos(eaChild, eaRepository, "Usage");

                    // Without a Usage link, the type reference and the element category stay
                    // unset.
                    if (infos.Count > 0)
                    {
                        element.Element.TypeTref.Text = infos[0].FullPath;

                        // For a primitive type, the Category tag maps Value to VALUE and Boolean
                        // to BOOLEAN, any other value throws, and the reference destination is
                        // left as it is. A structure type sets STRUCTURE and the destination
                        // APPLICATION-RECORD-DATA-TYPE. Any other linked stereotype throws
                        // NotImplementedException.
                        switch (infos[0].FQStereotype)
                        {
                            case "Alea::Application Primitive Data Type":
                                string category = EaElementTools.GetTaggedValueValue(infos[0].EaElement, "Category");
                                switch (category)
                                {
                                    case "Value":
                                        element.Element.Category = "VALUE";
                                        break;
                                    case "Boolean":
                                        element.Element.Category = "BOOLEAN";
                                        break;
                                    default:
                                        throw new NotImplementedException();
                                }
                                break;
                            case "Alea::Application Structure Data Type":
                                element.Element.Category = "STRUCTURE";
                                element.Element.TypeTref.Dest = "APPLICATION-RECORD-DATA-TYPE";
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// If Calibration Access is set by user then i will add a new element SW-DATA-DEF-PROPS in the ARXML
        /// </summary>
        private static void AddSwDataDefProps(Element eaElement, ArXml.ApplicationDataTypeBase element)
        {
            string calibrationAccessEaValue = EaElementTools.GetTaggedValueValue(eaElement, "Calibration Access");
            // A missing or empty tag leaves SwDataDefProps untouched.
            if (string.IsNullOrEmpty(calibrationAccessEaValue)) return;

            element.SwDataDefProps = new ArXml.SwDataDefProps();
            ArXml.SwDataDefPropsConditional swDataDefPropsVariant = new ArXml.SwDataDefPropsConditional();
            // A single conditional variant carries the mapped calibration access value.
            element.SwDataDefProps.SwDataDefPropsVariants.Add(swDataDefPropsVariant);

            swDataDefPropsVariant.SwCalibrationAccess = Constants.MapCalibrationAccessFromEaToArxml[calibrationAccessEaValue];
        }
    }
}
