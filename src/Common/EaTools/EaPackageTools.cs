/*
 * Helpers for EA packages: finding or creating sub-packages, reading and writing tagged values,
 * and walking up the package tree through ParentID and GetPackageByID. A package's Uuid comes from
 * its "Uuid" tagged value when present, otherwise from its trimmed PackageGUID. GetOrAddEaPackage
 * returns an existing package matched by uuid or name. Otherwise it inserts a new one after a
 * given predecessor, shifting the TreePos of later siblings to make room. New packages get the
 * "Alea::Alea Package" stereotype and a Uuid tagged value.
 */
using System;
using System.Collections.Generic;
namespace Alea.Common.EaTools {
    public abstract class EaPackageTools {
        /// <summary>
        /// Returns the first sub-package with an exactly matching name; only when none matches is a
        /// new one created with the given stereotype.
        /// </summary>
        internal static EA.Package GetOrCreateSubPackage(EA.Package eaParentPackage, string packageName, string stereotype = "Alea::Alea Package") {
            foreach (EA.Package eaSubPackage in eaParentPackage.Packages) {
                if (eaSubPackage.Name == packageName) return eaSubPackage;
            }
            EA.Package ret = eaParentPackage.Packages.AddNew(packageName, String.Empty);
            // The new package is saved before its Element's stereotype is set, then saved again to
            // store the stereotype.
            ret.Update();
            ret.Element.StereotypeEx = stereotype;
            ret.Update();
            // Refreshing makes the parent's Packages collection include the new package for later
            // lookups.
            eaParentPackage.Packages.Refresh();
            return ret;
        }
        internal static EA.Package GetSelectedPackage(EA.Repository eaRepository) {
            if (OtherEaTools.IsModelOpened(eaRepository) == false) return null;
            object objectPackage;
            // Returns null when no model is open or when the tree selection is not a package.
            if (eaRepository.GetTreeSelectedItem(out objectPackage) != EA.ObjectType.otPackage) return null;
            return objectPackage as EA.Package;
        }
        public static string GetUuid(EA.Package eaPackage) {
            EA.TaggedValue eaTaggedValue = GetTaggedValue(eaPackage, "Uuid");
            if (eaTaggedValue == null) return SystemTools.StringTools.TrimGuid(eaPackage.PackageGUID);
            return eaTaggedValue.Value;
        }
        private static EA.TaggedValue GetTaggedValue(EA.Package eaPackage, string taggedValueName) {
            // A package without an Element has no tagged values, so null is returned and GetUuid
            // falls back to the GUID.
            if (eaPackage.Element == null) return null;
            foreach (EA.TaggedValue eaTaggedValue in eaPackage.Element.TaggedValues) {
                if (eaTaggedValue.Name == taggedValueName) return eaTaggedValue;
            }
            return null;
        }
        public static string GetTaggedValueValue(EA.Package eaPackage, string taggedValueName) {
            EA.TaggedValue eaTaggedValue = GetTaggedValue(eaPackage, taggedValueName);
            if (eaTaggedValue == null) return null;
            return eaTaggedValue.Value;
        }
        /// <summary>
        /// Always adds a new tag, even when one with the same name already exists; use
        /// SetTaggedValue to overwrite an existing tag.
        /// </summary>
        public static string CreateNewTaggedValue(EA.Package eaPackage, string taggedValueName, string value) {
            EA.TaggedValue eaTaggedValue = eaPackage.Element.TaggedValues.AddNew(taggedValueName, String.Empty);
            eaTaggedValue.Value = value;
            eaTaggedValue.Update();
            return eaTaggedValue.Value;
        }
        /// <summary>
        /// Returns the package found by uuid or name, if any. Otherwise, with no predecessor found,
        /// the new package is appended at the end. With one, later siblings are shifted and the new
        /// package takes predecessor TreePos + 1. Example: 5 packages and a predecessor at TreePos
        /// 1 means i runs 4, 3, 2, each of those gets TreePos + 1, and the new one is placed at 2.
        /// </summary>
        public static EA.Package GetOrAddEaPackage(EA.Package eaParentPackage, string uuid, string name, string predecessorUuid = null, string predecessorName = null) {
            EA.Package eaNewPackage = EaTools.Finders.FindPackage.FindByGuidOrName(eaParentPackage, uuid, name);
            if (eaNewPackage != null) return eaNewPackage;
            EA.Package eaPredecessorPackage = EaTools.Finders.FindPackage.FindByGuidOrName(eaParentPackage, predecessorUuid, predecessorName);
            if (eaPredecessorPackage == null) {
                eaNewPackage = AddNewPackage(eaParentPackage, name, uuid);
                return eaNewPackage;
            }
            int predPos = eaPredecessorPackage.TreePos;
            int numOfElements = eaParentPackage.Packages.Count;
            // Skips shifting when the predecessor's position is at or past the last collection
            // index.
            if ((numOfElements - 1) > predPos) {
                for (int i = numOfElements - 1; i > predPos; i--) {
                    EA.Package eaTmpPackage = eaParentPackage.Packages.GetAt((short)i);
                    int tempPos = eaTmpPackage.TreePos;
                    eaTmpPackage.TreePos = tempPos + 1;
                    eaTmpPackage.Update();
                }
                eaParentPackage.Packages.Refresh();
            }
            eaNewPackage = AddNewPackage(eaParentPackage, name, uuid, predPos + 1);
            return eaNewPackage;
        }
        /// <summary>
        /// Returns null when the package has no parent, otherwise a possibly empty list. The list
        /// includes eaPackage itself if its stereotype matches, since all of the parent's children
        /// are scanned.
        /// </summary>
        internal static List<EA.Package> GetSiblingPackages(EA.Package eaPackage, string stereotypeEx, EA.Repository eaRepository) {
            List<EA.Package> eaPackages = new List<EA.Package>();
            EA.Package eaParentPackage = GetParentPackage(eaPackage, eaRepository);
            if (eaParentPackage == null) return null;
            foreach (EA.Package eaSiblingPackage in eaParentPackage.Packages) {
                if (eaSiblingPackage.StereotypeEx == stereotypeEx) eaPackages.Add(eaSiblingPackage);
            }
            return eaPackages;
        }
        internal static EA.Package GetParentPackage(EA.Package eaPackage, EA.Repository eaRepository) {
            // A ParentID of 0 or below means there is no parent package to look up.
            if (eaPackage.ParentID <= 0) return null;
            return eaRepository.GetPackageByID(eaPackage.ParentID);
        }
        /// <summary>
        /// Checks the package itself first, then recurses upward until a match is found or a
        /// package with ParentID 0 or below is reached, which yields null.
        /// </summary>
        internal static EA.Package GetAncestorPackageByStereotype(EA.Package eaChildPackage, string stereotype, EA.Repository eaRepository) {
            if (eaChildPackage.StereotypeEx == stereotype) return eaChildPackage;
            int parentId = eaChildPackage.ParentID;
            if (parentId <= 0) return null;
            EA.Package eaParentPackage = eaRepository.GetPackageByID(parentId);
            if (eaParentPackage.StereotypeEx == stereotype) return eaParentPackage;
            else return GetAncestorPackageByStereotype(eaParentPackage, stereotype, eaRepository);
        }
        /// <summary>
        /// An index of -1 places the package at TreePos equal to the parent's Packages.Count. A
        /// null uuid is stored as the placeholder text "Uuid not set" rather than leaving the tag
        /// out.
        /// </summary>
        private static EA.Package AddNewPackage(EA.Package eaParentPackage, string name, string uuid, int index = -1) {
            EA.Package eaNewPackage;
            eaNewPackage = eaParentPackage.Packages.AddNew(name, String.Empty);
            eaNewPackage.Update();
            eaNewPackage.Element.StereotypeEx = "Alea::Alea Package";
            eaNewPackage.Element.Update();
            if (index == -1) eaNewPackage.TreePos = eaParentPackage.Packages.Count;
            else eaNewPackage.TreePos = index;
            eaNewPackage.Update();
            eaParentPackage.Packages.Refresh();
            if (uuid == null) EaPackageTools.CreateNewTaggedValue(eaNewPackage, "Uuid", "Uuid not set");
            else EaPackageTools.CreateNewTaggedValue(eaNewPackage, "Uuid", uuid);
            return eaNewPackage;
        }
        /// <summary>
        /// Only the first tag with a matching name is updated. If none exists and
        /// createNewIfNotExists is false, nothing is written.
        /// </summary>
        public static void SetTaggedValue(EA.Package eaPackage, string taggedValueName, string value, bool createNewIfNotExists = false) {
            foreach(EA.TaggedValue eaTaggedValue in eaPackage.Element.TaggedValues) {
                if (eaTaggedValue.Name != taggedValueName) continue;
                eaTaggedValue.Value = value;
                eaTaggedValue.Update();
                return;
            }
            if (createNewIfNotExists) {
                EA.TaggedValue eaTaggedValue = eaPackage.Element.TaggedValues.AddNew(taggedValueName, String.Empty);
                eaTaggedValue.Value = value;
                eaTaggedValue.Update();
                eaPackage.Element.TaggedValues.Refresh();
            }
        }
		/// <summary>
		/// Searches upward for the nearest package with a usable "Supplier" tag, treating a
		/// missing, empty or "N/A" value as unset. Example: a child with "N/A" under a parent with
		/// "X" returns "X". The search returns null once a package with ParentID 0 is reached.
		/// </summary>
		public static string GetSupplier(EA.Package eaPackage, EA.Repository eaRepository) {
			string supplier = EaPackageTools.GetTaggedValueValue(eaPackage, "Supplier");
			if (string.IsNullOrEmpty(supplier) == false && supplier != "N/A") return supplier;

			if (eaPackage.ParentID != 0) {
				EA.Package eaParentPackage = eaRepository.GetPackageByID(eaPackage.ParentID);
				// Stops with null when the parent ID cannot be resolved to a package.
				if (eaParentPackage == null) return null;
				else return GetSupplier(eaParentPackage, eaRepository);
			}
			return null;
		}
    }
}
