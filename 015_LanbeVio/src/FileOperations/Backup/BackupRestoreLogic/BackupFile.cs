/*
 * Abstract base for one entry in a backup list. It holds the backup's path, date, optional time
 * difference and a count, plus virtual column flags and a header text that subclasses override to
 * shape how the entry is shown. Each subclass sets Type in its constructor and returns a new
 * object of its own kind from NewInstance. It fills Count and its other fields in
 * InitAdditionalInfoFromFile by loading the backup file.
 */
using System;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations.Internal;
using LanbeVio.FileOperations.Internal.Contact;
using LanbeVio.FileOperations.Internal.Elements;
using LanbeVio.FileOperations.Internal.Prices;
using LanbeVio.FileOperations.Internal.Texts;
using LanbeVio.Logics;
using LanbeVio.Properties;

namespace LanbeVio.FileOperations.Backup.BackupRestoreLogic
{
    public abstract class BackupFile : IAvaCollectionItem, IAvaSortOrderManagement
    {
        public BackupType Type;

        public string FilePath;

        public DateTime Date;

        public double? TimeDiff;

        public int Count;

        protected BackupFile(string file, DateTime dt, double? timeDiff)
        {
            FilePath = file;
            Date = dt;
            TimeDiff = timeDiff;
        }

        public int Id { get; set; }

        public int LineExtender { get; set; }

        public virtual bool ShowNameCol => true;

        public virtual bool ShowLbCol => false;

        public virtual bool ShowLgCol => false;

        public virtual bool FileColWrapMode => false;

        public virtual string CountHeaderText => "Anzahl";

        public string Index => FilePath;

        /// <summary>
        /// Two entries match only when both path and date are equal, so the same path saved at two
        /// times gives two distinct entries. Any item that is not a BackupFile never matches.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not BackupFile bBackupFile)
                return false;
            return FilePath == bBackupFile.FilePath && Date == bBackupFile.Date;
        }

        /// <summary>
        /// The base does nothing, so Count keeps its default of 0 unless a subclass loads the file.
        /// </summary>
        public virtual void InitAdditionalInfoFromFile(DataControl dc, AvaError ae)
        {
        }

        public override string ToString()
        {
            return FilePath + " " + Date;
        }

        public abstract BackupFile NewInstance(string file, DateTime dt, double? timeDiff);

        /// <summary>
        /// The base returns an empty extension; subclasses tied to one file kind override it.
        /// </summary>
        public virtual string GetFileExt()
        {
            return "";
        }
    }
}
