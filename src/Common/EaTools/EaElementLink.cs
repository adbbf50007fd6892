/*
 * Follows the connectors of an EA element to the element at the other end and packages each hit as
 * a LinkedEaElementInfo together with its package path. The connector-type lookups take only
 * connectors where the element is the client and read the supplier. Lookups built on
 * GetPeerElement accept either end, and GetRealizingEaElements reads the clients of realisations
 * the element supplies. Several overloads memoise their results in a static dictionary that lives
 * until ClearCache is called, so code that changes connectors must clear it to see the change.
 */
using System.Collections.Generic;
using EA;
using System;
using Alea.Common.SystemTools;

namespace Alea.Common.EaTools {
    /// <summary>
    /// Holds the result of one link lookup. Path comes from EaElementTools.GetElementPath, and
    /// FullPath is Path plus a slash and the element name, e.g. Path Model/Swc and name Port give
    /// Model/Swc/Port.
    /// </summary>
    public class LinkedEaElementInfo {
        public string ConnectorName { get; set; }
        public Element EaElement { get; set; }
        public string FullPath { get; set; }
        public string Path { get; set; }
        public string FQStereotype { get; set; }
    }

    static class EaElementLink {
        /// <summary>
        /// Keys are the ElementID and the filter arguments joined with |, e.g. 42|Usage for the
        /// list lookup or 42|Connector|Alea::AUTOSAR Connector for the default single lookup. The
        /// different segment counts keep the overloads apart as long as no argument contains |.
        /// </summary>
        private static readonly Dictionary<string, List<LinkedEaElementInfo>> linkedEaElementInfoCache
            = new Dictionary<string, List<LinkedEaElementInfo>>();

        /// <summary>
        /// Must be called after connectors in the model change, since cached entries are not
        /// invalidated any other way.
        /// </summary>
        public static void ClearCache() {
            linkedEaElementInfoCache.Clear();
        }
        /// <summary>
        /// Binds to the overload with optional connector arguments, using connector type
        /// Realisation with an empty stereotype. It takes the first such outgoing connector,
        /// whatever the supplier's stereotype.
        /// </summary>
        public static LinkedEaElementInfo GetProvidedEaElementInfo(this Element eaElement, Repository eaRepository) {
            return GetLinkedEaElementInfo(eaElement, eaRepository, "Realisation", string.Empty);
        }
        public static LinkedEaElementInfo GetProvidedEaElementInfo(this Element eaElement, string supplierFQStereotype, Repository eaRepository) {
            return GetLinkedEaElementInfo(eaElement, eaRepository, "Realisation", string.Empty, supplierFQStereotype);
        }
        /// <summary>
        /// Returns the same result as GetUsedEaElementInfo below. Both look up the first outgoing
        /// Usage with an empty stereotype and share one cache entry.
        /// </summary>
        public static LinkedEaElementInfo GetRequiredEaElementInfo(this Element eaElement, Repository eaRepository) {
            return GetLinkedEaElementInfo(eaElement, eaRepository, "Usage", string.Empty);
        }
        public static LinkedEaElementInfo GetUsedEaElementInfo(this Element eaElement, Repository eaRepository) {
            return GetLinkedEaElementInfo(eaElement, eaRepository, "Usage", string.Empty);
        }

        /// <summary>
        /// Returns the cached list instance from GetLinkedEaElementInfos, so any change a caller
        /// makes to it shows up in later calls for the same element.
        /// </summary>
        public static List<LinkedEaElementInfo> GetUsedEaElementInfos(Element eaElement, Repository eaRepository) {
            return GetLinkedEaElementInfos(eaElement, eaRepository, "Usage");
        }

        public static LinkedEaElementInfo GetRealizedEaElementInfo(this Element eaElement, string supplierFQStereotype, Repository eaRepository) {
            return GetLinkedEaElementInfo(eaElement, eaRepository, "Realisation", string.Empty, supplierFQStereotype);
        }


        public static LinkedEaElementInfo GetUsedEaElementInfo(this Element eaElement, string supplierFQStereotype, Repository eaRepository) {
            return GetLinkedEaElementInfo(eaElement, eaRepository, "Usage", string.Empty, supplierFQStereotype);
        }

        /// <summary>
        /// Works in either direction: the peer is whichever end of the connector is not eaElement.
        /// Null comes back when eaElement is on neither end or the peer's stereotype is not in the
        /// list. If both ends are eaElement, the client branch returns the element itself.
        /// </summary>
        private static Element GetPeerElement(Element eaElement, Connector eaConnector, Repository eaRepository, List<string> peerElementFQStereotypes) {
            Element eaSupplierElement;
            if (eaElement.ElementID == eaConnector.ClientID) {
                eaSupplierElement = eaRepository.GetElementByID(eaConnector.SupplierID);
            } else if (eaElement.ElementID == eaConnector.SupplierID) {
                eaSupplierElement = eaRepository.GetElementByID(eaConnector.ClientID);
            } else {
                return null;
            }
            if (peerElementFQStereotypes.Contains(eaSupplierElement.FQStereotype)) {
                return eaSupplierElement;
            }
            return null;
        }

