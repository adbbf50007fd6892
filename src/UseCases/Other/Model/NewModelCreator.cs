/*
 * Creates a new model file by copying the bundled template to a path the user picks, then opens it
 * in the current repository.
 */
using System.Windows.Forms;
using EA;
using Alea.Common.EaTools;
using Alea.Common.SystemTools;

namespace Alea.UseCases.Other.Model
{
	public abstract class NewModelCreator
	{
		internal static void CreateNewModel(Repository eaRepository)
		{
			EaElementLink.ClearCache();

			var saveFileDialog = new SaveFileDialog();
			saveFileDialog.Title = "Specify the directory and file name of the new Alea Model";
			saveFileDialog.DefaultExt = ".qea";
			saveFileDialog.Filter = "Enterprise Architect Project (*.qea)|*.qea|All files (*.*)|*.*";

			// The last chosen folder is kept in the user settings and offered the next time.
			saveFileDialog.InitialDirectory = Alea.Properties.Settings.Default.NewModelRecentFolder;

			// Cancelling leaves before the console is set up or anything is written.
			if (saveFileDialog.ShowDialog(ProcessTools.GetMainWindow()) != DialogResult.OK)
			{
				return;
			}

			EaConsole.Init(eaRepository, "Create new model from template");

			Alea.Properties.Settings.Default.NewModelRecentFolder = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);
			Alea.Properties.Settings.Default.Save();

			var source = System.IO.Path.Combine(AssemblyTools.GetCurrentAssemblyDirectory(), "Resources", "AleaModelTemplate.qea");
			var targetFilePath = saveFileDialog.FileName;
			// File.Copy does not overwrite, so an existing file at the chosen path is deleted
			// first.
			FileSystemTools.DeleteFileIfExists(targetFilePath);
			System.IO.File.Copy(source, targetFilePath);

			eaRepository.OpenFile(targetFilePath);
		}
	}
}
