/*
 * Builds an ARXML implementation data type from an EA element by reading its tagged values, its
 * Usage links and its nested child elements. Create fills the result in a fixed order: type
 * emitter, symbol props, dynamic array size profile, the recursive sub-element tree, then
 * SwDataDefProps, and only after that the invalid value and native type qualifier. Those last two
 * write into the first variant of SwDataDefProps and create the props and variant on demand. They
 * must therefore run after SwDataDefProps is assigned, or that assignment would replace what they
 * wrote. Tagged values that are absent or empty leave their target fields unset.
 */
using System.Collections.Generic;
using Alea.Common.EaTools;
using Alea.Common.Other;
using ArXml;
using EA;
using Element = EA.Element;

namespace Alea.UseCases.Export.ExportToArxml
{
    /// <summary>
    /// Used only through its static Create method and holds no state of its own.
    /// </summary>
    public abstract class ExportImplementationDataType
    {
        public static ArXml.ImplementationDataType Create(Repository eaRepository, Element eaElement)
        {
            var implementationDataType = new ArXml.ImplementationDataType();
            
            AddTypeEmitter(implementationDataType, eaElement);
            AddSymbolProps(implementationDataType, eaElement);
            AddDynamicArraySizeProfile(implementationDataType, eaElement);
            AddSubElements(implementationDataType, eaElement, eaRepository);
            // Assigns the whole props object, which is null when there is neither a calibration
            // access value nor a Usage link; anything placed on SwDataDefProps before this line
            // would be replaced.
            implementationDataType.SwDataDefProps = ExportSwDefProps.CreateSwDataDefProps(eaElement, eaRepository);
            AddInvalidValue(implementationDataType, eaElement, eaRepository);
            AddAdditionalNativeTypeQualifier(implementationDataType, eaElement);
            
            return implementationDataType;
        }

        /// <summary>
        /// An empty qualifier adds nothing, so a type with no other props keeps SwDataDefProps
        /// null; a non-empty one goes into the shared first variant.
        /// </summary>
        private static void AddAdditionalNativeTypeQualifier(ArXml.ImplementationDataType implementationDataType, Element eaElement)
        {
            var nativeTypeQualifier = eaElement.GetTaggedValueValue("Native Type Qualifier");

            if (!string.IsNullOrEmpty(nativeTypeQualifier))
            {
                var props = GetSwDataDefPropsConditional(implementationDataType);
                props.AdditionalNativeTypeQualifier = nativeTypeQualifier;
            }
        }
        
        /// <summary>
        /// Returns the first SwDataDefProps variant, creating the props object and one empty
        /// variant when they are missing, so the invalid value and qualifier steps share the same
        /// variant instead of each adding one.
        /// </summary>
        private static ArXml.SwDataDefPropsConditional GetSwDataDefPropsConditional(ArXml.ImplementationDataType implementationDataType)
        {
            if (implementationDataType.SwDataDefProps == null)
                implementationDataType.SwDataDefProps = new ArXml.SwDataDefProps();

            if (implementationDataType.SwDataDefProps.SwDataDefPropsVariants.Count == 0)
                implementationDataType.SwDataDefProps.SwDataDefPropsVariants.Add(new ArXml.SwDataDefPropsConditional());

            return implementationDataType.SwDataDefProps.SwDataDefPropsVariants[0];
        }

        private static void AddInvalidValue(ArXml.ImplementationDataType implementationDataType, Element eaElement, Repository eaRepository)
        {
            string invalidValue = eaElement.GetTaggedValueValue("Invalid Value");
            if (!string.IsNullOrEmpty(invalidValue))
            {
                var props = GetSwDataDefPropsConditional(implementationDataType);
                // An existing InvalidValue is reused, so only the chosen specification below is
                // set on it.
                if (props.InvalidValue == null)
                    props.InvalidValue = new ArXml.InvalidValue();
                // With a Usage link to a compu method the string becomes a text value
                // specification, otherwise a numerical one; in both cases the tagged value text is
                // copied unchanged, for example "255" stays "255".
                if (IsLinkedToCompuMethod(eaElement, eaRepository))
                {
                    props.InvalidValue.TextValueSpecification = new ArXml.TextValueSpecification();
                    props.InvalidValue.TextValueSpecification.Value = invalidValue;
                }
                else
                {
                    props.InvalidValue.NumericalValueSpecification = new ArXml.NumericalValueSpecification();
                    props.InvalidValue.NumericalValueSpecification.Value = invalidValue;
                }
            }
        }

        /// <summary>
        /// Mirrors the EA child hierarchy: each nested EA element becomes an
        /// ImplementationDataTypeElement, and the element overload recurses into its children, so
        /// the output depth follows the model. With no children SubElements is left as it was.
        /// </summary>
        private static void AddSubElements(ArXml.ImplementationDataType implementationDataType, Element eaElement, Repository eaRepository)
        {
            if (eaElement.Elements.Count > 0)
            {
                implementationDataType.SubElements = new List<ImplementationDataTypeElement>();
                foreach (Element eaSubElement in eaElement.Elements)
                {
                    ImplementationDataTypeElement subElement = CreateImplementationDataTypeElement(eaSubElement, eaRepository);
                    implementationDataType.SubElements.Add(subElement);
                    AddSubElements(subElement, eaSubElement, eaRepository);
                }
            }
        }

