/*
 * Small lookups over the direct children of an XML element, filtered by element name, used by the
 * import steps to pair XML content with EA model elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Alea.UseCases.Import.ImportALRteXml
{
    abstract class XmlHelpers
    {
        /// <summary>
        /// Children whose UUID is null are skipped. If two children share a UUID, the later one in
        /// document order wins.
        /// </summary>
        internal static Dictionary<string, XElement> GetXElementsByUuid(XElement xParent, List<string> elementNames)
        {
            var xElementsByUuid = new Dictionary<string, XElement>();
            foreach (var element in xParent.Elements())
            {
                if (elementNames.Contains(element.Name.ToString()))
                {
                    var elementGuid = Alea.Common.ALRteXmlTools.XElementTools.GetUuid(element);
                    if (elementGuid != null)
                    {
                        xElementsByUuid[elementGuid] = element;
                    }
                }
            }

            return xElementsByUuid;
        }

        /// <summary>
        /// Keeps document order, so runnables are processed in XML order.
        /// </summary>
        internal static List<XElement> GetXElements(XElement xParent, List<string> elementNames)
        {
            List<XElement> elements = new List<XElement>();
            foreach (var element in xParent.Elements())
            {
                if (elementNames.Contains(element.Name.ToString()))
                {
                    elements.Add(element);
                }
            }

            return elements;
        }
    }
}
