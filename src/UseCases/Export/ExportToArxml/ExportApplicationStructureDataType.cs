/*
 * Builds an AUTOSAR ApplicationRecordDataType with category STRUCTURE from an EA structure data
 * type. Each child stereotyped as Application Structure Element becomes one
 * ApplicationRecordElement, in child order, with base properties from the child. The record
 * element's type reference, destination and category come from the type of the child's first Usage
 * link. Calibration access is added the same way as for arrays.
 */
using System;
using Alea.Common.EaTools;
using Alea.Common.Other;
using EA;

using static Alea.Common.EaTools.EaElementTools;

namespace Alea.UseCases.Export.ExportToArxml
{
    internal static class ExportApplicationStructureDataType
    {
        internal static ArXml.Element Create(Element eaElement, Repository eaRepository)
        {
            ArXml.ApplicationRecordDataType element = new ArXml.ApplicationRecordDataType();

            element.Category = "STRUCTURE";

            AddSwDataDefProps(eaElement, element);

            foreach (Element eaChild in eaElement.Elements)
            {
                if (eaChild.FQStereotype == "Alea::Application Structure Element")
                {
                    // The list is created on the first matching child, so a structure without such
                    // children keeps Elements null.
                    if (element.Elements == null) element.Elements = new System.Collections.Generic.List<ArXml.ApplicationRecordElement>();
                    ArXml.ApplicationRecordElement arChild = new ArXml.ApplicationRecordElement();
                    element.Elements.Add(arChild);

                    ExportCommon.AddBaseProperties(arChild, eaChild);

                    var infos = EaElementLink.GetLinkedEaElementInfos(eaChild, eaRepository, "Usage");

                    // Without a Usage link, the record element's type reference and category stay
                    // unset.
                    if (infos.Count > 0)
                    {
                        arChild.TypeTref.Text = infos[0].FullPath;

                        string childFQStereotype = infos[0].EaElement.FQStereotype;
                        // The linked type decides category and destination: an array gives ARRAY
                        // and a record gives STRUCTURE. A primitive gives BOOLEAN only when its
                        // Category tag is "Boolean" and VALUE otherwise, even when the tag is
                        // empty. Any other stereotype throws NotImplementedException.
                        switch (childFQStereotype)
                        {
                            case "Alea::Application Array Data Type":
                                arChild.Category = "ARRAY";
                                arChild.TypeTref.Dest = "APPLICATION-ARRAY-DATA-TYPE";
                                break;
                            case "Alea::Application Primitive Data Type":
                                string category = EaElementTools.GetTaggedValueValue(infos[0].EaElement, "Category");
                                switch (category)
                                {
                                    case "Boolean":
                                        arChild.Category = "BOOLEAN";
                                        break;
                                    default:
                                        arChild.Category = "VALUE";
                                        break;
                                }
                                arChild.TypeTref.Dest = "APPLICATION-PRIMITIVE-DATA-TYPE";
                                break;
                            case "Alea::Application Structure Data Type":
                                arChild.Category = "STRUCTURE";
                                arChild.TypeTref.Dest = "APPLICATION-RECORD-DATA-TYPE";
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
            // A missing or empty tag leaves SwDataDefProps untouched; otherwise a single variant
            // holds the mapped access value.
            if (string.IsNullOrEmpty(calibrationAccessEaValue)) return;

            element.SwDataDefProps = new ArXml.SwDataDefProps();
            ArXml.SwDataDefPropsConditional swDataDefPropsVariant = new ArXml.SwDataDefPropsConditional();
            element.SwDataDefProps.SwDataDefPropsVariants.Add(swDataDefPropsVariant);

            swDataDefPropsVariant.SwCalibrationAccess = Constants.MapCalibrationAccessFromEaToArxml[calibrationAccessEaValue];
        }
    }
}
