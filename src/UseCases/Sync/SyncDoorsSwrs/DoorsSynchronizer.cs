/*
 * Runs a round trip between the selected EA package and a DOORS module. The user confirms the sync
 * settings and then supplies a CSV of package allocations. A DXL script is built from a resource
 * template and run in DOORS, which writes a log and a requirements CSV into the temp folder. After
 * DOORS exits, the log is checked, the CSV is loaded and an update dialog is shown for the
 * package. Cancelling either dialog, or a failure to start DOORS or wait for it, ends the run
 * early.
 */
namespace Alea.UseCases.Sync.SyncDoorsSwrs;

using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Alea.Common.Doors;
using Alea.Common.EaTools;
using Alea.Common.SystemTools;

internal abstract class DoorsSynchronizer
{
    internal static void SyncSwrs(EA.Repository eaRepository)
    {
        EA.Package eaPackage = EaPackageTools.GetSelectedPackage(eaRepository);

        DlgDoorsSwrsSync dlgDoorsSwrsSync = new(eaPackage);
        // This dialog supplies the username, password, view name and module path that are used
        // later to build and start the DOORS script.
        if (dlgDoorsSwrsSync.ShowDialog(ProcessTools.GetMainWindow()) != DialogResult.OK)
        {
            return;
        }

        // The console is opened only after the settings are confirmed, so cancelling the first
        // dialog leaves no console output.
        EaConsole.Init(eaRepository, "Import DOORS requirements");

        // The content of the CSV file has to be prepared in advance
        string csvFilePath = PrepareRequirementsDataCsvFile();

        // ------------------------------------------------------------------------
        // Wait for user to allocate EA packages to allocated to requirements and save CSV file
        // ------------------------------------------------------------------------
        DlgWaitForAllocatedToCsv dlgWaitForAllocatedToCsv = new(eaPackage, eaRepository);

        if (dlgWaitForAllocatedToCsv.ShowDialog(ProcessTools.GetMainWindow()) != DialogResult.OK)
        {
            return;
        }

        string allocatedToCsvFilePath = dlgWaitForAllocatedToCsv.AllocatedToCsvFilePath;
        EaConsole.Output($"Information: Using Csv input file: \"{allocatedToCsvFilePath}\"");

        string logFilePath = PrepareLogFile();

        //Start the DOORS process
        Process? process = DoorsHandling.StartDoors(PrepareDxlScript(dlgDoorsSwrsSync, csvFilePath, allocatedToCsvFilePath, logFilePath), dlgDoorsSwrsSync.Username, dlgDoorsSwrsSync.Password);

        if (process == null)
        {
            return;
        }

        // if isOk doors was successfully closed, the logfile should say that it was successfull
        if (!DoorsHandling.WaitForDoorsToExit(process))
        {
            // Something wasn't ok. Abort
            return;
        }

        // it was ok, let's continue
        DoorsProcessExited(logFilePath, csvFilePath, eaRepository);

        // This is reached only on the full path; every early return skips it.
        EaConsole.EndLogFileInfo();
    }

    private static string PrepareLogFile()
    {
        // Every file matching this pattern is removed, because DoorsProcessExited finds the log by
        // the same pattern and would otherwise take a leftover log as this run's result.
        foreach (string tempFilePath in Directory.GetFiles(PathTools.GetTempPath(), "AleaDoorsScript*.*"))
        {
            File.Delete(tempFilePath);
        }

        // The returned path has no extension and is the base name handed to the script.
        return Path.Combine(PathTools.GetTempPath(), "AleaDoorsScript");
    }

    private static string PrepareRequirementsDataCsvFile()
    {
        string file = $"{PathTools.GetTempPath()}DOORSData.csv";
        // Deleting the old CSV means the File.Exists check after DOORS exits sees only a file
        // written by this run.
        File.Delete(file);
        return file;
    }

    private static string PrepareDxlScript(DlgDoorsSwrsSync dlgDoorsSwrsSync, string requirementsDataCsvFilePath, string allocatedToCsvFilePath, string logFilePath)
    {
        // Backslashes are doubled because the paths are inserted into text in the DXL script; for
        // example, C:\Temp\a.csv becomes C:\\Temp\\a.csv.
        requirementsDataCsvFilePath = requirementsDataCsvFilePath.Replace("\\", "\\\\");
        allocatedToCsvFilePath = allocatedToCsvFilePath.Replace("\\", "\\\\");
        logFilePath = logFilePath.Replace("\\", "\\\\");

        string script = ResourceTools.ReadResource("Alea.Resources.SyncEaDataToDoors.dxl");
        script = script.Replace("<ViewName>", dlgDoorsSwrsSync.ViewName);
        script = script.Replace("<ModulePathInDOORS>", dlgDoorsSwrsSync.ModulePath);
        script = script.Replace("<PathSyncToDoors>", allocatedToCsvFilePath);
        script = script.Replace("<PathSyncToEa>", requirementsDataCsvFilePath);
        script = script.Replace("<PathLogFile>", logFilePath);

        // The script goes to a fixed temp name, so each run overwrites the previous script.
        string tempScriptFileName = $"{PathTools.GetTempPath()}SyncEaDataToDoors.dxl";
        File.WriteAllText(tempScriptFileName, script);
        return tempScriptFileName;
    }

    private static void DoorsProcessExited(string logFilePath, string csvFilePath, EA.Repository eaRepository)
    {
        // The log is located by pattern rather than by logFilePath, and only the first match is
        // parsed.
        var logFiles = Directory.GetFiles(PathTools.GetTempPath(), "AleaDoorsScript*.*");
        if (logFiles.Length == 0)
        {
            EaConsole.Output($"Error: File {logFilePath} is not existing. ");
            EaConsole.Output($"Error: DOORS synchronization aborted.");
            return;
        }

        DoorsLogFile doorsLogFile = new(logFiles[0]);
        if (doorsLogFile.HasError)
        {
            EaConsole.Output($"Error: DOORS synchronization aborted.");
            return;
        }

        if (!File.Exists(csvFilePath))
        {
            EaConsole.Output($"Error: File {csvFilePath} is not existing. ");
            EaConsole.Output($"Error: DOORS synchronization aborted.");
            return;
        }

        EaConsole.Output($"Information: DOORS exited. Updating the requirements...");

        DoorsSwrsCsv source = new();
        // A failed load is reported as a likely problem with the credentials or module path, since
        // an export then yields unusable data.
        if (!source.Load(csvFilePath))
        {
            EaConsole.Output($"Error: DOORS export failed. Please double check username, password and path to the DOORS module to be imported and try again. ");
            return;
        }

        DlgUpdateRequirements dlgUpdateRequirements = new(EaPackageTools.GetSelectedPackage(eaRepository), source, eaRepository);
        // The dialog result is not checked, because any requirement updates happen inside the
        // dialog itself.
        dlgUpdateRequirements.ShowDialog(ProcessTools.GetMainWindow());
    }
}
