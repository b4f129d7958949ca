using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Backup;
using LanbeVio.FileOperations.Backup.BackupRestoreLogic;
using Baukoordination.DataTypes;

namespace Baukoordination;

/// <summary>
/// Behandelt das Backup von SiGe (BGK/SiGe-Koordination)-Projekte und Kaltstart-Daten 
/// </summary>
public class BackupHandlerSiGe : BackupHandler
{
    private const int LimitBackupAutosave = 50;
    private const int LimitBackupManualSave = 50;

    /// <summary>
    /// ctor with AvaError
    /// </summary>
    /// <param name="ae"></param>
    public BackupHandlerSiGe(AvaError ae) : base(ae)
    {
    }

    /// <summary>
    /// Backup beim manuellen Speichern, nur für SiGe
    /// </summary>
    public async Task BackupManualSaveSiGe(string sigeDir, string projectFileName, string backupDir)
    {
        // DirNames[1] is the manual-save folder and DirNames[0] the autosave folder; both are
        // capped at 50 copies.
        await DoBackupFolder(
            Path.Combine(Globals.PathBackup, BackupType.ProjectFilesSiGe.DirNames[1]),
            LimitBackupManualSave,
            sigeDir,
            GetSiGeExtensionsWithoutProjectFile(),
            SiGeClass.Folders,
            GetProjectFileSpecific(projectFileName),
            backupDir);
    }


    /// <summary>
    /// Backup beim automatischen Speichern, nur für SiGe
    /// </summary>
    /// <param name="sigeDir"></param>
    /// <param name="projectFileName"></param>
    /// <param name="backupDir"></param>
    public async Task BackupAutosaveSiGe(string sigeDir, string projectFileName, string backupDir)
    {
        await DoBackupFolder(
            Path.Combine(Globals.PathBackup, BackupType.ProjectFilesSiGe.DirNames[0]),
            LimitBackupAutosave,
            sigeDir,
            GetSiGeExtensionsWithoutProjectFile(),
            SiGeClass.Folders,
            GetProjectFileSpecific(projectFileName),
            backupDir);
    }

    //zusätzliche Extensions
    private static string[] GetSiGeExtensionsWithoutProjectFile()
    {
        //die Projekt-File werden spezifisch sortiert, deshalb wird die Extension für .sgx hier explizit entfernt
        return SiGeClass.FileExtensions.Where(e => e != ".sgx").ToArray();
    }

    //die spezifische Projekt-Datei (.sgx)
    private static string[] GetProjectFileSpecific(string projectFileName)
    {
        if (!string.IsNullOrEmpty(projectFileName))
        {
            return [projectFileName];
        }
        // An empty name yields no specific project file, so only the other extensions and folders
        // are copied.
        return [];
    }

    /// <summary>
    /// Erstellt die benötigten Backup-Ordner, falls sie nicht existieren
    /// </summary>
    protected override void CreateMissingFolders()
    {
        // Only SiGe project and contact database folders are created; each of their DirNames gets
        // its own folder under Globals.PathBackup.
        var types = new List<BackupType>
        {
            BackupType.ProjectFilesSiGe,
            BackupType.ContactDb
        };

        foreach (var bt in types)
        {
            foreach (var dirName in bt.DirNames)
            {
                CreateMissingFolder(Path.Combine(Globals.PathBackup, dirName));
            }
        }
    }

    /// <summary>
    /// Führt das Backup der file durch
    /// </summary>
    /// <param name="restoreTargetLocation">Ziel-Ordner</param>
    /// <param name="file">die Datei die gesichert werden soll</param>
    public override Task DoBackup(string restoreTargetLocation, BackupFile file)
    {
        Task task = null;

        // Es muss die möglichkeit geben eigene Backups durchzuführen für PES, LB, SiGe
        if ((AvaEnumType)file.Type == (AvaEnumType)BackupType.ProjectFilesSiGe)
        {
            var psFileName = Path.GetFileName(file.FilePath);

            // Autosave and manual save both return a task that finishes when the backup is done.
            task = ((BackupFileProject)file).IsAutosave 
                ? BackupAutosaveSiGe(restoreTargetLocation, psFileName, Path.GetDirectoryName(file.FilePath))
                : BackupManualSaveSiGe(restoreTargetLocation, psFileName, Path.GetDirectoryName(file.FilePath));
        }

        if(task is not null)
        {
            // Blocks the caller until the task ends; this waits for the whole backup.
            task.Wait();
        }
        else
        {
            // Types other than ProjectFilesSiGe fall through to the base handler.
            task = base.DoBackup(restoreTargetLocation, file);
        }

        return task;
    }
}
