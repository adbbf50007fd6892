/*
 * Extension methods that read an XElement attribute by name, giving null when it is absent, and
 * read or write its "Uuid" attribute.
 */
using System.Xml.Linq;

namespace Alea.Common.ALRteXmlTools
{
    public static class XElementTools
    {
        public static string GetAttributeValue(this XElement xElement, string attributeName)
        {
            return xElement.Attribute(attributeName)?.Value;
        }

        public static string GetUuid(this XElement xElement)
        {
            return xElement.GetAttributeValue("Uuid");
        }

        /// <summary>
        /// As with XElement.SetAttributeValue, a null uuid removes the attribute.
        /// </summary>
        public static void SetUuid(this XElement xElement, string uuid)
        {
            xElement.SetAttributeValue("Uuid", uuid);
        }
    }
}
