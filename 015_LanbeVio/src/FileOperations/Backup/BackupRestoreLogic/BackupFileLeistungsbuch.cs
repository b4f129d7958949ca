/*
 * Backup entry for a Leistungsbuch. It counts the .LBT text files beside the backup file and reads
 * the first of them to get the book number for the LB column. Failures are reported to ae against
 * the backup path rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.FileOperations.Internal.Texts;

namespace LanbeVio.FileOperations.Backup.BackupRestoreLogic
{
    public class BackupFileLeistungsbuch : BackupFile
    {
        public string Lb;

        public List<string> TextFiles;

        public override bool ShowNameCol => false;

        public override bool ShowLbCol => true;

        public override string CountHeaderText => "Dateianz.";

        public BackupFileLeistungsbuch(string file, DateTime dt, double? timeDiff)
            : base(file, dt, timeDiff)
        {
            Type = BackupType.Lbs;
        }

        public override BackupFile NewInstance(string file, DateTime dt, double? timeDiff)
        {
            return new BackupFileLeistungsbuch(file, dt, timeDiff);
        }

        public override string GetFileExt()
        {
            return ".LBT";
        }

        public override void InitAdditionalInfoFromFile(DataControl dc, AvaError ae)
        {
            try
            {
                // Drops the first character of the file name, e.g. "X12.LBInfo" gives "12". An
                // empty name makes Substring throw, which the catch below reports.
                Lb = Path.GetFileNameWithoutExtension(FilePath).Substring(1);
                var dirLb = Path.GetDirectoryName(FilePath);
                if (!string.IsNullOrEmpty(dirLb))
                {
                    // Count covers every .LBT file in that folder, not subfolders.
                    TextFiles = Directory.GetFiles(dirLb, "*.LBT").ToList();
                    Count = TextFiles.Count;
                }

                // get name of lb
                var textLoader = new TextLoader(ae);
                textLoader.ReadSingleTextFile(TextFiles.FirstOrDefault(), new CurrentlyLoadedFiles(), new LanguageCollection(), true, false);
                // Only when the first text file loaded without errors is Lb replaced, by the first
                // text's book number or "00" when there is none; otherwise the value taken from
                // the file name stays.
                if (ae.IsSuccessful(false))
                    Lb = textLoader.LbTexte.FirstOrDefault()?.Leistungsbuch.Nummer ?? "00";
            }
            catch (Exception ex)
            {
                ae.OnErrorFile(FilePath, ErrorType.Error, ex.Message);
            }
        }
    }
}
