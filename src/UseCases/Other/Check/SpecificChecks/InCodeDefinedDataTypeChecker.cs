using Alea.UseCases.Other.Check.CommonChecks;
using EA;
using Element = EA.Element;

namespace Alea.UseCases.Other.Check.SpecificChecks;

internal abstract class InCodeDefinedDataTypeChecker
{
    internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
    {
        NamingConventionChecks.CheckNamingConventions(eaElement, eaRepository);
        FilenameChecks.CheckFileName(eaElement);
        // A missing Primitive Type tag is an error, stricter than the informational tags on base
        // types.
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Primitive Type",
            Common.Other.Severity.Error);
    }
}
