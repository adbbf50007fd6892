/*
 * Runs the shared naming and filename checks on a constraint element, then requires its limit
 * tagged values. A missing interval type or "Type" is an error, while a missing limit value is
 * only a warning.
 */
using Alea.UseCases.Other.Check.CommonChecks;
using Alea.UseCases.Other.Check.SpecificChecks;

namespace Alea.UseCases.Other.Check.SpecificChecks;

internal abstract class DataConstraintChecker
{
    internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
    {
        NamingConventionChecks.CheckNamingConventions(eaElement, eaRepository);
        FilenameChecks.CheckFileName(eaElement);

        // Each check is independent, so an element with none of these values set receives five
        // findings: three errors and two warnings.
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Lower Limit Interval Type", Common.Other.Severity.Error);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Lower Limit Value", Common.Other.Severity.Warning);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Type", Common.Other.Severity.Error);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Upper Limit Interval Type", Common.Other.Severity.Error);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Upper Limit Value", Common.Other.Severity.Warning);
    }
}
