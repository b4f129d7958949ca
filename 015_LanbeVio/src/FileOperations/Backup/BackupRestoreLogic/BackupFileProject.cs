/*
 * Backup entry for AVA project files (.ATX). An entry is built either from a BackupFileJunk, where
 * folder id 0 marks an autosave, or from a plain path. InitAdditionalInfoFromFile opens the
 * project when a matching .ATX file exists, then lists the folder's files and counts bidder files
 * in "Spiegel" and files in "Grafik". GetAllFilesDisplay turns these into multi-line text, and
 * ToString adds an automatic or manual save label.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Properties;

namespace LanbeVio.FileOperations.Backup.BackupRestoreLogic
{
    public class BackupFileProject : BackupFile
    {
        /// <summary>
        /// Only the BackupFileJunk constructor sets this; the path constructor and NewInstance
        /// leave it false, so ToString labels those entries as manual saves.
        /// </summary>
        public bool IsAutosave;

        public ProjectName ProjektName;

        public List<string> AdditionalFiles;

        public int BieterCount;

        public int GrafikenCount;

        public string Name;

        public override bool FileColWrapMode => true;

        public override string CountHeaderText => "Positionsanz.";

        public BackupFileProject(BackupFileJunk bf, DateTime dt, double? timeDiff)
            : base(bf.FilePath, dt, timeDiff)
        {
            Type        = BackupType.ProjectFiles;
            // A folder id of 0 marks the entry as an autosave.
            IsAutosave  = bf.FolderId == 0;
        }

        public BackupFileProject(string file, DateTime dt, double? timeDif)
            : base(file, dt, timeDif)
        {
            Type = BackupType.ProjectFiles;
        }

        public override string ToString()
        {
            return base.ToString() + "  " +
                   (IsAutosave ? Resources.BackupRestore_ResultAutomaticSave : Resources.BackupRestore_ResultManualSave);
        }

        public override BackupFile NewInstance(string file, DateTime dt, double? timeDiff)
        {
            return new BackupFileProject(file, dt, timeDiff);
        }

        public override string GetFileExt()
        {
            return ".ATX";
        }

        public override void InitAdditionalInfoFromFile(DataControl dc, AvaError ae)
        {
            try
            {
                // The project data is seeded with the file name as LV name and the backup's folder
                // as project path before loading.
                var blv = new LvProjectData(null) { Id = { LeistungsverzeichnisName = Path.GetFileNameWithoutExtension(FilePath), AvaProjectPath = Path.GetDirectoryName(FilePath) } };

                // Looks for an .ATX file with the same base name, e.g. "Proj.AT0" checks
                // "Proj.ATX". If none exists, ProjektName stays null, Count stays 0 and Name
                // becomes empty.
                if (File.Exists(Path.ChangeExtension(FilePath, ".ATX")))
                {
                    var fl     = new FileLoader(dc, ae);
                    var config = new ProjectConfig(dc.Config);
                    fl.OpenProject(blv, ref config, ae, false, FilePath, ProjectType.BackupRestore);
                    ProjektName   = blv.Id ?? new ProjectName();
                    // After loading, the project path is replaced by the configured projects
                    // folder.
                    ProjektName.AvaProjectPath = dc.ConfigSys.PathProjects;
                    Count         = blv.Positions.Count;
                }

                Name = ProjektName?.ToString() ?? "";

                var blvDir = Path.GetDirectoryName(FilePath);
                if (!string.IsNullOrEmpty(blvDir))
                {
                    // Counts are taken only from the folder itself and the two named subfolders; a
                    // missing subfolder leaves its count at 0.
                    AdditionalFiles = Directory.GetFiles(blvDir, "*", SearchOption.TopDirectoryOnly).ToList();
                    var mirrorDir = Path.Combine(blvDir, "Spiegel");
                    var graphicsDir = Path.Combine(blvDir, "Grafik");
                    if (Directory.Exists(mirrorDir))
                        BieterCount = Directory.GetFiles(mirrorDir, "*.bieter", SearchOption.TopDirectoryOnly).Length;
                    if (Directory.Exists(graphicsDir))
                        GrafikenCount = Directory.GetFiles(graphicsDir, "*", SearchOption.TopDirectoryOnly).Length;
                }
            }
            catch (Exception e)
            {
                ae.OnErrorFile(FilePath, ErrorType.Error, e.Message);
            }
        }

        /// <summary>
        /// Builds the text with the backup path first, then every other listed file, then a bidder
        /// line and an image line only when their counts are above zero. Example: the path, two
        /// other files, BieterCount 3 and GrafikenCount 0 give four lines.
        /// </summary>
        public string GetAllFilesDisplay()
        {
            var sb = new StringBuilder();
            sb.AppendLine(FilePath);
            if (AdditionalFiles != null)
            {
                foreach (var file in AdditionalFiles)
                {
                    if (file == FilePath)
                        continue;
                    sb.AppendLine(file);
                }
            }

            if (BieterCount > 0)
                sb.AppendLine(string.Format(Resources.BackupFileProject_DisplayXBieterInSpiegel, BieterCount));
            if (GrafikenCount > 0)
                sb.AppendLine(string.Format(Resources.BackupFileProject_DisplayXSavedImages, GrafikenCount));
            return sb.ToString();
        }
    }
}
