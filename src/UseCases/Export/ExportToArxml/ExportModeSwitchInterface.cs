/*
 * Builds an ARXML mode switch interface from an EA element. Is Service is copied when present, and
 * only the element's first attribute becomes the mode group, taking its name, UUID and notes. When
 * that attribute has a classifier, the group's type reference points at the mode declaration group
 * element, written as its element path, a slash and its name.
 */
using System;
using Alea.Common;
using Alea.Common.EaTools;
using ArXml;
using EA;
using Element = EA.Element;

namespace Alea.UseCases.Export.ExportToArxml
{
    public static class ExportModeSwitchInterface
    {
        public static ModeSwitchInterface Create(Element eaElement, Repository eaRepository)
        {
            var modeSwitchInterface = new ModeSwitchInterface();
            var isService = eaElement.GetTaggedValueValue("Is Service");
            if (!string.IsNullOrEmpty(isService))
                modeSwitchInterface.IsService = isService;
            if (eaElement.Attributes.Count > 0)
            {
                // Any attributes after the first are ignored.
                EA.Attribute eaAttribute = eaElement.Attributes.GetAt(0);
                modeSwitchInterface.ModeGroup = new ModeGroup
                {
                    UUID = eaAttribute.GetUuid(),
                    ShortName = eaAttribute.Name
                };
                if (!string.IsNullOrEmpty(eaAttribute.Notes))
                {
                    modeSwitchInterface.ModeGroup.Desc = new Desc();
                    modeSwitchInterface.ModeGroup.Desc.L2.Text = eaAttribute.Notes;
                }
                // A ClassifierID of zero or less means no type is set, so TypeTref is left
                // untouched.
                if (eaAttribute.ClassifierID > 0)
                {
                    modeSwitchInterface.ModeGroup.TypeTref.Dest = "MODE-DECLARATION-GROUP";
                    Element eaModeDeclarationGroup = eaRepository.GetElementByID(eaAttribute.ClassifierID);
                    string modeDeclarationGroupPath = eaModeDeclarationGroup.GetElementPath(eaRepository);
                    modeSwitchInterface.ModeGroup.TypeTref.Text = modeDeclarationGroupPath + "/" + eaModeDeclarationGroup.Name;
                }
            }
            return modeSwitchInterface;
        }
    }
}
