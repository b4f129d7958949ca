/*
 * Describes one SiGe project backup for the restore selection, with its backup type and the .sgx
 * extension searched for in backup folders. NewInstance lets generic code create further entries
 * of this kind. InitAdditionalInfoFromFile fills in the displayed details from the sibling .sgx
 * file and the neighbouring Grafik folder.
 */
using System;
using System.IO;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations.Backup;
using LanbeVio.FileOperations.Backup.BackupRestoreLogic;
using Baukoordination.DataTypes;
using Baukoordination.FileOperations;

namespace Baukoordination;

/// <summary>
/// Klasse repräsentiert ein SiGe-Backup (für die auswahl der zu restorenden Datei BackupRestoreForm.cs)
/// </summary>
public class BackupFileSiGe : BackupFileProject
{
    public override string CountHeaderText{
        get { return "Zeilenanz."; }
    }

    /// <summary>
    /// self Backup Constructor
    /// </summary>
    public BackupFileSiGe(string file, DateTime dt, double? timeDiff) : base(file, dt, timeDiff)
    {
        Type = BackupType.ProjectFilesSiGe;
    }

    /// <summary>
    /// Bestimmt die zu durchsuchenden Dateierweiterungen im Backup-Ordner für SiGe
    /// </summary>
    public override string GetFileExt()
    {
        return ".sgx";
    }
    /// <summary>
    /// factory function
    /// </summary>
    public override BackupFile NewInstance(string file, DateTime dt, double? timeDiff)
    {
        return new BackupFileSiGe(file, dt, timeDiff);
    }
    
    public override void InitAdditionalInfoFromFile(
        DataControl dc, 
        AvaError ae)
    {
        // The .sgx file with the same base name is read whatever extension FilePath has, so
        // X/proj.bak becomes X/proj.sgx.
        var sgxFile = Path.ChangeExtension(FilePath, ".sgx");
        
        
        if (File.Exists(sgxFile))
        {
            var loader = new SiGeLoader(dc, sgxFile, ae);
            var siGeClass = new SiGeClass();
            // Falls back to a new ProjectName when Id is null, so the later ToString call has an
            // object.
            ProjektName = siGeClass.Id ?? new ProjectName();
                
            loader.Run(siGeClass);

            // Count holds the number of loaded project items and appears under the Zeilenanz.
            // header.
            Count = siGeClass.ProjectItems.Count;
        }
        

        
        Name = ProjektName.ToString();
        
        var directory = Path.GetDirectoryName(FilePath);
        
        // A path with no directory part ends here and leaves GrafikenCount unchanged.
        if (string.IsNullOrEmpty(directory))
            return;
        
        string grafikDir = Path.Combine(directory, "Grafik");

        // Only files directly in Grafik are counted, not those in subfolders.
        if (Directory.Exists(grafikDir))
            GrafikenCount = Directory.GetFiles(grafikDir, "*", SearchOption.TopDirectoryOnly).Length;
    }
}
