using Alea.Common.Other;

namespace Alea.UseCases.Other.Check.SpecificChecks;

internal abstract class SoftwareRequirementChecker
{
    /// <summary>A software requirement must be realized: the supplier of at least one Realisation.</summary>
    internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
    {
        foreach (EA.Connector eaConnector in eaElement.Connectors)
        {
            if (eaConnector.Type == "Realisation" && eaConnector.SupplierID == eaElement.ElementID)
                return;
        }
        FindingManager.AddFinding(Constants.RequirementNotRealized, eaElement);
    }
}
