/*
 * Defers typing EA attributes until all imported elements exist. Callers queue an attribute with
 * the path of its type. RunConnectorUpdate later resolves each path against the path-to-element
 * map and points the attribute's ClassifierID and Type at that element. Unresolved paths give a
 * warning and leave the attribute untouched.
 */
using System.Collections.Generic;
using EA;

namespace Alea.UseCases.Import.ImportArxml.ConnectorUpdaters
{
    public abstract class AttributeConnectorUpdater
    {
        private class Info
        {
            public Attribute Attribute { get; set; }
            public string Path { get; set; }
        }

        /// <summary>
        /// Static and shared by all callers; only RunConnectorUpdate empties it.
        /// </summary>
        private static readonly List<Info> EaAttributeAndPathToConnect = new List<Info>();

        public static void AddEaAttributeAndPathToBeConnectedLaterOn(Attribute eaAttribute, string path)
        {
            var info = new Info
            {
                Attribute = eaAttribute,
                Path = path
            };

            EaAttributeAndPathToConnect.Add(info);
        }

        public static void RunConnectorUpdate(Dictionary<string, Element> eaElementsByPath)
        {
            foreach (var item in EaAttributeAndPathToConnect)
            {
                if (!eaElementsByPath.ContainsKey(item.Path))
                {
                    Common.EaTools.EaConsole.Output(
                        string.Format(
                            "Warning: {0} ({1}) refers to an element with the path {2}, that does not exist! The link will not be established. ",
                            item.Attribute.Name,
                            item.Attribute.FQStereotype,
                            item.Path),
                            item.Attribute);
                }
                else
                {
                    var eaClass = eaElementsByPath[item.Path];
                    item.Attribute.ClassifierID = eaClass.ElementID;
                    item.Attribute.Type = eaClass.Name;
                    item.Attribute.Update();
                }
            }

            // Clearing after the loop drops failed entries too, so they are not retried on a later
            // run.
            EaAttributeAndPathToConnect.Clear();
        }
    }
}