        /// <summary>
        /// A three-argument call lands here rather than on the overload with default connector
        /// arguments, because C# prefers the candidate that needs no defaults. It returns the peer
        /// of the first AUTOSAR connector whose peer has the given stereotype, in either direction,
        /// and does not use the cache.
        /// </summary>
        public static LinkedEaElementInfo GetLinkedEaElementInfo(this Element eaElement, Repository eaRepository, string peerElementFQStereotype) {
            foreach (Connector eaConnector in eaElement.Connectors) {
                if (eaConnector.Type != "Connector") continue;
                if (eaConnector.FQStereotype != "Alea::AUTOSAR Connector") continue;

                Element eaPeerElement = GetPeerElement(eaElement, eaConnector, eaRepository
                    , new List<string>()
                {
                    peerElementFQStereotype
                });

                if (eaPeerElement != null)
                {
                    string path = EaElementTools.GetElementPath(eaPeerElement, eaRepository);
                    return new LinkedEaElementInfo() {
                        ConnectorName = eaConnector.Name
                        ,EaElement = eaPeerElement
                        ,FullPath = path + "/" + eaPeerElement.Name
                        ,Path = path
                        ,FQStereotype = eaPeerElement.FQStereotype
                    };
                }
            }
            return null;
        }
        /// <summary>
        /// Collects the peers of all AUTOSAR connectors, in either direction, whose stereotype is
        /// in the list. An empty list results when none match, and nothing is cached.
        /// </summary>
        public static List<LinkedEaElementInfo> GetLinkedEaElementInfos(this Element eaElement, Repository eaRepository, List<string> peerElementFQStereotypes) {
            var peerElementInfos = new List<LinkedEaElementInfo>();
            foreach (Connector eaConnector in eaElement.Connectors) {
                if (eaConnector.Type != "Connector") continue;
                if (eaConnector.FQStereotype != "Alea::AUTOSAR Connector") continue;

                Element eaPeerElement = GetPeerElement(eaElement, eaConnector, eaRepository
                    , peerElementFQStereotypes);

                if (eaPeerElement == null) {
                    continue;
                }
                string path = EaElementTools.GetElementPath(eaPeerElement, eaRepository);
                var peerElementInfo = new LinkedEaElementInfo() {
                    ConnectorName = eaConnector.Name
                    , EaElement = eaPeerElement
                    , FullPath = path + "/" + eaPeerElement.Name
                    , Path = path
                    ,FQStereotype = eaPeerElement.FQStereotype
                };
                peerElementInfos.Add(peerElementInfo);
            }

            return peerElementInfos;
        }

        public static LinkedEaElementInfo GetLinkedEaElementInfo(this Element eaElement, Repository eaRepository
            , string connectorType, string connectorFQStereotype
            , string supplierFQStereotype) {

            // The cache is consulted only for hits. A lookup that finds nothing returns null
            // without storing it, so it rescans the connectors on every call.
            string cacheKey = eaElement.ElementID + "|" + connectorType + "|" + connectorFQStereotype + "|" + supplierFQStereotype;
            if (linkedEaElementInfoCache.ContainsKey(cacheKey)) {
                return linkedEaElementInfoCache[cacheKey][0];
            }

            foreach (Connector eaConnector in eaElement.Connectors) {
                // Only outgoing connectors whose type and fully qualified stereotype both match
                // exactly are considered, and the first whose supplier has supplierFQStereotype
                // wins.
                if ((eaConnector.Type == connectorType)
                 && (eaConnector.FQStereotype == connectorFQStereotype)
                 && (eaElement.ElementID == eaConnector.ClientID)) {


                    Element eaSupplierElement = eaRepository.GetElementByID(eaConnector.SupplierID);
                    if (eaSupplierElement.FQStereotype == supplierFQStereotype ) {
                        string path = EaElementTools.GetElementPath(eaSupplierElement, eaRepository);
                        LinkedEaElementInfo linkedEaElementInfo = new LinkedEaElementInfo() {
                            ConnectorName = eaConnector.Name
                            , EaElement = eaSupplierElement
                            , FullPath = path + "/" + eaSupplierElement.Name
                            , Path = path
                            , FQStereotype = eaSupplierElement.FQStereotype
                        };

                        linkedEaElementInfoCache[cacheKey] = new List<LinkedEaElementInfo>() { linkedEaElementInfo };
                        return linkedEaElementInfo;
                    }
                }
            }
            return null;
        }
        public static LinkedEaElementInfo GetLinkedEaElementInfo(this Element eaElement, Repository eaRepository
            , string connectorType = "Connector"
            , string connectorStereotype = "Alea::AUTOSAR Connector") {

            // Caches the same way as the overload above, but here the first matching outgoing
            // connector wins whatever the supplier's stereotype; misses are not cached.
            string cacheKey = eaElement.ElementID + "|" + connectorType + "|" + connectorStereotype;
            if (linkedEaElementInfoCache.ContainsKey(cacheKey)) {
                return linkedEaElementInfoCache[cacheKey][0];
            }

            foreach (Connector eaConnector in eaElement.Connectors) {
                if ((eaConnector.Type == connectorType)
                 && (eaConnector.FQStereotype == connectorStereotype)
                 && (eaElement.ElementID == eaConnector.ClientID)) {


                    Element eaSupplierElement = eaRepository.GetElementByID(eaConnector.SupplierID);
                    string path = EaElementTools.GetElementPath(eaSupplierElement, eaRepository);
                    LinkedEaElementInfo linkedEaElementInfo = new LinkedEaElementInfo() {
                        ConnectorName = eaConnector.Name
                        , EaElement = eaSupplierElement
                        , FullPath = path + "/" + eaSupplierElement.Name
                        , Path = path
                        , FQStereotype = eaSupplierElement.FQStereotype
                    };

                    linkedEaElementInfoCache[cacheKey] = new List<LinkedEaElementInfo>() { linkedEaElementInfo };
                    return linkedEaElementInfo;
                }
            }
            return null;
        }
        public static List<LinkedEaElementInfo> GetLinkedEaElementInfos(this Element eaElement, Repository eaRepository
             , string connectorType) {

            // Unlike the single lookups, the list is cached even when empty, and every caller
            // receives the same List object.
            string cacheKey = eaElement.ElementID + "|" + connectorType;
            if (linkedEaElementInfoCache.ContainsKey(cacheKey)) {
                return linkedEaElementInfoCache[cacheKey];
            }

            var linkedEaElementInfos = new List<LinkedEaElementInfo>();
            foreach (Connector eaConnector in eaElement.Connectors) {
                // The connector stereotype is not checked here, only the type and the direction.
                if ((eaConnector.Type == connectorType)
                    && (eaElement.ElementID == eaConnector.ClientID)) {

                    Element eaSupplierElement = eaRepository.GetElementByID(eaConnector.SupplierID);
                    string path = EaElementTools.GetElementPath(eaSupplierElement, eaRepository);
                    var linkedEaElementInfo = new LinkedEaElementInfo() {
                        ConnectorName = eaConnector.Name
                            , EaElement = eaSupplierElement
                            , FullPath = path + "/" + eaSupplierElement.Name
                            , Path = path
                            , FQStereotype = eaSupplierElement.FQStereotype
                    };
                    linkedEaElementInfos.Add(linkedEaElementInfo);
                }
            }
            linkedEaElementInfoCache[cacheKey] = linkedEaElementInfos;
            return linkedEaElementInfos;
        }

