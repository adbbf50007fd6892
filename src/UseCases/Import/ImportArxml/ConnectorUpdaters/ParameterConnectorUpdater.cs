/*
 * Defers typing EA method parameters until the imported elements exist. Each queued parameter
 * carries the path of its type and its owning method. RunConnectorUpdate resolves each path and
 * writes the element's ID (converted to a string) and its name into the parameter. An unknown path
 * gives a warning attached to the method. The static queue is cleared after each run, failed
 * entries included.
 */
using System.Collections.Generic;
using EA;

namespace Alea.UseCases.Import.ImportArxml.ConnectorUpdaters
{
    public abstract class ParameterConnectorUpdater
    {
        public class Info
        {
            public Parameter Parameter { get; set; }
            public string Path { get; set; }
            /// <summary>
            /// Used only as the target of the warning output when the path cannot be resolved.
            /// </summary>
            public Method EaMethod { get; set; }

        }

        private static readonly List<Info> EaParameterAndPathToConnect = new List<Info>();

        public static void AddEaParameterAndPathToBeConnectedLaterOn(Parameter eaParameter, string path, Method eaMethod)
        {
            var info = new Info
            {
                Parameter = eaParameter,
                Path = path,
                EaMethod = eaMethod
            };

            EaParameterAndPathToConnect.Add(info);
        }

        public static void RunConnectorUpdate(Dictionary<string, Element> eaElementsByPath)
        {
            foreach (var item in EaParameterAndPathToConnect)
            {
                if (!eaElementsByPath.ContainsKey(item.Path))
                {
                    Common.EaTools.EaConsole.Output(
                        string.Format(
                            "Warning: {0} ({1}) refers to an element with the path {2}, that does not exist! The link will not be established. ",
                            item.Parameter.Name,
                            item.Parameter.Stereotype,
                            item.Path),
                            item.EaMethod);
                    continue;
                }

                var eaClass = eaElementsByPath[item.Path];
                item.Parameter.ClassifierID = eaClass.ElementID.ToString();
                item.Parameter.Type = eaClass.Name;
                item.Parameter.Update();
            }

            EaParameterAndPathToConnect.Clear();
        }
    }
}
