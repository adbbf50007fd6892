/*
 * Copies an ARXML unit's display name, SI factor and SI offset onto an EA element as tagged
 * values.
 */
using Alea.Common.EaTools;
using EA;
using ArXml;

namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    internal class UpdateUnit : UpdateBase
    {
        internal override void Update(EA.Element eaElement, ArXml.Element arxmlElement, Repository eaRepository)
        {
            var unit = arxmlElement as ArXml.Unit;

            EaElementTools.SetTaggedValue(eaElement, "Display Name", unit.DisplayName, ReportMode.DontReport);
            EaElementTools.SetTaggedValue(eaElement, "Factor", unit.FactorSiToUnit, ReportMode.DontReport);
            EaElementTools.SetTaggedValue(eaElement, "Offset", unit.OffsetSiToUnit, ReportMode.DontReport);

            // A physical dimension reference is not imported; it only produces a console warning
            // tied to the element.
            if (unit.PhysicalDimensionRef != null)
            {
                EaConsole.Output($"Warning: The UNIT \"{eaElement.Name}\" has a PHYSICAL-DIMENSION-REF specified. This is not supported by Alea. ", eaElement);
            }
        }
    }
}
