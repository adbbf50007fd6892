/*
 * Shared static helpers copy the common parts of an ARXML element onto an EA element: name, notes,
 * several tagged values, and the references that must be connected in a later pass. When a source
 * value is missing, most helpers write an empty or placeholder tag instead of skipping, so a
 * re-import clears stale data. The exceptions are UpdateDesc, which leaves existing notes alone
 * when there is no DESC, and UpdateReadOnly, which does nothing when there is no ADMIN-DATA.
 * UpdateBaseProperties runs timestamp, file name, short name, long-name check and description in
 * that order. Unsupported ARXML content is reported through EaConsole warnings rather than being
 * stored.
 */
namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    using Alea.Common.EaTools;
    using Alea.Common.Other;

    using ArXml;

    using EA;
    using Element = EA.Element;

    using Constants = Alea.Common.Other.Constants;

    internal abstract class UpdateCommon
    {
        /// <summary>
        /// Reads only the first variant. If that variant has a calibration access value, it must be
        /// a key in MapCalibrationAccessFromArxmlToEa, or the lookup throws. A null props object or
        /// an empty value writes an empty tag.
        /// </summary>
        internal static void SetSwCalibrationAccess(Element eaElement, SwDataDefProps swDataDefProps)
        {
            if (swDataDefProps != null && !string.IsNullOrEmpty(swDataDefProps.SwDataDefPropsVariants[0].SwCalibrationAccess))
            {
                var swCalibrationAccess = swDataDefProps.SwDataDefPropsVariants[0].SwCalibrationAccess;
                EaElementTools.SetTaggedValue(eaElement, "Calibration Access", Constants.MapCalibrationAccessFromArxmlToEa[swCalibrationAccess], ReportMode.DontReport);
            }
            else
            {
                EaElementTools.SetTaggedValue(eaElement, "Calibration Access", string.Empty, ReportMode.DontReport);
            }
        }
        
        /// <summary>
        /// The short name is set after the file name, and the description after the short name, so
        /// the warning texts use the new name.
        /// </summary>
        internal static void UpdateBaseProperties(Element eaElement, ArXml.Element arxmlElement, string fileName = null)
        {
            UpdateT(eaElement, arxmlElement);
            UpdateFileName(eaElement, fileName);
            UpdateShortName(eaElement, arxmlElement);
            UpdateLongName(eaElement, arxmlElement);
            UpdateDesc(eaElement, arxmlElement);
        }

        /// <summary>
        /// A file name equal to the element's default is stored as empty, so only names that differ
        /// from the default are recorded. For example, if the default is "A.arxml", passing
        /// "A.arxml" stores "" while passing "B.arxml" stores "B.arxml". The default parameter
        /// value of null is compared the same way.
        /// </summary>
        private static void UpdateFileName(Element eaElement, string fileName)
        {
            var defaultFileName = EaElementTools.GetDefaultFileName(eaElement, false);
            if (fileName != defaultFileName)
            {
                EaElementTools.SetFilename(eaElement, fileName);
            }
            else
            {
                EaElementTools.SetFilename(eaElement, string.Empty);
            }
        }

        private static void UpdateShortName(Element eaElement, ArXml.Element arxmlElement)
        {
            eaElement.Name = arxmlElement.ShortName;
        }

        /// <summary>
        /// Only warns. The long name is never copied onto the EA element.
        /// </summary>
        private static void UpdateLongName(Element eaElement, ArXml.Element arxmlElement)
        {
            if (arxmlElement.LongName != null && !string.IsNullOrEmpty(arxmlElement.LongName.L4))
            {
                EaConsole.Output(string.Format("Warning: {0} has LONG-NAME element. This is not supported by Alea. ", arxmlElement.ShortName), eaElement);
            }
        }
        
        /// <summary>
        /// A missing T attribute is written as "Not set" rather than left empty.
        /// </summary>
        private static void UpdateT(Element eaElement, ArXml.Element arxmlElement)
        {
            if (arxmlElement.T == null)
            {
                EaElementTools.SetTaggedValue(eaElement, "Modified", "Not set", ReportMode.DontReport);
            }
            else
            {
                EaElementTools.SetTaggedValue(eaElement, "Modified", arxmlElement.T, ReportMode.DontReport);
            }
        }
        
        internal static void UpdateElementProperties(Element eaElement, ArXml.Element arxmlElement)
        {
            UpdateCategory(eaElement, arxmlElement);
            UpdateReadOnly(eaElement, arxmlElement);
        }
        
        /// <summary>
        /// Without ADMIN-DATA the method returns before touching the tag, so an existing "Object
        /// Locking" value stays as it was.
        /// </summary>
        private static void UpdateReadOnly(Element eaElement, ArXml.Element arxmlElement)
        {
            if (arxmlElement.AdminData == null)
            {
                return;
            }
            var isLocked = false;
            // An SDG counts as a lock only if its GID is DV_SDG and its first SD has GID
            // DV_ReadOnly and text "1"; later SDs in the same SDG are not examined. Any single
            // matching SDG is enough to lock the element.
            foreach (Sdg sdg in arxmlElement.AdminData.Sdgs)
            {
                if (sdg.Gid == "DV_SDG" && sdg.Sds.Count > 0 && sdg.Sds[0].Gid == "DV_ReadOnly" && sdg.Sds[0].Text == "1")
                {
                    EaElementTools.SetTaggedValue(eaElement, "Object Locking", "Locked", ReportMode.DontReport);
                    isLocked = true;
                }
            }
            // When no SDG matched, the tag is deleted rather than set to empty.
            if (!isLocked)
            {
                EaElementTools.DeleteTaggedValue(eaElement, "Object Locking");
            }
        }

        /// <summary>
        /// A category with an entry in the map is stored under its mapped name. An unmapped
        /// category is stored as it is, and a null category stores an empty tag.
        /// </summary>
        private static void UpdateCategory(Element eaElement, ArXml.Element arxmlElement)
        {
            if (arxmlElement.Category != null)
            {
                if (Constants.MapCategoryFromArxmlToEa.ContainsKey(arxmlElement.Category))
                {
                    EaElementTools.SetTaggedValue(eaElement, "Category", Constants.MapCategoryFromArxmlToEa[arxmlElement.Category], ReportMode.DontReport);
                }
                else
                {
                    EaElementTools.SetTaggedValue(eaElement, "Category", arxmlElement.Category, ReportMode.DontReport);
                }
            }
            else
            {
                EaElementTools.SetTaggedValue(eaElement, "Category", string.Empty, ReportMode.DontReport);
            }
        }
        
        public static void UpdateUuid(Element eaElement, Base arxmlBase)
        {
            EaElementTools.SetUuid(eaElement, arxmlBase.UUID);
        }
        
        /// <summary>
        /// Queues reference paths from the first variant, and from the first variant of its
        /// pointer-target props when present. When there are no props or no variants, the element
        /// is queued once with an empty path.
        /// </summary>
        internal static void AddAllElementsToBeConnected(Element eaElement, SwDataDefProps swDataDefProps)
        {
            if (swDataDefProps != null && swDataDefProps.SwDataDefPropsVariants != null && swDataDefProps.SwDataDefPropsVariants.Count > 0)
            {
                SwDataDefPropsConditional swDataDefPropsConditional = swDataDefProps.SwDataDefPropsVariants[0];
                AddAllElementsToBeConnected(eaElement, swDataDefPropsConditional);
                if (swDataDefPropsConditional.SwPointerTargetProps != null && swDataDefPropsConditional.SwPointerTargetProps.SwDataDefProps.SwDataDefPropsVariants.Count > 0)
                {
                    SwDataDefPropsConditional swDataDefPointerPropsConditional = swDataDefPropsConditional.SwPointerTargetProps.SwDataDefProps.SwDataDefPropsVariants[0];
                    AddAllElementsToBeConnected(eaElement, swDataDefPointerPropsConditional);
                }
            }
            else
            {
                ImportArxml.ConnectorUpdaters.ElementConnectorUpdater.AddEaElementAndPathToBeConnectedLaterOn(eaElement, string.Empty);
            }
        }

        /// <summary>
        /// Five reference kinds are collected. Null references and references with empty text are
        /// skipped, so only real paths are queued.
        /// </summary>
        private static void AddAllElementsToBeConnected(Element eaElement, SwDataDefPropsConditional swDataDefPropsConditional)
        {
            var references = new global::System.Collections.Generic.List<Reference>();
            references.Add(swDataDefPropsConditional.BaseTypeRef);
            references.Add(swDataDefPropsConditional.CompuMethodRef);
            references.Add(swDataDefPropsConditional.DataConstrRef);
            references.Add(swDataDefPropsConditional.ImplementationDataTypeRef);
            references.Add(swDataDefPropsConditional.UnitRef);
            foreach (var reference in references)
            {
                if (reference != null && !string.IsNullOrEmpty(reference.Text))
                {
                    ImportArxml.ConnectorUpdaters.ElementConnectorUpdater.AddEaElementAndPathToBeConnectedLaterOn(eaElement, reference.Text);
                }
            }
        }

        /// <summary>
        /// Without DESC the notes are left unchanged. Only the L-2 text is copied; when its
        /// language is not FOR-ALL, the text is still stored and a warning is issued.
        /// </summary>
        internal static void UpdateDesc(Attribute eaAttribute, Base arxmlBase)
        {
            if (arxmlBase.Desc == null)
            {
                return;
            }
            
            eaAttribute.Notes = arxmlBase.Desc.L2.Text;

            if (arxmlBase.Desc.L2.L != "FOR-ALL")
            {
                EaConsole.Output(string.Format("Warning: {0} has L-2 element with attribute L other than FOR-ALL. This is not supported by Alea. The text will be converted to FOR-ALL. ", eaAttribute.Name), eaAttribute);
            }
        }

        /// <summary>
        /// Same logic as the attribute overload, applied to the element's notes.
        /// </summary>
        internal static void UpdateDesc(Element eaElement, Base arxmlBase)
        {
            if (arxmlBase.Desc == null)
            {
                return;
            }

            eaElement.Notes = arxmlBase.Desc.L2.Text;

            if (arxmlBase.Desc.L2.L != "FOR-ALL")
            {
                EaConsole.Output(string.Format("Warning: {0} has L-2 element with attribute L other than FOR-ALL. This is not supported by Alea. The text will be converted to FOR-ALL. ", eaElement.Name), eaElement);
            }
        }
        
        /// <summary>
        /// Only the first variant's INVALID-VALUE is used. The kinds are checked in the order
        /// numerical, text, application, and the first one present is written. If none is present,
        /// or there are no props, the tag is written empty.
        /// </summary>
        internal static void UpdateInvalidValue(Element eaElement, SwDataDefProps swDataDefProps)
        {
            if (swDataDefProps != null && swDataDefProps.SwDataDefPropsVariants.Count > 0 && swDataDefProps.SwDataDefPropsVariants[0].InvalidValue != null)
            {
                if (swDataDefProps.SwDataDefPropsVariants[0].InvalidValue.NumericalValueSpecification != null)
                {
                    EaElementTools.SetTaggedValue(eaElement, "Invalid Value", swDataDefProps.SwDataDefPropsVariants[0].InvalidValue.NumericalValueSpecification.Value, ReportMode.DontReport);
                }
                else if (swDataDefProps.SwDataDefPropsVariants[0].InvalidValue.TextValueSpecification != null)
                {
                    EaElementTools.SetTaggedValue(eaElement, "Invalid Value", swDataDefProps.SwDataDefPropsVariants[0].InvalidValue.TextValueSpecification.Value, ReportMode.DontReport);
                    if (!string.IsNullOrEmpty(swDataDefProps.SwDataDefPropsVariants[0].InvalidValue.TextValueSpecification.ShortLabel))
                    {
                        EaConsole.Output(string.Format("Warning: {0} has SHORT-LABEL element in the INVALID-VALUE element. This is not supported by Alea. ", eaElement.Name), eaElement);
                    }
                }
                else if (swDataDefProps.SwDataDefPropsVariants[0].InvalidValue.ApplicationValueSpecification != null)
                {
                    // For an application value only VT is stored. V, UNIT-REF, SHORT-LABEL and any
                    // CATEGORY other than VALUE are reported as warnings, not written.
                    EaElementTools.SetTaggedValue(eaElement, "Invalid Value", swDataDefProps.SwDataDefPropsVariants[0].InvalidValue.ApplicationValueSpecification.SwValueCont.SwValuesPhys.Vt, ReportMode.DontReport);
                    if (!string.IsNullOrEmpty(swDataDefProps.SwDataDefPropsVariants[0].InvalidValue.ApplicationValueSpecification.SwValueCont.SwValuesPhys.V))
                    {
                        EaConsole.Output(string.Format("Warning: {0} has V element in the INVALID-VALUE element. This is not supported by Alea.  Recommended action: Rename to VT. ", eaElement.Name), eaElement);
                    }
                    if (swDataDefProps.SwDataDefPropsVariants[0].InvalidValue.ApplicationValueSpecification.SwValueCont.UnitRef != null)
                    {
                        EaConsole.Output(string.Format("Warning: {0} has UNIT-REF element in the INVALID-VALUE element. This is not supported by Alea. ", eaElement.Name), eaElement);
                    }
                    if (!string.IsNullOrEmpty(swDataDefProps.SwDataDefPropsVariants[0].InvalidValue.ApplicationValueSpecification.ShortLabel))
                    {
                        EaConsole.Output(string.Format("Warning: {0} has SHORT-LABEL element in the INVALID-VALUE element. This is not supported by Alea. ", eaElement.Name), eaElement);
                    }
                    if (swDataDefProps.SwDataDefPropsVariants[0].InvalidValue.ApplicationValueSpecification.Category != "VALUE")
                    {
                        EaConsole.Output(string.Format("Warning: {0} has {1} set as CATEGORY element in the INVALID-VALUE element. This is not supported by Alea. ", eaElement.Name, swDataDefProps.SwDataDefPropsVariants[0].InvalidValue.ApplicationValueSpecification.Category), eaElement);
                    }
                }
                else
                {
                    EaElementTools.SetTaggedValue(eaElement, "Invalid Value", string.Empty, ReportMode.DontReport);
                }
            }
            else
            {
                EaElementTools.SetTaggedValue(eaElement, "Invalid Value", string.Empty, ReportMode.DontReport);
            }
        }
        
    }
}
