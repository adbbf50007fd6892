/*
 * Rebuilds an EA element from an ARXML mode declaration group. The element's attributes are
 * cleared and recreated, one per mode declaration, and the "Initial Mode" and "On Transition
 * Value" tagged values are written. Update runs the three steps in sequence. They touch separate
 * parts of the element, and each step overwrites what an earlier import left there.
 */
using System.Collections.Generic;
using Alea.Common.EaTools;
using EA;
using Attribute = EA.Attribute;

// ReSharper disable PossibleNullReferenceException
// ReSharper disable CompareOfFloatsByEqualityOperator

namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    internal class UpdateModeDeclarationGroup : UpdateBase
    {
        #region Overrides of UpdateBase

        internal override void Update(Element eaElement, ArXml.Element arxmlElement, Repository eaRepository)
        {
            var modeDeclarationGroup = arxmlElement as ArXml.ModeDeclarationGroup;
        
            UpdateAttributes(eaElement, modeDeclarationGroup.ModeDeclarations);
            UpdateInitialMode(eaElement, modeDeclarationGroup);
            UpdateOnTransitionValue(eaElement, modeDeclarationGroup);
        }

        #endregion

        #region Private methods

        private static void UpdateOnTransitionValue(Element eaElement, ArXml.ModeDeclarationGroup modeDeclarationGroup)
        {
            // A null or empty value still writes the tag, as an empty string, so a value from an
            // earlier import does not survive.
            if (!string.IsNullOrEmpty(modeDeclarationGroup.OnTransitionValue))
            {
                EaElementTools.SetTaggedValue(eaElement, "On Transition Value", modeDeclarationGroup.OnTransitionValue, ReportMode.DontReport);
            }
            else
            {
                EaElementTools.SetTaggedValue(eaElement, "On Transition Value", string.Empty, ReportMode.DontReport);
            }
        }

        private static void UpdateInitialMode(Element eaElement, ArXml.ModeDeclarationGroup modeDeclarationGroup)
        {
            var initialModeName = GetInitialModeName(modeDeclarationGroup.InitialModeRef);
            if (!string.IsNullOrEmpty(initialModeName))
            {
                EaElementTools.SetTaggedValue(eaElement, "Initial Mode", initialModeName, ReportMode.DontReport);
            }
            else
            {
                EaElementTools.SetTaggedValue(eaElement, "Initial Mode", string.Empty, ReportMode.DontReport);
            }
        }

        private static string GetInitialModeName(ArXml.Reference reference)
        {
            if (reference != null)
            {
                // Keeps the text after the last slash, so "/Modes/EcuMode/STARTUP" gives
                // "STARTUP". Text with no slash gives index -1, and so the whole text is returned.
                var index = reference.Text.LastIndexOf("/");
                return reference.Text.Substring(index + 1);
            }
            else
            {
                // A missing reference yields null, which UpdateInitialMode turns into an empty
                // tag.
                return null;
            }
        }

        private static void UpdateAttributes(Element eaElement, List<ArXml.ModeDeclaration> modeDeclarations)
        {
            // Attributes are cleared even when the list is null, which leaves the element with
            // none.
            EaAttributeTools.RemoveAllAttributes(eaElement.Attributes);
            if (modeDeclarations != null)
            {
                //Add attributes
                for (var index = 0; index < modeDeclarations.Count; index++)
                {
                    var modeDeclaration = modeDeclarations[index];

                    Attribute eaAttribute = eaElement.Attributes.AddNew(modeDeclaration.ShortName,
                        string.Empty);
                    // The first Update saves the new attribute before its position, UUID and
                    // default are set; the second Update writes those.
                    eaAttribute.Update();
                    // Pos follows list order, so declaration 0 comes first.
                    eaAttribute.Pos = index;
                    EaAttributeTools.SetUuid(eaAttribute, modeDeclaration.UUID);
                    eaAttribute.Default = modeDeclaration.Value;
                    eaAttribute.Update();
                }

                // Makes sure the last operation is refreshed
                eaElement.Attributes.Refresh();
            }
        }

        #endregion
    }
}
