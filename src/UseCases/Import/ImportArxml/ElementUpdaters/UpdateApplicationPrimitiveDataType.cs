/*
 * Applies an imported primitive data type to its EA element. A STRING category stops the update
 * with a warning, and a BOOLEAN category sets the Category tagged value. Calibration access,
 * pending connections and the invalid value are then taken from the type's SwDataDefProps.
 */
using ArXml;
using Alea.Common.EaTools;
using EA;
using Alea.UseCases.Import.ImportArxml.ConnectorUpdaters;

namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    public class UpdateApplicationPrimitiveDataType : UpdateBase
    {
        internal override void Update(EA.Element eaElement, ArXml.Element element, EA.Repository eaRepository)
        {
            ApplicationPrimitiveDataType applicationPrimitiveDataType = element as ApplicationPrimitiveDataType;
            switch (element.Category)
            {
                case "STRING":
                    {
                        EaConsole.Output($"Warning: The APPLICATION-PRIMITIVE-DATA-TYPE \"{eaElement.Name}\" has the CATEGORY STRING. This is not supported by Alea. Recommended action: Remove the Arxml Element. ", eaElement);
                        // Returning here skips all SwDataDefProps handling, so a STRING type only
                        // gets the warning.
                        return;
                    }
                case "BOOLEAN":
                    {
                        EaElementTools.SetTaggedValue(eaElement, "Category", "Boolean", Alea.Common.EaTools.ReportMode.DontReport);
                        break;
                    }
            }
            // Every category except STRING reaches these steps, but only BOOLEAN also gets a
            // Category tagged value.
            UpdateCommon.SetSwCalibrationAccess(eaElement, applicationPrimitiveDataType.SwDataDefProps);
            UpdateCommon.AddAllElementsToBeConnected(eaElement, applicationPrimitiveDataType.SwDataDefProps);
            UpdateCommon.UpdateInvalidValue(eaElement, applicationPrimitiveDataType.SwDataDefProps);
        }
    }
}
