/*
 * Keeps the methods of an EA element in step with a list of client-server operations, matched by
 * Uuid. CreateMethods first deletes methods whose Uuid is not among the operations' UUIDs; that
 * Uuid comes from the Uuid tag, or else from the trimmed MethodGUID. It then reuses the remaining
 * methods or adds new ones, and sets each method's Pos to the index of its operation. The other
 * members are tagged-value helpers and a parameter remover for a single method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EA;
using ArXml;
using Alea.Common.SystemTools;


namespace Alea.Common.EaTools
{
    public abstract class EaMethodTools
    {
        /// <summary>
        /// Always adds a tag and never updates an existing one, so repeated calls leave tags with
        /// the same name side by side.
        /// </summary>
        public static string CreateNewTaggedValue(EA.Method eaMethod, string taggedValueName, string value) {
            EA.MethodTag tagValue = eaMethod.TaggedValues.AddNew(taggedValueName, string.Empty);
            tagValue.Value = value;
            tagValue.Update();
            return tagValue.Value;
        }

        public static string GetUuid(EA.Method eaMethod) {
            MethodTag tagValue = GetTaggedValue(eaMethod, "Uuid");
            if (tagValue == null) {
                return StringTools.TrimGuid(eaMethod.MethodGUID);
            }
            return tagValue.Value;
        }

        private static MethodTag GetTaggedValue(EA.Method eaMethod, string taggedValueName) {

            foreach (MethodTag tagValue in eaMethod.TaggedValues) {
                if (tagValue.Name == taggedValueName) {
                    return tagValue;
                }
            }
            return null;
        }

        public static void SetTaggedValue(EA.Method eaMethod, string taggedValueName, string value, bool createNewIfNotExists = false) {
            foreach (MethodTag tagValue in eaMethod.TaggedValues) {
                if (tagValue.Name == taggedValueName) {
                    tagValue.Value = value;
                    tagValue.Update();
                    return;
                }
            }
            if (createNewIfNotExists == true) {
                EA.MethodTag tagValue = eaMethod.TaggedValues.AddNew(taggedValueName, string.Empty);
                tagValue.Value = value;
                tagValue.Update();
                eaMethod.TaggedValues.Refresh();
            }
        }

        /// <summary>
        /// Adds a new Uuid tag rather than overwriting one, unlike the attribute and connector
        /// versions. A null uuid stores Uuid not set, and RemoveOldMethods compares that text with
        /// the operation UUIDs, so such a method is deleted by a later sync unless some operation
        /// carries exactly that text.
        /// </summary>
        internal static void SetUuid(EA.Method eaMethod, string uuid) {
            if (uuid == null) {
                CreateNewTaggedValue(eaMethod, "Uuid", "Uuid not set");
                return;
            }
            CreateNewTaggedValue(eaMethod, "Uuid", uuid);
        }


        internal static void RemoveAllParameter(EA.Method eaMethod) {
            // Deletes backwards so earlier deletions do not shift the indexes still to be visited;
            // a single Refresh follows.
            for (short i = (short)(eaMethod.Parameters.Count - 1); i >= 0; i--) {
                eaMethod.Parameters.DeleteAt(i, false);
            }
            eaMethod.Parameters.Refresh();
        }


        public static string GetTaggedValueValue(EA.Method eaMethod, string taggedValueName) {
            MethodTag tagValue = GetTaggedValue(eaMethod, taggedValueName);
            if (tagValue == null) {
                return null;
            }
            return tagValue.Value;
        }

        internal static List<EA.Method> CreateMethods(EA.Element eaElement, List<ClientServerOperation> operationsToAdd){
            // Removal runs first so that only surviving methods are offered for reuse. The final
            // Refresh reloads the collection after the additions.
            var existingMethods = RemoveOldMethods(eaElement, operationsToAdd); 
            var methods = AddNewMethods(eaElement, operationsToAdd, existingMethods);
            eaElement.Methods.Refresh();
            return methods;
        }

        private static Dictionary<string, EA.Method> RemoveOldMethods(EA.Element eaElement, List<ClientServerOperation> operationsToAdd)
        {
            var uuidsOfMethodsToKeep = new HashSet<string>();
            foreach (var operation in operationsToAdd)
            {
                uuidsOfMethodsToKeep.Add(operation.UUID);
            }

            var existingMethods = new Dictionary<string, EA.Method>();
            // Walks backwards so DeleteAt does not shift the indexes of methods not yet checked.
            // If two existing methods share a Uuid, both are kept and the dictionary ends up with
            // the lower-indexed one, because it is visited last.
            for (int i = eaElement.Methods.Count - 1; i >= 0; i--)
            {
                EA.Method m = eaElement.Methods.GetAt((short)i);
                string uuid = GetUuid(m);
                if (!uuidsOfMethodsToKeep.Contains(uuid))
                {
                    eaElement.Methods.DeleteAt((short)i, false);
                }
                else
                {
                    existingMethods[uuid] = m;
                }

            }
            eaElement.Methods.Refresh();
            return existingMethods;
        }

        private static List<EA.Method> AddNewMethods(EA.Element eaElement, List<ClientServerOperation> operationsToAdd
            , Dictionary<string, EA.Method> existingMethods)
        {
            var methods = new List<EA.Method>();
            for (int i = 0; i < operationsToAdd.Count; i++)
            {
                EA.Method eaMethod;
                // Operations are matched only against methods that existed before the call. A UUID
                // that appears twice in operationsToAdd and had no method therefore creates two
                // new methods.
                if (existingMethods.ContainsKey(operationsToAdd[i].UUID))
                {
                    eaMethod = existingMethods[operationsToAdd[i].UUID];
                }
                else
                {
                    eaMethod = eaElement.Methods.AddNew(operationsToAdd[i].ShortName, string.Empty);
                    eaMethod.StereotypeEx = "Alea::C/S Operation";
                    // The new method is saved before its Uuid tag is added.
                    eaMethod.Update();
                    SetUuid(eaMethod, operationsToAdd[i].UUID);
                }
                methods.Add(eaMethod);

                // Pos is written only when it differs from the operation's index. For example,
                // with operations A then B, where B already exists at Pos 0, A is created and
                // given Pos 0 if needed, and B is moved to Pos 1.
                if (eaMethod.Pos != i)
                {
                    eaMethod.Pos = i;
                    eaMethod.Update();
                }
            }
            return methods;
        }
    }
}
