/*
 * Answers questions about the package selected in the project tree, as returned by
 * EaPackageTools.GetSelectedPackage. Every package-based check returns false when nothing is
 * selected. Most then compare the exact StereotypeEx string of that package, and some also walk
 * its ancestors with FindPackage.FindParent or look for sibling packages of a given stereotype
 * through EaPackageTools.GetSiblingPackages. IsRteSoftwareElement instead inspects a selected
 * element, taken from either the diagram or the tree, and HasEaElementsBelow searches for elements
 * under the selected package.
 */
using EA;
using Alea.Common.EaTools.Finders;
using System.Collections.Generic;

namespace Alea.Common.EaTools {

    public abstract class CurrentTreeSelection {

        /// <summary>
        /// True when the selected package is stereotyped Project or has an ancestor that is. The
        /// package's own stereotype is checked first, so the ancestor search only runs for packages
        /// that are not a Project.
        /// </summary>
        internal static bool IsProjectOrBelow(Repository eaRepository) {
            Package eaPackage = EaPackageTools.GetSelectedPackage(eaRepository);
            if (eaPackage == null) {
                return false;
            }
            if (eaPackage.StereotypeEx == "Project") {
                return true;
            }

            Package eaParentPackage = FindPackage.FindParent(eaPackage, "Project", eaRepository);
            if (eaParentPackage != null) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same pattern as IsProjectOrBelow, with Root Package as the stereotype looked for on the
        /// package and on its ancestors.
        /// </summary>
        internal static bool IsAutosarRootOrBelow(Repository eaRepository) {
            Package eaPackage = EaPackageTools.GetSelectedPackage(eaRepository);
            if (eaPackage == null) {
                return false;
            }
            if (eaPackage.StereotypeEx == "Root Package") {
                return true;
            }

            Package eaParentPackage = FindPackage.FindParent(eaPackage, "Root Package", eaRepository);
            if (eaParentPackage != null) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks only the selected package itself, so ancestors do not count, unlike
        /// IsAutosarRootOrBelow; IsApplication and IsBootloader follow the same exact-match form.
        /// </summary>
        internal static bool IsAutosarRoot(Repository eaRepository) {
            Package eaPackage = EaPackageTools.GetSelectedPackage(eaRepository);
            if (eaPackage == null) {
                return false;
            }
            if (eaPackage.StereotypeEx == "Root Package") {
                return true;
            }
            return false;
        }

        internal static bool IsApplication(Repository eaRepository) {
            Package eaPackage = EaPackageTools.GetSelectedPackage(eaRepository);
            if (eaPackage == null) {
                return false;
            }
            if (eaPackage.StereotypeEx == "Application") {
                return true;
            }
            return false;
        }

        internal static bool IsBootloader(Repository eaRepository) {
            Package eaPackage = EaPackageTools.GetSelectedPackage(eaRepository);
            if (eaPackage == null) {
                return false;
            }
            if (eaPackage.StereotypeEx == "Bootloader") {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirrors IsProjectOrBelow with the answers swapped, except when no package is selected.
        /// In that case both return false, so this is not simply the negation of IsProjectOrBelow.
        /// </summary>
        internal static bool IsNotProjectAndNoProjectAsParent(Repository eaRepository) {
            Package eaPackage = EaPackageTools.GetSelectedPackage(eaRepository);
            if (eaPackage == null) {
                return false;
            }
            if (eaPackage.StereotypeEx == "Project") {
                return false;
            }

            Package eaParentPackage = FindPackage.FindParent(eaPackage, "Project", eaRepository);
            if (eaParentPackage != null) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The stereotype test applies to the selected package itself, which must be exactly
        /// Application or Bootloader. A single sibling stereotyped Root Package then makes the
        /// result false.
        /// </summary>
        internal static bool ParentIsApplicationOrBootloaderAndHasNoAutosarRootSiblings(Repository eaRepository) {
            Package eaPackage = EaPackageTools.GetSelectedPackage(eaRepository);
            if (eaPackage == null) {
                return false;
            }
            if ((eaPackage.StereotypeEx != "Application") && (eaPackage.StereotypeEx != "Bootloader")) {
                return false;
            }
            if (EaPackageTools.GetSiblingPackages(eaPackage, "Root Package", eaRepository).Count > 0) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires the selected package itself to be a Project with no sibling package stereotyped
        /// Application. The Bootloader variant below differs only in the sibling stereotype it
        /// looks for.
        /// </summary>
        internal static bool ParentIsProjectAndHasNoApplicationSiblings(Repository eaRepository) {
            Package eaPackage = EaPackageTools.GetSelectedPackage(eaRepository);
            if (eaPackage == null) {
                return false;
            }
            if (eaPackage.StereotypeEx != "Project") {
                return false;
            }
            if (EaPackageTools.GetSiblingPackages(eaPackage, "Application", eaRepository).Count > 0) {
                return false;
            }
            return true;
        }

        internal static bool ParentIsProjectAndHasNoBootloaderSiblings(Repository eaRepository) {
            Package eaPackage = EaPackageTools.GetSelectedPackage(eaRepository);
            if (eaPackage == null) {
                return false;
            }
            if (eaPackage.StereotypeEx != "Project") {
                return false;
            }
            if (EaPackageTools.GetSiblingPackages(eaPackage, "Bootloader", eaRepository).Count > 0) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// UseDiagramSelection picks where the element comes from: the selected diagram element, or
        /// otherwise the tree selection, both read through EaElementTools.
        /// </summary>
        internal static bool IsRteSoftwareElement(Repository eaRepository, bool UseDiagramSelection) {
            Element eaElement;
            if (UseDiagramSelection) {
                eaElement = EaElementTools.GetSelectedDiagramElement(eaRepository);
            } else {
                eaElement = EaElementTools.GetSelectedElement(eaRepository);
            }
            if (eaElement == null) {
                return false;
            }
            if (eaElement.FQStereotype != "Alea::Software Element") {
                return false;
            }

            // The layer must equal Runtime Environment (RTE) exactly; any other text gives false.
            string softwareLayer = EaElementTools.GetTaggedValueValue(eaElement, "Software Layer");
            if ("Runtime Environment (RTE)" != softwareLayer) {
                return false;
            }
            return true;
        }

        internal static bool HasSoftwareElementsBelow(Repository eaRepository) {
            return HasEaElementsBelow(eaRepository, "Software Element");
        }

        internal static bool HasRequirementsBelow(Repository eaRepository) {
            return HasEaElementsBelow(eaRepository, "Software Requirement");
        }

        /// <summary>
        /// normalStereotype is the plain stereotype name without a profile prefix, as the two
        /// wrappers above pass it.
        /// </summary>
        internal static bool HasEaElementsBelow(Repository eaRepository, string normalStereotype) {
            Package eaPackage = EaPackageTools.GetSelectedPackage(eaRepository);
            if (eaPackage == null) {
                return false;
            }

            List<Element> eaElements = FindElement.FindAllOfNormalStereotypeFast(normalStereotype, eaRepository, eaPackage);
            foreach (Element eaElement in eaElements) {
                // Only elements whose PackageID equals the selected package's count. An element
                // the finder returns from a nested package therefore does not make this true.
                if (eaElement.PackageID == eaPackage.PackageID) {
                    return true;
                }
            }
            return false;
        }

    }
}
