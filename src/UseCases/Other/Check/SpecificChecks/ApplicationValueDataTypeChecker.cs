/*
 * Runs only the shared naming-convention and filename checks on the element; no tagged values are
 * required here.
 */
using Alea.UseCases.Other.Check.CommonChecks;

namespace Alea.UseCases.Other.Check.SpecificChecks;

internal static class ApplicationValueDataTypeChecker
{
    internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
    {
        NamingConventionChecks.CheckNamingConventions(eaElement, eaRepository);
        FilenameChecks.CheckFileName(eaElement);
    }
}
