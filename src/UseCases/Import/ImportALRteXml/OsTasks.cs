using System.Collections.Generic;
using Alea.Common.EaTools;
using EA;


namespace Alea.UseCases.Import.ImportALRteXml
{
    /// <summary>
    /// Holds the Os Task elements of the Tasks package, keyed by name, which is the priority
    /// string.
    /// </summary>
    internal class OsTasks
    {
        private Package EaTaskPackage { get; set; }

        private Dictionary<string, Element> EaOsTasks { get; set; }

        public Repository EaRepository { get; set; }

        /// <summary>
        /// Constructor of the OS task object which conatains all OS tasks 
        /// </summary>
        /// <param name="eaRootPackage"></param>
        /// <param name="eaRepository"></param>
        public OsTasks(Package eaRootPackage, Repository eaRepository)
        {
            EaRepository = eaRepository;
            EaTaskPackage = EaPackageTools.GetOrCreateSubPackage(eaRootPackage, "Tasks", "Alea::Alea Package");
            EaOsTasks = EaHelpers.GetEaElementsByName(EaTaskPackage, "Alea::Os Task");
        }

        internal void MapEventToTask(Element eaEvent, string priority, string offset, ReportMode report)
        {
            // An existing mapping connected to the event is reused; a new one is created only when
            // none is found.
            Element eaRteEventTaskMapping = EaHelpers.GetConnectedElement(eaEvent, "Connector", "Alea::RteEventToTaskMapping", EaRepository);

            // E.g. event "Ev10ms" with priority "5" gives "Ev10msTo5Mapping".
            string taskMappingName = $"{eaEvent.Name}To{priority}Mapping";

            if (eaRteEventTaskMapping == null)
            {
                eaRteEventTaskMapping = EaElementTools.CreateNewEaElementAndConnect(taskMappingName, "Alea::RteEventToTaskMapping", EaTaskPackage.Elements, eaEvent, "Connector", "Alea::AUTOSAR Connector", report);
            }

            // Update Tagged Values
            eaRteEventTaskMapping.UpdateName(taskMappingName, report);
            eaRteEventTaskMapping.SetTaggedValue("Activation Offset [ms]", offset, report);

            // Find the task. Create if required
            Element eaOsTask = GetOrCreateOsTask(priority);
            eaRteEventTaskMapping.ConnectEaElements(eaOsTask, "Connector", "Alea::AUTOSAR Connector", report);
        }

        /// <summary>
        /// Returns the OS task for the given priority, creates it if required
        /// </summary>
        /// <param name="priority"></param>
        /// <returns></returns>
        private Element GetOrCreateOsTask(string priority)
        {
            // Search the tast in the list of available tasks
            if (!EaOsTasks.ContainsKey(priority))
            {
                // New Task -> create new element in the task package
                Element eaTask = EaElementTools.CreateNewEaElement(priority, "Alea::Os Task", EaTaskPackage.Elements, ReportMode.Report);
                EaOsTasks[priority] = eaTask;
            }
            return EaOsTasks[priority];
        }
    }
}
