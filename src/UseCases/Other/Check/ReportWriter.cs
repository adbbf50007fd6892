/*
 * Writes the results of a project check as a PDF by filling a Word template through Office
 * interop. ModifyContent replaces the header placeholders and inserts the findings grouped by
 * severity, then the document is exported to the user's personal folder. All figures come from
 * FindingManager, so a check must have filled it first.
 */
using System;
using System.Text;
using EA;
using Alea.Common.EaTools;
using Alea.Common.SystemTools;

namespace Alea.UseCases.Other.Check
{
	internal abstract class ReportWriter
	{
		internal static void WriteReport(string projectName, int numberOfCheckedElements)
		{
			// The template is expected in a Resources folder beside the running assembly; without
			// it the report is skipped with an error line.
			var source = System.IO.Path.Combine(AssemblyTools.GetCurrentAssemblyDirectory(), "Resources", "AleaModelCheckingReport.dotx");
			if(!System.IO.File.Exists(source))
			{
				EaConsole.Output(string.Format("Error: File {0} is not existing. ", source));
				return;
			}
			// For example, project "Demo" gives Demo_AleaCheckingReport.pdf in the personal
			// folder.
			var filename = string.Format(@"{0}_AleaCheckingReport.pdf", projectName);
			var targetPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), filename);
			Microsoft.Office.Interop.Word.Application wordApplication = null;
			Microsoft.Office.Interop.Word.Document wordDocument = null;
			try
			{
				wordApplication = new Microsoft.Office.Interop.Word.Application();
				object wordTemplate = source;
				wordDocument = wordApplication.Documents.Add(Template: ref wordTemplate);

				ModifyContent(wordApplication, projectName, numberOfCheckedElements);

				wordDocument.SaveAs(
					FileName:targetPath,
					FileFormat:Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatPDF);
				EaConsole.Output(string.Format("Information: Saved Checker Report to \"{0}\" (double click to open). ", targetPath));
			}
			catch (Exception ex)
			{
				// Any exception from Word is logged with its stack trace and inner message, and is
				// not rethrown.
				EaConsole.Output(string.Format("Error: Checker report generation failed. Error message: {0} {1} {2}", ex.Message, ex.StackTrace, ex.InnerException != null ? ex.InnerException.Message : string.Empty));
			}
			finally
			{
				// The finally block runs on success and on failure, so an opened document and a
				// started Word instance are closed either way. The document is closed unsaved
				// because the PDF was already written.
				if (wordDocument != null)
				{
					wordDocument.Close(SaveChanges:false);
				}
				if (wordApplication != null)
				{
					wordApplication.Quit();
				}
				GC.Collect();
			}
		}

		private static void ModifyContent(Microsoft.Office.Interop.Word.Application word, string projectName, int numberOfCheckedElements)
		{
			
			FindAndReplace(word, "<Date>", string.Format("{0}, {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString()));
			FindAndReplace(word, "<ProjectName>", projectName);
			FindAndReplace(word, "<NumberOfCheckedElements>", numberOfCheckedElements);
			FindAndReplace(word, "<NumberOfErrors>", FindingManager.ErrorCount);
			FindAndReplace(word, "<NumerOfWarnings>", FindingManager.WarningCount);
			FindAndReplace(word, "<NumerOfInformations>", FindingManager.InformationCount);

			var errorText = new StringBuilder();
			var warningText = new StringBuilder();
			var informationText = new StringBuilder();
			// Each finding becomes one line, "The <stereotype> <name> <message>", added to the
			// text of its severity. Severities other than the three below are left out.
			for (int i = 0; i < FindingManager.CheckerFindings.Count; i++)
			{
				var newText = string.Format("The {0} {1} {2}", FindingManager.CheckerFindings[i].EaElement.StereotypeEx, FindingManager.CheckerFindings[i].EaElement.Name, FindingManager.CheckerFindings[i].Message);
				switch(FindingManager.CheckerFindings[i].Severity)
				{
					case Common.Other.Severity.Information:
						informationText.Append(newText);
						informationText.Append("\r\n");
						break;
					case Common.Other.Severity.Warning:
						warningText.Append(newText);
						warningText.Append("\r\n");
						break;
					case Common.Other.Severity.Error:
						errorText.Append(newText);
						errorText.Append("\r\n");
						break;
				}
			}
			// A severity without findings gets a short sentence instead, so its section is never
			// blank.
			if(errorText.Length == 0)
			{
				errorText.Append("No error findings. ");
			}
			if(warningText.Length == 0)
			{
				warningText.Append("No warning findings. ");
			}
			if(informationText.Length == 0)
			{
				informationText.Append("No information findings. ");
			}

			// Each list is inserted right after its placeholder, and then the placeholder itself
			// is replaced by an empty string.
			Insert(word, "<Errors>", errorText.ToString());
			FindAndReplace(word, "<Errors>", string.Empty);
			Insert(word, "<Warnings>", warningText.ToString());
			FindAndReplace(word, "<Warnings>", string.Empty);
			Insert(word, "<Informations>", informationText.ToString());
			FindAndReplace(word, "<Informations>", string.Empty);
		}

		/// <summary>
		/// After a successful Execute the range shrinks to the found text, so InsertAfter writes
		/// directly behind the first occurrence. If nothing is found, the text goes to the end of
		/// the document.
		/// </summary>
		private static void Insert(Microsoft.Office.Interop.Word.Application word, string findText, string insertText)
		{
			object missing = System.Type.Missing;
			var range = word.ActiveDocument.Content;
			var find = range.Find; 
			find.Text = findText;
			find.ClearFormatting();
			find.Execute(ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
			range.InsertAfter(insertText);
		}

		/// <summary>
		/// Runs Find.Execute on the current selection with the placeholder as search text and the
		/// given value as replacement, matching whole words only and ignoring case.
		/// </summary>
		private static void FindAndReplace(Microsoft.Office.Interop.Word.Application word, object findText, object replaceWithText)
		{
			object matchCase = false;
			object matchWholeWord = true;
			object matchWildCards = false;
			object matchSoundsLike = false;
			object matchAllWordForms = false;
			object find = true;
			object replace = false;
			object matchKashida = false;
			object replaceAll = false;
			object matchFuzzy = false;
			object wrap = 2;
			object forward = 1;
			word.Selection.Find.Execute(ref findText, ref matchCase, ref matchWholeWord, ref matchWildCards, ref matchSoundsLike,
			ref matchAllWordForms, ref find, ref forward, ref matchKashida, ref replaceWithText, ref wrap,
			ref replaceAll, ref matchKashida, ref matchAllWordForms, ref matchFuzzy);
		}
	}
}
