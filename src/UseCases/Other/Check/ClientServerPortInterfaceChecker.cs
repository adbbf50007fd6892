/*
 * Checks a client/server port interface in three steps: a name prefix chosen by its "Is Service"
 * tagged value, then the shared naming checks, then the file name checks.
 */
using EA;
using Alea.Common.EaTools;
using System;
using Alea.Common.Other;
using Alea.UseCases.Other.Check.CommonChecks;

namespace Alea.UseCases.Other.Check
{
	internal abstract class ClientServerPortInterfaceChecker
	{
		internal static void Check(Element eaElement, Repository eaRepository)
		{
			CheckNamingConventions(eaElement, eaRepository);
			NamingConventionChecks.CheckNamingConventions(eaElement, eaRepository);
			FilenameChecks.CheckFileName(eaElement);
		}
		
		private static void CheckNamingConventions(Element eaElement, Repository eaRepository)
		{
			// Only the exact text "true" marks a service, so any other value, such as "True",
			// selects ptacs. Elements placed in a predefined package are exempt from the prefix
			// rule.
			var isService = EaElementTools.GetTaggedValueValue(eaElement, "Is Service") == "true";
			var portInterfacePrefix = isService? "ptscs" : "ptacs";
			if (!eaElement.Name.StartsWith(portInterfacePrefix)
				&& !EaElementTools.IsPlacedInPredefinedPackage(eaElement, eaRepository))
			{
				FindingManager.AddFinding(Constants.PrefixMissing, eaElement, new object[] { portInterfacePrefix });
			}
		}

	}
}
