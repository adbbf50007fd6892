/*
 * Writes a software component implementation's UUID into the "Sw. Impl. Uuid" tagged value of its
 * component type. The type is found by dropping the last segment of the behavior reference path.
 * Example: "/Pkg/Comp/Behavior" gives "/Pkg/Comp"; if that path is not in the map, nothing is
 * written.
 */
using System.Collections.Generic;
using Alea.Common.EaTools;
using EA;

namespace Alea.UseCases.Import.ImportArxml.ConnectorUpdaters
{
    public abstract class SwcImplementationUpdater
    {
        internal static void Update(ArXml.SwcImplementation swcImplementation, Dictionary<string, Element> eaElementsByPath)
        {
            var behaviorPath = swcImplementation.BehaviorRef.Text;
            var index = behaviorPath.LastIndexOf("/");
            var swComponentTypePath = behaviorPath.Substring(0, index);

            if (eaElementsByPath.ContainsKey(swComponentTypePath))
            {
                var eaSoftwareElement = eaElementsByPath[swComponentTypePath];
                EaElementTools.SetTaggedValue(eaSoftwareElement, "Sw. Impl. Uuid", swcImplementation.UUID, ReportMode.DontReport);
            }
        }
    }
}
