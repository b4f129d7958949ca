/*
 * Backup entry for a contact database. It loads the file into a new contact manager, takes the
 * number of loaded contacts as Count and hides the name column.
 */
using System;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal.Contact;
using LanbeVio.Logics;

namespace LanbeVio.FileOperations.Backup.BackupRestoreLogic
{
    public class BackupFileContactDb : BackupFile
    {
        public override bool ShowNameCol => false;

        public override string CountHeaderText => "Kontaktanz.";

        public BackupFileContactDb(string file, DateTime dt, double? timeDiff)
            : base(file, dt, timeDiff)
        {
            Type = BackupType.ContactDb;
        }

        public override BackupFile NewInstance(string file, DateTime dt, double? timeDiff)
        {
            return new BackupFileContactDb(file, dt, timeDiff);
        }

        public override void InitAdditionalInfoFromFile(DataControl dc, AvaError ae)
        {
            var contactManager = new ContactManager();
            // The manager is initialised before ContactDatabaseLoader runs against it; Count is
            // then read from the contacts the manager holds afterward.
            contactManager.InitContactManager(ae);
            var cdbl = new ContactDatabaseLoader(contactManager, FilePath, ae);
            cdbl.Run();
            Count = contactManager.Contacts.Count;
        }
    }
}
