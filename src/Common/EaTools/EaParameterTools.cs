/*
 * Tagged-value helpers for EA method parameters, working the same way as the package helpers but
 * on ParamTag objects, whose name is held in Tag. A parameter's Uuid is its "Uuid" tag when
 * present, otherwise its trimmed ParameterGUID. SetUuid and CreateNewTaggedValue always add a new
 * tag. SetTaggedValue overwrites the first matching tag and adds one only when asked.
 */
using System;
namespace Alea.Common.EaTools {
    public abstract class EaParameterTools {

        /// <summary>
        /// Adds a tag even if one with the same name exists and returns the value as stored on the
        /// new tag.
        /// </summary>
        public static string CreateNewTaggedValue(EA.Parameter eaParameter, string taggedValueName, string value) {
            EA.ParamTag eaTaggedValue = eaParameter.TaggedValues.AddNew(taggedValueName, String.Empty);
            eaTaggedValue.Value = value;
            eaTaggedValue.Update();
            return eaTaggedValue.Value;
        }
        public static string GetUuid(EA.Parameter eaParameter) {
            EA.ParamTag eaTaggedValue = GetTaggedValue(eaParameter, "Uuid");
            if (eaTaggedValue == null) return SystemTools.StringTools.TrimGuid(eaParameter.ParameterGUID);
            return eaTaggedValue.Value;
        }
        private static EA.ParamTag GetTaggedValue(EA.Parameter eaParameter, string taggedValueName) {
            foreach (EA.ParamTag eaTaggedValue in eaParameter.TaggedValues) {
                // Matching is an exact, case-sensitive comparison on Tag; the first match wins.
                if (eaTaggedValue.Tag == taggedValueName) return eaTaggedValue;
            }
            return null;
        }
        public static void SetTaggedValue(EA.Parameter eaParameter, string taggedValueName, string value, bool createNewIfNotExists = false) {
            foreach (EA.ParamTag eaTaggedValue in eaParameter.TaggedValues) {
                if (eaTaggedValue.Tag != taggedValueName) continue;
                eaTaggedValue.Value = value;
                eaTaggedValue.Update();
                return;
            }
            // A new tag is added only on request; otherwise a missing tag leaves the parameter
            // unchanged.
            if (createNewIfNotExists) {
                EA.ParamTag eaTaggedValue = eaParameter.TaggedValues.AddNew(taggedValueName, String.Empty);
                eaTaggedValue.Value = value;
                eaTaggedValue.Update();
                eaParameter.TaggedValues.Refresh();
            }
        }
        public static string GetTaggedValueValue(EA.Parameter eaParameter, string taggedValueName) {
            EA.ParamTag eaTaggedValue = GetTaggedValue(eaParameter, taggedValueName);
            if (eaTaggedValue == null) return null;
            return eaTaggedValue.Value;
        }
        /// <summary>
        /// A null uuid is stored as the text "Uuid not set", so the parameter always ends up with a
        /// Uuid tag.
        /// </summary>
        internal static void SetUuid(EA.Parameter eaParameter, string uuid) {
            if (uuid == null) EaParameterTools.CreateNewTaggedValue(eaParameter, "Uuid", "Uuid not set");
            else EaParameterTools.CreateNewTaggedValue(eaParameter, "Uuid", uuid);
        }
    }
}
