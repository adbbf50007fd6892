using System.Windows.Forms;
using EA;
using Alea.Common.EaTools;
using Alea.Common.SystemTools;
using Alea.Properties;
using Alea.Common.SystemTools;
using Alea.Common.EaTools;

namespace Alea.UseCases.Other.Model
{
	public abstract class NewModelCreator
	{
		internal static void CreateNewModel(Repository eaRepository)
		{
			EaElementLink.ClearCache();

			var sfdlg = new SaveFileDialog();
			sfdlg.Title = "Specify the directory and file name of the new Alea Model";
			sfdlg.DefaultExt = ".qea";
			sfdlg.Filter = "Enterprise Architect Project (*.qea)|*.qea|All files (*.*)|*.*";

			var recentPathAndFilename = Alea.Properties.Settings.Default.NewModelRecentFolder;
			sfdlg.InitialDirectory = recentPathAndFilename;

			if (sfdlg.ShowDialog(ProcessTools.GetMainWindow()) != DialogResult.OK)
			{
				return;
			}

			EaConsole.Init(eaRepository, "Create new model from template");

			Alea.Properties.Settings.Default.NewModelRecentFolder = sfdlg.FileName;
			Alea.Properties.Settings.Default.Save();

			var source = System.IO.Path.Combine(AssemblyTools.GetCurrentAssemblyDirectory(), "Resources", "AleaModelTemplate.qea");
			var targetFilePath = sfdlg.FileName;
			FileSystemTools.DeleteFileIfExists(targetFilePath);
			System.IO.File.Copy(source, targetFilePath);

			eaRepository.OpenFile(targetFilePath);
		}
	}
}
