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
            var arrSystem = new ArXml.System();
            
            if (arrSystem.AdminData == null)
                arrSystem.AdminData = new AdminData();

            var sdg = new Sdg();
            arrSystem.AdminData.Sdgs.Add(sdg);
            sdg.Gid = "DV_SDG:ECUProject";
            var sd = new Sd();
            sdg.Sds.Add(sd);
            sd.Gid = "ShortName";
            sd.Text = "System";
            LinkedEaElementInfo rootSwCompositionsInfo = eaElement.GetUsedEaElementInfo("Alea::Composition", eaRepository);
            if (rootSwCompositionsInfo != null)
            {
                var rootSwCompositionPrototype = new RootSwCompositionPrototype();
                arrSystem.RootSoftwareCompositions.Add(rootSwCompositionPrototype);
                rootSwCompositionPrototype.ShortName = "RootSwComposition";
                rootSwCompositionPrototype.SoftwareCompositionTref.Text = rootSwCompositionsInfo.FullPath;
            }
            return arrSystem;
        }
    }
}
