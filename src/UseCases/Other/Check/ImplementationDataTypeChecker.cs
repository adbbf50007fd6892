/*
 * Checks an implementation data type element. It runs the shared naming, filename and Category
 * checks, then checks category-specific links and the array element. Last it checks name prefixes,
 * which apply only to types whose supplier is this project. The prefix rule comes from the
 * Category, or, for other categories, from the Encoding of a base type found by walking "used"
 * links. For an Array with exactly one element, the element itself goes on to
 * ImplementationDataTypeElementChecker.
 */
using System;
using Alea.Common.EaTools;
using Alea.Common.Other;
using Alea.UseCases.Other.Check.CommonChecks;

namespace Alea.UseCases.Other.Check
{
    internal abstract class ImplementationDataTypeChecker
    {
        internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
        {
            NamingConventionChecks.CheckNamingConventions(eaElement, eaRepository);
            FilenameChecks.CheckFileName(eaElement);
            TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Category", Severity.Error);

            var category = EaElementTools.GetTaggedValueValue(eaElement, "Category");
            CheckForLink(eaElement, category, eaRepository);
            CheckImplementationDataTypeElements(eaElement, category, eaRepository);

            CheckPrefix(eaElement, eaRepository);
        }

        /// <summary>
        /// A missing supplier is reported and stops the prefix checks. Types from other suppliers
        /// are skipped without any finding.
        /// </summary>
        private static void CheckPrefix(EA.Element eaElement, EA.Repository eaRepository)
        {
            var supplier = EaElementTools.GetSupplier(eaElement, eaRepository);
            if (String.IsNullOrEmpty(supplier))
            {
                FindingManager.AddFinding(Constants.ImplementationDataTypeSupplierMissing, eaElement);
                return;
            }

            if (!EaElementTools.IsSelfSupplier(supplier))
                return;

            // Structure and Array are decided by Category alone and return early. For example, an
            // Array named "tiaFoo" passes, while "taFoo" gets the array prefix finding.
            var category = EaElementTools.GetTaggedValueValue(eaElement, "Category");
            if (category == "Structure")
            {
                if (!eaElement.Name.StartsWith("tis") &&
                    !eaElement.Name.StartsWith("tes"))
                {
                    FindingManager.AddFinding(Constants.ImplementationDataTypeStructurePrefixMissing, eaElement);
                }

                return;
            }

            if (category == "Array")
            {
                if (!eaElement.Name.StartsWith("tia") &&
                    !eaElement.Name.StartsWith("tea"))
                {
                    FindingManager.AddFinding(Constants.ImplementationDataTypeArrayPrefixMissing, eaElement);
                }

                return;
            }

            // Only reached for categories other than Structure and Array. Failing to find a base
            // type is reported, and the prefix check stops there.
            var baseType = GetBaseType(eaElement, eaRepository);
            if (baseType == null)
            {
                FindingManager.AddFinding(Constants.ImplementationDataTypeBaseTypeMissing, eaElement);
                return;
            }

            // The encoding chooses the prefix. "NONE" with a linked compu method needs the
            // enumeration prefix, and "NONE" without one needs the unsigned prefix. "2C" needs the
            // signed prefix. Any other encoding, or none, is left unchecked.
            var encoding = EaElementTools.GetTaggedValueValue(baseType, "Encoding");
            if (encoding == "NONE")
            {
                if (IsUsingCompuMethod(eaElement, eaRepository))
                {
                    if (!eaElement.Name.StartsWith("tie") &&
                        !eaElement.Name.StartsWith("tee"))
                    {
                        FindingManager.AddFinding(Constants.ImplementationDataTypeEnumerationPrefixMissing, eaElement);
                    }
                }
                else
                {
                    if (!eaElement.Name.StartsWith("tiuc") &&
                        !eaElement.Name.StartsWith("teuc"))
                    {
                        FindingManager.AddFinding(Constants.ImplementationDataTypeUnsignedIntegerPrefixMissing, eaElement);
                    }
                }

                return;
            }

            if (encoding == "2C")
            {
                if (!eaElement.Name.StartsWith("tin") &&
                    !eaElement.Name.StartsWith("ten"))
                {
                    FindingManager.AddFinding(Constants.ImplementationDataTypeSignedIntegerPrefixMissing, eaElement);
                }

                return;
            }
        }

