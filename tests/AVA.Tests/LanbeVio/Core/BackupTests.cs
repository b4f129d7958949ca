/*
 * Tests the backups of projects and of the contact database, and the recovery drafts of saves,
 * against real folders under the fixture's root. The constructor points XDG_CONFIG_HOME at a
 * folder of the test before it creates Globals.PathBackup, so every backup lands inside the root;
 * Dispose restores the variable. The first two tests save or back up data, damage or overwrite it,
 * and run BackupRestore with its popup events answered by setting fields of its callback. The last
 * two swap RecoveryWorkspace.RootProvider for a test folder and put it back in finally.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using System.IO.Compression;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Backup;
using LanbeVio.FileOperations.Backup.BackupRestoreLogic;
using LanbeVio.FileOperations.Internal;
using Xunit;

namespace AVA.Tests.LanbeVio.Core
{
    /// <summary>
    /// Saving a project keeps a backup of it; a damaged project comes back from that backup.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class BackupTests : IDisposable
    {
        private readonly CoreFixture _f = new();
        /// <summary>
        /// Value before the test, put back in Dispose so later tests see the original settings
        /// folder.
        /// </summary>
        private readonly string _xdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public BackupTests()
        {
            // the backup folder lies in the user's settings folder: here one of the test's own
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_f.Root, "config"));
            // Read only after the variable is set, so it resolves inside the test root. It is
            // created up front because the tests search it with Directory.GetFiles, which needs
            // the folder to exist.
            Directory.CreateDirectory(Globals.PathBackup);
            // Projects are saved below the root's Projekte folder, and the tests take
            // AvaProjectPath from here.
            _f.Dc.ConfigSys.PathProjects = Path.Combine(_f.Root, "Projekte");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _xdg);
            _f.Dispose();
        }

        [Fact]
        public async Task DamagedProjectIsRestoredFromTheBackupOfItsSave()
        {
            // Built with a null Leistungsbuch collection: the project carries only its identity
            // and Kenndaten, which is enough to save and reopen it.
            var p = new LvProjectData((LeistungsbuchCollection)null, false)
            {
                Id = new ProjectName { Name = "Halle", LeistungsverzeichnisName = "Dach", AvaProjectPath = _f.Dc.ConfigSys.PathProjects }
            };
            p.Kenndaten.Vorhaben = "Sanierung Turnhalle";
            var ae = new AvaError("Projekt speichern");

            // a save first keeps what the folder holds, so the second save keeps the first
            await FileHandler.SaveProject(_f.Dc, p, null, ae);
            p.Kenndaten.Vorhaben = "Abbruch Turnhalle";
            // After this save the backup holds the file with "Sanierung Turnhalle", while the
            // project folder holds "Abbruch Turnhalle".
            await FileHandler.SaveProject(_f.Dc, p, null, ae);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            var atx = Path.ChangeExtension(p.ProjektFilePath, ".ATX");
            // Assert.Single also shows that the two saves left exactly one Dach.ATX anywhere below
            // the backup folder.
            var backupAtx = Assert.Single(Directory.GetFiles(Globals.PathBackup, "Dach.ATX", SearchOption.AllDirectories));

            // Plain text in place of the project file makes it unreadable, so the successful open
            // further down can only read restored content.
            File.WriteAllText(atx, "kaputt");
            var bf = new BackupFileProject(backupAtx, DateTime.Now, null);
            var aeRestore = new AvaError("Wiederherstellen");
            // The backup's additional info is read before the restore, into the same AvaError the
            // restore reports into.
            bf.InitAdditionalInfoFromFile(_f.Dc, aeRestore);
            var restore = new BackupRestore(_f.Dc.ConfigSys, new BackUpRestoreFormCallback());
            // The project folder still exists. If the restore asks about it, this handler answers
            // yes by setting IsOverwritten, and no dialog is shown.
            restore.DirectoryExistsPopupRequested += (_, _) => restore.BackUpRestoreFormCallback.IsOverwritten = true;
            var restoredDir = await restore.Restore(_f.Dc, bf, aeRestore);

            Assert.True(aeRestore.IsSuccessful(true), aeRestore.PrintToString());
            // GetFullPath on both sides compares the folders regardless of relative segments or
            // separators.
            Assert.Equal(Path.GetFullPath(p.ProjektDirectoryPath), Path.GetFullPath(restoredDir));
            var loaded = new LvProjectData((LeistungsbuchCollection)null, false) { Id = new ProjectName(p.Id) };
            var aeOpen = new AvaError("Projekt öffnen");
            new FileLoader(_f.Dc, aeOpen).OpenXmlProject(loaded, _f.Dc.Config, atx, out _);
            Assert.True(aeOpen.IsSuccessful(true), aeOpen.PrintToString());
            // Reading the first save's Vorhaben proves that the backup came back, not the damaged
            // file or the second save.
            Assert.Equal("Sanierung Turnhalle", loaded.Kenndaten.Vorhaben);
        }

        /// <summary>
        /// The contact database's backup folder is full (20 backups) and the oldest backup is
        /// restored: the backup of the current database rotates out another one, not the file
        /// being restored, and the database gets the old contents.
        /// </summary>
        [Fact]
        public async Task RestoringTheOldestContactBackupFromAFullFolderKeepsIt()
        {
            _f.Dc.ConfigSys.PathCompanies = Path.Combine(_f.Root, "Firmen");
            // The contact database lies in the PathCompanies folder. It is plain text here, since
            // only copying and restoring of the file is checked.
            Directory.CreateDirectory(_f.Dc.ConfigSys.PathCompanies);
            var db = Path.Combine(_f.Dc.ConfigSys.PathCompanies, "Kontakte.cbd");
            var bh = new BackupHandler(new AvaError("Sichern"));
            bh.InitHandler();
            // Twenty rounds fill the backup folder. Each round writes "Stand i" and backs it up,
            // so every backup's content names its round.
            for (var i = 1; i <= 20; i++)
            {
                File.WriteAllText(db, "Stand " + i);
                bh.BackupCpyDb(db);
            }
            // DirNames[0] is the contact database's subfolder in the backup folder.
            var backups = Directory.GetFiles(Path.Combine(Globals.PathBackup, BackupType.ContactDb.DirNames[0]));
            Assert.Equal(20, backups.Length);
            foreach (var backup in backups)
                File.SetLastWriteTime(backup, DateTime.Now.AddMinutes(int.Parse(File.ReadAllText(backup).Substring(6)) - 30));
            // The current database differs from every backup, so "Stand 1" after the restore can
            // only come from the restored file.
            File.WriteAllText(db, "Stand 21");
            var oldest = backups.Single(f => File.ReadAllText(f) == "Stand 1");

            var ae = new AvaError("Wiederherstellen");
            var restore = new BackupRestore(_f.Dc.ConfigSys, new BackUpRestoreFormCallback());
            // The restore asks for a target name and whether to overwrite the existing file; the
            // handlers answer "Kontakte" and yes.
            restore.EnterFileNamePopupRequested += (_, _) => restore.BackUpRestoreFormCallback.SelectedName = "Kontakte";
            restore.FileExistsPopupRequested += (_, _) => restore.BackUpRestoreFormCallback.IsOverwritten = true;
            // The backup is passed with its adjusted write time, which makes it the oldest entry
            // of the folder.
            var restored = await restore.Restore(_f.Dc, new BackupFileContactDb(oldest, File.GetLastWriteTime(oldest), null), ae);

            Assert.True(ae.IsSuccessful(), ae.PrintToString());
            Assert.Equal(db, restored);
            Assert.Equal("Stand 1", File.ReadAllText(db));
            Assert.True(File.Exists(oldest));
        }

        /// <summary>
        /// Saving under a new name rebuilds the project folder and keeps a recovery draft of the
        /// files it wrote in the private recovery folder; the list of drafts shows it and its
        /// export holds the saved project.
        /// </summary>
        [Fact]
        public async Task SaveAsKeepsARecoveryDraftThatExportsTheSavedProject()
        {
            var root = RecoveryWorkspace.RootProvider;
            // RootProvider is a static delegate. The previous one is kept and restored in finally,
            // so a failing assertion cannot leave later tests writing drafts into this root.
            RecoveryWorkspace.RootProvider = () => Path.Combine(_f.Root, "SaveRecovery");
            try
            {
                var p = new LvProjectData((LeistungsbuchCollection)null, false)
                {
                    Id = new ProjectName { Name = "Halle", LeistungsverzeichnisName = "Boden", AvaProjectPath = _f.Dc.ConfigSys.PathProjects }
                };
                var ae = new AvaError("Projekt speichern");
                // replaceTarget: true selects the save-as path, which leaves a recovery draft
                // behind even when the save succeeds.
                await FileHandler.SaveProject(_f.Dc, p, null, ae, replaceTarget: true);
                Assert.True(ae.IsSuccessful(true), ae.PrintToString());

                // The draft is matched by the folder it belongs to, with full paths compared
                // without case, because List returns every draft under the recovery root.
                var draft = Assert.Single(BackupHandler.FailedSaves.List(),
                    d => string.Equals(Path.GetFullPath(d.ResourceDirectory), Path.GetFullPath(p.ProjektDirectoryPath), StringComparison.OrdinalIgnoreCase));
                var zip = Path.Combine(_f.Root, "Entwurf.zip");
                // Export packs the draft directory into a zip. The entry name Boden.ATX shows that
                // the saved file sits at the archive root.
                BackupHandler.FailedSaves.Export(draft.Directory, zip);

                using var archive = ZipFile.OpenRead(zip);
                Assert.Contains(archive.Entries, e => e.FullName == "Boden.ATX");
            }
            finally
            {
                RecoveryWorkspace.RootProvider = root;
            }
        }
            /// <summary>
        /// A save that fails while it publishes its files puts the files already published back,
        /// reports the failure and keeps both versions as a draft.
        /// </summary>
        [Fact]
        public void SaveFailingMidwayPutsTheOldFilesBackAndKeepsADraft()
        {
            var root = RecoveryWorkspace.RootProvider;
            RecoveryWorkspace.RootProvider = () => Path.Combine(_f.Root, "SaveRecovery");
            try
            {
                var folder = Path.Combine(_f.Root, "Projekte", "Halle");
                Directory.CreateDirectory(folder);
                var atx = Path.Combine(folder, "Wand.ATX");
                var mbx = Path.Combine(folder, "Wand.MBX");
                File.WriteAllText(atx, "alt");
                File.WriteAllText(mbx, "alt");
                // The injected replace counts its calls. The first publish copies and the second
                // throws, so one file is already replaced when the other fails.
                var published = 0;
                var transaction = new SharedFileTransaction(folder, replace: (staged, target) =>
                {
                    if (published++ == 1) throw new IOException("Datenträger voll");
                    File.Copy(staged, target, true);
                });
                // Stage hands the writer a staged path, not the target. The targets keep "alt"
                // until Commit publishes.
                transaction.Stage(atx, staged => File.WriteAllText(staged, "neu"));
                transaction.Stage(mbx, staged => File.WriteAllText(staged, "neu"));

                // The failed publish comes out of Commit as SharedPersistenceException, and its
                // RecoveryPath is used below to find the draft.
                var failure = Assert.Throws<SharedPersistenceException>(() => transaction.Commit());
                // Dispose runs before the checks; the last assertion expects no "~$ava-*" file
                // left in the project folder.
                transaction.Dispose();

                // Both files read "alt": the one published before the failure was put back.
                Assert.Equal("alt", File.ReadAllText(atx));
                Assert.Equal("alt", File.ReadAllText(mbx));
                var draft = Assert.Single(BackupHandler.FailedSaves.List(), d => d.Directory == failure.RecoveryPath);
                Assert.Equal(RecoverySetState.RolledBack, draft.State);
                Assert.Empty(Directory.GetFiles(folder, "~$ava-*"));
            }
            finally
            {
                RecoveryWorkspace.RootProvider = root;
            }
        }
    }
}
