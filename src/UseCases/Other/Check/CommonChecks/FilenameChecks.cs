/*
 * Reports a missing-file-name finding, with "Default.arxml" as its argument, when the element has
 * neither its own filename nor a default filename from EaElementTools.GetDefaultFileName.
 */
using Alea.Common.EaTools;
using Alea.Common.Other;

namespace Alea.UseCases.Other.Check.CommonChecks;

internal abstract class FilenameChecks
{

    #region Methods: internal

    internal static void CheckFileName(EA.Element eaElement)
    {
        string packageDefaultFileName = EaElementTools.GetDefaultFileName(eaElement, true);


        if (string.IsNullOrEmpty(EaElementTools.GetFilename(eaElement)) &&
            string.IsNullOrEmpty(packageDefaultFileName))
        {
            FindingManager.AddFinding(Constants.NoFileName, eaElement, "Default.arxml");
        }
    }
    #endregion

}
