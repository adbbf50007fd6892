/*
 * For every child data map of a mapping set, collects the elements it uses and checks that exactly
 * one application data type and exactly one implementation data type are among them. The two
 * lookup methods return the match they keep, but CheckDataMap discards those results; only the
 * recorded findings matter.
 */
using System.Collections.Generic;
using Alea.Common.EaTools;
using Alea.Common.Other;

namespace Alea.UseCases.Other.Check.SpecificChecks;

internal static class DataTypeMappingSetChecker
{

    #region Methods: internal

    internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
    {
        // Only direct children are visited, and each one is treated as a data map whatever its
        // stereotype.
        foreach (EA.Element eaDataMap in eaElement.Elements)
        {
            CheckDataMap(eaDataMap, eaRepository);
        }
    }

    private static void CheckDataMap(EA.Element eaDataMap, EA.Repository eaRepository)
    {
        // Both lookups below scan this same list of linked elements, each filtering it by
        // stereotype.
        List<LinkedEaElementInfo> linkedEaElementInfos = EaElementLink.GetUsedEaElementInfos(eaDataMap, eaRepository);

        GetTheOneApplicationDataType(linkedEaElementInfos, eaDataMap);
        GetTheOneImplementationDataType(linkedEaElementInfos, eaDataMap);
    }

    private static LinkedEaElementInfo GetTheOneApplicationDataType(
        List<LinkedEaElementInfo> linkedEaElementInfos, EA.Element eaElement)
    {
        LinkedEaElementInfo? resultApplicationDataType = null;

        foreach (LinkedEaElementInfo linkedEaElementInfo in linkedEaElementInfos)
        {
            // Only these three fully qualified stereotypes count as application data types. The
            // comparison is exact and case-sensitive, so implementation types and other links are
            // ignored here.
            if (linkedEaElementInfo.FQStereotype == "Alea::Application Array Data Type" ||
                linkedEaElementInfo.FQStereotype == "Alea::Application Primitive Data Type" ||
                linkedEaElementInfo.FQStereotype == "Alea::Application Structure Data Type")
            {
                // The first match is kept and every later one adds its own finding. Three linked
                // application types therefore give two "more than one" findings.
                if (resultApplicationDataType != null)
                {
                    FindingManager.AddFinding(Constants.MapsToMoreThanOneApplicationDataType, eaElement);
                }
                else
                {
                    resultApplicationDataType = linkedEaElementInfo;
                }
            }
        }


        // With no match, a not-mapped finding is recorded and the method returns null.
        if (resultApplicationDataType == null)
        {
            FindingManager.AddFinding(Constants.NotMapAnyApplicationDataType, eaElement);
        }

        return resultApplicationDataType;
    }

    private static LinkedEaElementInfo GetTheOneImplementationDataType(
        List<LinkedEaElementInfo> linkedEaElementInfos, EA.Element eaElement)
    {
        LinkedEaElementInfo? resultDataType = null;

        foreach (LinkedEaElementInfo linkedEaElementInfo in linkedEaElementInfos)
        {
            // A single exact stereotype identifies implementation data types, and duplicates are
            // counted the same way as in the application lookup.
            if (linkedEaElementInfo.FQStereotype == "Alea::Impl. Data Type")
            {
                if (resultDataType != null)
                {
                    FindingManager.AddFinding(Constants.MapsToMoreThanOneImplementationDataType, eaElement);
                }
                else
                {
                    resultDataType = linkedEaElementInfo;
                }
            }
        }


        if (resultDataType == null)
        {
            FindingManager.AddFinding(Constants.NotMapAnyImplementationDataType, eaElement);
        }

        return resultDataType;
    }
    #endregion

}
