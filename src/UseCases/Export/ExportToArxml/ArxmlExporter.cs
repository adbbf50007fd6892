/*
 * Exports Enterprise Architect model content as AUTOSAR .arxml files. The three entry points
 * differ only in where they start: one selected element, a selected package, or a chosen project.
 * Each of them clears the link cache, asks for a target folder, opens the console log and runs the
 * internal check with AbortMode.Skip. It then hands the elements, the repository and an optional
 * package to DlgArxmlExport. The internal helpers share one dictionary from relative file name to
 * ArXml.Autosar root: CreateAsrElements and CreatePackageFile fill it, and the three Write methods
 * write its contents under the target folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EA;
using System.ComponentModel;
using System.Windows.Forms;
using Alea.Common.EaTools;
using Alea.Common.SystemTools;
using Alea.Common.EaTools.Finders;
using Alea.Common.Other;
using Alea.UseCases.Other.Check;

using static Alea.Common.EaTools.OtherEaTools;
using static Alea.Common.EaTools.EaElementTools;
using static Alea.UseCases.Export.ExportToArxml.ExportSoftwareElement;
using static Alea.UseCases.Export.ExportToArxml.ExportSwBaseType;
using static Alea.UseCases.Export.ExportToArxml.ExportImplementationDataType;
using static Alea.UseCases.Export.ExportToArxml.ExportApplicationPrimitiveDataType;
using static Alea.UseCases.Export.ExportToArxml.ExportApplicationArrayDataType;
using static Alea.UseCases.Export.ExportToArxml.ExportApplicationStructureDataType;
using static Alea.UseCases.Export.ExportToArxml.ExportDataConstr;
using static Alea.UseCases.Export.ExportToArxml.ExportUnit;
using static Alea.UseCases.Export.ExportToArxml.ExportDataTypeMappingSet;
using static Alea.UseCases.Export.ExportToArxml.ExportCompuMethod;
using static Alea.UseCases.Export.ExportToArxml.ExportClientServerInterface;
using static Alea.UseCases.Export.ExportToArxml.ExportModeDeclarationGroup;
using static Alea.UseCases.Export.ExportToArxml.ExportModeSwitchInterface;
using static Alea.UseCases.Export.ExportToArxml.ExportSenderReceiverInterface;
using static Alea.UseCases.Export.ExportToArxml.ExportTriggerInterface;
using static Alea.UseCases.Export.ExportToArxml.ExportCompositionSwComponentType;
using static Alea.UseCases.Export.ExportToArxml.ExportSystem;
using static Alea.UseCases.Export.ExportToArxml.ExportCommon;
using static Alea.UseCases.Export.ExportToArxml.ExportArPackage;

namespace Alea.UseCases.Export.ExportToArxml
{
    internal class ArxmlExporter
    {
        internal static void ExportEaElementToArxml(Repository eaRepository)
        {
            // Empties the element-link cache first, so that link lookups made during this run are
            // not answered from an earlier run.
            EaElementLink.ClearCache();

            Element eaElement = EaElementTools.GetSelectedElement(eaRepository);
            // If no element is selected, the command ends silently, before any folder prompt or
            // console output.
            if (eaElement == null) return;

            string targetFolder = OtherEaTools.SelectTargetFolder(RecentFolder.Arxml);
            // A cancelled or empty folder choice also ends here, before the console is
            // initialised, so nothing is logged.
            if (string.IsNullOrEmpty(targetFolder))
                return;

            EaConsole.Init(eaRepository, "Export EA-Element to Arxml file");

            // The single element is wrapped in a list because both the checker and the export
            // dialog take a list.
            List<Element> eaElements = new List<Element>( new[] { eaElement});

            // Validation runs before the dialog opens; a false result stops the export, logs the
            // reason and closes the log file.
            bool checkOk = Checker.InternalCheckEaElements(eaElements, eaRepository, AbortMode.Skip);
            if (!checkOk)
            {
                EaConsole.Output("Information: The current activity was aborted due to errors in the checked EA-Elements. ");
                EaConsole.EndLogFileInfo();
                return;
            }

            using DlgArxmlExport dlg = new DlgArxmlExport(targetFolder, eaElements, eaRepository, null);
            // The package argument was null here, while the package and project exports pass their
            // selected package.
            DialogResult result = dlg.ShowDialog(ProcessTools.GetMainWindow());

            // Only an OK result counts as success; any other result returns without the success
            // message.
            if (result != DialogResult.OK) return;

            EaConsole.Output($"Information: Export successfully finished to \"{targetFolder}\" (double click to open).");
            EaConsole.EndLogFileInfo();
        }



        /// <summary>
        /// Follows the same flow as the single-element export, but first collects the elements
        /// below the selected package whose stereotypes are in Constants.stereotypesForExport,
        /// through a modal DlgWaitForCollect. Its FoundEaElements then feed both the check and the
        /// export dialog.
        /// </summary>
        internal static void ExportEaPackageToArxml(Repository eaRepository)
        {
            EaElementLink.ClearCache();

            Package selectedEaPackage = EaPackageTools.GetSelectedPackage(eaRepository);
            if (selectedEaPackage == null) return;

            string targetFolder = OtherEaTools.SelectTargetFolder(RecentFolder.Arxml);
            if (string.IsNullOrEmpty(targetFolder))
                return;

            EaConsole.Init(eaRepository, "Export EA-Package to Arxml file");

            using DlgWaitForCollect dlgWaitForCollect = new DlgWaitForCollect(selectedEaPackage, Constants.stereotypesForExport);
            DialogResult collectResult = dlgWaitForCollect.ShowDialog(ProcessTools.GetMainWindow());

            // Cancelling the collect dialog, or any other non-OK result, stops before the check.
            if (collectResult != DialogResult.OK) return;

            bool checkOk = Checker.InternalCheckEaElements(dlgWaitForCollect.FoundEaElements, eaRepository, AbortMode.Skip);
            if (!checkOk)
            {
                EaConsole.Output("Information: The current activity was aborted due to errors in the checked EA-Elements. ");
                EaConsole.EndLogFileInfo();
                return;
            }

            using DlgArxmlExport dlg = new DlgArxmlExport(targetFolder, dlgWaitForCollect.FoundEaElements, eaRepository, selectedEaPackage);
            // Besides the found elements, the selected package itself is passed to the export
            // dialog.
            DialogResult result = dlg.ShowDialog(ProcessTools.GetMainWindow());

            if (result != DialogResult.OK) return;

            EaConsole.Output($"Information: Export successfully finished to \"{targetFolder}\" (double click to open).");
            EaConsole.EndLogFileInfo();
        }


        /// <summary>
        /// Same as the package export, except that the start package comes from ChooseProject
        /// instead of the tree selection.
        /// </summary>
        internal static void ExportProjectToArxml(Repository eaRepository)
        {
            EaElementLink.ClearCache();

            Package selectedProject = ChooseProject(eaRepository);
            // A null result means no project was chosen.
            if (selectedProject == null) return;

            string targetFolder = OtherEaTools.SelectTargetFolder(RecentFolder.Arxml);
            if (string.IsNullOrEmpty(targetFolder))
                return;

            EaConsole.Init(eaRepository, "Export project to Arxml file");

            using DlgWaitForCollect dlgWaitForCollect = new DlgWaitForCollect(selectedProject, Constants.stereotypesForExport);
            DialogResult collectResult = dlgWaitForCollect.ShowDialog(ProcessTools.GetMainWindow());

            if (collectResult != DialogResult.OK) return;

            bool checkOk = Checker.InternalCheckEaElements(dlgWaitForCollect.FoundEaElements, eaRepository, AbortMode.Skip);
            if (!checkOk)
            {
                EaConsole.Output("Information: The current activity was aborted due to errors in the checked EA-Elements. ");
                EaConsole.EndLogFileInfo();
                return;
            }

            using DlgArxmlExport dlg = new DlgArxmlExport(targetFolder, dlgWaitForCollect.FoundEaElements, eaRepository, selectedProject);
            DialogResult result = dlg.ShowDialog(ProcessTools.GetMainWindow());

            if (result != DialogResult.OK) return;

            EaConsole.Output($"Information: Export successfully finished to \"{targetFolder}\" (double click to open).");
            EaConsole.EndLogFileInfo();
        }


        /// <summary>
        /// Turns each EA element into its ArXml counterpart and files it into the Autosar root and
        /// package path it belongs to. A pending cancellation on the BackgroundWorker returns at
        /// the next element and leaves the dictionary with what was added so far. Elements with the
        /// same file name share one Autosar root, so one file can collect elements from several EA
        /// packages.
        /// </summary>
        internal static void CreateAsrElements(Repository eaRepository, List<Element> eaElements, Dictionary<string, ArXml.Autosar> autosarFiles, BackgroundWorker backgroundWorker)
        {
            // Computed once from the full input list, because each composition is built against
            // all software elements being exported, not only its own.
            List<Element> eaSoftwareElements = EaElementTools.GetAllEaSoftwareElements(eaElements);

            foreach (Element eaElement in eaElements)
            {
                if (backgroundWorker.CancellationPending) return;
                // Progress is reported as 0 percent; only the element name is passed along as user
                // state.
                backgroundWorker.ReportProgress(0, eaElement.Name);

                ArXml.Element arElement = null;
                ArXml.Element arElementIfSwc = null;
                // Dispatch on the fully qualified stereotype; each branch builds the ArXml element
                // and then adds the shared base properties taken from the EA element.
                if (eaElement.FQStereotype == "Alea::Base Type")
                {
                    arElement = ExportSwBaseType.CreateSwBaseType(eaElement);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::Impl. Data Type")
                {
                    arElement = ExportImplementationDataType.Create(eaRepository, eaElement);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::Application Primitive Data Type")
                {
                    arElement = ExportApplicationPrimitiveDataType.Create(eaElement, eaRepository);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::Application Array Data Type")
                {
                    arElement = ExportApplicationArrayDataType.Create(eaElement, eaRepository);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::Application Structure Data Type")
                {
                    arElement = ExportApplicationStructureDataType.Create(eaElement, eaRepository);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::Data Constr.")
                {
                    arElement = ExportDataConstr.CreateDataConstr(eaElement, eaRepository);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::Unit")
                {
                    arElement = ExportUnit.Create(eaElement);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::Data Mapping Set")
                {
                    arElement = ExportDataTypeMappingSet.Create(eaElement, eaRepository);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::Compu Method")
                {
                    arElement = ExportCompuMethod.CreateSwCompuMethodType(eaElement, eaRepository);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::C/S Port Itf.")
                {
                    arElement = ExportClientServerInterface.CreateClientServerInterface(eaElement, eaRepository);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::Mode Decl. Grp.")
                {
                    arElement = ExportModeDeclarationGroup.Create(eaElement, eaRepository);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::Mode Sw. Itf.")
                {
                    arElement = ExportModeSwitchInterface.Create(eaElement, eaRepository);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::S/R Port Itf.")
                {
                    arElement = ExportSenderReceiverInterface.Create(eaElement, eaRepository);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::Trigger Itf.")
                {
                    arElement = ExportTriggerInterface.Create(eaElement, eaRepository);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::Software Element")
                {
                    // For a software element, a null component means the element produces nothing
                    // and is skipped completely. Otherwise its SWC implementation is created as a
                    // second element and stored in the same package, right after the component.
                    arElement = ExportSoftwareElement.CreateApplicationSwComponentType(eaElement, eaRepository);
                    if (arElement == null) continue;
                    AddBaseProperties(arElement, eaElement);
                    arElementIfSwc = ExportSoftwareElement.CreateSwcImplementation(eaElement, eaRepository);
                }
                else if (eaElement.FQStereotype == "Alea::Composition")
                {
                    arElement = ExportCompositionSwComponentType.Create(eaElement, eaSoftwareElements, eaRepository);
                    AddBaseProperties(arElement, eaElement);
                }
                else if (eaElement.FQStereotype == "Alea::System")
                {
                    arElement = ExportSystem.Create(eaElement, eaRepository);
                    AddBaseProperties(arElement, eaElement);
                }
                else
                {
                    // Any stereotype not listed above aborts the whole run with
                    // NotImplementedException, so the input list may only contain the handled
                    // stereotypes.
                    throw new NotImplementedException();
                }

                string fileName = GetFileName(eaElement);

                // Creates the Autosar root the first time a file name appears; later elements with
                // that name reuse it.
                if (!autosarFiles.ContainsKey(fileName)) autosarFiles[fileName] = new ArXml.Autosar();
                ArXml.Autosar autosar = autosarFiles[fileName];

                Package eaPackage = eaRepository.GetPackageByID(eaElement.PackageID);
                // The ArPackage nesting mirrors the EA package path of the element, as built by
                // GetArPackage.
                ArXml.ArPackage arPackage = GetArPackage(autosar, eaPackage, eaRepository);

                // The element list is created lazily on the first element that lands in this
                // package.
                if (arPackage.Elements == null) arPackage.Elements = new List<ArXml.Element>();
                arPackage.Elements.Add(arElement);
                if (arElementIfSwc != null) arPackage.Elements.Add(arElementIfSwc);
            }
        }

        /// <summary>
        /// Adds a separate "Packages.arxml" entry holding the whole package tree below
        /// eaAutosarRoot, with each direct child as a top-level ArPackage; the root package itself
        /// is not emitted. A null root adds nothing, and an existing "Packages.arxml" entry is
        /// replaced. A root without child packages gives an Autosar whose ArPackages stays null.
        /// </summary>
        internal static void CreatePackageFile(Package eaAutosarRoot, Dictionary<string, ArXml.Autosar> autosarFiles)
        {
            if (eaAutosarRoot == null) return;

            ArXml.Autosar autosar = new ArXml.Autosar();
            autosarFiles["Packages.arxml"] = autosar;

            foreach (Package child in eaAutosarRoot.Packages)
            {
                if (autosar.ArPackages == null) autosar.ArPackages = new List<ArXml.ArPackage>();
                autosar.ArPackages.Add(CreateArPackage(child));
            }
        }

        /// <summary>
        /// Instantiates a correspondent ArXml.ArPackage element for the EA-Package including its Uuid and, recursively, its child packages.  
        /// </summary>
        private static ArXml.ArPackage CreateArPackage(Package eaPackage)
        {
            ArXml.ArPackage arPackage = new ArXml.ArPackage() { ShortName = eaPackage.Name };

            AddUuid(arPackage, eaPackage);

            // Depth-first recursion; the child list is created only when a child exists, so leaf
            // packages keep ArPackages null.
            foreach (Package child in eaPackage.Packages)
            {
                if (arPackage.ArPackages == null) arPackage.ArPackages = new List<ArXml.ArPackage>();
                arPackage.ArPackages.Add(CreateArPackage(child));
            }

            return arPackage;
        }

        /// <summary>
        /// The file name from the element wins. If it is null or empty, the default name including
        /// its directory is used, and if that is null too, "Default.arxml" is used, which places
        /// the element in a file at the top of the target folder.
        /// </summary>
        private static string GetFileName(Element eaElement)
        {
            string fileName = EaElementTools.GetFilename(eaElement);

            if (!string.IsNullOrEmpty(fileName)) return fileName;

            return EaElementTools.GetDefaultFileName(eaElement, withDirectory: true) ?? "Default.arxml";
        }

        /// <summary>
        /// Finds or creates the ArPackage for eaPackage inside autosar by walking up the EA parents
        /// recursively. The first ancestor whose parent carries one of the four stereotypes becomes
        /// a top-level ArPackage, and each package below it becomes a child matched by name.
        /// Example: Project P &gt; Types &gt; Base. Base's parent Types has none of the
        /// stereotypes, so the recursion reaches Types, whose parent P is a Project. Types is found
        /// or added at the top level, then Base is found or added as its child.
        /// </summary>
        private static ArXml.ArPackage GetArPackage(ArXml.Autosar autosar, Package eaPackage, Repository repository)
        {
            int parentId = eaPackage.ParentID;

            // A package without a parent (ParentID 0) yields null.
            if (parentId == 0) return null;

            Package eaParentPackage = repository.GetPackageByID(parentId);

            if (  eaParentPackage.StereotypeEx == "Root Package"
               || eaParentPackage.StereotypeEx == "Project"
               || eaParentPackage.StereotypeEx == "Application"
               || eaParentPackage.StereotypeEx == "Bootloader"
               )
            {
                // The top-level package is looked up by name in this file and created only if it
                // is missing, together with the Uuid and date of the EA package.
                ArXml.ArPackage arPackage = autosar.GetArPackage(eaPackage.Name);
                if (arPackage == null)
                {
                    arPackage = new ArXml.ArPackage() { ShortName = eaPackage.Name };
                    AddUuid(arPackage, eaPackage);
                    AddDateTime(arPackage, eaPackage);
                    autosar.ArPackages.Add(arPackage);
                }
                return arPackage;
            }

            ArXml.ArPackage parent = GetArPackage(autosar, eaParentPackage, repository);

            if (parent.ArPackages == null) parent.ArPackages = new List<ArXml.ArPackage>();

            ArXml.ArPackage arChildPackage = null;
            // An existing child with the same short name is reused, so repeated calls for elements
            // of one EA package add to the same ArPackage instead of creating duplicates.
            foreach (ArXml.ArPackage child in parent.ArPackages)
            {
                if (child.ShortName == eaPackage.Name)
                {
                    arChildPackage = child;
                    break;
                }
            }

            // Uuid and date are set only when the package is created, not when an existing package
            // is reused.
            if (arChildPackage == null)
            {
                arChildPackage = new ArXml.ArPackage() { ShortName = eaPackage.Name };
                AddUuid(arChildPackage, eaPackage);
                AddDateTime(arChildPackage, eaPackage);
                parent.ArPackages.Add(arChildPackage);
            }

            return arChildPackage;
        }


        /// <summary>
        /// Writes one file per dictionary entry. Backslashes in the key become the platform
        /// separator, so the key Sub\A.arxml is written to Sub/A.arxml below targetFolder.
        /// </summary>
        internal static void WriteAsrFilesToDisk(Dictionary<string, ArXml.Autosar> autosarFiles, string targetFolder)
        {
            EaConsole.Output($"Information: Write .arxml files to disk (\"{targetFolder}\")...");

            foreach (KeyValuePair<string, ArXml.Autosar> kv in autosarFiles)
            {
                string filename = System.IO.Path.Combine(targetFolder, kv.Key.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                FileHandling.SaveToFile(filename, kv.Value, false);
                EaConsole.Output($"Information: Successfully wrote \"{filename}\".");
            }
        }


        /// <summary>
        /// Writes name + ".dcf" with one file reference per dictionary key, in enumeration order.
        /// Each reference is a relative path with forward slashes, so Sub\A.arxml becomes
        /// Sub/A.arxml.
        /// </summary>
        internal static void WriteDcfFileToDisk(Dictionary<string, ArXml.Autosar> autosarFiles, string targetFolder, string name)
        {
            DcfXml.Dcf dcf = new DcfXml.Dcf();

            foreach (KeyValuePair<string, ArXml.Autosar> kv in autosarFiles)
            {
                DcfXml.Fileref fileref = new DcfXml.Fileref();
                dcf.Filerefs.Add(fileref);

                fileref.Arxml = kv.Key.Replace('\\', '/');
            }

            string filename = System.IO.Path.Combine(targetFolder, name + ".dcf");
            FileHandling.SaveToFile(filename, dcf, true);
            EaConsole.Output($"Information: Successfully wrote \"{filename}\".");
        }


        /// <summary>
        /// Writes a newly constructed, unmodified DcfXml.Profile as ProfileSettings.xml into the
        /// target folder.
        /// </summary>
        internal static void WriteProfileSettingsFileToDisk(string targetFolder)
        {
            DcfXml.Profile profile = new DcfXml.Profile();

            string filename = System.IO.Path.Combine(targetFolder, "ProfileSettings.xml");
            FileHandling.SaveToFile(filename, profile, true);
            EaConsole.Output($"Information: Successfully wrote \"{filename}\".");
        }

    }
}
