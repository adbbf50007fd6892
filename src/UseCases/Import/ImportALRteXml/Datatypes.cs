/*
 * Keeps a per-instance cache of "Alea::In-Code-Defined Data Type" elements from a DataTypes
 * sub-package, keyed by name. UpdateDataTypes has to run before GetDataTypeByName, because the
 * cache is filled only there. For each sender port it reuses or creates the type named by its Type
 * attribute and writes the port's PrimitiveType into the type's "Primitive Type" tagged value.
 * When ports sharing a type disagree, a warning is printed and the last port processed wins.
 */
using Alea.Common.ALRteXmlTools;
using Alea.Common.EaTools;
using EA;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Alea.UseCases.Import.ImportALRteXml
{
    internal class Datatypes
    {
        private Dictionary<string, Element> DataTypesByName { get; set; }

        internal Element GetDataTypeByName(string name)
        {
            if (DataTypesByName.ContainsKey(name))
                return DataTypesByName[name];

            return null;
        }

        internal void UpdateDataTypes(Dictionary<string, XElement> xSenderPortsByName, Package eaParentPackage)
        {
            var dataTypesPackage = EaPackageTools.GetOrCreateSubPackage(eaParentPackage, "DataTypes", "Alea::Alea Package");

            // The cache is loaded only on the first call; later calls reuse it, including types
            // added earlier.
            if (DataTypesByName == null)
                DataTypesByName = EaHelpers.GetEaElementsByName(dataTypesPackage, "Alea::In-Code-Defined Data Type");

            foreach (var item in xSenderPortsByName)
            {
                var xSenderPort = item.Value;
                var portName = item.Key;

                var typeName = XElementTools.GetAttributeValue(xSenderPort, "Type");
                var primitiveType = XElementTools.GetAttributeValue(xSenderPort, "PrimitiveType");

                Element eaType;

                if (DataTypesByName.ContainsKey(typeName))
                {
                    eaType = DataTypesByName[typeName];
                }
                else
                {
                    eaType = dataTypesPackage.Elements.AddNew(typeName, "Alea::In-Code-Defined Data Type");
                    eaType.Update();
                    // Caching the new type lets later ports with the same type name reuse it
                    // instead of adding another.
                    DataTypesByName[typeName] = eaType;

                    EaConsole.Output(string.Format("Information: Added new {0} \"{1}\". ", "Alea::In-Code-Defined Data Type", typeName), eaType);
                }

                var existingPrimitiveType = EaElementTools.GetTaggedValueValue(eaType, "Primitive Type");
                // An empty stored value means it has not been set yet, so no warning is given.
                // Example: ports A and B both use type "T"; A writes "true", then B with "false"
                // warns and overwrites it to "false".
                if (!string.IsNullOrEmpty(existingPrimitiveType) && existingPrimitiveType != primitiveType)
                {
                    EaConsole.Output(
                        string.Format(
                            "Warning: The \"PrimitiveType\" flag  of the type {0} in the SenderPort {1} differs from other SenderPorts with the same type. ",
                            typeName,
                            portName));
                }

                EaElementTools.SetTaggedValue(eaType, "Primitive Type", primitiveType, ReportMode.DontReport);
            }

        }
    }
}
