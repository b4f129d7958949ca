/*
 * Keeps rotating backups of project folders, LB folders and single data files under a backup root,
 * with one subfolder per backup category and a size limit per category. Folder backups go through
 * BackupFolder, which first looks for an existing backup whose filtered file list matches the
 * source byte for byte and reuses it. Otherwise it prunes the oldest backup when the limit is
 * reached and copies into the lowest free "#n" slot. File backups follow the same pattern in
 * DoBackupFile, using "#n" file names. Manual project saves record the source and backup paths so
 * HasVerifiedManualSave can later hash-compare them, and the restore paths back up the current
 * state and verify the copy before reporting success.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Access;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanbeVio.FileOperations.Backup.BackupRestoreLogic;

namespace LanbeVio.FileOperations.Backup
{
    /// <summary>
    /// This class provides logic for a backup...
    /// </summary>
    public class BackupHandler
    {
        /// <summary>
        /// Maximum number of backups kept per category; once a category folder holds this many
        /// entries, the oldest one is removed before a new one is written.
        /// </summary>
        private const int LimitBackupLbs = 5;
        private const int LimitBackupOldProject = 10;
        private const int LimitBackupAutosave = 50;
        private const int LimitBackupManualSave = 50;
        private const int LimitBackupTextFile = 99;
        private const int LimitBackupPreistabelle = 50;
        private const int LimitBackupContactDb = 20;
        private const int LimitBackupElement = 50;
        private const int LimitBackupParameterliste = 50;
        /// <summary>
        /// Static, so every handler instance shares the same store.
        /// </summary>
        public static RecoveryDraftStore FailedSaves { get; } = new();

        private readonly AvaError _ae;
        private readonly string _backupRoot;

        public BackupHandler(AvaError ae) : this(ae, Globals.PathBackup)
        {
        }

        /// <summary>
        /// Takes the backup root explicitly; the public constructor passes Globals.PathBackup. When
        /// the root is missing, an error is reported and the LB extension list is left unset, so
        /// the LB backup methods depend on the root existing at construction time.
        /// </summary>
        internal BackupHandler(AvaError ae, string backupRoot)
        {
            _ae = ae;
            _backupRoot = backupRoot;
            if (!Directory.Exists(_backupRoot))
            {
                _ae.OnError(_backupRoot, ErrorType.Error, Properties.Resources.BackupHandler_BackupDirNotExisting);
                return;
            }
            // Extensions include the leading dot, matching what Path.GetExtension returns, and
            // CreateRestrictedFileMap compares them case-insensitively.
            _lbBackupExtensions = [".LBT", ".LBInfo"];
        }

        /// <summary>
        /// Must run before backups are written, since BackupFolder and DoBackupFile list the
        /// category folders without creating them; does nothing when the root is missing.
        /// </summary>
        public void InitHandler()
        {
            if (!Directory.Exists(_backupRoot))
            {
                return;
            }
            CreateMissingFolders();
        }

        /// <summary>
        /// Backs up a manually saved project into the second ProjectFiles folder, filtered to the
        /// project's named files plus LvProjectData.Folders, with no extension filter.
        /// </summary>
        public async Task BackupManualSave(string sourceDir, string backupDir = null)
        {
            var canonicalProject = Path.GetFullPath(sourceDir);
            // The full path is stored so HasVerifiedManualSave can match later calls that spell
            // the same folder differently, for example relative versus absolute.
            _manualSaveSource = canonicalProject;
            // Cleared before the copy so that a failed backup, where BackupFolder returns null or
            // throws, leaves nothing that could pass verification.
            _manualSaveBackup = null;

            // The project name is taken from the folder name, so a folder named Bau1 yields
            // Bau1.ATX, Bau1.ACD and so on as the files to include.
            SetProjectFoldersAndFiles(Path.GetFileName(sourceDir));
            // Holds either a fresh "#n" folder or an existing backup whose content already equals
            // the source.
            _manualSaveBackup = await BackupFolder(
                Path.Combine(_backupRoot, BackupType.ProjectFiles.DirNames[1]),
                LimitBackupManualSave,
                sourceDir,
                [],
                LvProjectData.Folders,
                _projectBackupSpecificFiles,
                backupDir);
        }

        /// <summary>
        /// Confirms that the last manual-save backup still matches the project: same source folder,
        /// the same set of relative paths and the same hash for each. It uses the file list from
        /// the most recent SetProjectFoldersAndFiles call, so an autosave for another project in
        /// between changes what is compared.
        /// </summary>
        internal bool HasVerifiedManualSave(string sourceDir)
        {
            try
            {
                if (_manualSaveBackup == null ||
                    !string.Equals(
                        _manualSaveSource,
                        Path.GetFullPath(sourceDir),
                        StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }

                // Maps each relative path, such as Bau1.ATX, to its content hash; keys compare
                // case-insensitively.
                var sourceFiles = CreateRestrictedFileMap(
                        sourceDir,
                        [],
                        LvProjectData.Folders,
                        _projectBackupSpecificFiles)
                    .ToDictionary(
                        path => Path.GetRelativePath(sourceDir, path),
                        SharedFileTransaction.Hash,
                        StringComparer.OrdinalIgnoreCase);
                // A project without its main .ATX file is never treated as verified, even if both
                // sides are empty and would otherwise match.
                if (!sourceFiles.Keys.Any(path =>
                        path.EndsWith(".ATX", StringComparison.OrdinalIgnoreCase)))
                {
                    return false;
                }

                var manualBackup = CreateRestrictedFileMap(
                    _manualSaveBackup,
                    [],
                    LvProjectData.Folders,
                    _projectBackupSpecificFiles);
                // Equal counts, plus every backup path found in the source map with the same hash,
                // mean the two sets are identical, since dictionary keys are unique.
                return manualBackup.Count == sourceFiles.Count &&
                       manualBackup.All(path =>
                       {
                           var relative = Path.GetRelativePath(_manualSaveBackup, path);
                           return sourceFiles.TryGetValue(relative, out var expected) &&
                                  SharedFileTransaction.Hash(path) == expected;
                       });
            }
            catch (Exception ex) when (
                ex is IOException or UnauthorizedAccessException or ArgumentException or
                    System.Security.SecurityException)
            {
                // Only file-system, path and security errors become a warning and a false result;
                // other exceptions propagate to the caller.
                _ae.OnErrorFile(
                    sourceDir,
                    ErrorType.Warning,
                    $"Die Sicherung für die Grafikbereinigung konnte nicht geprüft werden: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Returns the backup folder path only after a successful check, otherwise null.
        /// </summary>
        internal string GetVerifiedManualSave(string sourceDir)
        {
            return HasVerifiedManualSave(sourceDir) ? _manualSaveBackup : null;
        }


        /// <summary>
        /// Autosaves use the first ProjectFiles folder, so they rotate separately from manual
        /// saves; backupDir is passed as the path to keep when pruning, not as the copy target.
        /// </summary>
        public async Task BackupAutosave(string sourceDir, string backupDir, string lvName)
        {
            SetProjectFoldersAndFiles(lvName);
            await DoBackupFolder(Path.Combine(_backupRoot, BackupType.ProjectFiles.DirNames[0]),
                LimitBackupAutosave, sourceDir, [], LvProjectData.Folders, _projectBackupSpecificFiles, backupDir);
        }

        /// <summary>
        /// Backs up every top-level file of an old project (extension "*") and no subfolders into
        /// the AvaAltImport folder. As an async void method, it returns to the caller before the
        /// copy finishes and cannot be awaited.
        /// </summary>
        public async void BackupOldFiles(string sourceDir, string backupDir = null)
        {
            await DoBackupFolder(Path.Combine(_backupRoot, BackupType.AvaAltImport.DirNames[0]),
                LimitBackupOldProject, sourceDir, ["*"], [], [], backupDir);
        }

        public async Task BackUpLb(string sourceDir, string backupDir = null)
        {
            // A missing LB folder is skipped without reporting an error.
            if (!Directory.Exists(sourceDir))
            {
                return;
            }
            // Only the Grafik subfolder is included in full; top-level files must have the .LBT or
            // .LBInfo extension.
            _lbBackupFolders = ["Grafik"];
            await DoBackupFolder(Path.Combine(_backupRoot, BackupType.Lbs.DirNames[0]),
                LimitBackupLbs, sourceDir, _lbBackupExtensions, _lbBackupFolders, [], backupDir);
        }

        /// <summary>
        /// Backs up an LB folder before its structure is changed and returns true only when the
        /// change may go ahead. A missing or empty source counts as nothing to protect and returns
        /// true; a missing backup root returns false. Every failure, including the verification
        /// throw below, is reported as Fatal and returns false.
        /// </summary>
        public async Task<bool> BackupLbForStructureChange(string sourceDir)
        {
            try
            {
                if (!Directory.Exists(_backupRoot))
                {
                    return false;
                }
                if (!Directory.Exists(sourceDir))
                {
                    return true;
                }
                string[] folders = ["Grafik"];
                // Hashes are taken before copying, so the later comparison checks the backup
                // against the state the change would act on.
                var originals = CreateRestrictedFileMap(sourceDir, _lbBackupExtensions, folders, [])
                    .ToDictionary(
                        path => Path.GetRelativePath(sourceDir, path),
                        SharedFileTransaction.Hash,
                        StringComparer.OrdinalIgnoreCase);
                if (originals.Count == 0)
                {
                    return true;
                }

                var backup = await BackupFolder(
                        Path.Combine(_backupRoot, BackupType.Lbs.DirNames[0]),
                        LimitBackupLbs,
                        sourceDir,
                        _lbBackupExtensions,
                        folders,
                        [],
                        null)
                    .ConfigureAwait(false);
                // A null path means the copy threw; an error or warning recorded on the AvaError
                // object also blocks the change.
                if (backup == null || !_ae.IsSuccessful(false) || _ae.HasWarning())
                {
                    return false;
                }

                var backupMap = CreateRestrictedFileMap(backup, _lbBackupExtensions, folders, []);
                // The backup may be a reused matching folder; either way it must hold exactly the
                // same relative paths with the same hashes. For example, originals A.LBT and
                // Grafik/x.png require the backup to contain exactly those two files, each with an
                // equal hash.
                if (backupMap.Count != originals.Count || backupMap.Any(path =>
                        !originals.TryGetValue(Path.GetRelativePath(backup, path), out var expected) ||
                        SharedFileTransaction.Hash(path) != expected))
                {
                    throw new IOException(
                        "Die Sicherung vor der LB-Umgliederung konnte nicht vollständig geprüft werden.");
                }
                return true;
            }
            catch (Exception e)
            {
                _ae.OnError(sourceDir, ErrorType.Fatal, e.Message);
                return false;
            }
        }

        /// <summary>
        /// The price table, text, contact database, element and parameter list backups all go
        /// through DoBackupFile and differ only in category folder and limit.
        /// </summary>
        public void BackUpPreistabelle(string sourceFile, string backupFile = null)
        {
            DoBackupFile(Path.Combine(_backupRoot, BackupType.PriceTablesCalc.DirNames[0]),
                LimitBackupPreistabelle, sourceFile, backupFile);
        }

        /// <summary>
        /// Uses the PriceTablesEst folder with the same limit as BackUpPreistabelle.
        /// </summary>
        public void BackUpPreistabelleEst(string sourceFile, string backupFile = null)
        {
            DoBackupFile(Path.Combine(_backupRoot, BackupType.PriceTablesEst.DirNames[0]),
                LimitBackupPreistabelle, sourceFile, backupFile);
        }

        public void BackUpTextFile(string sourceFile, string backupFile = null)
        {
            DoBackupFile(Path.Combine(_backupRoot, BackupType.TextFiles.DirNames[0]),
                LimitBackupTextFile, sourceFile, backupFile);
        }

        public void BackupCpyDb(string sourceFile, string backupFile = null)
        {
            DoBackupFile(Path.Combine(_backupRoot, BackupType.ContactDb.DirNames[0]),
                LimitBackupContactDb, sourceFile, backupFile);
        }

        public void BackupElement(string sourceFile, string backupFile = null)
        {
            DoBackupFile(Path.Combine(_backupRoot, BackupType.Element.DirNames[0]),
                LimitBackupElement, sourceFile, backupFile);
        }

        public void BackupParameterliste(string sourceFile, string backupFile = null)
        {
            DoBackupFile(Path.Combine(_backupRoot, BackupType.Parameterliste.DirNames[0]),
                LimitBackupParameterliste, sourceFile, backupFile);
        }

        /// <summary>
        /// Runs BackupFolder and discards the resulting path, for callers that only need the copy
        /// done.
        /// </summary>
        protected async Task DoBackupFolder(string backupDir, int backupLimit, string sourceDir, string[] extensions,
            string[] directories, string[] specificFiles, string currentPath)
        {
            await BackupFolder(backupDir, backupLimit, sourceDir, extensions, directories, specificFiles, currentPath);
        }

        /// <summary>
        /// Returns an existing backup whose filtered content equals the source, a newly filled "#n"
        /// folder, or null when the copy throws; currentPath names a backup that pruning must skip.
        /// For example, with limit 5 and #1 to #5 present, the oldest by last write time other than
        /// currentPath is deleted, and its slot number is reused.
        /// </summary>
        private async Task<string> BackupFolder(string backupDir, int backupLimit, string sourceDir, string[] extensions,
            string[] directories, string[] specificFiles, string currentPath)
        {
            string destDir;
            // Checked before pruning, so an unchanged source never costs a backup slot; exceptions
            // from listing the category folder are not caught here.
            var matchingBackup = FindMatchingBackupFolder(backupDir, sourceDir, extensions, directories, specificFiles);
            if (matchingBackup != null)
            {
                return matchingBackup;
            }
            // A count of 0 from a failed listing skips pruning.
            if (GetDirectoryCount(backupDir) >= backupLimit)
            {
                await FileHandler.FullFolderDeleteAsync(FindOldestDirectory(backupDir, currentPath), ["*"], directories, specificFiles, _ae);
            }

            // Created outside the try block, so creation errors are only reported through
            // AvaError, and the copy then runs against the returned path.
            destDir = CreateNewBackupDirectory(backupLimit, backupDir);
            try
            {
                await FileHandler.FullFolderCopyAsync(sourceDir, destDir, extensions, directories, specificFiles, _ae);
                return destDir;
            }
            catch (Exception e)
            {
                // Copy failures are downgraded to a warning; the null result lets callers detect a
                // failed backup.
                _ae.OnErrorFile(sourceDir, ErrorType.Warning, e.Message);
                return null;
            }
        }

        /// <summary>
        /// Backs up one file into a category folder as "#n" without an extension; backupFile names
        /// a file that pruning must not delete. All exceptions are reported as errors and
        /// swallowed, so callers get no result.
        /// </summary>
        private void DoBackupFile(string backupFolder, int backupLimit, string sourceFile, string backupFile)
        {
            try
            {
                // An identical file already in the folder means the content is already backed up,
                // so no slot is used. A missing source returns false here and is handled by the
                // next check.
                if (IsThisFileAlreadyInOtherBackup(backupFolder, sourceFile))
                {
                    return;
                }
                if (!File.Exists(sourceFile))
                {
                    return;
                }
                // Counts every file in the folder, not only "#n" names.
                if (GetFileCount(backupFolder) >= backupLimit)
                {
                    FileHandler.DeleteFile(FindOldestFile(backupFolder, backupFile), _ae);
                }
                // With #1 and #3 present, this returns #2.
                var destFile = FindNextFreeFile(backupLimit, backupFolder);
                File.Copy(sourceFile, destFile);
                // Stamps the copy with the current time so FindOldestFile orders backups by when
                // they were taken, independent of the source file's own timestamp.
                File.SetLastWriteTime(destFile, DateTime.Now);
            }
            catch (Exception e)
            {
                _ae.OnErrorFile(sourceFile, ErrorType.Error, e.Message);
            }
        }

        /// <summary>
        /// Builds filtered file lists for every existing backup folder and for the source, then
        /// returns the first backup whose list matches by content. A comparison error is reported,
        /// and the search continues with the next backup.
        /// </summary>
        private string FindMatchingBackupFolder(string backupDir, string sourceDir, string[] extensions, string[] folders, string[] specificFiles)
        {
            if (string.IsNullOrEmpty(sourceDir))
            {
                return null;
            }
            var backupDirList = new Dictionary<string, List<string>>();
            foreach (var folder in Directory.GetDirectories(backupDir))
            {
                backupDirList.Add(folder, CreateRestrictedFileMap(folder, extensions, folders, specificFiles));
            }
            var fileList = CreateRestrictedFileMap(sourceDir, extensions, folders, specificFiles);
            foreach (var bdmDir in backupDirList)
            {
                try
                {
                    if (FileMapIsEqual(bdmDir.Value, fileList))
                    {
                        return bdmDir.Key;
                    }
                }
                catch (Exception e)
                {
                    _ae.OnErrorFile(sourceDir, ErrorType.Error, e.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// Pairs entries by position and compares file contents only, not names, so a match depends
        /// on both listings coming back in the same order.
        /// </summary>
        private static bool FileMapIsEqual(List<string> bdmDir, List<string> sourceFileMap)
        {
            if (bdmDir.Count != sourceFileMap.Count)
            {
                return false;
            }
            for (var i = 0; i < bdmDir.Count; i++)
            {
                if (!FileEquals(bdmDir[i], sourceFileMap[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Collects full paths of top-level files that match an extension, a listed file name or
        /// the "*" wildcard. It then adds every file at any depth under subfolders whose name is
        /// listed, or under all subfolders when folders contains "*". The extension and name
        /// filters are not applied inside included subfolders. Files flagged by
        /// RecoveryWorkspace.IsPublicationArtifact are left out at both levels. For example,
        /// extensions .LBT with folder Grafik take A.LBT and every file under Grafik, but not
        /// B.txt.
        /// </summary>
        private static List<string> CreateRestrictedFileMap(string dir, string[] extensions, string[] folders, string[] specificFiles)
        {
            var fileList = new List<string>();
            foreach (var file in Directory.GetFiles(dir))
            {
                if (LanbeVio.FileOperations.Access.RecoveryWorkspace.IsPublicationArtifact(file))
                {
                    continue;
                }
                var fileName = Path.GetFileName(file);
                var extension = Path.GetExtension(file);
                if (extensions.Contains("*") ||
                    extensions.Contains(extension, StringComparer.InvariantCultureIgnoreCase) ||
                    specificFiles.Contains(fileName, StringComparer.InvariantCultureIgnoreCase))
                {
                    fileList.Add(file);
                }
            }
            foreach (var directory in Directory.GetDirectories(dir))
            {
                var dirName = Path.GetFileName(directory);
                if (string.IsNullOrEmpty(dirName))
                {
                    continue;
                }
                if (folders.Contains("*") ||
                    folders.Contains(dirName, StringComparer.InvariantCultureIgnoreCase))
                {
                    fileList.AddRange(Directory.GetFiles(directory, "*", SearchOption.AllDirectories)
                        .Where(path => !LanbeVio.FileOperations.Access.RecoveryWorkspace.IsPublicationArtifact(path)));
                }
            }
            return fileList;
        }

        /// <summary>
        /// Compares the source against each top-level file of the backup folder by content,
        /// stopping at the first identical one.
        /// </summary>
        private static bool IsThisFileAlreadyInOtherBackup(string backupDir, string sourceFile)
        {
            if (!File.Exists(sourceFile))
            {
                return false;
            }
            foreach (var file in Directory.GetFiles(backupDir))
            {
                if (FileEquals(file, sourceFile))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates every folder listed in DirNames for each BackupType except None; an error for
        /// one folder is reported, and the rest are still attempted.
        /// </summary>
        protected virtual void CreateMissingFolders()
        {
            foreach (var type in BackupType.GetAllTypes(BackupType.None))
            {
                var backupType = type as BackupType;
                if (backupType == null || backupType == BackupType.None)
                {
                    continue;
                }
                // Erstelle für BackupType provided alle Ordner falls sie nicht existieren.
                foreach (var dirName in backupType.DirNames)
                {
                    CreateMissingFolder(Path.Combine(_backupRoot, dirName));
                }
            }
        }

        protected void CreateMissingFolder(string folderName)
        {
            if (!Directory.Exists(folderName))
            {
                try
                {
                    Directory.CreateDirectory(folderName);
                }
                catch (Exception ex)
                {
                    _ae.OnError("Order erstellen", ErrorType.Error, ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns the chosen path even when creation fails, after reporting the error.
        /// </summary>
        private string CreateNewBackupDirectory(int max, string rootDir)
        {
            var newDir = FindNextFreeDirectory(max, rootDir);
            try
            {
                Directory.CreateDirectory(newDir);
            }
            catch (Exception ex)
            {
                _ae.OnError("Ordner erstellen", ErrorType.Error, ex.Message);
            }
            return newDir;
        }

        /// <summary>
        /// Returns the lowest-numbered "#n" name below rootDir that does not exist. The loop tests
        /// each name one step behind the counter, so #1 is tested twice; with #1 and #2 present, it
        /// returns #3. If #1 through #max all exist, it returns #max, which already exists.
        /// </summary>
        private string FindNextFreeDirectory(int max, string rootDir)
        {
            var i = 1;
            var dir = Path.Combine(rootDir, $"#{i}");
            try
            {
                while (i <= max && Directory.Exists(dir))
                {
                    dir = Path.Combine(rootDir, $"#{i}");
                    i++;
                }
            }
            catch (Exception ex)
            {
                _ae.OnError("Ordner suchen", ErrorType.Error, ex.Message);
            }
            return dir;
        }

        /// <summary>
        /// Same search as FindNextFreeDirectory, applied to files; with every slot taken, it
        /// returns #max, an existing name.
        /// </summary>
        private string FindNextFreeFile(int max, string rootDir)
        {
            var i = 1;
            var file = Path.Combine(rootDir, $"#{i}");
            try
            {
                while (i <= max && File.Exists(file))
                {
                    file = Path.Combine(rootDir, $"#{i}");
                    i++;
                }
            }
            catch (Exception ex)
            {
                _ae.OnError("Datei suchen", ErrorType.Error, ex.Message);
            }
            return file;
        }

        /// <summary>
        /// Returns 0 when listing fails, after reporting the error, so callers then skip pruning.
        /// </summary>
        private int GetDirectoryCount(string path)
        {
            var nr = 0;
            try
            {
                nr = Directory.GetDirectories(path).Length;
            }
            catch (Exception ex)
            {
                _ae.OnError("Ordnerzugriff", ErrorType.Error, ex.Message);
            }
            return nr;
        }

        private int GetFileCount(string path)
        {
            var nr = 0;
            try
            {
                nr = Directory.GetFiles(path).Length;
            }
            catch (Exception ex)
            {
                _ae.OnError("Ordnerzugriff", ErrorType.Error, ex.Message);
            }
            return nr;
        }

        /// <summary>
        /// Returns the full path of the subfolder with the earliest last write time, skipping the
        /// one equal to currentPath by exact string comparison; on a tie, the first listed wins.
        /// Returns an empty string when there is no candidate or listing fails.
        /// </summary>
        private string FindOldestDirectory(string path, string currentPath)
        {
            var info = new DirectoryInfo(path);
            DirectoryInfo oldestDir = null;
            try
            {
                var dirs = info.GetDirectories();
                foreach (var entry in dirs)
                {
                    if (entry.FullName == currentPath)
                    {
                        continue;
                    }
                    else if (oldestDir == null)
                    {
                        oldestDir = entry;
                    }
                    if (entry.LastWriteTimeUtc.CompareTo(oldestDir.LastWriteTimeUtc) < 0)
                    {
                        oldestDir = entry;
                    }
                }
            }
            catch (Exception ex)
            {
                _ae.OnError("Ordnerzugriff", ErrorType.Error, ex.Message);
            }
            if (oldestDir == null)
            {
                return "";
            }
            return oldestDir.FullName;
        }

        /// <summary>
        /// Works like FindOldestDirectory for files; backupFile is skipped whether it is given as a
        /// bare name or a full path.
        /// </summary>
        private string FindOldestFile(string path, string backupFile)
        {
            var info = new DirectoryInfo(path);
            FileInfo oldestFile = null;
            try
            {
                var files = info.GetFiles();
                foreach (var entry in files)
                {
                    if (entry.Name == backupFile || entry.FullName == backupFile)
                    {
                        continue;
                    }
                    if (oldestFile == null)
                    {
                        oldestFile = entry;
                    }
                    if (entry.LastWriteTimeUtc.CompareTo(oldestFile.LastWriteTimeUtc) < 0)
                    {
                        oldestFile = entry;
                    }
                }
            }
            catch (Exception ex)
            {
                _ae.OnError("Ordnerzugriff", ErrorType.Error, ex.Message);
            }
            if (oldestFile == null)
            {
                return "";
            }
            return oldestFile.FullName;
        }

        /// <summary>
        /// Backs up the current state at restoreTargetLocation before a restore, choosing the
        /// method by the type of the backup being restored. The restored backup's location is
        /// passed as the path to keep, so this backup cannot prune the one about to be restored.
        /// Types not listed here, such as ProjectFilesSiGe or Parameterliste, back up nothing.
        /// </summary>
        public virtual async Task DoBackup(string restoreTargetLocation, BackupFile file)
        {
            Task backupTask = null;
            if (file.Type == BackupType.ProjectFiles)
            {
                var backupProject = (BackupFileProject)file;
                // For folder backups, the folder holding the backup file is the one to protect.
                var backupDirectory = Path.GetDirectoryName(file.FilePath);
                if (backupProject.IsAutosave)
                {
                    // The autosave takes the project name from the target folder's name.
                    backupTask = Task.Run(async () =>
                        await BackupAutosave(restoreTargetLocation, backupDirectory,
                            Path.GetFileName(restoreTargetLocation)));
                }
                else
                {
                    backupTask = BackupManualSave(restoreTargetLocation, backupDirectory);
                }
            }
            else if (file.Type == BackupType.ContactDb)
            {
                // Synchronous file backups run on the thread pool so the caller can await them.
                backupTask = Task.Run(() => BackupCpyDb(restoreTargetLocation, file.FilePath));
            }
            else if (file.Type == BackupType.Element)
            {
                backupTask = Task.Run(() => BackupElement(restoreTargetLocation, file.FilePath));
            }
            else if (file.Type == BackupType.TextFiles)
            {
                backupTask = Task.Run(() => BackUpTextFile(restoreTargetLocation, file.FilePath));
            }
            else if (file.Type == BackupType.Lbs)
            {
                backupTask = Task.Run(async () =>
                    await BackUpLb(restoreTargetLocation, Path.GetDirectoryName(file.FilePath)));
            }
            else if (file.Type == BackupType.PriceTablesCalc)
            {
                backupTask = Task.Run(() => BackUpPreistabelle(restoreTargetLocation, file.FilePath));
            }
            else if (file.Type == BackupType.PriceTablesEst)
            {
                backupTask = Task.Run(() => BackUpPreistabelleEst(restoreTargetLocation, file.FilePath));
            }
            else if (file.Type == BackupType.AvaAltImport)
            {
                backupTask = DoBackupFolder(Path.Combine(_backupRoot, BackupType.AvaAltImport.DirNames[0]),
                    LimitBackupOldProject, restoreTargetLocation, ["*"], [], [], Path.GetDirectoryName(file.FilePath));
            }
            if (backupTask != null)
            {
                await backupTask;
            }
        }
        /// <summary>
        /// Backs up the current project state before a restore and verifies the copy.
        /// A project without files needs no backup and counts as backed up.
        /// </summary>
        internal async Task<bool> BackupBeforeProjectRestore(string sourceDir, BackupFile file)
        {
            // Lock files and the hidden recovery and structure-backup folders are excluded; all
            // other top-level files, and every file under the remaining subfolders, make up the
            // project.
            try
            {
                // A cancellation thrown here or after the copy is caught below and reported like
                // any other failure, returning false.
                _ae.Ct.ThrowIfCancellationRequested();
                var projectFiles = Directory.GetFiles(sourceDir).Select(Path.GetFileName)
                    .Where(name => !name.Equals("ava.lock", StringComparison.OrdinalIgnoreCase) &&
                                   !name.Equals("sige.lock", StringComparison.OrdinalIgnoreCase))
                    .ToArray();
                // Hidden recovery and structure-backup folders are not part of the user project.
                var projectDirs = Directory.GetDirectories(sourceDir)
                    .Select(Path.GetFileName)
                    .Where(name => !name.StartsWith(".ava-recovery-", StringComparison.Ordinal) &&
                                   !name.StartsWith(".structure-backup-", StringComparison.Ordinal))
                    .ToArray();
                var originals = CreateRestrictedFileMap(sourceDir, [], projectDirs, projectFiles)
                    .ToDictionary(path => Path.GetRelativePath(sourceDir, path),
                        SharedFileTransaction.Hash, StringComparer.OrdinalIgnoreCase);
                if (originals.Count == 0)
                {
                    return true;
                }
                // An error already recorded on AvaError stops the restore before any copy.
                if (!_ae.IsSuccessful(false))
                {
                    return false;
                }

                // SiGe and AvaAltImport projects keep their own backup category, and every other
                // type is stored as ProjectFiles; the last DirNames entry is used as the folder.
                var type = file.Type == BackupType.ProjectFilesSiGe ? BackupType.ProjectFilesSiGe :
                    file.Type == BackupType.AvaAltImport ? BackupType.AvaAltImport : BackupType.ProjectFiles;
                var backup = await BackupFolder(
                    Path.Combine(_backupRoot, type.DirNames[^1]), LimitBackupManualSave,
                    sourceDir, [], projectDirs, projectFiles, Path.GetDirectoryName(file.FilePath));
                _ae.Ct.ThrowIfCancellationRequested();
                // Each original relative path must exist in the backup with the same hash; unlike
                // BackupLbForStructureChange, extra files in the backup do not fail the check.
                if (backup == null || !_ae.IsSuccessful(false) || originals.Any(entry =>
                        !File.Exists(Path.Combine(backup, entry.Key)) ||
                        SharedFileTransaction.Hash(Path.Combine(backup, entry.Key)) != entry.Value))
                {
                    throw new IOException(
                        "Die Sicherung des bisherigen Projektstands konnte nicht vollständig geprüft werden. Das Projekt wurde nicht wiederhergestellt.");
                }
                return true;
            }
            catch (Exception ex)
            {
                _ae.OnError(ex, "", true);
                return false;
            }
        }

        /// <summary>
        /// Identical path strings count as equal without reading either file. Any failure to open
        /// either file counts as not equal, including a locked or read-only file, since
        /// FileMode.Open alone requests read-write access.
        /// </summary>
        private static bool FileEquals(string fileName1, string fileName2)
        {
            if (fileName1 == fileName2)
            {
                return true;
            }
            try
            {
                using var stream1 = new FileStream(fileName1, FileMode.Open);
                using var stream2 = new FileStream(fileName2, FileMode.Open);
                return FileStreamEquals(stream1, stream2);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads both streams in 2048-byte chunks and compares them; differing read lengths mean
        /// different sizes and end the comparison. For example, two identical 5000-byte files read
        /// 2048, 2048 and 904 bytes, then 0 from both, which returns true.
        /// </summary>
        private static bool FileStreamEquals(FileStream stream1, FileStream stream2)
        {
            const int bufferSize = 2048;
            var one = new byte[bufferSize];
            var two = new byte[bufferSize];
            int iData1, iData2;
            do
            {
                iData1 = stream1.Read(one, 0, bufferSize);
                iData2 = stream2.Read(two, 0, bufferSize);
                if (iData1 != iData2)
                {
                    return false;
                }
                if (iData1 == 0)
                {
                    return true;
                }
            } while (one.Take(iData1).SequenceEqual(two.Take(iData2)));
            return false;
        }

        /// <summary>
        /// Replaces the shared list of project file names used by manual save, autosave and
        /// HasVerifiedManualSave.
        /// </summary>
        private void SetProjectFoldersAndFiles(string lvName)
        {
            _projectBackupSpecificFiles = new[]
            {
                lvName + ".ATX",
                lvName + ".ACD",
                lvName + ".ABX",
                lvName + ".KKX",
                lvName + ".MBX",
                lvName + ".cpt",
                lvName + @"_Deckblatt.docx",
                lvName + @"_Angebotsbestimmungen.docx",
                lvName + @"_Schlusstext.docx",
                ".ava-images.json"
            };
        }

        /// <summary>
        /// Set in the constructor only when the backup root exists.
        /// </summary>
        private readonly string[] _lbBackupExtensions;
        /// <summary>
        /// Assigned by BackUpLb; BackupLbForStructureChange uses its own local list.
        /// </summary>
        private string[] _lbBackupFolders;
        private string[] _projectBackupSpecificFiles;
        /// <summary>
        /// Result of the last BackupManualSave; null if it failed or none has run.
        /// </summary>
        private string _manualSaveBackup;
        /// <summary>
        /// Full source path of that save, compared case-insensitively.
        /// </summary>
        private string _manualSaveSource;
    }
}
