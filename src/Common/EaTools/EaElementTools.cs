/*
 * Helpers for Enterprise Architect model elements used when importing ARXML into the model. The
 * stereotype mapping sends each ARXML element kind to an Alea stereotype, and the file-name
 * mapping sends each stereotype to a default output .arxml file. Child elements are synchronised
 * with an ARXML list in three stages: RemoveOldChildElements deletes children that are no longer
 * wanted, then AddNewChildElements reuses or creates the rest, matching them by UUID first and by
 * name second. Tagged values such as "Uuid" and "Supplier" are read and written through the shared
 * private lookup GetTaggedValue. The supplier and path helpers walk up the element parents and
 * then up the package tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ArXml;
using EA;
using Alea.Common.Other;
using Alea.Common.SystemTools;

namespace Alea.Common.EaTools
{
    static class EaElementTools
    {
        public static EA.Package GetPackage(EA.Element eaElement, EA.Repository eaRepository)
        {
            return eaRepository.GetPackageByID(eaElement.PackageID);
        }

        /// <summary>
        /// Maps the element's fully qualified stereotype to an output file; e.g. a
        /// "Alea::Composition" named "Brake" gives "ComponentTypes\Brake.arxml" with withDirectory
        /// set and "Brake.arxml" without it. Any stereotype not listed returns null, so callers
        /// must handle having no default file.
        /// </summary>
        public static string GetDefaultFileName(EA.Element eaElement, bool withDirectory)
        {
            switch (eaElement.FQStereotype)
            {
                case "Alea::Base Type":
                case "Alea::Data Type":
                case "Alea::Compu Method":
                case "Alea::Data Constr.":
                case "Alea::Impl. Data Type":
                case "Alea::Impl. Data Type Elem.":
                case "Alea::Unit":
                case "Alea::In-Code-Defined Data Type":
                    return "DataTypes.arxml";
                case "Alea::Trigger Itf.":
                case "Alea::Mode Decl. Grp.":
                case "Alea::C/S Port Itf.":
                case "Alea::Mode Sw. Itf.":
                case "Alea::S/R Port Itf.":
                case "Alea::S/R Data Elem.":
                    return "PortInterfaces.arxml";
                // System elements always land in the same fixed file in the ComponentTypes folder,
                // whatever withDirectory says.
                case "Alea::System":
                    return "ComponentTypes\\System.arxml";
                case "Alea::Composition":
                case "Alea::Software Element":
                    if (withDirectory)
                        return "ComponentTypes\\" + eaElement.Name + ".arxml";
                    else
                        return eaElement.Name + ".arxml";
                default:
                    return null;
            }

        }

        /// <summary>
        /// Stores the file name in the element's Genfile field only; nothing is saved until Update
        /// is called on the element elsewhere.
        /// </summary>
        internal static void SetFilename(EA.Element eaElement, string fileName)
        {
            eaElement.Genfile = fileName;
        }

        internal static string GetFilename(EA.Element eaElement)
        {
            return eaElement.Genfile;
        }

        /// <summary>
        /// Returns attribute names in collection order; duplicates are kept and an element with no
        /// attributes gives an empty list.
        /// </summary>
        public static List<string> GetAttributeNames(this EA.Element eaElement)
        {
            List<string> eaAttributeNames = new List<string>();
            foreach (EA.Attribute eaAttribute in eaElement.Attributes)
            {
                eaAttributeNames.Add(eaAttribute.Name);
            }
            return eaAttributeNames;
        }

        /// <summary>
        /// Filters on the exact fully qualified stereotype, so a Composition or any other Alea
        /// stereotype is not included.
        /// </summary>
        public static List<EA.Element> GetAllEaSoftwareElements(List<EA.Element> allEaElements)
        {
            List<EA.Element> eaSoftwareElements = new List<EA.Element>();
            foreach (EA.Element eaElement in allEaElements)
                if (eaElement.FQStereotype == "Alea::Software Element")
                    eaSoftwareElements.Add(eaElement);
            return eaSoftwareElements;
        }

        /// <summary>
        /// Works only when exactly one diagram object is selected; zero or several selections
        /// return null, and the loop returns on its first pass.
        /// </summary>
        public static EA.Element GetSelectedDiagramElement(EA.Repository eaRepository)
        {
            EA.Diagram eaDiagram = eaRepository.GetCurrentDiagram();
            if (eaDiagram.SelectedObjects.Count != 1)
                return null;
            foreach (EA.DiagramObject diagramObject in eaDiagram.SelectedObjects)
                return eaRepository.GetElementByID(diagramObject.ElementID);
            return null;
        }

        /// <summary>
        /// Returns null unless the project-browser selection is an element; packages, diagrams and
        /// other selected kinds are rejected by the object-type check.
        /// </summary>
        public static EA.Element GetSelectedElement(EA.Repository eaRepository)
        {
            dynamic selectedItem;
            if (eaRepository.GetTreeSelectedItem(out selectedItem) != EA.ObjectType.otElement)
                return null;
            return selectedItem as EA.Element;
        }


        /// <summary>
        /// An explicit "Uuid" tagged value wins, even if its text is empty or the placeholder
        /// written by SetUuid; only when the tag is absent is the EA GUID used, passed through
        /// StringTools.TrimGuid.
        /// </summary>
        public static String GetUuid(this EA.Element eaElement)
        {
            EA.TaggedValue eaUuid = GetTaggedValue(eaElement, "Uuid");
            if (eaUuid == null)
            {
                return StringTools.TrimGuid(eaElement.ElementGUID);
            }
            else
                return eaUuid.Value;
        }

        /// <summary>
        /// Removes only the first tagged value with the given name and then stops; if none matches,
        /// nothing happens.
        /// </summary>
        public static void DeleteTaggedValue(EA.Element eaElement, String taggedValueName)
        {
            for (Int16 taggedValueIdx = 0; taggedValueIdx < eaElement.TaggedValues.Count; taggedValueIdx++)
            {
                EA.TaggedValue eaTaggedValue = eaElement.TaggedValues.GetAt(taggedValueIdx);
                if (eaTaggedValue.Name == taggedValueName)
                {
                    // The call returns right after DeleteAt, so the shifted indices are never read
                    // again inside this loop.
                    eaElement.TaggedValues.DeleteAt(taggedValueIdx, true);
                    return;
                }
            }
        }

        /// <summary>
        /// Always adds a new tagged value, even if one with this name exists, and returns the value
        /// read back after Update.
        /// </summary>
        public static String CreateNewTaggedValue(EA.Element eaElement, String taggedValueName, String value)
        {
            EA.TaggedValue eaTaggedValue = eaElement.TaggedValues.AddNew(taggedValueName, String.Empty);
            eaTaggedValue.Value = value;
            eaTaggedValue.Update();
            eaElement.TaggedValues.Refresh();
            return eaTaggedValue.Value;
        }

        /// <summary>
        /// Creates the tag if it is missing, then writes and optionally reports only when the
        /// stored value differs from the new one.
        /// </summary>
        public static void SetTaggedValue(this EA.Element eaElement, String taggedValueName, String value, ReportMode reportMode = ReportMode.DontReport)
        {
            EA.TaggedValue eaTaggedValue = GetTaggedValue(eaElement, taggedValueName);

            if (eaTaggedValue == null)
            {
                // A newly created tag is saved with the new value at once, so the comparison below
                // finds no difference and no message is printed for it.
                eaTaggedValue = eaElement.TaggedValues.AddNew(taggedValueName, String.Empty);
                eaTaggedValue.Value = value;
                eaTaggedValue.Update();
                eaElement.TaggedValues.Refresh();
            }

            String oldValue = GetTaggedValueValue(eaElement, taggedValueName);
            if (oldValue != value)
            {
                // Picks the message by case: an empty new value reports a clear, an empty old
                // value reports a set, and anything else reports an update from old to new.
                if (reportMode == ReportMode.Report)
                {
                    if (String.IsNullOrEmpty(value))
                    {
                        EaConsole.Output(String.Format("Information: Clear {0}. ", taggedValueName), eaElement);
                    }
                    else if (String.IsNullOrEmpty(oldValue))
                    {
                        EaConsole.Output(String.Format("Information: Set {0} to {1}. ", taggedValueName, value), eaElement);
                    }
                    else
                    {
                        EaConsole.Output(String.Format("Information: Updated {0} from {1} to {2}. ", taggedValueName, oldValue, value), eaElement);
                    }
                }
                // eaTaggedValue here is either the tag found above or the one just created, so the
                // write goes to the same object that GetTaggedValue returned.
                eaTaggedValue.Value = value;
                eaTaggedValue.Update();
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name; the first match wins and null means the tag
        /// is absent.
        /// </summary>
        private static EA.TaggedValue GetTaggedValue(EA.Element eaElement, String taggedValueName)
        {
            foreach (EA.TaggedValue eaTaggedValue in eaElement.TaggedValues)
            {
                if (eaTaggedValue.Name == taggedValueName)
                {
                    return eaTaggedValue;
                }
            }
            return null;
        }

        /// <summary>
        /// Gives null when the tag does not exist, which callers can tell apart from a tag that
        /// exists with an empty value.
        /// </summary>
        public static string GetTaggedValueValue(this EA.Element eaElement, string taggedValueName)
        {
            EA.TaggedValue eaTaggedValue = EaElementTools.GetTaggedValue(eaElement, taggedValueName);
            if (eaTaggedValue == null)
                return null;
            else
                return eaTaggedValue.Value;
        }


        /// <summary>
        /// Builds a slash-separated path of the containers only, not the element's own name. E.g.
        /// element X in element P, in package B inside package A under a "Root Package", gives
        /// "/A/B/P".
        /// </summary>
        public static String GetElementPath(this EA.Element eaElement, EA.Repository repository)
        {
            String path = String.Empty;
            // go up the model tree of elements
            int parentId = eaElement.ParentID;
            // ParentID 0 marks an element directly in a package, which ends the walk up the
            // element chain.
            while (parentId > 0)
            {
                EA.Element parent = repository.GetElementByID(parentId);
                path = "/" + parent.Name + path;
                parentId = parent.ParentID;
            }

            // switch to model tree of packages
            EA.Package package = repository.GetPackageByID(eaElement.PackageID);
            // Climbs packages until it reaches one stereotyped Root Package, Project, Application
            // or Bootloader; that package's own name is not added to the path.
            while (package.StereotypeEx != "Root Package" && package.StereotypeEx != "Project" &&
                package.StereotypeEx != "Application" && package.StereotypeEx != "Bootloader")
            {
                path = "/" + package.Name + path;
                package = repository.GetPackageByID(package.ParentID);
            }

            return path;
        }



        /// <summary>
        /// Only SWC implementations count as not creatable; every other ARXML element returns
        /// false.
        /// </summary>
        internal static bool IsNotCreatableElement(ArXml.Element element)
        {
            if (element is ArXml.SwcImplementation)
                return true;
            return false;
        }

        /// <summary>
        /// Chained type tests: the first matching branch decides, so an element that passes several
        /// "is" tests gets the earliest stereotype. Ports and variable accesses are split further
        /// by the destination kind of their interface or port reference, and an unmapped kind
        /// throws NotImplementedException.
        /// </summary>
        public static string GetEaElementStereotype(ArXml.Element element, String additionalSpec = null)
        {
            if (element is ArXml.CompuMethod)
                return "Alea::Compu Method";
            else if (element is ArXml.DataConstr)
                return "Alea::Data Constr.";
            else if (element is ArXml.ImplementationDataType)
                return "Alea::Impl. Data Type";
            else if (element is ArXml.SwBaseType)
                return "Alea::Base Type";
            else if (element is ArXml.ApplicationArrayDataType)
                return "Alea::Application Array Data Type";
            else if (element is ArXml.ApplicationArrayDataTypeElement)
                return "Alea::Application Array Element";
            else if (element is ArXml.ApplicationPrimitiveDataType)
            {
                ArXml.ApplicationPrimitiveDataType applicationPrimitiveDataType = (element as ArXml.ApplicationPrimitiveDataType);
                // A STRING category is rejected with a console warning and a null result;
                // AddNewChildElements skips elements that get a null stereotype.
                if (!String.IsNullOrEmpty(applicationPrimitiveDataType.Category) && applicationPrimitiveDataType.Category == "STRING")
                {
                    EaConsole.Output(String.Format("Warning: The APPLICATION-PRIMITIVE-DATA-TYPE \"{0}\" has the CATEGORY STRING. This is not supported by Alea. Recommended action: Remove the Arxml Element. ", element.ShortName));
                    return null;
                }
                return "Alea::Application Primitive Data Type";
            }
            else if (element is ArXml.ApplicationRecordDataType)
                return "Alea::Application Structure Data Type";
            else if (element is ArXml.ApplicationRecordElement)
                return "Alea::Application Structure Element";
            else if (element is ArXml.Unit)
                return "Alea::Unit";
            else if (element is ArXml.ClientServerInterface)
                return "Alea::C/S Port Itf.";
            else if (element is ArXml.ModeDeclarationGroup)
                return "Alea::Mode Decl. Grp.";
            else if (element is ArXml.ModeSwitchInterface)
                return "Alea::Mode Sw. Itf.";
            else if (element is ArXml.SenderReceiverInterface)
                return "Alea::S/R Port Itf.";
            else if (element is ArXml.TriggerInterface)
                return "Alea::Trigger Itf.";
            else if (element is ArXml.SwComponentType)
                return "Alea::Software Element";
            else if (element is ArXml.PPortPrototype)
            {
                ArXml.PPortPrototype pPort = (element as ArXml.PPortPrototype);
                // Provided ports map by interface kind: client/server becomes a server port, and
                // both sender/receiver and mode-switch become a sender port.
                if (pPort.ProvidedInterfaceTref.Dest == "CLIENT-SERVER-INTERFACE")
                    return "Alea::Server Port";
                else if (pPort.ProvidedInterfaceTref.Dest == "SENDER-RECEIVER-INTERFACE")
                    return "Alea::Sender Port";
                else if (pPort.ProvidedInterfaceTref.Dest == "MODE-SWITCH-INTERFACE")
                    return "Alea::Sender Port";
                else
                    throw new NotImplementedException();
            }
            else if (element is ArXml.RPortPrototype)
            {
                ArXml.RPortPrototype rPort = (element as ArXml.RPortPrototype);
                // Required ports map the same way to client or receiver ports, with separate
                // stereotypes for trigger, parameter (calibration) and NV-data interfaces.
                if (rPort.RequiredInterfaceTref.Dest == "CLIENT-SERVER-INTERFACE")
                    return "Alea::Client Port";
                else if (rPort.RequiredInterfaceTref.Dest == "SENDER-RECEIVER-INTERFACE")
                    return "Alea::Receiver Port";
                else if (rPort.RequiredInterfaceTref.Dest == "MODE-SWITCH-INTERFACE")
                    return "Alea::Receiver Port";
                else if (rPort.RequiredInterfaceTref.Dest == "TRIGGER-INTERFACE")
                    return "Alea::Trigger Receiver Port";
                else if (rPort.RequiredInterfaceTref.Dest == "PARAMETER-INTERFACE")
                    return "Alea::Calibration Receiver Port";
                else if (rPort.RequiredInterfaceTref.Dest == "NV-DATA-INTERFACE")
                    return "Alea::NV Data Receiver Port";
                else
                    throw new NotImplementedException();
            }
            else if (element is ArXml.PRPortPrototype)
            {
                ArXml.PRPortPrototype prPort = (element as ArXml.PRPortPrototype);
                if (prPort.ProvidedRequiredInterfaceTref.Dest == "SENDER-RECEIVER-INTERFACE")
                    return "Alea::Sender/Receiver Port";
                else
                    throw new NotImplementedException();
            }
            else if (element is ArXml.TimingEvent)
                return "Alea::Timing Event";
            else if (element is ArXml.InitEvent)
                return "Alea::Init Event";
            else if (element is ArXml.OperationInvokedEvent)
                return "Alea::Operation Invoked Event";
            else if (element is ArXml.ExternalTriggerOccuredEvent)
                return "Alea::External Trigger Event";
            else if (element is ArXml.RunnableEntity)
                return "Alea::Runnable";
            else if (element is ArXml.VariableAccess)
            {
                ArXml.VariableAccess variableAccess = (element as ArXml.VariableAccess);
                // The direction comes from the kind of the accessed port: a P-port is a send point
                // and an R-port is a receive point. A PR-port needs additionalSpec to choose, and
                // a PR-port without a matching spec throws.
                if (variableAccess.AccessedVariable.AutosarVariableIref.PortPrototypeRef.Dest == "P-PORT-PROTOTYPE")
                    return "Alea::Data Send Point";
                else if (variableAccess.AccessedVariable.AutosarVariableIref.PortPrototypeRef.Dest == "R-PORT-PROTOTYPE")
                    return "Alea::Data Receive Point";
                else if (variableAccess.AccessedVariable.AutosarVariableIref.PortPrototypeRef.Dest == "PR-PORT-PROTOTYPE" &&
                    additionalSpec != null && additionalSpec == "DATA-RECEIVE-POINT-BY-ARGUMENTS")
                    return "Alea::Data Receive Point";
                else if (variableAccess.AccessedVariable.AutosarVariableIref.PortPrototypeRef.Dest == "PR-PORT-PROTOTYPE" &&
                    additionalSpec != null && additionalSpec == "DATA-SEND-POINTS")
                    return "Alea::Data Send Point";

                else
                    throw new NotImplementedException();
            }
            else if (element is ArXml.SynchronousServerCallPoint)
                return "Alea::Server Call Point";
            else if (element is ArXml.CompositionSwComponentType)
                return "Alea::Composition";
            else if (element is ArXml.ImplementationDataTypeElement)
                return "Alea::Impl. Data Type Elem.";
            else if (element is ArXml.DataTypeMappingSet)
                return "Alea::Data Mapping Set";
            else
                throw new NotImplementedException();
        }

        /// <summary>
        /// Fills both caller-owned dictionaries from the package's direct elements; a later element
        /// with the same name or UUID overwrites an earlier one, and elements with an empty UUID
        /// are left out of byUuid.
        /// </summary>
        public static void GetExistingElementsByNameAndUuid(EA.Package eaPackage, Dictionary<String, EA.Element> byName, Dictionary<String, EA.Element> byUuid)
        {
            foreach (EA.Element eaElement in eaPackage.Elements)
            {
                String name = eaElement.Name;
                byName[name] = eaElement;

                String uuid = GetUuid(eaElement);
                if (!String.IsNullOrEmpty(uuid))
                    byUuid[uuid] = eaElement;
            }
        }

        /// <summary>
        /// A null UUID is stored as the literal text "Uuid not set", which GetUuid will later
        /// return in place of the element GUID.
        /// </summary>
        internal static void SetUuid(this EA.Element eaElement, string uuid)
        {
            if (uuid == null)
                SetTaggedValue(eaElement, "Uuid", "Uuid not set", ReportMode.DontReport);
            else
                SetTaggedValue(eaElement, "Uuid", uuid, ReportMode.DontReport);
        }

        /// <summary>
        /// Deleting first and adding second means the dictionary passed to the add step holds only
        /// survivors, keyed by the identifier they matched on. The result lists the children in
        /// input order, whether reused or new.
        /// </summary>
        internal static List<EA.Element> CreateChildElements(EA.Element eaParentElement, List<ArXml.Element> childElementsToAdd, Dictionary<ArXml.Element, String> additionalChildSpec = null)
        {
            // remove all elements that are to be deleted
            Dictionary<String, EA.Element> existingEaElements = RemoveOldChildElements(eaParentElement, childElementsToAdd);

            // add all new elements
            List<EA.Element> addedEaElements = AddNewChildElements(eaParentElement, childElementsToAdd, existingEaElements, additionalChildSpec);

            eaParentElement.Elements.Refresh();
            return addedEaElements;
        }

        /// <summary>
        /// Returns the kept children keyed by the identifier that matched: the UUID when it appears
        /// among the wanted identifiers, otherwise the name.
        /// </summary>
        private static Dictionary<string, EA.Element> RemoveOldChildElements(EA.Element eaParentElement, List<ArXml.Element> childElementsToAdd)
        {
            // create set for element identification
            HashSet<string> newChildElementIdentifiers = new HashSet<string>();
            // Each wanted child contributes its UUID, or its ShortName when the UUID is empty, so
            // UUIDs and names share one set.
            foreach (ArXml.Element childElement in childElementsToAdd)
            {
                if (!String.IsNullOrEmpty(childElement.UUID))
                    newChildElementIdentifiers.Add(childElement.UUID);
                else
                    newChildElementIdentifiers.Add(childElement.ShortName);
            }

            // delete element if needed
            Dictionary<string, EA.Element> existingEaElements = new Dictionary<string, EA.Element>();
            // Walks backwards so DeleteAt on the current index does not shift the children still
            // to be visited.
            for (int eaParentElementChildIdx = eaParentElement.Elements.Count-1; eaParentElementChildIdx >= 0; eaParentElementChildIdx--)
            {
                EA.Element eaExistingElement = eaParentElement.Elements.GetAt((short)eaParentElementChildIdx);
                String existingElementIdentifier = EaElementTools.GetUuid(eaExistingElement);
                // Falls back to the name when the existing UUID is empty or unknown. E.g. a child
                // with UUID "u7" named "Speed" is kept under "Speed" if the wanted list has
                // "Speed" with no UUID.
                if (String.IsNullOrEmpty(existingElementIdentifier) || !newChildElementIdentifiers.Contains(existingElementIdentifier))
                    existingElementIdentifier = eaExistingElement.Name;

                if (!newChildElementIdentifiers.Contains(existingElementIdentifier))
                {
                    // DeleteAt is called with refresh false; the single Refresh after the loop
                    // brings the collection up to date.
                    eaParentElement.Elements.DeleteAt((short)eaParentElementChildIdx, false);
                }
                else
                {
                    existingEaElements[existingElementIdentifier] = eaExistingElement;
                }
            }

            eaParentElement.Elements.Refresh();
            return existingEaElements;
        }

        /// <summary>
        /// For each wanted child: reuse an existing one by UUID, else by ShortName, else create it
        /// with a stereotype from GetEaElementStereotype and store its UUID.
        /// </summary>
        private static List<EA.Element> AddNewChildElements(EA.Element eaParentElement, List<ArXml.Element> childElementsToAdd, Dictionary<string, EA.Element> existingEaElements, Dictionary<ArXml.Element, String> additionalChildSpec = null)
        {
            List<EA.Element> addedEaElements = new List<EA.Element>();
            for (int childIndex = 0; childIndex < childElementsToAdd.Count; childIndex++)
            {
                EA.Element eaChild;
                if (!String.IsNullOrEmpty(childElementsToAdd[childIndex].UUID) && existingEaElements.ContainsKey(childElementsToAdd[childIndex].UUID))
                    eaChild = existingEaElements[childElementsToAdd[childIndex].UUID];
                else if (existingEaElements.ContainsKey(childElementsToAdd[childIndex].ShortName))
                    eaChild = existingEaElements[childElementsToAdd[childIndex].ShortName];
                else
                {
                    String additionalSpec = null;
                    // The extra spec is looked up by the ARXML element itself and only matters
                    // when a new child must be created.
                    if (additionalChildSpec != null && additionalChildSpec.ContainsKey(childElementsToAdd[childIndex]))
                        additionalSpec = additionalChildSpec[childElementsToAdd[childIndex]];

                    String stereotype = GetEaElementStereotype(childElementsToAdd[childIndex], additionalSpec);
                    // A null or empty stereotype skips the child completely, so it is neither
                    // added to the result nor positioned.
                    if (String.IsNullOrEmpty(stereotype))
                        continue;

                    // The ShortName is used as the new element's name, and the first Update saves
                    // it before SetUuid attaches a tagged value to it.
                    eaChild = eaParentElement.Elements.AddNew(childElementsToAdd[childIndex].ShortName, stereotype);
                    eaChild.Update();
                    EaElementTools.SetUuid(eaChild, childElementsToAdd[childIndex].UUID);
                }
                addedEaElements.Add(eaChild);

                // Tree position follows the index in the input list, so skipped children leave
                // gaps in the numbering.
                eaChild.TreePos = childIndex;
                eaChild.Update();
            }

            return addedEaElements;
        }

        /// <summary>
        /// Plain substring test on the container path, so any folder name containing one of these
        /// words also counts as predefined.
        /// </summary>
        internal static bool IsPlacedInPredefinedPackage(EA.Element eaElement, EA.Repository eaRepository)
        {
            String path = EaElementTools.GetElementPath(eaElement, eaRepository);
            if ((path.Contains("Predefined_DEV")) || (path.Contains("MICROSAR")) || (path.Contains("AUTOSAR_Platform")))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Resolves the inherited supplier first, then checks whether it is in
        /// Constants.OwnSuppliers.
        /// </summary>
        public static bool IsSelfSupplier(EA.Element eaElement, EA.Repository eaRepository)
        {
            return Constants.OwnSuppliers.Contains(GetSupplier(eaElement, eaRepository));
        }

        public static bool IsSelfSupplier(String supplier)
        {
            return Constants.OwnSuppliers.Contains(supplier);
        }

        /// <summary>
        /// Searches up the tree: first the element's own "Supplier" tag, then its parent element
        /// (recursively), then its package through EaPackageTools. Empty values and "N/A" count as
        /// unset.
        /// </summary>
        public static String GetSupplier(EA.Element eaElement, EA.Repository eaRepository)
        {
            String supplier = GetTaggedValueValue(eaElement, "Supplier");
            if (!String.IsNullOrEmpty(supplier) && supplier != "N/A")
                return supplier;

            // If no supplier is given for element, try to get it from parent
            if (eaElement.ParentID != 0)
                return GetSupplier(eaRepository.GetElementByID(eaElement.ParentID), eaRepository);
            // If no supplier is defined for component, get it from package
            if (eaElement.PackageID != 0)
                return EaPackageTools.GetSupplier(eaRepository.GetPackageByID(eaElement.PackageID), eaRepository);

            // Reached only for an element with neither a parent element nor a package.
            return null;
        }

        /// <summary>
        /// Writes and saves only when the name actually changes; the report shows the old name, so
        /// it is printed before the overwrite.
        /// </summary>
        internal static void UpdateName(this EA.Element eaElement, string name, ReportMode report)
        {
            if (name != eaElement.Name)
            {
                if (report == ReportMode.Report)
                    EaConsole.Output(String.Format("Information: Changed name from \"{0}\" to \"{1}\". ", eaElement.Name, name), eaElement);
                eaElement.Name = name;
                eaElement.Update();
            }
        }

        /// <summary>
        /// Same change-only pattern as UpdateName, applied to the alias.
        /// </summary>
        internal static void UpdateAlias(EA.Element eaElement, string alias, ReportMode report)
        {
            if (alias != eaElement.Alias)
            {
                if (report == ReportMode.Report)
                    EaConsole.Output(String.Format("Information: Changed alias from \"{0}\" to \"{1}\". ", eaElement.Alias, alias), eaElement);
                eaElement.Alias = alias;
                eaElement.Update();
            }
        }

        /// <summary>
        /// Creates the element inside the given collection, saves it, then links it as client to
        /// the supplier. The connect step is silent, so at most one combined message is printed.
        /// </summary>
        internal static EA.Element CreateNewEaElementAndConnect(this string name, string type, EA.Collection eaElementsCollection, EA.Element eaSupplierElement, string connectorType, string connectorStereotype = "", ReportMode report = ReportMode.Report)
        {
            EA.Element eaNewElement = eaElementsCollection.AddNew(name, type);
            eaNewElement.Update();
            // Update must run before connecting, because the connector uses the new element's
            // ElementID as its ClientID.
            EaElementTools.ConnectEaElements(eaNewElement, eaSupplierElement, connectorType, connectorStereotype, ReportMode.DontReport);
            if (report == ReportMode.Report)
                EaConsole.Output(String.Format("Information: Added new {0} and connected it to \"{1}\". ", type, eaSupplierElement.Name), eaNewElement);
            return eaNewElement;
        }

        /// <summary>
        /// The name is the extended receiver, so this is called as name.CreateNewEaElement(...);
        /// the element is saved at once.
        /// </summary>
        internal static EA.Element CreateNewEaElement(this string name, string type, EA.Collection eaElementsCollection, ReportMode report = ReportMode.Report)
        {
            EA.Element eaNewElement = eaElementsCollection.AddNew(name, type);
            eaNewElement.Update();
            if (report == ReportMode.Report)
                EaConsole.Output(String.Format("Information: Added new {0} \"{1}\". ", type, name), eaNewElement);
            return eaNewElement;
        }

        /// <summary>
        /// Create a new Connection between Elements, if not already existing
        /// </summary>
        internal static bool ConnectEaElements(this EA.Element eaClientElement, EA.Element eaSupplierElement, string connectorType, string connectorStereotype = "", ReportMode report = ReportMode.Report)
        {
            // Returns true only when a new connector was created; an existing one with the same
            // type, stereotype and direction gives false.
            if (!IsConnectorAlreadyExisting(eaClientElement, eaSupplierElement, connectorType, connectorStereotype))
            {
                // The connector is added to the client's collection, with client and supplier IDs
                // set explicitly before saving.
                EA.Connector eaSupplierConnector = eaClientElement.Connectors.AddNew(String.Empty, connectorType);
                eaSupplierConnector.ClientID = eaClientElement.ElementID;
                eaSupplierConnector.SupplierID = eaSupplierElement.ElementID;
                eaSupplierConnector.StereotypeEx = connectorStereotype;
                eaSupplierConnector.Update();
                eaClientElement.Connectors.Refresh();
                if (report == ReportMode.Report)
                    EaConsole.Output(String.Format("Information: Connected \"{0}\" to \"{1}\" by {2} ({3}). ", eaClientElement.Name, eaSupplierElement.Name, connectorType, connectorStereotype), eaClientElement);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Direction counts: a connector in the reverse direction, or with a different type or
        /// stereotype, does not match.
        /// </summary>
        private static bool IsConnectorAlreadyExisting(EA.Element eaClientElement, EA.Element eaSupplierElement, string connectorType, string connectorStereotype = "")
        {
            foreach (EA.Connector eaConnector in eaClientElement.Connectors)
                if ((eaConnector.Type == connectorType) && (eaConnector.FQStereotype == connectorStereotype) &&
                    (eaConnector.ClientID == eaClientElement.ElementID) && (eaConnector.SupplierID == eaSupplierElement.ElementID))
                    return true;
            return false;
        }

        /// <summary>
        /// True when some Realisation connector targets this element and its client is a Software
        /// Element or sits directly inside one. Only the immediate parent is checked.
        /// </summary>
        internal static bool IsRealized(EA.Element eaElement, EA.Repository eaRepository)
        {
            foreach (EA.Connector eaConnector in eaElement.Connectors)
            {
                if (eaConnector.Type == "Realisation" && eaElement.ElementID == eaConnector.SupplierID)
                {
                    EA.Element eaClientElement = eaRepository.GetElementByID(eaConnector.ClientID);
                    if (eaClientElement.FQStereotype == "Alea::Software Element")
                        return true;
                    if (eaClientElement.ParentID > 0 && 
                        eaRepository.GetElementByID(eaClientElement.ParentID).FQStereotype == "Alea::Software Element")
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Collects the same matches as IsRealized, but a client and its parent can both be added,
        /// and repeated connectors add repeated entries.
        /// </summary>
        internal static List<EA.Element> GetSoftwareElementsThatRealize(EA.Element eaElement, EA.Repository eaRepository)
        {
            List<EA.Element> realizedBySwcElements = new List<EA.Element>();
            foreach (EA.Connector eaConnector in eaElement.Connectors)
            {
                if (eaConnector.Type == "Realisation" && eaElement.ElementID == eaConnector.SupplierID)
                {
                    EA.Element eaClientElement = eaRepository.GetElementByID(eaConnector.ClientID);
                    if (eaClientElement.FQStereotype == "Alea::Software Element")
                        realizedBySwcElements.Add(eaClientElement);
                    if (eaClientElement.ParentID > 0)
                    {
                        EA.Element eaParent = eaRepository.GetElementByID(eaClientElement.ParentID);
                        if (eaParent.FQStereotype == "Alea::Software Element")
                            realizedBySwcElements.Add(eaParent);
                    }
                }
            }
            return realizedBySwcElements;
        }
    }
}
