/*
 * Updates an EA element from an ARXML client-server interface: it sets the "Is Service" tag,
 * builds one EA method per operation, fills in each method's name, notes, possible-error tag and
 * parameters, and then rebuilds the element's attributes from the interface's possible errors.
 * AddOperations and UpdateOperations work as a pair: the methods returned by
 * EaMethodTools.CreateMethods are matched to operations by position, so both must walk Operations
 * in the same order. Parameter types are not set directly; each typed parameter is handed to
 * ParameterConnectorUpdater so it can be linked in a later pass.
 */
namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    using System.Collections.Generic;

    using Alea.Common.EaTools;
    using Alea.Common.Other;
    using Alea.UseCases.Import.ImportArxml.ConnectorUpdaters;

    using ArXml;

    using EA;
    using Element = EA.Element;

    internal class UpdateClientServerInterface : UpdateBase
    {
        /// <summary>
        /// The element must be a ClientServerInterface: the `as` cast yields null otherwise, and
        /// the first member access on it throws. The possible errors are written last and replace
        /// every attribute on the element.
        /// </summary>
        internal override void Update(Element eaElement, ArXml.Element element, Repository eaRepository)
        {
            var clientServerInterface = element as ClientServerInterface;

            UpdateIsService(eaElement, clientServerInterface);

            List<Method> eaMethods = AddOperations(eaElement, clientServerInterface);
            UpdateOperations(eaElement, eaMethods, clientServerInterface);
            UpdatePossibleErrors(eaElement.Attributes, clientServerInterface.PossibleErrors);
        }
        
        /// <summary>
        /// Null and empty both write an empty tag rather than skipping, so a value left over from
        /// an earlier import is cleared.
        /// </summary>
        private static void UpdateIsService(Element eaElement, ClientServerInterface clientServerInterface)
        {
            if (!string.IsNullOrEmpty(clientServerInterface.IsService))
            {
                EaElementTools.SetTaggedValue(eaElement, "Is Service", clientServerInterface.IsService, ReportMode.DontReport);
            }
            else
            {
                EaElementTools.SetTaggedValue(eaElement, "Is Service", string.Empty, ReportMode.DontReport);
            }
        }

        /// <summary>
        /// A null Operations list is treated as empty, so CreateMethods still runs with no
        /// operations.
        /// </summary>
        private static List<Method> AddOperations(Element eaElement, ClientServerInterface clientServerInterface)
        {
            var operations = new List<ClientServerOperation>();
            if (clientServerInterface.Operations != null)
            {
                foreach (ClientServerOperation operation in clientServerInterface.Operations)
                {
                    operations.Add(operation);
                }
            }

            return EaMethodTools.CreateMethods(eaElement, operations);
        }

        /// <summary>
        /// Operation k is paired with eaMethods[k], so CreateMethods must return at least one
        /// method per operation, in operation order; a shorter list makes the indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static void UpdateOperations(Element eaElement, List<Method> eaMethods, ClientServerInterface clientServerInterface)
        {
            if (clientServerInterface.Operations == null)
            {
                return;
            }

            var k = 0;
            foreach (ArXml.ClientServerOperation clientServerOperation in clientServerInterface.Operations)
            {
                UpdateOperationName(eaMethods[k], clientServerOperation);
                UpdateOperationNotes(eaMethods[k], clientServerOperation);
                AddPossibleErrorRefs(eaMethods[k], clientServerOperation.PossibleErrorRefs);
                UpdateParameters(eaMethods[k], clientServerOperation);
                // One Update per method saves the name, notes and tag changes made by the calls
                // above.
                eaMethods[k].Update();
                k = k + 1;
            }
        }

        /// <summary>
        /// Replaces all existing parameters with fresh ones built from the operation's arguments.
        /// </summary>
        private static void UpdateParameters(Method eaMethod, ArXml.ClientServerOperation clientServerOperation)
        {
            var update = false;
            // Deleting from the last index down keeps the indexes of the items not yet deleted
            // stable. The counter is a short because DeleteAt takes a short index.
            for (short i = (short)(eaMethod.Parameters.Count - 1); i >= 0; i--)
            {
                eaMethod.Parameters.DeleteAt(i, false);
            }

            // Reloads the collection after the deletions, before new parameters are added to it.
            eaMethod.Parameters.Refresh();
            for (var j = 0; j < clientServerOperation.Arguments.Count; j++)
            {
                ArgumentDataPrototype argumentDataPrototype = clientServerOperation.Arguments[j];
                EA.Parameter eaParameter = eaMethod.Parameters.AddNew(clientServerOperation.Arguments[j].ShortName, string.Empty);
                // The new parameter is saved once here, before its position, UUID and tagged value
                // are set.
                eaParameter.Update();
                eaParameter.Position = j;
                EaParameterTools.SetUuid(eaParameter, clientServerOperation.Arguments[j].UUID);
                UpdateParameterServerArgumentImplPolicy(eaParameter, clientServerOperation.Arguments[j]);
                
                // The non-short-circuit `|` makes every updater run even after an earlier one
                // returns true. Update is called again only if at least one of them changed
                // something.
                if (update 
                 | UpdateName(eaParameter, argumentDataPrototype) 
                 | UpdateParameterKind(eaParameter, argumentDataPrototype) 
                 | UpdateParameterNote(eaParameter, argumentDataPrototype) 
                 | UpdateParameterTypeReference(eaParameter, argumentDataPrototype, eaMethod))
                {
                    eaParameter.Update();
                }
            }
        }

        private static bool UpdateName(EA.Parameter parameter, ArgumentDataPrototype argumentDataPrototype)
        {
            bool result = false;
            if (parameter.Name != argumentDataPrototype.ShortName)
            {
                parameter.Name = argumentDataPrototype.ShortName;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The Direction lookup throws KeyNotFoundException for a direction that has no entry in
        /// the map.
        /// </summary>
        private static bool UpdateParameterKind(EA.Parameter parameter, ArgumentDataPrototype argumentDataPrototype)
        {
            bool result = false;
            var newKind = Constants.MapDirectionFromArxmlToEa[argumentDataPrototype.Direction];
            if (parameter.Kind != newKind)
            {
                parameter.Kind = newKind;
                result = true;
            }
            return result;
        }

        private static void UpdateOperationName(Method eaMethod, ArXml.ClientServerOperation clientServerOperation)
        {
            if (eaMethod.Name != clientServerOperation.ShortName)
            {
                eaMethod.Name = clientServerOperation.ShortName;
            }
        }

        /// <summary>
        /// A missing DESC yields empty notes, so notes from an earlier import are cleared.
        /// </summary>
        private static bool UpdateOperationNotes(Method eaMethod, ClientServerOperation clientServerOperation)
        {
            bool result = false;
            var description = clientServerOperation.Desc == null ? string.Empty : clientServerOperation.Desc.L2.Text;
            if (eaMethod.Notes != description)
            {
                eaMethod.Notes = description;
                result = true;
            }
            return result;
        }

        private static bool UpdateParameterNote(EA.Parameter eaParameter, ArgumentDataPrototype argumentDataPrototype)
        {
            bool result = false;
            var description = argumentDataPrototype.Desc == null ? string.Empty : argumentDataPrototype.Desc.L2.Text;
            if (eaParameter.Notes != description)
            {
                eaParameter.Notes = description;
                result = true;
            }
            return result;
        }

        private static void UpdateParameterServerArgumentImplPolicy(EA.Parameter eaParameter, ArgumentDataPrototype argumentDataPrototype)
        {
            // An empty or null policy writes an empty tag. Any other value must be a key in the
            // map, or the lookup throws.
            var serverArgumentImplPolicyEa = string.IsNullOrEmpty(argumentDataPrototype.ServerArgumentImplPolicy) ? string.Empty : Constants.MapServerArgImplPolicyFromArxmlToEa[argumentDataPrototype.ServerArgumentImplPolicy];
            EaParameterTools.SetTaggedValue(eaParameter, "Server Arg. Impl. Policy", serverArgumentImplPolicyEa, true);
        }

        /// <summary>
        /// Returns true only when an existing type had to be cleared. In the normal case the type
        /// path is only queued for a later connection pass and this method changes nothing.
        /// </summary>
        private static bool UpdateParameterTypeReference(EA.Parameter eaParameter, ArgumentDataPrototype argumentDataPrototype, Method eaMethod)
        {
            var update = false;
            if (argumentDataPrototype.TypeTref == null || string.IsNullOrEmpty(argumentDataPrototype.TypeTref.Text))
            {
                EaConsole.Output(string.Format("Warning: TypeTRef of the parameter {0} is missing and therefor has no type. ", argumentDataPrototype.ShortName));
                if (eaParameter.Type != string.Empty)
                {
                    eaParameter.Type = string.Empty;
                    update = true;
                }
            }
            else
            {
                ParameterConnectorUpdater.AddEaParameterAndPathToBeConnectedLaterOn(eaParameter, argumentDataPrototype.TypeTref.Text, eaMethod);
            }
            return update;
        }

        private static void AddPossibleErrorRefs(Method eaMethod, List<Reference> possibleErrorRefs)
        {
            var tag = BuildPossibleErrorsList(possibleErrorRefs);

            EaMethodTools.SetTaggedValue(eaMethod, "Possible Errors", tag, true);
        }

        /// <summary>
        /// Joins the text after the last '/' of each reference into a comma-separated list. For
        /// example, "/If/E_A" and "/If/E_B" give "E_A,E_B". If a reference has no slash,
        /// LastIndexOf returns -1 and the whole text is used. An empty list yields an empty string.
        /// </summary>
        private static string BuildPossibleErrorsList(List<Reference> possibleErrors)
        {
            string allPossibleErrors = string.Empty;

            foreach (var possibleError in possibleErrors)
            {
                var posSlash = possibleError.Text.LastIndexOf("/");
                var longName = possibleError.Text.Substring(posSlash + 1);
                allPossibleErrors = allPossibleErrors + longName + ",";
            }
            // Removes the comma appended after the final name.
            allPossibleErrors = allPossibleErrors.TrimEnd(new char[] { ',' });

            return allPossibleErrors;
        }
        
        /// <summary>
        /// Removes every attribute before adding new ones, so the attributes end up matching
        /// possibleErrors exactly, in list order.
        /// </summary>
        private static void UpdatePossibleErrors(EA.Collection attributes, List<ArXml.ApplicationError> possibleErrors)
        {
            EaAttributeTools.RemoveAllAttributes(attributes);
            
            for (var i = 0; i < possibleErrors.Count; i++)
            {
                ArXml.ApplicationError possibleError = possibleErrors[i];
                AddApplicationError(attributes, possibleError, i);
            }
        }

        private static void AddApplicationError(EA.Collection attributes, ArXml.ApplicationError applicationError, int index)
        {
            // The attribute is saved once right after creation, before its position, UUID and
            // other values are set. A second save at the end stores them.
            Attribute eaAttribute = attributes.AddNew(applicationError.ShortName, string.Empty);
            eaAttribute.Update();
            eaAttribute.Pos = index;
            EaAttributeTools.CreateNewTaggedValueUuid(eaAttribute, applicationError.UUID);
            
            if (applicationError.Desc != null)
            {
                eaAttribute.Notes = applicationError.Desc.L2.Text;
            }

            // The numeric error code is kept as text in the attribute's default value.
            eaAttribute.Default = applicationError.ErrorCode.ToString();
            eaAttribute.Update();
        }
    }
}
