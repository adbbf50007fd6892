/*
 * Handles the Uuid of connectors in the same way as the attribute helpers. The Uuid tag is
 * preferred, and the trimmed ConnectorGUID is used when that tag is missing. SetUuid writes
 * through SetTaggedValue with creation enabled and stores Uuid not set for a null uuid.
 */
using EA;
using Alea.Common.SystemTools;

namespace Alea.Common.EaTools {
    public abstract class EaConnectorTools {

        public static string GetUuid(Connector eaConnector) {
            ConnectorTag tagValue = GetTaggedValue(eaConnector, "Uuid");
            if (tagValue == null) {
                return StringTools.TrimGuid(eaConnector.ConnectorGUID);
            }
            return tagValue.Value;
        }

        private static ConnectorTag GetTaggedValue(Connector eaConnector, string taggedValueName) {

            foreach (ConnectorTag tagValue in eaConnector.TaggedValues) {
                if (tagValue.Name == taggedValueName) {
                    return tagValue;
                }
            }
            return null;
        }

        internal static void SetUuid(Connector eaConnector, string uuid) {
            if (uuid == null) {
                SetTaggedValue(eaConnector, "Uuid", "Uuid not set", true);
                return;
            }
            SetTaggedValue(eaConnector, "Uuid", uuid, true);
        }

        /// <summary>
        /// Only the first tag with a matching name is changed. A new tag is created, and the
        /// collection refreshed, solely when none matches and createNewIfNotExists is true.
        /// </summary>
        public static void SetTaggedValue(Connector eaConnector, string taggedValueName, string value, bool createNewIfNotExists = false) {
            foreach (ConnectorTag tagValue in eaConnector.TaggedValues) {
                if (tagValue.Name == taggedValueName) {
                    tagValue.Value = value;
                    tagValue.Update();
                    return;
                }
            }
            if (createNewIfNotExists == true) {
                ConnectorTag tagValue = eaConnector.TaggedValues.AddNew(taggedValueName, string.Empty);
                tagValue.Value = value;
                tagValue.Update();
                eaConnector.TaggedValues.Refresh();
            }
        }
    }
}
