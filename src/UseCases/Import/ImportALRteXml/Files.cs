using Alea.Common.ALRteXmlTools;
using Alea.Common.EaTools;
using EA;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Alea.UseCases.Import.ImportALRteXml
{
    abstract class Files
    {
        static internal void Update(Element eaSoftwareElement, XElement xSoftwareComponent, Package eaParentPackage, Repository eaRepository, ref bool xmlHasChanged, ReportMode report)
        {
            // A component without a Files child yields an empty element, so all its Alea::File
            // elements are removed.
            XElement xFiles = GetxFiles(xSoftwareComponent);
            Dictionary<string, XElement> xElementsByUuid = XmlHelpers.GetXElementsByUuid(xFiles, new List<string> { "File" });
            EaHelpers.RemoveOldEaElements(eaSoftwareElement, "Alea::File", xElementsByUuid);

            // Get and update possibly renamed EA-Elements 
            Dictionary<string, Element> eaFilesByUuid = EaHelpers.GetEaSubElementsByUuid(eaSoftwareElement, "Alea::File");

            AddAndUpdateFiles(xFiles, eaFilesByUuid, eaSoftwareElement, eaRepository, ref xmlHasChanged, report);

            // Sort the Elements so that the contained objects are in the same sequence as in the XML file
            EaHelpers.SortChildElements(xFiles, eaSoftwareElement, "Alea::File", new List<string> { "File"});
        }

        static internal void AddAndUpdateFiles(XElement xFiles, Dictionary<string, Element> eaFilesByUuid, Element eaSoftwareElement, Repository eaRepository, ref bool xmlHasChanged, ReportMode report)
        {
            foreach (XElement xFile in xFiles.Elements())
            {
                string uuid = xFile.GetUuid();
                string name = xFile.GetAttributeValue("Name");
                // An empty UUID always means a new element, connected by Realisation to the
                // software element; its UUID is written back and the file marked for saving.
                if (string.IsNullOrEmpty(uuid))
                {
                    // File uuid not found in xml file or empty -> create new element
                    Element eaFile = name.CreateNewEaElementAndConnect("Alea::File", eaSoftwareElement.Elements, eaSoftwareElement, "Realisation", string.Empty, report);

                    uuid = eaFile.GetUuid();
                    xFile.SetUuid(uuid);
                    xmlHasChanged = true;
                }
                else if (eaFilesByUuid.ContainsKey(uuid))
                {
                    string oldName = eaFilesByUuid[uuid].Name;
                    // Existing files are only renamed when the name differs; their connector is
                    // not touched.
                    if (name != oldName)
                    {
                        EaConsole.Output($"Information: Updated the name from \"{oldName}\" to \"{name}\". ", eaFilesByUuid[uuid]);

                        eaFilesByUuid[uuid].Name = name;
                        eaFilesByUuid[uuid].Update();
                    }
                }
                else
                {
                    // File uuid not found in ea file -> create new element
                    var eaNewFile = EaElementTools.CreateNewEaElementAndConnect(name, "Alea::File", eaSoftwareElement.Elements, eaSoftwareElement, "Realisation", string.Empty, report);
                    // The new element takes over the UUID from the XML so it is matched on later
                    // imports.
                    eaNewFile.SetUuid(uuid);
                }
            }
        }

        private static XElement GetxFiles(XElement xSoftwareComponent)
        {
            foreach (XElement xChild in xSoftwareComponent.Elements())
            {
                if (xChild.Name == "Files")
                {
                    return xChild;
                }
            }
            return new XElement("Files");
        }
    }
}
