/*
 * Builds the ARXML system element for an EA element. It always adds admin data with one special
 * data group holding the short name System. A root software composition prototype is added only
 * when the element uses an element stereotyped as a composition, and it references that element by
 * its full path.
 */
using Alea.Common.EaTools;
using ArXml;
using EA;
using Element = EA.Element;

namespace Alea.UseCases.Export.ExportToArxml
{
    internal abstract class ExportSystem
    {
        internal static ArXml.Element Create(Element eaElement, Repository eaRepository)
        {
            var arSystem = new ArXml.System();
            
            // Keeps any AdminData already present and creates one only when it is null, so the
            // group below can be appended.
            if (arSystem.AdminData == null)
                arSystem.AdminData = new AdminData();

            var sdg = new Sdg();
            arSystem.AdminData.Sdgs.Add(sdg);
            sdg.Gid = "DV_SDG:ECUProject";
            var sd = new Sd();
            sdg.Sds.Add(sd);
            sd.Gid = "ShortName";
            sd.Text = "System";
            LinkedEaElementInfo rootSwCompositionsInfo = eaElement.GetUsedEaElementInfo("Alea::Composition", eaRepository);
            if (rootSwCompositionsInfo != null)
            {
                var rootSwCompositionPrototype = new RootSwCompositionPrototype();
                arSystem.RootSoftwareCompositions.Add(rootSwCompositionPrototype);
                rootSwCompositionPrototype.ShortName = "RootSwComposition";
                rootSwCompositionPrototype.SoftwareCompositionTref.Text = rootSwCompositionsInfo.FullPath;
            }
            return arSystem;
        }
    }
}
