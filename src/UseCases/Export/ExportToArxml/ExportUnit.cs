/*
 * Builds an ARXML unit from an EA element's Display Name, Factor and Offset tagged values, copying
 * each as text only when it is non-empty, so missing values leave the matching unit field unset.
 */
using Alea.Common.EaTools;
using ArXml;
using EA;
using Element = EA.Element;

namespace Alea.UseCases.Export.ExportToArxml
{
    public abstract class ExportUnit
    {
        public static ArXml.Unit Create(Element eaElement)
        {
            var unit = new Unit();
            string displayName = eaElement.GetTaggedValueValue("Display Name");
            if (!string.IsNullOrEmpty(displayName))
                unit.DisplayName = displayName;
            // Factor and Offset are stored as text without being parsed.
            string factorSiToUnit = eaElement.GetTaggedValueValue("Factor");
            if (!string.IsNullOrEmpty(factorSiToUnit))
                unit.FactorSiToUnit = factorSiToUnit;
            string offsetSiToUnit = eaElement.GetTaggedValueValue("Offset");
            if (!string.IsNullOrEmpty(offsetSiToUnit))
                unit.OffsetSiToUnit = offsetSiToUnit;
            
            return unit;
        }
    }
}
