/*
 * Runs the shared naming and filename checks and the required Category check on one implementation
 * data type element. ImplementationDataTypeChecker calls it for the sole element of an Array.
 */
using Alea.Common.EaTools;
using Alea.Common.Other;
using Alea.UseCases.Other.Check.CommonChecks;

namespace Alea.UseCases.Other.Check
{
    internal abstract class ImplementationDataTypeElementChecker
    {
        internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
        {
            NamingConventionChecks.CheckNamingConventions(eaElement, eaRepository);
            FilenameChecks.CheckFileName(eaElement);
            TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Category", Severity.Error);
        }
    }
}
