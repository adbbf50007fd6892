using EA;
using Alea.Common.EaTools;

namespace Alea.UseCases.Other.Misc
{
	public abstract class ItemAdder
	{
		public static void AddEaProject(Repository eaRepository)
		{
			var packageSoftwareRequirements = EaPackageTools.GetSelectedPackage(eaRepository);

			var newProject = EaPackageTools.GetOrCreateSubPackage(packageSoftwareRequirements, "My new project", "Project");
		}

		public static void AddAutosarRoot(Repository eaRepository)
		{
			var packageSoftwareRequirements = EaPackageTools.GetSelectedPackage(eaRepository);

			var rootPackage = EaPackageTools.GetOrCreateSubPackage(packageSoftwareRequirements, "AUTOSAR", "Root Package");
		}

		public static void AddApplication(Repository eaRepository)
		{
			var packageSoftwareRequirements = EaPackageTools.GetSelectedPackage(eaRepository);

			var newProject = EaPackageTools.GetOrCreateSubPackage(packageSoftwareRequirements, "Application", "Application");
		}

		public static void AddBootloader(Repository eaRepository)
		{
			var packageSoftwareRequirements = EaPackageTools.GetSelectedPackage(eaRepository);

			var newProject = EaPackageTools.GetOrCreateSubPackage(packageSoftwareRequirements, "Bootloader", "Bootloader");
		}
	}
}
