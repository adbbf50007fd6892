/*
 * Runs the model checks for an element, a package or a whole project chosen in the EA repository,
 * and reports the result on the EA console. Each entry point first sets up the console and clears
 * the EaElementLink cache. It then gathers the elements and passes them to
 * InternalCheckEaElements, which resets FindingManager, runs the checks behind a wait dialog and
 * prints a summary. The per-element overload of CheckEaElement picks the specific checker by fully
 * qualified stereotype. Findings collected in FindingManager stay available afterwards, and the
 * project check relies on this when it writes its report.
 */
using EA;
using Alea.Common.EaTools;
using System;
using System.Collections.Generic;
using Alea.Common.EaTools.Finders;
using Alea.Common.Other;
using Alea.UseCases.Other.Check.SwElement;
using Alea.UseCases.Other.Check.SpecificChecks;

namespace Alea.UseCases.Other.Check
{
	public abstract class Checker
	{
		/// <summary>
		/// Checks the single element selected either on the open diagram or in the project browser,
		/// depending on useDiagramSelection.
		/// </summary>
		internal static void CheckEaElement(Repository eaRepository, bool useDiagramSelection)
		{
			EaConsole.Init(eaRepository, "Check EA-Element");
			EaElementLink.ClearCache();

			Element eaElement;
			if(useDiagramSelection)
			{
				eaElement = EaElementTools.GetSelectedDiagramElement(eaRepository);
			}
			else
			{
				eaElement = EaElementTools.GetSelectedElement(eaRepository);
			}

			InternalCheckEaElements(new List<Element> {eaElement}, eaRepository, AbortMode.Abort);
			
			EaConsole.EndLogFileInfo();
		}

		internal static void CheckEaPackage(Repository eaRepository)
		{
			EaConsole.Init(eaRepository, "Check EA-Package");
			EaElementLink.ClearCache();

			// The wait dialog collects those elements of the selected package whose stereotypes
			// are listed in Constants.stereotypesForCheck. Cancelling it leaves before any check
			// runs.
			using var dlg = new Common.EaTools.Finders.DlgWaitForCollect(EaPackageTools.GetSelectedPackage(eaRepository), Constants.stereotypesForCheck);
			if ( dlg.ShowDialog( Common.SystemTools.ProcessTools.GetMainWindow()) != System.Windows.Forms.DialogResult.OK )
			{
				return;
			}

			InternalCheckEaElements(dlg.FoundEaElements, eaRepository, AbortMode.Abort);

			EaConsole.EndLogFileInfo();
		}

		internal static void CheckEaProject(Repository eaRepository)
		{
			EaConsole.Init(eaRepository, "Check project");
			EaElementLink.ClearCache();

			var selectedPackage = OtherEaTools.ChooseProject(eaRepository);
			// If no project is chosen, nothing is checked and no report is written.
			if (selectedPackage == null)
			{
				return;
			}

			var collectedElements = FindElement.CollectEaElementsForCheck(selectedPackage);

			InternalCheckEaElements(collectedElements, eaRepository, AbortMode.Abort);
			// Runs after the check so that the report reads the findings and counts that
			// InternalCheckEaElements left in FindingManager.
			ReportWriter.WriteReport(selectedPackage.Name, collectedElements.Count);
			
			EaConsole.EndLogFileInfo();
		}

		/// <summary>
		/// Returns true when the run produced no error findings; warnings and information findings
		/// do not change the result. The callers in this class pass AbortMode.Abort, while other
		/// callers get Skip by default.
		/// </summary>
		internal static bool InternalCheckEaElements(List<Element> eaElements, Repository eaRepository, AbortMode abortMode = AbortMode.Skip)
		{
			FindingManager.Clear();

			if(eaElements.Count == 1)
			{
				EaConsole.Output(string.Format("Information: Checking one EA-Element (\"{0}\")...", eaElements[0].Name));
			}
			else
			{
				EaConsole.Output(string.Format("Information: Checking {0} EA-Elements...", eaElements.Count));
			}

			using var dlg = new DlgWaitForChecker(eaElements, eaRepository, abortMode);
			dlg.ShowDialog(Common.SystemTools.ProcessTools.GetMainWindow());

			PrintResult();
			return FindingManager.ErrorCount == 0;

		}

		/// <summary>
		/// Reports only the most severe level present. For example, 0 errors, 2 warnings and 5
		/// informations print the warning line with 2.
		/// </summary>
		private static void PrintResult()
		{
			if(FindingManager.ErrorCount > 0)
			{
				EaConsole.Output("Error: Checking finished with error(s).");
			}
			else if(FindingManager.WarningCount > 0)
			{
				EaConsole.Output(string.Format("Warning: Checking finished with {0} warning(s).", FindingManager.WarningCount));
			}
			else if(FindingManager.InformationCount > 0)
			{
				EaConsole.Output(string.Format("Information: Checking successfully finished with {0} information(s). ", FindingManager.InformationCount));
			}
			else
			{
				EaConsole.Output("Information: Checking successfully finished without findings. ");
			}
		}

		public static void CheckEaElement(Element eaElement, Repository eaRepository)
		{
			switch(eaElement.FQStereotype)
			{
				case "Alea::Base Type":
					BaseTypeChecker.Check(eaElement, eaRepository);
					break;
				case "Alea::Data Constr.":
					DataConstraintChecker.Check(eaElement, eaRepository);
					break;
				case "Alea::Impl. Data Type":
					ImplementationDataTypeChecker.Check(eaElement, eaRepository);
					break;
				case "Alea::Application Array Data Type":
					ApplicationArrayDataTypeChecker.Check(eaElement, eaRepository);
					break;
				case "Alea::Application Structure Data Type":
					ApplicationStructureDataTypeChecker.Check(eaElement, eaRepository);
					break;
				case "Alea::Application Primitive Data Type":
					ApplicationValueDataTypeChecker.Check(eaElement, eaRepository);
					break;
				case "Alea::Compu Method":
					CompuMethodChecker.Check(eaElement, eaRepository);
					break;
				case "Alea::Software Element":
					SwElementChecker.Check(eaElement, eaRepository);
					break;
				case "Alea::S/R Port Itf.":
					SenderReceiverPortInterfaceChecker.Check(eaElement, eaRepository);
					break;
				case "Alea::C/S Port Itf.":
					ClientServerPortInterfaceChecker.Check(eaElement, eaRepository);
					break;
				case "Alea::Software Requirement":
					SoftwareRequirementChecker.Check(eaElement, eaRepository);
					break;
				case "Alea::Unit":
					UnitChecker.Check(eaElement, eaRepository);
					break;
				case "Alea::Data Mapping Set":
					DataTypeMappingSetChecker.Check(eaElement, eaRepository);
					break;
				case "Alea::In-Code-Defined Data Type":
					InCodeDefinedDataTypeChecker.Check(eaElement, eaRepository);
					break;
				// These stereotypes are accepted but have no checks.
				case "Alea::Mode Decl. Grp.":
				case "Alea::Mode Sw. Itf.":
				case "Alea::Composition":
					break;
				// Any stereotype not listed here throws, so the elements handed to the checks must
				// carry only the stereotypes above.
				default:
					throw new NotImplementedException();
			}
		}

	}
}
