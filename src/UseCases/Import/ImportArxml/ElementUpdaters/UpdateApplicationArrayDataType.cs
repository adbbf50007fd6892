/*
 * Copies an application array data type from ARXML to its EA-Element in three steps. It sets
 * calibration access, then writes the size profile, size handling, size semantics and size as
 * tagged values, then creates one child element for the array element. Enumeration values are
 * translated through the Constants maps, while the maximum number of elements is stored as given.
 * The child's type is not linked here: its type reference path is queued for
 * ElementConnectorUpdater, which DlgImportArxmlFile runs after all elements are imported.
 */
using ArXml;
using Alea.Common.EaTools;
using Alea.Common.Other;
using Alea.UseCases.Import.ImportArxml.ConnectorUpdaters;
using System.Collections.Generic;

namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    internal class UpdateApplicationArrayDataType : UpdateBase
    {
        internal override void Update(EA.Element eaElement, ArXml.Element element, EA.Repository eaRepository)
        {
            ApplicationArrayDataType applicationArrayDataType = element as ApplicationArrayDataType;

            UpdateCommon.SetSwCalibrationAccess(eaElement, applicationArrayDataType.SwDataDefProps);
            if (!string.IsNullOrEmpty(applicationArrayDataType.DynamicArraySizeProfile))
            {
                EaElementTools.SetTaggedValue(eaElement, "Dynamic Array Size Profile", Constants.MapDynamicArraySizeProfileFromArxmlToEa[applicationArrayDataType.DynamicArraySizeProfile], ReportMode.DontReport);
            }

            ApplicationArrayDataTypeElement arrayElement = applicationArrayDataType.Element;
            // Without an array element, only calibration access and the profile are set, and no
            // child is made.
            if (arrayElement == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(arrayElement.ArraySizeHandling))
            {
                EaElementTools.SetTaggedValue(eaElement, "Dynamic Array Size Handling", Constants.MapArraySizeHandlingFromArxmlToEa[arrayElement.ArraySizeHandling], ReportMode.DontReport);
            }
            if (!string.IsNullOrEmpty(arrayElement.ArraySizeSemantics))
            {
                EaElementTools.SetTaggedValue(eaElement, "Size Semantic", Constants.MapArraySizeSemanticsFromArxmlToEa[arrayElement.ArraySizeSemantics], ReportMode.DontReport);
            }
            if (!string.IsNullOrEmpty(arrayElement.MaxNumberOfElements))
            {
                EaElementTools.SetTaggedValue(eaElement, "Size", arrayElement.MaxNumberOfElements, ReportMode.DontReport);
            }

            // A single element is passed in, so the one child created is at index 0.
            List<EA.Element> eaChildElements = EaElementTools.CreateChildElements(eaElement, new List<ArXml.Element> { arrayElement }, null);
            ElementConnectorUpdater.AddEaElementAndPathToBeConnectedLaterOn(eaChildElements[0], arrayElement.TypeTref.Text);
        }
    }
}
