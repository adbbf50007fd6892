using Alea.Common.EaTools;
using Alea.Common.Other;

namespace Alea.UseCases.Other.Check.SpecificChecks;

internal abstract class SoftwareRequirementChecker
{
    /// <summary>A software requirement must be realized: the supplier of at least one Realisation.</summary>
    internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
    {
        // Adds one finding when no element realizes the requirement. Any count above zero passes.
        if (eaElement.GetRealizingEaElements(eaRepository).Count == 0)
            FindingManager.AddFinding(Constants.RequirementNotRealized, eaElement);
    }
}
