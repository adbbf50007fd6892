/*
 * Adds a fixed sub-package to the package selected in the project browser. Each method passes its
 * own name and a second fixed string to EaPackageTools.GetOrCreateSubPackage.
 */
using EA;
using Alea.Common.EaTools;

namespace Alea.UseCases.Other.Misc
{
	public abstract class ItemAdder
	{
		/// <summary>
		/// All four methods share the same shape and differ only in the two strings they pass.
		/// </summary>
		public static void AddEaProject(Repository eaRepository)
		{
			var selectedPackage = EaPackageTools.GetSelectedPackage(eaRepository);

			EaPackageTools.GetOrCreateSubPackage(selectedPackage, "My new project", "Project");
		}

		public static void AddAutosarRoot(Repository eaRepository)
		{
			var selectedPackage = EaPackageTools.GetSelectedPackage(eaRepository);

			EaPackageTools.GetOrCreateSubPackage(selectedPackage, "AUTOSAR", "Root Package");
		}

		public static void AddApplication(Repository eaRepository)
		{
			var selectedPackage = EaPackageTools.GetSelectedPackage(eaRepository);

			EaPackageTools.GetOrCreateSubPackage(selectedPackage, "Application", "Application");
		}

		public static void AddBootloader(Repository eaRepository)
		{
			var selectedPackage = EaPackageTools.GetSelectedPackage(eaRepository);

			EaPackageTools.GetOrCreateSubPackage(selectedPackage, "Bootloader", "Bootloader");
		}
	}
}
