/*
 * Builds SwDataDefProps for a data type element from its Calibration Access tagged value and its
 * Usage links to other model elements. CreateSwDataDefProps returns null when there is neither.
 * Otherwise it wraps one conditional variant built by CreateSwDefPropsConditional, which
 * sub-element export also calls directly. For elements whose Category is Data Reference, that
 * variant is nested inside pointer target props instead, so the output describes what the
 * reference points to.
 */
using System.Collections.Generic;
using Alea.Common.EaTools;
using Alea.Common.Other;
using ArXml;
using EA;
using Element = EA.Element;

namespace Alea.UseCases.Export.ExportToArxml
{
    internal abstract class ExportSwDefProps
    {
        internal static SwDataDefProps CreateSwDataDefProps(Element eaElement, Repository eaRepository)
        {
            SwDataDefProps swDataDefProps = null;
            List<LinkedEaElementInfo> linkedEaElementsInfo = eaElement.GetLinkedEaElementInfos(eaRepository, "Usage");
            string calibrationAccess = eaElement.GetTaggedValueValue("Calibration Access");
            // With no calibration access and no Usage links nothing is built and null is returned,
            // which callers store as it is.
            if (!string.IsNullOrEmpty(calibrationAccess) || linkedEaElementsInfo.Count > 0)
            {
                string category = eaElement.GetTaggedValueValue("Category");

                // A Data Reference becomes props holding a pointer target whose own props carry
                // the conditional; the target category starts as VALUE.
                if (!string.IsNullOrEmpty(category) && category == "Data Reference")
                {
                    swDataDefProps = new SwDataDefProps();
                    SwDataDefPropsConditional conditional = new SwDataDefPropsConditional();
                    swDataDefProps.SwDataDefPropsVariants.Add(conditional);
                    SwPointerTargetProps targetProps = new SwPointerTargetProps();
                    conditional.SwPointerTargetProps = targetProps;
                    targetProps.TargetCategory = "VALUE";
                    SwDataDefProps defProps = new SwDataDefProps();
                    targetProps.SwDataDefProps = defProps;
                    SwDataDefPropsConditional targetSwDataDefPropsConditional = CreateSwDefPropsConditional(eaElement, linkedEaElementsInfo, calibrationAccess);
                    defProps.SwDataDefPropsVariants.Add(targetSwDataDefPropsConditional);
                    // If a Usage link named an implementation data type, the target is that type
                    // and the category becomes TYPE_REFERENCE; a Data Reference linked only to a
                    // base type, for example, keeps VALUE.
                    if (targetSwDataDefPropsConditional.ImplementationDataTypeRef != null)
                        targetProps.TargetCategory = "TYPE_REFERENCE";
                }
                else
                {
                    swDataDefProps = new SwDataDefProps();
                    swDataDefProps.SwDataDefPropsVariants.Add(CreateSwDefPropsConditional(eaElement, linkedEaElementsInfo, calibrationAccess));
                }
            }
            return swDataDefProps;
        }

        /// <summary>
        /// Fills one conditional variant: calibration access and implementation policy are mapped
        /// from EA values, and each Usage link becomes a typed reference chosen by its fully
        /// qualified stereotype.
        /// </summary>
        internal static SwDataDefPropsConditional CreateSwDefPropsConditional(Element eaElement,
            List<LinkedEaElementInfo> linkedEaElementsInfo, string calibrationAccess)
        {
            SwDataDefPropsConditional swDataDefPropsConditional = new SwDataDefPropsConditional();

            if (!string.IsNullOrEmpty(calibrationAccess))
                swDataDefPropsConditional.SwCalibrationAccess = Constants.MapCalibrationAccessFromEaToArxml[calibrationAccess];

            string implementationPolicy = eaElement.GetTaggedValueValue("Implementation Policy");
            if (!string.IsNullOrEmpty(implementationPolicy))
                swDataDefPropsConditional.SwImplPolicy = Constants.MapImplementationPolicyFromEaToArxml[implementationPolicy];

            // Links with other stereotypes are ignored, and when two links share a stereotype the
            // later one overwrites the earlier reference.
            foreach (LinkedEaElementInfo linkedEaElementInfo in linkedEaElementsInfo)
            {
                string stereotypeFQ = linkedEaElementInfo.FQStereotype;
                if (stereotypeFQ == "Alea::Compu Method")
                    swDataDefPropsConditional.CompuMethodRef = CreateReference("COMPU-METHOD", linkedEaElementInfo.FullPath);
                else if (stereotypeFQ == "Alea::Data Constr.")
                    swDataDefPropsConditional.DataConstrRef = CreateReference("DATA-CONSTR", linkedEaElementInfo.FullPath);
                else if (stereotypeFQ == "Alea::Impl. Data Type")
                    swDataDefPropsConditional.ImplementationDataTypeRef = CreateReference("IMPLEMENTATION-DATA-TYPE", linkedEaElementInfo.FullPath);
                else if (stereotypeFQ == "Alea::Base Type")
                    swDataDefPropsConditional.BaseTypeRef = CreateReference("SW-BASE-TYPE", linkedEaElementInfo.FullPath);
                else if (stereotypeFQ == "Alea::Unit")
                    swDataDefPropsConditional.UnitRef = CreateReference("UNIT", linkedEaElementInfo.FullPath);
            }
            return swDataDefPropsConditional;
        }

        private static ArXml.Reference CreateReference(string destination, string path)
        {
            return new ArXml.Reference { Dest = destination, Text = path };
        }
    }
}
