/*
 * Reads and writes tagged values of EA attributes, with the Uuid tag as the main case. GetUuid
 * prefers the tag and falls back to the trimmed AttributeGUID, while SetUuid writes the tag
 * through SetTaggedValue and creates it when absent. Name matching is exact, and lookups stop at
 * the first tag with that name.
 */
using EA;
using System;
using Alea.Common.SystemTools;

namespace Alea.Common.EaTools
{
    public static class EaAttributeTools
    {

        /// <summary>
        /// Updates the first tag named taggedValueName. A new tag is added, followed by a refresh
        /// of the collection, only when none exists and createNewIfNotExists is true; otherwise a
        /// missing tag stays missing without error.
        /// </summary>
        public static void SetTaggedValue(EA.Attribute eaAttribute, string taggedValueName, string value, bool createNewIfNotExists = false) {
            foreach (AttributeTag tagValue in eaAttribute.TaggedValues) {
                if (tagValue.Name == taggedValueName) {
                    tagValue.Value = value;
                    tagValue.Update();
                    return;
                }
            }
            if (createNewIfNotExists == true) {
                AttributeTag tagValue = eaAttribute.TaggedValues.AddNew(taggedValueName, string.Empty);
                tagValue.Value = value;
                tagValue.Update();
                eaAttribute.TaggedValues.Refresh();
            }
        }

        /// <summary>
        /// Adds a tag without looking for an existing one, so calling it twice leaves two tags with
        /// the same name. The returned value is read back after Update.
        /// </summary>
        public static string CreateNewTaggedValue(EA.Attribute eaAttribute, string taggedValueName, string value) {
            AttributeTag tagValue = eaAttribute.TaggedValues.AddNew(taggedValueName, string.Empty);
            tagValue.Value = value;
            tagValue.Update();
            return tagValue.Value;
        }

        public static string GetTaggedValueValue(this EA.Attribute eaAttribute, string taggedValueName) {
            AttributeTag tagValue = GetTaggedValue(eaAttribute, taggedValueName);
            if (tagValue == null) {
                return null;
            }
            return tagValue.Value;
        }

        private static AttributeTag GetTaggedValue(EA.Attribute eaAttribute, string taggedValueName) {

            foreach (AttributeTag tagValue in eaAttribute.TaggedValues) {
                if (tagValue.Name == taggedValueName) {
                    return tagValue;
                }
            }
            return null;
        }

        internal static void SetUuid(EA.Attribute eaAttribute, string uuid) {
            // A null uuid stores the placeholder text Uuid not set, which GetUuid later returns in
            // place of an identifier.
            if (uuid == null) {
                SetTaggedValue(eaAttribute, "Uuid", "Uuid not set", true);
                return;
            }
            SetTaggedValue(eaAttribute, "Uuid", uuid, true);
        }

        public static string GetUuid(this EA.Attribute eaAttribute) {
            AttributeTag tagValue = GetTaggedValue(eaAttribute, "Uuid");
            if (tagValue == null) {
                return StringTools.TrimGuid(eaAttribute.AttributeGUID);
            }
            return tagValue.Value;
        }

        internal static void RemoveAllAttributes(EA.Collection attributes) {
            // Deletes from the last index down, so earlier deletions do not shift the indexes
            // still to be visited; one Refresh follows the loop.
            for (short i = (short)(attributes.Count - 1); i >= 0; i--) {
               attributes.DeleteAt(i, false);
            }
            attributes.Refresh();
        }
        internal static void RemoveTaggedValue(EA.Attribute eaAttribute, string name) {
            // Scans from the end and deletes only the first match found there, so when tags are
            // duplicated only the last-indexed one is removed.
            for (short i = (short)(eaAttribute.TaggedValues.Count - 1); i >= 0; i--) {
                AttributeTag t = eaAttribute.TaggedValues.GetAt(i);
                if (t.Name == name) {
                    eaAttribute.TaggedValues.DeleteAt(i, true);
                    return ;
                }
            }
        }

        /// <summary>
        /// Goes through SetUuid, so an existing Uuid tag is overwritten rather than a second one
        /// being added.
        /// </summary>
        internal static void CreateNewTaggedValueUuid(EA.Attribute eaAttribute, string uuid) {
            SetUuid(eaAttribute, uuid);
        }
    }
}