        /// <summary>
        /// Same walk as the type-level overload but attaches children to a sub-element; the
        /// recursion ends at elements that have no children.
        /// </summary>
        private static void AddSubElements(ArXml.ImplementationDataTypeElement implementationDataTypeElement, Element eaElement, Repository eaRepository)
        {
            if (eaElement.Elements.Count > 0)
            {
                implementationDataTypeElement.SubElements = new List<ImplementationDataTypeElement>();
                foreach (Element eaSubElement in eaElement.Elements)
                {
                    ImplementationDataTypeElement subElement = CreateImplementationDataTypeElement(eaSubElement, eaRepository);
                    implementationDataTypeElement.SubElements.Add(subElement);
                    AddSubElements(subElement, eaSubElement, eaRepository);
                }
            }
        }
        
        /// <summary>
        /// Builds one sub-element from its own tagged values and Usage links; unlike the type level
        /// there is no Data Reference pointer handling, so its props hold a single conditional
        /// built directly.
        /// </summary>
        private static ImplementationDataTypeElement CreateImplementationDataTypeElement(Element eaElement, Repository eaRepository)
        {
            var implementationDataTypeElement = new ImplementationDataTypeElement();
            ExportCommon.AddBaseProperties(implementationDataTypeElement, eaElement);
            string sizeEa = eaElement.GetTaggedValueValue("Size");
            if (!string.IsNullOrEmpty(sizeEa))
                implementationDataTypeElement.ArraySize = sizeEa;
            string sizeHandlingEa = eaElement.GetTaggedValueValue("Size Handling");
            if (!string.IsNullOrEmpty(sizeHandlingEa))
            {
                // The map can yield an empty string, in which case no ArraySizeHandling is
                // written.
                sizeHandlingEa = Constants.MapArraySizeHandlingFromEaToArxml[sizeHandlingEa];
                if (!string.IsNullOrEmpty(sizeHandlingEa))
                    implementationDataTypeElement.ArraySizeHandling = sizeHandlingEa;
            }
            string sizeSemanticEa = eaElement.GetTaggedValueValue("Size Semantic");
            if (!string.IsNullOrEmpty(sizeSemanticEa))
                implementationDataTypeElement.ArraySizeSemantics = Constants.MapArraySizeSemanticsFromEaToArxml[sizeSemanticEa];
            List<LinkedEaElementInfo> linkedEaElementsInfo = eaElement.GetLinkedEaElementInfos(eaRepository, "Usage");
            string calibrationAccess = eaElement.GetTaggedValueValue("Calibration Access");
            // Props are created only when there is a calibration access value or at least one
            // Usage link; otherwise SwDataDefProps stays unset on the sub-element.
            if (!string.IsNullOrEmpty(calibrationAccess) || linkedEaElementsInfo.Count > 0)
            {
                implementationDataTypeElement.SwDataDefProps = new SwDataDefProps();
                implementationDataTypeElement.SwDataDefProps.SwDataDefPropsVariants.Add(ExportSwDefProps.CreateSwDefPropsConditional(eaElement, linkedEaElementsInfo, calibrationAccess));
            }

            return implementationDataTypeElement;
        }

        private static void AddTypeEmitter(ArXml.ImplementationDataType implementationDataType, Element eaElement)
        {
            string typeEmitter = eaElement.GetTaggedValueValue("Type Emitter");
            // An empty tagged value clears TypeEmitter instead of writing an empty string; any
            // other value is assigned as it is.
            if (typeEmitter == string.Empty)
                implementationDataType.TypeEmitter = null;
            else
                implementationDataType.TypeEmitter = typeEmitter;
        }
        
        private static void AddSymbolProps(ArXml.ImplementationDataType implementationDataType, Element eaElement)
        {
            string symbolShortName = eaElement.GetTaggedValueValue("Symbol Short Name");
            string codeSymbol = eaElement.GetTaggedValueValue("Code Symbol");

            // Symbol props are written only when both the short name and the code symbol are
            // present; one without the other writes nothing.
            if (symbolShortName != string.Empty && codeSymbol != string.Empty)
            {
                implementationDataType.SymbolProps = new SymbolProps
                {
                    ShortName = symbolShortName,
                    Symbol = codeSymbol
                };
            }
        }
        
        private static void AddDynamicArraySizeProfile(ArXml.ImplementationDataType implementationDataType, Element eaElement)
        {
            string dynamicArraySizeProfileEa = eaElement.GetTaggedValueValue("Dynamic Array Size Profile");
            // The EA value is translated through a constant map before it is stored.
            if (!string.IsNullOrEmpty(dynamicArraySizeProfileEa))
                implementationDataType.DynamicArraySizeProfile = Constants.MapDynamicArraySizeProfileFromEaToArxml[dynamicArraySizeProfileEa];
        }

        /// <summary>
        /// Returns true at the first Usage link whose fully qualified stereotype is the compu
        /// method one. The links are fetched again here rather than shared with the SwDataDefProps
        /// step.
        /// </summary>
        private static bool IsLinkedToCompuMethod(Element eaElement, Repository eaRepository)
        {
            List<LinkedEaElementInfo> linkedEaElementsInfo = eaElement.GetLinkedEaElementInfos(eaRepository, "Usage");
            foreach (var linkedEaElementInfo in linkedEaElementsInfo)
            {
                if (linkedEaElementInfo.FQStereotype == "Alea::Compu Method")
                    return true;
            }
            return false;
        }
    }
}