        /// <summary>
        /// Looks only at directly used elements and does not follow them further. It returns true
        /// on the first element whose stereotype is the compu method stereotype.
        /// </summary>
        private static bool IsUsingCompuMethod(EA.Element eaElement, EA.Repository eaRepository)
        {
            var usedEaElementInfos = EaElementLink.GetUsedEaElementInfos(eaElement, eaRepository);
            foreach (var usedEaElementInfo in usedEaElementInfos)
            {
                if (usedEaElementInfo.FQStereotype == "Alea::Compu Method")
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Depth-first search over used elements, in the order GetUsedEaElementInfos returns them.
        /// A Base Type element is returned at once. An element whose Category is Array or Structure
        /// is also returned and then acts as the base type whose Encoding is read. Otherwise the
        /// search recurses into that element. For example, A uses B (a Type Reference), and B uses
        /// C (a Base Type), so the result for A is C. Null means no branch led to a match.
        /// </summary>
        private static EA.Element GetBaseType(EA.Element eaElement, EA.Repository eaRepository)
        {
            var usedEaElementInfos = EaElementLink.GetUsedEaElementInfos(eaElement, eaRepository);
            foreach (var usedEaElementInfo in usedEaElementInfos)
            {
                if (usedEaElementInfo.FQStereotype == "Alea::Base Type")
                    return usedEaElementInfo.EaElement;

                var category = EaElementTools.GetTaggedValueValue(usedEaElementInfo.EaElement, "Category");
                if (category == "Array" ||
                    category == "Structure")
                {
                    return usedEaElementInfo.EaElement;
                }

                var baseType = GetBaseType(usedEaElementInfo.EaElement, eaRepository);
                if (baseType != null)
                    return baseType;
            }

            return null;
        }


        /// <summary>
        /// Only "Type Reference" types are checked. At least one Usage-linked element must carry
        /// the Impl. Data Type stereotype, and a single match is enough.
        /// </summary>
        private static void CheckForLink(EA.Element eaImplementationDataType, string category, EA.Repository eaRepository)
        {
            if (category == "Type Reference")
            {
                var usageEaElementInfos = EaElementLink.GetLinkedEaElementInfos(eaImplementationDataType, eaRepository, "Usage");
                var isImplementationDataTypeUsage = false;
                foreach (var usageEaElementInfo in usageEaElementInfos)
                {
                    if (usageEaElementInfo.FQStereotype == "Alea::Impl. Data Type")
                        isImplementationDataTypeUsage = true;
                }

                if (!isImplementationDataTypeUsage)
                    FindingManager.AddFinding(Constants.ImplementationDataTypeCategoryTypeReferenceMissingUsage, eaImplementationDataType);
            }
        }

        /// <summary>
        /// Only Array types are checked. Zero elements is a finding. More than one element skips
        /// all further element checks without a finding. Exactly one element gets its Size
        /// validated and is then checked itself.
        /// </summary>
        private static void CheckImplementationDataTypeElements(EA.Element eaImplementationDataType, string category, EA.Repository eaRepository)
        {
            if (category == "Array")
            {
                if (eaImplementationDataType.Elements.Count == 0)
                {
                    FindingManager.AddFinding(Constants.ImplementationDataTypeElementMissing, eaImplementationDataType);
                    return;
                }

                if (eaImplementationDataType.Elements.Count > 1)
                    return;

                if (eaImplementationDataType.Elements.Count == 1)
                {
                    EA.Element eaImplementationDataTypeElement = eaImplementationDataType.Elements.GetAt(0);

                    // Size is validated only when set. "8" passes, "8a" or a value beyond Int32
                    // range is reported, and an empty Size is not checked here.
                    var size = EaElementTools.GetTaggedValueValue(eaImplementationDataTypeElement, "Size");
                    if (!String.IsNullOrEmpty(size))
                    {
                        if (!Int32.TryParse(size, out _))
                        {
                            FindingManager.AddFinding(Constants.ImplementationDataTypeElementHasAnInvalidSize, eaImplementationDataType);
                        }
                    }

                    ImplementationDataTypeElementChecker.Check(eaImplementationDataTypeElement, eaRepository);
                }
            }
        }
    }
}
