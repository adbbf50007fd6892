/*
 * Builds an ARXML software base type from an EA element's tagged values. CreateSwBaseType runs one
 * small step per field: size, encoding, memory alignment, byte order and native declaration. Each
 * step copies its tagged value only when it is non-empty and leaves the field unset otherwise.
 * Byte order alone is translated through a constant map; the others are copied as text unchanged.
 * The steps touch separate fields, so their order does not change the result.
 */
using ArXml;
using EA;
using Alea.Common.EaTools;
using Alea.Common.Other;
using Element = EA.Element;

namespace Alea.UseCases.Export.ExportToArxml
{
    internal class ExportSwBaseType
    {
        internal static SwBaseType CreateSwBaseType(Element eaElement)
        {
            var swBaseType = new SwBaseType();
            AddBaseTypeSize(swBaseType, eaElement);
            AddBaseTypeEncoding(swBaseType, eaElement);
            AddMemoryAlignment(swBaseType, eaElement);
            AddByteOrder(swBaseType, eaElement);
            AddNativeDeclaration(swBaseType, eaElement);
            return swBaseType;
        }

        private static void AddBaseTypeSize(SwBaseType swBaseType, Element eaElement)
        {
            string sizeEaValue = eaElement.GetTaggedValueValue("Size");
            // Size is kept as text and not parsed as a number.
            if (!string.IsNullOrEmpty(sizeEaValue))
                swBaseType.BaseTypeSize = sizeEaValue;
        }

        private static void AddBaseTypeEncoding(SwBaseType swBaseType, Element eaElement)
        {
            string encodingEaValue = eaElement.GetTaggedValueValue("Encoding");
            if (!string.IsNullOrEmpty(encodingEaValue))
                swBaseType.BaseTypeEncoding = encodingEaValue;
        }

        private static void AddMemoryAlignment(SwBaseType swBaseType, Element eaElement)
        {
            string memoryAlignmentEaValue = eaElement.GetTaggedValueValue("Memory Alignment");
            if (!string.IsNullOrEmpty(memoryAlignmentEaValue))
                swBaseType.MemoryAlignment = memoryAlignmentEaValue;
        }
        
        private static void AddByteOrder(SwBaseType swBaseType, Element eaElement)
        {
            string byteOrderEaValue = eaElement.GetTaggedValueValue("Byte Order");
            if (!string.IsNullOrEmpty(byteOrderEaValue))
                swBaseType.ByteOrder = Constants.MapByteOrderFromEaToArxml[byteOrderEaValue];
        }

        private static void AddNativeDeclaration(SwBaseType swBaseType, Element eaElement)
        {
            string nativeDeclarationEaValue = eaElement.GetTaggedValueValue("Native Declaration");
            if (!string.IsNullOrEmpty(nativeDeclarationEaValue))
                swBaseType.NativeDeclaration = nativeDeclarationEaValue;
        }
    }
}
