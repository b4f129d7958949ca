/*
 * Backup entry for a single LB text file. It reads the file, takes the number of texts as Count
 * and the LB number and LG from the first text, and shows the LB and LG columns. ToString appends
 * these values.
 */
using System;
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Internal.Texts;
using LanbeVio.Properties;

namespace LanbeVio.FileOperations.Backup.BackupRestoreLogic
{
    public class BackupFileTextFile : BackupFile
    {
        public string Lb;

        public string Lg;

        public override bool ShowNameCol => false;

        public override bool ShowLbCol => true;

        public override bool ShowLgCol => true;

        public override string CountHeaderText => "Positionsanz.";

        public BackupFileTextFile(string file, DateTime dt, double? timeDiff)
            : base(file, dt, timeDiff)
        {
            Type = BackupType.TextFiles;
        }

        public override BackupFile NewInstance(string file, DateTime dt, double? timeDiff)
        {
            return new BackupFileTextFile(file, dt, timeDiff);
        }

        public override void InitAdditionalInfoFromFile(DataControl dc, AvaError ae)
        {
            try
            {
                var textLoader = new TextLoader(ae);
                textLoader.ReadSingleTextFile(FilePath, new CurrentlyLoadedFiles(), new LanguageCollection(), true, true);
                // On load errors it returns early, leaving Count at 0 and Lb and Lg null.
                if (!ae.IsSuccessful(false))
                    return;
                Count = textLoader.LbTexte.Count;
                if (Count == 0)
                {
                    // An empty file is reported as an error against the backup path, and Lb and Lg
                    // stay null.
                    ae.OnErrorFile(FilePath, ErrorType.Error, Resources.BackupFileTextFile_DisplayFileIsEmpty);
                    return;
                }

                Lb = textLoader.LbTexte.First().Leistungsbuch.Nummer;
                Lg = textLoader.LbTexte.First().Leistungsgruppe;
            }
            catch (Exception ex)
            {
                ae.OnErrorFile(FilePath, ErrorType.Error, ex.Message);
            }
        }

        public override string ToString()
        {
            // Example: Lb "12", Lg "05" and Count 40 give "... LB:12, LG:05 - 40 Positionen"; null
            // Lb or Lg appear as empty text.
            return base.ToString() + $"  LB:{Lb}, LG:{Lg} - {Count} Positionen";
        }
    }
}
