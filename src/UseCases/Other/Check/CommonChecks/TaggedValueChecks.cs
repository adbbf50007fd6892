/*
 * Records a finding when the named tagged value of an element is null or empty. The severity picks
 * one of three missing-tagged-value finding constants, and the tagged value name is passed as the
 * finding's argument.
 */
using System;
using Alea.Common.EaTools;
using Alea.Common.Other;


namespace Alea.UseCases.Other.Check.CommonChecks;

internal abstract class TaggedValueChecks
{

    #region Methods: internal

    /// <summary>
    /// When no severity is given, it defaults to Information.
    /// </summary>
    internal static void CheckIfTaggedValueIsSet(EA.Element eaElement, string taggedValueName,
        Severity severity = Severity.Information)
    {
        if (string.IsNullOrEmpty(EaElementTools.GetTaggedValueValue(eaElement, taggedValueName)))
        {
            switch (severity)
            {
                case Severity.Information:
                    FindingManager.AddFinding(Constants.TheIsMissingATaggedValueInformation, eaElement,
                        taggedValueName);
                    break;
                case Severity.Warning:
                    FindingManager.AddFinding(Constants.TheIsMissingATaggedValueWarning, eaElement,
                        taggedValueName);
                    break;
                case Severity.Error:
                    FindingManager.AddFinding(Constants.TheIsMissingATaggedValueError, eaElement,
                        taggedValueName);
                    break;
                // An unhandled severity throws, but only when the value is missing. A set value
                // returns before severity is looked at.
                default: throw new ArgumentOutOfRangeException(nameof(severity));
            }
        }
    }
    #endregion

}
