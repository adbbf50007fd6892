/*
 * Copies an ARXML implementation data type onto an EA element and builds its nested elements as EA
 * child elements. Update first writes the tags every category shares, such as type emitter,
 * symbol, calibration access, invalid value and native type qualifier. It also hands the data
 * definition properties to UpdateCommon for linking. The category then decides what else happens:
 * arrays, structures and unions get one child element per sub-element. The children are created as
 * a batch, filled in, and then each child's own sub-elements are handled the same way.
 */
namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    using System;
    using System.Collections.Generic;

    using Alea.Common.Other;

    using ArXml;

    using EA;

    using Element = ArXml.Element;

    internal class UpdateImplementationDataType : UpdateBase
    {
        internal override void Update(EA.Element eaElement, ArXml.Element arxmlElement, EA.Repository eaRepository)
        {
            var implementationDataType = arxmlElement as ArXml.ImplementationDataType;

            // Passes the data definition properties to UpdateCommon so the types they reference
            // can be linked to this element.
            UpdateCommon.AddAllElementsToBeConnected(eaElement, implementationDataType.SwDataDefProps);

            SetTypeEmitter(eaElement, implementationDataType);

            SetSymbolProps(eaElement, implementationDataType);

            UpdateCommon.SetSwCalibrationAccess(eaElement, implementationDataType.SwDataDefProps);
            UpdateCommon.UpdateInvalidValue(eaElement, implementationDataType.SwDataDefProps);
            UpdateNativeTypeQualifier(eaElement, implementationDataType);

            // These categories need nothing beyond the shared tags written above. Any category not
            // named anywhere in this chain also ends with only those tags.
            if (arxmlElement.Category == "VALUE" || string.IsNullOrEmpty(arxmlElement.Category) ||
                arxmlElement.Category == "FIXED_LENGTH" || arxmlElement.Category == "SPECIFICATION_ITEM")
            {
                // to be able to show Uuid, etc., as category value is not come
            }
            else if (arxmlElement.Category == "DATA_REFERENCE")
            {
                // Pointer types read their target's properties and get no child elements.
                UpdateImplementationDataTypeDataReference(eaElement, implementationDataType);
            }
            else if (arxmlElement.Category == "ARRAY" || arxmlElement.Category == "STRUCTURE")
            {
                // Only arrays and structures carry a dynamic array size profile; unions skip it.
                SetDynamicArraySizeProfile(eaElement, implementationDataType);

                if (implementationDataType.SubElements != null)
                {
                    UpdateSubElements(eaElement, implementationDataType.SubElements);
                }
            }
            else if (arxmlElement.Category == "UNION")
            {
                if (implementationDataType.SubElements != null)
                {
                    UpdateSubElements(eaElement, implementationDataType.SubElements);
                }
            }
        }

        /// <summary>
        /// An absent profile writes nothing. A present one must be a key of
        /// MapDynamicArraySizeProfileFromArxmlToEa, or the indexer throws.
        /// </summary>
        private static void SetDynamicArraySizeProfile(EA.Element eaElement, ArXml.ImplementationDataType element)
        {
            if (string.IsNullOrEmpty(element.DynamicArraySizeProfile))
            {
                return;
            }

            Alea.Common.EaTools.EaElementTools.CreateNewTaggedValue(eaElement, "Dynamic Array Size Profile",
                Constants.MapDynamicArraySizeProfileFromArxmlToEa[element.DynamicArraySizeProfile]);
        }

        /// <summary>
        /// Fills one newly created child. TreePos fixes its place among its siblings, and the
        /// common properties get a null file name. The element is saved before its references are
        /// passed to UpdateCommon.
        /// </summary>
        private static void UpdateSubElement(EA.Element eaElement,
            ArXml.ImplementationDataTypeElement implementationDataTypeElement, short treePos)
        {
            eaElement.TreePos = treePos;

            UpdateCommon.UpdateBaseProperties(eaElement, implementationDataTypeElement, null);
            UpdateCommon.UpdateElementProperties(eaElement, implementationDataTypeElement);

            SetSwCalibrationAccess(eaElement, implementationDataTypeElement);
            SetUuid(eaElement, implementationDataTypeElement);
            SetArrayElements(eaElement, implementationDataTypeElement);
            SetCategory(eaElement, implementationDataTypeElement);
            eaElement.Update();

            UpdateCommon.AddAllElementsToBeConnected(eaElement, implementationDataTypeElement.SwDataDefProps);
        }

        /// <summary>
        /// List&lt;T&gt; is not covariant, so the sub-elements are copied into a
        /// List&lt;Element&gt; for CreateChildElements. The created children are then paired with
        /// their sources by index, so the returned list must have the same order and length.
        /// </summary>
        private static void UpdateSubElements(EA.Element eaElement, List<ImplementationDataTypeElement> implementationDataTypeElements)
        {
            var elements = new List<Element>();
            foreach (var implementationDataTypeElement in implementationDataTypeElements)
            {
                elements.Add(implementationDataTypeElement);
            }

            // Create the child elements first
            var createdEaElements = Alea.Common.EaTools.EaElementTools.CreateChildElements(eaElement, elements, null);

            // Now update each child element's content
            var treePos = (short)0;
            // TreePos follows source order: members a, b and c get 0, 1 and 2.
            for (var i = 0; i < implementationDataTypeElements.Count; i++)
            {
                var implementationDataTypeElement = implementationDataTypeElements[i];
                UpdateSubElement(createdEaElements[i], implementationDataTypeElement, treePos++);
            } 

            // The parent's child collection is refreshed once all siblings are filled and before
            // any grandchild is created.
            eaElement.Elements.Refresh();

            // Second pass: each child that has sub-elements of its own is handled the same way,
            // recursively, with TreePos counting from 0 again inside it. For a structure whose
            // member b is an array of c, a and b are created and filled first, then c is created
            // under b with TreePos 0.
            for (var i = 0; i < implementationDataTypeElements.Count; i++)
            {
                var implementationDataTypeElement = implementationDataTypeElements[i];
                if (implementationDataTypeElement.SubElements != null)
                {
                    UpdateSubElements(createdEaElements[i], implementationDataTypeElement.SubElements);
                }
            }
        }

        /// <summary>
        /// Clears calibration access for pointer types. It expects at least one variant, and a
        /// pointer target with at least one variant of its own; only the first of each is read.
        /// </summary>
        private static void UpdateImplementationDataTypeDataReference(EA.Element eaElement, ArXml.ImplementationDataType implementationDataType)
        {
            Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Calibration Access", string.Empty, Alea.Common.EaTools.ReportMode.DontReport);

            var variant0 = implementationDataType.SwDataDefProps.SwDataDefPropsVariants[0];
            var pointerTargetProps0 = variant0.SwPointerTargetProps.SwDataDefProps.SwDataDefPropsVariants[0];
            // Without an implementation policy on the target, the existing tag is not changed.
            if (pointerTargetProps0.SwImplPolicy != null)
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Implementation Policy", Constants.MapImplementationPolicyFromArxmlToEa[pointerTargetProps0.SwImplPolicy], Alea.Common.EaTools.ReportMode.DontReport);
            }
        }

        /// <summary>
        /// Writing empty first clears any qualifier already on the element when the new data has
        /// none.
        /// </summary>
        private static void UpdateNativeTypeQualifier(EA.Element eaElement, ArXml.ImplementationDataType implementationDataType)
        {
            // Reset.
            Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Native Type Qualifier", string.Empty, Alea.Common.EaTools.ReportMode.DontReport);

            if (implementationDataType.SwDataDefProps != null
             && implementationDataType.SwDataDefProps.SwDataDefPropsVariants.Count > 0
             && !string.IsNullOrEmpty(implementationDataType.SwDataDefProps.SwDataDefPropsVariants[0].AdditionalNativeTypeQualifier))
            {
                var variant0 = implementationDataType.SwDataDefProps.SwDataDefPropsVariants[0];
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Native Type Qualifier", variant0.AdditionalNativeTypeQualifier, Alea.Common.EaTools.ReportMode.DontReport);
            }
        }

        /// <summary>
        /// Reads only the first variant. A present value must be a key of
        /// MapCalibrationAccessFromArxmlToEa, or the indexer throws. An absent value writes an
        /// empty tag, so no earlier value survives.
        /// </summary>
        private static void SetSwCalibrationAccess(EA.Element eaElement, ArXml.ImplementationDataTypeElement implementationDataTypeElement)
        {
            if (implementationDataTypeElement.SwDataDefProps != null
             && implementationDataTypeElement.SwDataDefProps.SwDataDefPropsVariants.Count > 0
             && !string.IsNullOrEmpty(implementationDataTypeElement.SwDataDefProps.SwDataDefPropsVariants[0].SwCalibrationAccess))
            {
                var swCalibrationAccess = implementationDataTypeElement.SwDataDefProps.SwDataDefPropsVariants[0].SwCalibrationAccess;
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Calibration Access", Constants.MapCalibrationAccessFromArxmlToEa[swCalibrationAccess], Alea.Common.EaTools.ReportMode.DontReport);
            }
            else
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Calibration Access", string.Empty, Alea.Common.EaTools.ReportMode.DontReport);
            }
        }

        /// <summary>
        /// Writes an empty value when there is no type emitter, replacing whatever the tag held.
        /// </summary>
        private static void SetTypeEmitter(EA.Element eaElement, ArXml.ImplementationDataType implementationDataType)
        {
            if (implementationDataType.TypeEmitter != null)
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Type Emitter", implementationDataType.TypeEmitter, Alea.Common.EaTools.ReportMode.DontReport);
            }
            else
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Type Emitter", string.Empty, Alea.Common.EaTools.ReportMode.DontReport);
            }
        }

        /// <summary>
        /// When SymbolProps is absent neither tag is touched, so values already on the element
        /// remain; when it is present, each missing part is written as empty.
        /// </summary>
        private static void SetSymbolProps(EA.Element eaElement, ArXml.ImplementationDataType implementationDataType)
        {
            if (implementationDataType.SymbolProps != null)
            {
                if (implementationDataType.SymbolProps.ShortName != null)
                {
                    Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Symbol Short Name", implementationDataType.SymbolProps.ShortName, Alea.Common.EaTools.ReportMode.DontReport);
                }
                else
                {
                    Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Symbol Short Name", string.Empty, Alea.Common.EaTools.ReportMode.DontReport);
                }

                if (implementationDataType.SymbolProps.Symbol != null)
                {
                    Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Code Symbol", implementationDataType.SymbolProps.Symbol, Alea.Common.EaTools.ReportMode.DontReport);
                }
                else
                {
                    Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Code Symbol", string.Empty, Alea.Common.EaTools.ReportMode.DontReport);
                }
            }
        }

        /// <summary>
        /// A null UUID is recorded as the text "Uuid not set"; an empty UUID is written as it is.
        /// </summary>
        private static void SetUuid(EA.Element eaElement, ArXml.Base element)
        {
            if (element.UUID == null)
            {
                Alea.Common.EaTools.EaElementTools.CreateNewTaggedValue(eaElement, "Uuid", "Uuid not set");
            }
            else
            {
                Alea.Common.EaTools.EaElementTools.CreateNewTaggedValue(eaElement, "Uuid", element.UUID);
            }
        }

        /// <summary>
        /// Size is copied as text, while handling and semantics are mapped through their
        /// dictionaries, which throw on unknown keys. Each absent value writes an empty tag.
        /// </summary>
        private static void SetArrayElements(EA.Element eaElement, ArXml.ImplementationDataTypeElement element)
        {
            if (!string.IsNullOrEmpty(element.ArraySize))
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Size", element.ArraySize, Alea.Common.EaTools.ReportMode.DontReport);
            }
            else
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Size", string.Empty, Alea.Common.EaTools.ReportMode.DontReport);
            }

            if (!string.IsNullOrEmpty(element.ArraySizeHandling))
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Size Handling", Constants.MapArraySizeHandlingFromArxmlToEa[element.ArraySizeHandling], Alea.Common.EaTools.ReportMode.DontReport);
            }
            else
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Size Handling", string.Empty, Alea.Common.EaTools.ReportMode.DontReport);
            }

            if (!string.IsNullOrEmpty(element.ArraySizeSemantics))
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Size Semantic", Constants.MapArraySizeSemanticsFromArxmlToEa[element.ArraySizeSemantics], Alea.Common.EaTools.ReportMode.DontReport);
            }
            else
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Size Semantic", string.Empty, Alea.Common.EaTools.ReportMode.DontReport);
            }
        }

        /// <summary>
        /// The category is stored under its mapped EA name, which must exist in
        /// MapCategoryFromArxmlToEa, or as empty when absent.
        /// </summary>
        private static void SetCategory(EA.Element eaElement, ArXml.Element element)
        {
            if (!string.IsNullOrEmpty(element.Category))
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Category", Constants.MapCategoryFromArxmlToEa[element.Category], Alea.Common.EaTools.ReportMode.DontReport);
            }
            else
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Category", string.Empty, Alea.Common.EaTools.ReportMode.DontReport);
            }
        }
    }
}
