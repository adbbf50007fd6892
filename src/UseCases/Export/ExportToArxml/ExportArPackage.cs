/*
 * Copies two tagged details of an EA package onto an ArPackage. The UUID is copied unless it is
 * null or the text "Uuid not set", and the "Modified" tag goes into T unless it is empty or "Not
 * set".
 */
using Alea.Common.EaTools;
using ArXml;
using EaTools = Alea.Common.EaTools;

namespace Alea.UseCases.Export.ExportToArxml
{
    abstract class ExportArPackage
    {
        internal static void AddUuid(ArPackage package, EA.Package eaPackage)
        {
            var uuid = EaPackageTools.GetUuid(eaPackage);
            if (uuid != null && uuid != "Uuid not set")
            {
                package.UUID = uuid;
            }
        }

        internal static void AddDateTime(ArPackage package, EA.Package eaPackage)
        {
            var datetime = EaPackageTools.GetTaggedValueValue(eaPackage, "Modified");
            if (!string.IsNullOrEmpty(datetime) && datetime != "Not set")
            {
                package.T = datetime;
            }
        }
    }
}
