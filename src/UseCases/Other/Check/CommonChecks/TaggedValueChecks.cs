using System;
using Alea.Common.EaTools;
using Alea.Common.Other;


namespace Alea.UseCases.Other.Check.CommonChecks;

internal abstract class TaggedValueChecks
{

    #region Methods: internal

    internal static void CheckIfTaggedValueIsSet(EA.Element eaSoftwareElement, string taggedValueName,
        Severity severity = Severity.Information)
    {
        if (string.IsNullOrEmpty(EaElementTools.GetTaggedValueValue(eaSoftwareElement, taggedValueName)))
        {
            switch (severity)
            {
                case Severity.Information:
                    FindingManager.AddFinding(Constants.TheIsMissingATaggedValueInformation, eaSoftwareElement,
                        taggedValueName);
                    break;
                case Severity.Warning:
                    FindingManager.AddFinding(Constants.TheIsMissingATaggedValueWarning, eaSoftwareElement,
                        taggedValueName);
                    break;
                case Severity.Error:
                    FindingManager.AddFinding(Constants.TheIsMissingATaggedValueError, eaSoftwareElement,
                        taggedValueName);
                    break;
                default: throw new ArgumentOutOfRangeException(nameof(severity));
            }
        }
    }
    #endregion

}
