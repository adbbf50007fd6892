/*
 * Looks at the repository's current selection context and yields that element only when its fully
 * qualified stereotype is exactly Alea::Software Element, otherwise null; IsSoftwareElement turns
 * that into a boolean.
 */
using EA;

namespace Alea.Common.EaTools {
    abstract class CurrentDiagramSelection {

        internal static bool IsSoftwareElement(Repository eaRepository) {
            return (GetSelectedSoftwareElement(eaRepository) != null);
        }

        internal static Element GetSelectedSoftwareElement(Repository eaRepository) {
            EASelection eaSelection = eaRepository.CurrentSelection;
            Element eaElement = eaRepository.GetElementByID(eaSelection.Context.ElementID);
            if (eaElement == null) {
                return null;
            }
            if (eaElement.FQStereotype != "Alea::Software Element") {
                return null;
            }
            return eaElement;
        }
    }
}
