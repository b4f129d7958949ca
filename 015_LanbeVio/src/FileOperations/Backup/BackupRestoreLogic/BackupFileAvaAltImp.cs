/*
 * Backup entry for old-format AVA project imports with extension .AT0. It opens the backup as a
 * project to read the project name and position count, then lists the files in the backup's
 * folder.
 */
using System.IO;
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal;

namespace LanbeVio.FileOperations.Backup.BackupRestoreLogic
{
    public class BackupFileAvaAltImp : BackupFileProject
    {
        public override bool FileColWrapMode => true;

        public BackupFileAvaAltImp(string file, System.DateTime dt, double? timeDiff)
            : base(file, dt, timeDiff)
        {
            // Starts as an empty list, so AdditionalFiles is never null even when the path has no
            // directory part.
            AdditionalFiles = [];
            Type            = BackupType.AvaAltImport;
        }

        public override BackupFile NewInstance(string file, System.DateTime dt, double? timeDiff)
        {
            return new BackupFileAvaAltImp(file, dt, timeDiff);
        }

        public override string GetFileExt()
        {
            return ".AT0";
        }

        public override void InitAdditionalInfoFromFile(DataControl dc, 
            LanbeVio.DataTypes.Error.AvaError ae)
        {
            // The project data is seeded with the file name without extension as its LV name
            // before the loader fills it.
            var blv = new LvProjectData(null) { Id = { LeistungsverzeichnisName = Path.GetFileNameWithoutExtension(FilePath) } };
            var fl  = new FileLoader(dc, ae);
            var config = new LanbeVio.Config.ProjectConfig(dc.Config);
            // Unlike BackupFileProject, this passes true as the fourth argument and has no try
            // block, so loading exceptions reach the caller.
            fl.OpenProject(blv, ref config, ae, true, FilePath, ProjectType.BackupRestore);
            ProjektName   = blv.Id ?? new ProjectName();
            // The path read from the file is replaced by the configured projects folder.
            ProjektName.AvaProjectPath = dc.ConfigSys.PathProjects;
            Count         = blv.Positions.Count;
            var blvDir = Path.GetDirectoryName(FilePath);
            // Only files directly in the backup folder are listed, including the backup file
            // itself.
            if (!string.IsNullOrEmpty(blvDir))
                AdditionalFiles = Directory.GetFiles(blvDir, "*", SearchOption.TopDirectoryOnly).ToList();
        }
    }
}
