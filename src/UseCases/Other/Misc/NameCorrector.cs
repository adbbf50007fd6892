/*
 * Turns underscore-separated names of the elements collected from the selected package into camel
 * case, saving each element whenever its name changes.
 */
using EA;
using Alea.Common.EaTools;
using Alea.Common.Other;

namespace Alea.UseCases.Other.Misc
{
	internal abstract class NameCorrector
	{
		internal static void FixUnderscore(Repository eaRepository)
		{
			EaConsole.Init(eaRepository, "Correct names automatically");
			EaElementLink.ClearCache();

			var dlg = new Common.EaTools.Finders.DlgWaitForCollect(EaPackageTools.GetSelectedPackage(eaRepository), Constants.stereotypesForCheck);
			if ( dlg.ShowDialog( Common.SystemTools.ProcessTools.GetMainWindow()) != System.Windows.Forms.DialogResult.OK )
			{
				return;
			}

			foreach (var eaElement in dlg.FoundEaElements)
			{
				RemoveUnderscoresAndCamelCase(eaElement);
			}

			EaConsole.EndLogFileInfo();
		}

		private static void RemoveUnderscoresAndCamelCase(Element eaElement)
		{
			if(!eaElement.Name.Contains("_"))
			{
				return;
			}
			var changedName = eaElement.Name;
			var indexOfUnderscore = changedName.IndexOf("_");
			// Each pass capitalises the character after the first underscore, removes the
			// underscore and saves the element. For example, speed_in_kmh becomes speedIn_kmh,
			// then speedInKmh.
			while(indexOfUnderscore > -1)
			{
				changedName = MakeCharacterUpperCase(changedName, indexOfUnderscore +1);
				changedName = changedName.Remove(indexOfUnderscore, 1);
				eaElement.Name = changedName;
				eaElement.Update();
				indexOfUnderscore = changedName.IndexOf("_");
			}
		}

		private static string MakeCharacterUpperCase(string text, int indexOfCharacter)
		{
			// A trailing underscore has no following character, so the text is returned unchanged
			// and the caller just removes the underscore; for example, a_ becomes a.
			if(text.Length > indexOfCharacter)
			{
				var c = text[indexOfCharacter];
				text = text.Remove(indexOfCharacter, 1);
				var uc = char.ToUpper( c );
				text = text.Insert(indexOfCharacter, uc.ToString());
			}
			return text;
		}
	}
}
