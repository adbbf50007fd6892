/*
 * Gives an EA data type mapping set element one "Alea::Data Type Map" child per ARXML data type
 * map. Surplus maps are deleted from the end, or missing ones appended; the children are then
 * renamed DataMap000, DataMap001 and so on by position. Each map is queued with
 * ElementConnectorUpdater for Usage connectors to its application and implementation data types,
 * which are created when that updater runs.
 */
using Alea.UseCases.Import.ImportArxml.ConnectorUpdaters;
using EA;

namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    class UpdateDataTypeMappingSet : UpdateBase
    {
        internal override void Update(Element eaElement, ArXml.Element arxmlElement, Repository eaRepository)
        {
            var arxmlDataTypeMappingSet = arxmlElement as ArXml.DataTypeMappingSet;
            var countEaDataMaps = CountEaDataMaps(eaElement);

            // Example: 5 EA maps and 3 ARXML maps delete 2; 2 EA maps and 3 ARXML maps add 1.
            if (countEaDataMaps > arxmlDataTypeMappingSet.DataTypeMaps.Count)
                RemoveEaDataMapsSubElements(eaElement, countEaDataMaps - arxmlDataTypeMappingSet.DataTypeMaps.Count);
            else if (arxmlDataTypeMappingSet.DataTypeMaps.Count > countEaDataMaps)
                AddNewEaDataMapsSubElements(eaElement, arxmlDataTypeMappingSet.DataTypeMaps.Count - countEaDataMaps);

            UpdateDataTypeMappingSets(eaElement, arxmlDataTypeMappingSet);
        }

        private int CountEaDataMaps(Element eaElement)
        {
            var count = 0;

            foreach (Element eaChildElement in eaElement.Elements)
            {
                if (eaChildElement.FQStereotype == "Alea::Data Type Map")
                    count++;
            }

            return count;
        }

        private void RemoveEaDataMapsSubElements(Element eaElement, int count)
        {
            // Walks back from the last child and deletes only data type maps until enough are
            // gone, so the surplus comes off the end.
            var i = (short)(eaElement.Elements.Count - 1);

            while (count > 0)
            {
                if (eaElement.Elements.GetAt(i).FQStereotype == "Alea::Data Type Map")
                {
                    eaElement.Elements.DeleteAt(i, false);
                    count--;
                }

                i--;
            }

            // Refreshing makes the collection reflect the deletions before the positional access
            // below.
            eaElement.Elements.Refresh();
        }

        private void AddNewEaDataMapsSubElements(Element eaElement, int count)
        {
            for (var i = 0; i < count; i++)
                eaElement.Elements.AddNew(string.Format("DataMap{0}", i.ToString("D3")), "Alea::Data Type Map").Update();

            eaElement.Elements.Refresh();
        }

        private void UpdateDataTypeMappingSets(Element eaElement, ArXml.DataTypeMappingSet dataTypeMappingSet)
        {
            // Children are taken by position, so the first N children are treated as the N maps,
            // in ARXML order.
            for (short i = 0; i < dataTypeMappingSet.DataTypeMaps.Count; i++)
            {
                Element eaDataTypeMap = eaElement.Elements.GetAt(i);
                eaDataTypeMap.Name = string.Format("DataMap{0}", i.ToString("D3"));
                eaDataTypeMap.Update();

                // Both references are queued for the same map, so it gets one Usage connector to
                // each type, or only one connector if both resolve to the same element.
                ElementConnectorUpdater.AddEaElementAndPathToBeConnectedLaterOn(eaDataTypeMap, dataTypeMappingSet.DataTypeMaps[i].ApplicationDataTypeRef.Text);
                ElementConnectorUpdater.AddEaElementAndPathToBeConnectedLaterOn(eaDataTypeMap, dataTypeMappingSet.DataTypeMaps[i].ImplementationDataTypeRef.Text);
            }
        }
    }
}
