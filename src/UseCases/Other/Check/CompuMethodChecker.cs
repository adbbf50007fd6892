/*
 * Validates one compu method element and reports each rule violation through FindingManager;
 * nothing is returned. It first runs the shared naming, filename and Category checks. It then
 * reads the Category tagged value and picks the rules for that category: how many attributes the
 * element may have, whether attribute defaults must be filled in, and how many units it may use.
 * Unit counts come from EaElementLink.GetUsedUnitsInfos on every unit check, so the repository is
 * queried again each time.
 */
using System;
using Alea.Common.EaTools;
using Alea.Common.Other;
using Alea.UseCases.Other.Check.CommonChecks;

namespace Alea.UseCases.Other.Check
{
    public abstract class CompuMethodChecker
    {
        /// <summary>
        /// The Category must-be-set check runs before the switch, so a missing Category is still
        /// reported. The switch has no default case, so a missing, misspelled or differently cased
        /// category gets no category-specific checks.
        /// </summary>
        internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
        {
            NamingConventionChecks.CheckNamingConventions(eaElement, eaRepository);
            FilenameChecks.CheckFileName(eaElement);
            TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Category", Severity.Error);

            var category = EaElementTools.GetTaggedValueValue(eaElement, "Category");
            // Each case runs its two checks independently. For example, a "Linear" element with
            // two attributes and one used unit gets exactly one finding, from
            // CheckForOneAttribute.
            switch (category)
            {
                case "Identical":
                    CheckForZeroAttributes(eaElement);
                    CheckForMaxOneUnit(eaElement, eaRepository);
                    break;
                case "Linear":
                    CheckForExactlyOneUnit(eaElement, eaRepository);
                    CheckForOneAttribute(eaElement);
                    break;
                case "Scale-Linear":
                    CheckForExactlyOneUnit(eaElement, eaRepository);
                    CheckForDefaultValuesNotEmpty(eaElement);
                    break;
                case "TextTable":
                    CheckForDefaultValuesNotEmpty(eaElement);
                    CheckForMaxOneUnit(eaElement, eaRepository);
                    break;
                case "Scale-LinearAndTextTable":
                    CheckForExactlyOneUnit(eaElement, eaRepository);
                    CheckForDefaultValuesNotEmpty(eaElement);
                    break;
                case "BitfieldTextTable":
                    CheckForZeroUnits(eaElement, eaRepository);
                    CheckForDefaultValuesNotEmpty(eaElement);
                    break;
            }
        }

        /// <summary>
        /// Adds one finding per attribute whose Default is null or empty, passing the attribute
        /// name as the message argument. Three empty attributes therefore produce three findings.
        /// </summary>
        private static void CheckForDefaultValuesNotEmpty(EA.Element eaElement)
        {
            foreach (EA.Attribute eaAttribute in eaElement.Attributes)
            {
                if (String.IsNullOrEmpty(eaAttribute.Default))
                    FindingManager.AddFinding(Constants.InitialValueMustNotBeEmpty, eaElement, eaAttribute.Name);
            }
        }

        private static void CheckForZeroAttributes(EA.Element eaElement)
        {
            if (eaElement.Attributes.Count > 0)
                FindingManager.AddFinding(Constants.NoAttributesAllowed, eaElement);
        }

        private static void CheckForOneAttribute(EA.Element eaElement)
        {
            if (eaElement.Attributes.Count != 1)
                FindingManager.AddFinding(Constants.ExactlyOneAttributesAllowed, eaElement);
        }

        /// <summary>
        /// Any count other than 1 is reported, so zero units is a finding here.
        /// </summary>
        private static void CheckForExactlyOneUnit(EA.Element eaElement, EA.Repository eaRepository)
        {
            if (EaElementLink.GetUsedUnitsInfos(eaElement, eaRepository).Count != 1)
                FindingManager.AddFinding(Constants.MustUseOneUnit, eaElement);
        }

        /// <summary>
        /// Zero units passes, and only two or more are reported. It reuses the MustUseOneUnit
        /// message, so both unit checks read the same to the user.
        /// </summary>
        private static void CheckForMaxOneUnit(EA.Element eaElement, EA.Repository eaRepository)
        {
            if (EaElementLink.GetUsedUnitsInfos(eaElement, eaRepository).Count > 1)
                FindingManager.AddFinding(Constants.MustUseOneUnit, eaElement);
        }

        /// <summary>
        /// Any used unit at all is reported.
        /// </summary>
        private static void CheckForZeroUnits(EA.Element eaElement, EA.Repository eaRepository)
        {
            if (EaElementLink.GetUsedUnitsInfos(eaElement, eaRepository).Count != 0)
                FindingManager.AddFinding(Constants.MustNotUseUnit, eaElement);
        }
    }
}
