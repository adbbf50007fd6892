/*
 * Runs the checks for a unit in a fixed order: naming conventions, then the file name, then
 * whether the Display Name, Factor and Offset tagged values are set, each at Information severity.
 */
using Alea.UseCases.Other.Check.CommonChecks;

namespace Alea.UseCases.Other.Check.SpecificChecks;

internal abstract class UnitChecker
{
    internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
    {
        NamingConventionChecks.CheckNamingConventions(eaElement, eaRepository);
        FilenameChecks.CheckFileName(eaElement);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Display Name", Common.Other.Severity.Information);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Factor", Common.Other.Severity.Information);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Offset", Common.Other.Severity.Information);
    }
}
