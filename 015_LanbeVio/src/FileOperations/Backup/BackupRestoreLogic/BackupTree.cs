/*
 * Collection type for backup entries, plus a small record pairing a found file path with the id of
 * the folder it came from.
 */
namespace LanbeVio.FileOperations.Backup.BackupRestoreLogic
{
    public class BackupFileCollection : DataTypes.AvaCollection<BackupFile>
    {
        public BackupFileCollection()
            : base(true)
        {
        }

        protected override DataTypes.AvaCollection<BackupFile> GetCollectionConstructor()
        {
            return new BackupFileCollection();
        }

        protected override BackupFile Copy(BackupFile item)
        {
            // Copy returns the same instance rather than a duplicate.
            return item;
        }
    }

    public class BackupFileJunk
    {
        public string  FilePath;

        /// <summary>
        /// BackupFileProject treats a folder id of 0 as an autosave.
        /// </summary>
        public int     FolderId;

        public BackupFileJunk(string filePath, int folderId)
        {
            FilePath   = filePath;
            FolderId   = folderId;
        }
    }
}
