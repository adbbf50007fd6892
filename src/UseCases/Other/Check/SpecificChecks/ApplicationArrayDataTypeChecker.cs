/*
 * Runs the shared naming and filename checks on the element, then reports an error for each of the
 * "Size Semantic" and "Size" tagged values that is unset.
 */
using Alea.UseCases.Other.Check.CommonChecks;


namespace Alea.UseCases.Other.Check.SpecificChecks;

internal abstract class ApplicationArrayDataTypeChecker
{
    internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
    {
        NamingConventionChecks.CheckNamingConventions(eaElement, eaRepository);
        FilenameChecks.CheckFileName(eaElement);


        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Size Semantic",
            Common.Other.Severity.Error);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Size", Common.Other.Severity.Error);
    }
}