        public static List<LinkedEaElementInfo> GetLinkedEaElementInfos(this Element eaElement, Repository eaRepository
             , string connectorType, string peerFqStereotype) {

            // Uses no cache, so the result is rebuilt on every call. It keeps outgoing connectors
            // of the given type whose supplier stereotype equals peerFqStereotype.
            var linkedEaElementInfos = new List<LinkedEaElementInfo>();
            foreach (Connector eaConnector in eaElement.Connectors) {
                if ((eaConnector.Type == connectorType)
                    && (eaElement.ElementID == eaConnector.ClientID)) {

                    Element eaSupplierElement = eaRepository.GetElementByID(eaConnector.SupplierID);
                    if (eaSupplierElement.FQStereotype != peerFqStereotype) {
                        continue;
                    }
                    string path = EaElementTools.GetElementPath(eaSupplierElement, eaRepository);
                    var linkedEaElementInfo = new LinkedEaElementInfo() {
                        ConnectorName = eaConnector.Name
                            , EaElement = eaSupplierElement
                            , FullPath = path + "/" + eaSupplierElement.Name
                            , Path = path
                            , FQStereotype = eaSupplierElement.FQStereotype
                    };
                    linkedEaElementInfos.Add(linkedEaElementInfo);
                }
            }
            return linkedEaElementInfos;
        }
        public static List<LinkedEaElementInfo> GetUsedUnitsInfos(Element eaElement, Repository eaRepository) {

            // Reads the cached Usage list and copies the matching entries into a new list, so the
            // cached list is not modified.
            List<LinkedEaElementInfo> usedEaElementInfos = GetLinkedEaElementInfos(eaElement, eaRepository, "Usage");

            List<LinkedEaElementInfo> usedUnits = new List<LinkedEaElementInfo>();

            foreach (var usedEaElementInfo in usedEaElementInfos)
            {
                if (usedEaElementInfo.FQStereotype == "Alea::Unit")
                {
                    usedUnits.Add(usedEaElementInfo);
                }
            }

            return usedUnits;
        }

        /// <summary>The EA-Elements that realize the element: the clients of the Realisations it is the supplier of.</summary>
        public static List<Element> GetRealizingEaElements(this Element eaElement, Repository eaRepository) {
            var realizingEaElements = new List<Element>();
            foreach (Connector eaConnector in eaElement.Connectors) {
                // Not cached and not filtered by stereotype; a realisation from the element to
                // itself adds the element.
                if (eaConnector.Type == "Realisation" && eaConnector.SupplierID == eaElement.ElementID) {
                    realizingEaElements.Add(eaRepository.GetElementByID(eaConnector.ClientID));
                }
            }
            return realizingEaElements;
        }
    }
}
