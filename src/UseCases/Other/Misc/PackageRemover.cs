/*
 * Deletes empty sub-packages below the selected package and reports how many were removed; the
 * selected package itself is kept.
 */
using EA;
using Alea.Common.EaTools;

namespace Alea.UseCases.Other.Misc
{
	internal abstract class PackageRemover
	{
		internal static void RemoveEmptyEaPackages(Repository eaRepository)
		{
			var selectedPackage = EaPackageTools.GetSelectedPackage(eaRepository);
			if (null == selectedPackage)
			{
				return;
			}

			EaConsole.Init(eaRepository, "Remove empty EA-Packages");
			var removedPackages = RemoveEmptyEaPackages(selectedPackage);
			EaConsole.Output(string.Format("Information: Removing empty EA-Packages ({0} removed) successfully finished.", removedPackages));
		}

		internal static int RemoveEmptyEaPackages(Package eaPackage)
		{
			var result = 0;
			// Walking backwards keeps the indexes still to be visited valid after DeleteAt.
			// Children are handled first, and the Refresh at the end of each call lets a package
			// emptied by its children be removed as well; for example, A holding only an empty B
			// yields 2.
			for (short index = (short)(eaPackage.Packages.Count -1); index >= 0 ; index--)
			{
				Package subPackage = eaPackage.Packages.GetAt(index);
				result += RemoveEmptyEaPackages(subPackage);
				if(subPackage.Packages.Count == 0 && subPackage.Elements.Count == 0 && subPackage.Diagrams.Count == 0)
				{
					eaPackage.Packages.DeleteAt(index, true);
					result++;
				}
			}

			eaPackage.Packages.Refresh();

			return result;
		}
	}
}
