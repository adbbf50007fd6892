/*
 * Runs the shared naming and filename checks, then reports an information-level finding for each
 * of "Category", "Encoding" and "Size" left unset. Missing values here never raise a warning or
 * error.
 */
using Alea.Common.Other;
using Alea.UseCases.Other.Check.CommonChecks;
using EA;
using Element = EA.Element;

namespace Alea.UseCases.Other.Check.SpecificChecks;

internal abstract class BaseTypeChecker
{
    internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
    {
        NamingConventionChecks.CheckNamingConventions(eaElement, eaRepository);
        FilenameChecks.CheckFileName(eaElement);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Category",Common.Other.Severity.Information);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Encoding", Common.Other.Severity.Information);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Size", Common.Other.Severity.Information);
    }
}
