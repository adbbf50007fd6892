using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Alea.Common.EaTools;
using Alea.Common.Other;
using Alea.Common.SystemTools;
using EA;

namespace Alea.UseCases.Sync.SyncDoorsSwrs
{
    /// <summary>
    /// Creates, updates, moves and deletes the Software Requirement elements of the package after the rows of
    /// the DOORS CSV ("DOORS Id", heading, text), in their order.
    /// </summary>
    internal class DlgUpdateRequirements : DlgProgress
    {
        private readonly Package _eaPackage;
        private readonly DoorsSwrsCsv _doorsSwrsCsv;
        private readonly Repository _eaRepository;

        public DlgUpdateRequirements(Package eaPackage, DoorsSwrsCsv doorsSwrsCsv, Repository eaRepository) : base(Constants.DoorsSyncFindAllSwrs)
        {
            _eaPackage = eaPackage;
            _doorsSwrsCsv = doorsSwrsCsv;
            _eaRepository = eaRepository;
        }

        protected override void DoWork(DoWorkEventArgs e)
        {
            // A list, not a dictionary, so several elements with the same DOORS Id are kept; an
            // element without the tag gets an empty key.
            var eaRequirements = _eaPackage.Elements.Cast<Element>().Where(r => r.FQStereotype == Constants.StereotypeOfSoftwareRequirement)
                .Select(r => new KeyValuePair<string, Element>(r.GetTaggedValueValue(Constants.TaggedValueNameDoorsId) ?? string.Empty, r)).ToList();
            int created = 0, updated = 0, moved = 0, deleted = 0;

            EaConsole.Output(Constants.InformationAddChangeMoveRequirements);
            for (int i = 0; i < _doorsSwrsCsv.Data.Count; i++)
            {
                ReportProgress(i, _doorsSwrsCsv.Data.Count, _doorsSwrsCsv.Data[i][0]);
                // Each row needs at least three fields, else the indexing throws.
                string id = _doorsSwrsCsv.Data[i][0], name = _doorsSwrsCsv.Data[i][1], text = _doorsSwrsCsv.Data[i][2];
                // The first element with that Id is taken and removed below, so whatever is left
                // after the loop has no row and is deleted.
                var index = eaRequirements.FindIndex(r => r.Key == id);
                Element eaRequirement;
                if (index < 0)
                {
                    eaRequirement = _eaPackage.Elements.AddNew(name, Constants.StereotypeOfSoftwareRequirement);
                    eaRequirement.Notes = text;
                    // The row index becomes the tree position, so EA shows the requirements in CSV
                    // order; the third row gets 2.
                    eaRequirement.TreePos = i;
                    eaRequirement.Update();
                    eaRequirement.SetTaggedValue(Constants.TaggedValueNameDoorsId, id, ReportMode.DontReport);
                    EaConsole.Output(string.Format(Constants.InformationAddRequirement, id), eaRequirement);
                    created++;
                    continue;
                }
                eaRequirement = eaRequirements[index].Value;
                eaRequirements.RemoveAt(index);
                // One change counts once in updated, even when name and notes both differ; the
                // same element can also count as moved.
                if (eaRequirement.Name != name || eaRequirement.Notes != text)
                {
                    if (eaRequirement.Name != name) EaConsole.Output(string.Format(Constants.InformationUpdateNameOfRequirement, id, name), eaRequirement);
                    if (eaRequirement.Notes != text)
                    {
                        EaConsole.Output(string.Format(Constants.InformationUpdateNotesOfRequirement, id, eaRequirement.Notes, text), eaRequirement);
                        OutputAffectedEaElements(eaRequirement, id);
                    }
                    eaRequirement.Name = name;
                    eaRequirement.Notes = text;
                    updated++;
                }
                if (eaRequirement.TreePos != i)
                {
                    EaConsole.Output(string.Format(Constants.InformationMoveRequirement, id, i), eaRequirement);
                    eaRequirement.TreePos = i;
                    moved++;
                }
                // Runs for every matched element, changed or not.
                eaRequirement.Update();
            }

            EaConsole.Output(Constants.InformationDeleteOldRequirements);
            foreach (var eaOldRequirement in eaRequirements)
            {
                EaConsole.Output(string.Format(Constants.InformationDeleteRequirement, eaOldRequirement.Key));
                OutputAffectedEaElements(eaOldRequirement.Value, eaOldRequirement.Key);
                // The index is looked up again for each deletion because DeleteAt shifts the
                // positions behind it.
                var index = _eaPackage.Elements.Cast<Element>().ToList().IndexOf(eaOldRequirement.Value);
                _eaPackage.Elements.DeleteAt((short)index, true);
                deleted++;
            }
            _eaPackage.Elements.Refresh();

            // Written in the current culture's date format.
            EaPackageTools.SetTaggedValue(_eaPackage, Constants.TaggedValueNameLastDoorsImport, DateTime.Now.ToString(), true);
            EaConsole.Output(string.Format(Constants.InformationRequirementImportStatistics, created, updated, moved, deleted));
            EaConsole.Output(Constants.InformationRequirementsImportFinished);
        }

        /// <summary>Names the EA-Elements that realize the requirement.</summary>
        private void OutputAffectedEaElements(Element eaRequirement, string id)
        {
            foreach (var eaElement in eaRequirement.GetRealizingEaElements(_eaRepository))
            {
                EaConsole.Output(string.Format(Constants.InformationAffectedEaElement, eaElement.Name, eaElement.FQStereotype, id), eaElement);
            }
        }
    }
}
