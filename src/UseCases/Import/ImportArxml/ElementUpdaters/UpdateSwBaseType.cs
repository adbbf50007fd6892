/*
 * Copies an ARXML software base type onto an EA element as tagged values. Encoding, size and
 * native declaration are written as given, while memory alignment and byte order are cleared to an
 * empty string when missing.
 */
using Alea.Common.EaTools;
using Alea.Common.Other;
using EA;
using ArXml;

namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    internal class UpdateSwBaseType : UpdateBase
    {
        #region Overrides of UpdateBase

        internal override void Update(EA.Element eaElement, ArXml.Element arxmlElement, Repository eaRepository)
        {
            var swBaseType = arxmlElement as SwBaseType;
            EaElementTools.SetTaggedValue(eaElement, "Encoding", swBaseType.BaseTypeEncoding, ReportMode.DontReport);
            EaElementTools.SetTaggedValue(eaElement, "Size", swBaseType.BaseTypeSize, ReportMode.DontReport);
            EaElementTools.SetTaggedValue(eaElement, "Native Declaration", swBaseType.NativeDeclaration, ReportMode.DontReport);

            // A null or empty alignment writes an empty tag.
            if (!string.IsNullOrEmpty(swBaseType.MemoryAlignment))
                EaElementTools.SetTaggedValue(eaElement, "Memory Alignment", swBaseType.MemoryAlignment, ReportMode.DontReport);
            else
                EaElementTools.SetTaggedValue(eaElement, "Memory Alignment", string.Empty, ReportMode.DontReport);

            // A present byte order is translated through Constants.MapByteOrderFromArxmlToEa
            // rather than stored as the ARXML text; an empty one clears the tag.
            if (!string.IsNullOrEmpty(swBaseType.ByteOrder))
                EaElementTools.SetTaggedValue(eaElement, "Byte Order",
                    Constants.MapByteOrderFromArxmlToEa[swBaseType.ByteOrder], ReportMode.DontReport);
            else
                EaElementTools.SetTaggedValue(eaElement, "Byte Order", string.Empty, ReportMode.DontReport);
        }

        #endregion
    }
}
