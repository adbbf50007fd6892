/*
 * Builds a DataTypeMappingSet from an EA element. Each child with the stereotype "Alea::Data Type
 * Map" becomes one DataTypeMap, and all other children are ignored. A map's application and
 * implementation type references are filled from the full paths of the elements that the map uses,
 * and a structure type also sets the reference's destination kind.
 */
using Alea.Common.EaTools;
using ArXml;
using System.Collections.Generic;

namespace Alea.UseCases.Export.ExportToArxml
{
    internal static class ExportDataTypeMappingSet
    {
        public static DataTypeMappingSet Create(
            EA.Element eaElement,
            EA.Repository eaRepository
        )
        {
            DataTypeMappingSet dataTypeMappingSet = new DataTypeMappingSet();

            foreach( EA.Element eaDataTypeMap in eaElement.Elements )
            {
                if( eaDataTypeMap.FQStereotype == "Alea::Data Type Map" )
                {
                    DataTypeMap dataTypeMap = new DataTypeMap();

                    // The map is added before its links are read, so a map with no matching linked
                    // elements still appears in the set with empty references.
                    dataTypeMappingSet.DataTypeMaps.Add( dataTypeMap );

                    List<LinkedEaElementInfo> linkedEaElementInfos =
                        EaElementLink.GetUsedEaElementInfos( eaDataTypeMap, eaRepository );

                    // Each match overwrites Text, so if several linked elements of the same kind
                    // exist, the last one in the list wins.
                    foreach( LinkedEaElementInfo linkedEaElementInfo in linkedEaElementInfos )
                    {
                        if(
                            ( linkedEaElementInfo.FQStereotype == "Alea::Application Array Data Type" )
                            ||
                            ( linkedEaElementInfo.FQStereotype == "Alea::Application Primitive Data Type" )
                            ||
                            ( linkedEaElementInfo.FQStereotype == "Alea::Application Structure Data Type" )
                        )
                        {
                            dataTypeMap.ApplicationDataTypeRef.Text = linkedEaElementInfo.FullPath;
                        }

                        if( linkedEaElementInfo.FQStereotype == "Alea::Impl. Data Type" )
                        {
                            dataTypeMap.ImplementationDataTypeRef.Text = linkedEaElementInfo.FullPath;
                        }

                        // A structure type already matched the first check for its path; this adds
                        // the record destination kind, while array and primitive types leave Dest
                        // unchanged.
                        if( linkedEaElementInfo.FQStereotype == "Alea::Application Structure Data Type" )
                        {
                            dataTypeMap.ApplicationDataTypeRef.Dest = "APPLICATION-RECORD-DATA-TYPE";
                        }
                    }
                }
            }

            return dataTypeMappingSet;
        }
    }
}
