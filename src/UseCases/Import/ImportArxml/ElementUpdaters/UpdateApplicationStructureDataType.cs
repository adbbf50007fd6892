/*
 * Copies an imported record data type into EA. It sets calibration access on the record and
 * creates one EA child element per record element. For each child it queues the type reference for
 * connection, marks BOOLEAN members with a Category tagged value and syncs the notes from the
 * description. Children are paired with record elements by position, so the created list must keep
 * the order of Elements.
 */
using ArXml;
using Alea.Common.EaTools;
using Alea.UseCases.Import.ImportArxml.ConnectorUpdaters;
using EA;
using System.Collections.Generic;

namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    internal class UpdateApplicationStructureDataType : UpdateBase
    {
        internal override void Update(EA.Element eaElement, ArXml.Element element, EA.Repository eaRepository)
        {
            ApplicationRecordDataType applicationRecordDataType = element as ApplicationRecordDataType;

            UpdateCommon.SetSwCalibrationAccess(eaElement, applicationRecordDataType.SwDataDefProps);
            // A null or empty Elements list creates no children, and the record keeps only its
            // calibration access.
            if ((applicationRecordDataType.Elements != null) && (applicationRecordDataType.Elements.Count > 0))
            {
                // The record elements are copied into a list of the base ArXml.Element type
                // because that is the type CreateChildElements takes.
                List<ArXml.Element> children = new List<ArXml.Element>();
                foreach (ApplicationRecordElement applicationRecordElement in applicationRecordDataType.Elements)
                {
                    children.Add(applicationRecordElement);
                }
                List<EA.Element> eaChildElements = EaElementTools.CreateChildElements(eaElement, children, null);
                // The index i pairs the n-th record element with the n-th created child, so each
                // EA child is expected in the same order as its input.
                int i = 0;
                foreach (ApplicationRecordElement applicationRecordElement in applicationRecordDataType.Elements)
                {
                    EA.Element eaSubElement = eaChildElements[i];
                    // The child is queued with its type reference path so that
                    // ElementConnectorUpdater can connect it later on.
                    ElementConnectorUpdater.AddEaElementAndPathToBeConnectedLaterOn(eaSubElement, applicationRecordElement.TypeTref.Text);
                    SetSubElementCategory(applicationRecordElement, eaSubElement);
                    SetSubElementNote(applicationRecordElement, eaSubElement);
                    i++;
                }
            }
        }

        private void SetSubElementCategory(ApplicationRecordElement applicationRecordElement, EA.Element eaSubElement)
        {
            string category = applicationRecordElement.Category;

            // Only BOOLEAN falls through to set the tagged value. STRING warns and leaves the
            // child unchanged, and any other category, including null, returns through default.
            switch (category)
            {
                case "STRING":
                {
                    EaConsole.Output($"Warning: The APPLICATION-PRIMITIVE-DATA-TYPE \"{eaSubElement.Name}\" has the CATEGORY STRING. This is not supported by Alea. Recommended action: Remove the Arxml Element. ", eaSubElement);
                    return;
                }
                case "BOOLEAN":
                {
                    break;
                }
                default:
                {
                    return;
                }
            }
            EaElementTools.SetTaggedValue(eaSubElement, "Category", "Boolean", Alea.Common.EaTools.ReportMode.DontReport);
        }

        private void SetSubElementNote(ApplicationRecordElement applicationRecordElement, EA.Element eaSubElement)
        {
            // If Desc or its L2 is missing, notes stays empty, which clears any notes already on
            // the child.
            string notes = string.Empty;
            if ((applicationRecordElement.Desc != null) && (applicationRecordElement.Desc.L2 != null))
            {
                notes = applicationRecordElement.Desc.L2.Text;
            }
            // The child is only written when its notes actually differ, so unchanged children cost
            // no repository update.
            if (eaSubElement.Notes != notes)
            {
                eaSubElement.Notes = notes;
                eaSubElement.Update();
            }
        }
    }
}
