/*
 * Restores one backup file to its working location, with a separate branch in Restore for each
 * backup type: projects, price tables, Leistungsbücher, contact databases, element definitions and
 * text files. Questions to the user go out as events, and the class reads the shared
 * BackUpRestoreFormCallback right after raising each one, so a handler must set SelectedName,
 * IsCancelled or IsOverwritten before it returns. Most branches let a BackupHandler save the
 * current state first, then copy under a lock lease and a SharedFileTransaction, and finally
 * refresh the affected index or loader. Cancellation and failure both come back as an empty
 * string, with any errors recorded in the AvaError.
 */
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Internal;
using LanbeVio.FileOperations.Internal.Prices;
using LanbeVio.Logics;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace LanbeVio.FileOperations.Backup.BackupRestoreLogic;

public class BackupRestore
{
    private readonly SystemConfig _config;
    private readonly BackUpRestoreFormCallback _backUpRestoreFormCallback;
    /// <summary>
    /// Type of the file being restored, set at the start of Restore; GetFileNameFromUser and
    /// CopyFileToNewDirectory read it for the file extension and the lock path.
    /// </summary>
    private BackupType _btType;

    public BackupRestore(SystemConfig sysconfig, BackUpRestoreFormCallback backUpRestoreFormCallback)
    {
        _config = sysconfig;
        _backUpRestoreFormCallback = backUpRestoreFormCallback;
    }

    public event EventHandler DirectoryExistsPopupRequested;
    public event EventHandler FileExistsPopupRequested;
    public event EventHandler EnterFileNamePopupRequested;

    public BackUpRestoreFormCallback BackUpRestoreFormCallback => _backUpRestoreFormCallback;

    /// <summary>
    ///     Restore a backup file to the original directory.
    /// </summary>
    public Task<string> Restore(DataControl dc, BackupFile file, AvaError ae)
    {
        // Same restore without a hook before the project copy.
        return Restore(dc, file, ae, beforeProjectCopy: null);
    }

    /// <summary>
    /// Returns the restored file or directory path, or "" on cancellation or failure.
    /// beforeProjectCopy runs only in the project branch, before the lock is taken.
    /// </summary>
    public async Task<string> Restore(
        DataControl dc,
        BackupFile file,
        AvaError ae,
        Action beforeProjectCopy)
    {
        _btType = file.Type;
        BackupHandler bh = new(ae);
        bh.InitHandler();
        // Errors raised by InitHandler reach the caller only through ae, so it is checked here
        // before anything is touched.
        if (!ae.IsSuccessful())
        {
            return "";
        }

        string newDirectory;
        bool canceled;

        // Restore Projekt
        if (file.Type == BackupType.ProjectFiles || file.Type == BackupType.ProjectFilesSiGe || file.Type == BackupType.AvaAltImport)
        {
            if (file is not BackupFileProject bfp)
            {
                return "";
            }

            // Ask for new project name if is default name
            if (file.Type == BackupType.AvaAltImport ||
                bfp.ProjektName.LeistungsverzeichnisName == VersionSpecific.DefaultLvName)
            {
                // The returned name already carries the restore extension of _btType.
                var filename = GetFileNameFromUser(out canceled);
                if (canceled) return "";
                bfp.ProjektName.Name = filename;
            }

            // isSubFolder is false, so an existing directory that is not empty triggers the
            // overwrite question.
            newDirectory = CreateNewDirectory(bfp.ProjektName.ProjektDirectoryPath, false, ae, out canceled);
            if (canceled)
            {
                return "";
            }

            // Restore project
            try
            {
                beforeProjectCopy?.Invoke();
                // The lock file sits inside the target directory and is released when the try
                // block ends, after the copy.
                using var lockLease = ResourceLockLease.Acquire(Path.Combine(
                    newDirectory,
                    file.Type == BackupType.ProjectFilesSiGe ? "sige.lock" : "ava.lock"));
                // If the pre-restore backup fails, the restore stops before any project file is
                // copied.
                if (!await bh.BackupBeforeProjectRestore(newDirectory, file))
                    return "";
                // Copies everything in the folder that holds the backup file, not just the file
                // itself.
                RestoreProjectFiles(Path.GetDirectoryName(file.FilePath), newDirectory, ae);
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
                return "";
            }

            // Re-index projects
            try
            {
                var projindex = new LogicProjectIndex(dc.ConfigSys.PathProjects, true, ae);
                // Failures here are reported but do not undo the copy, so the new directory is
                // still returned.
                projindex.Run();
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
            }

            return newDirectory;
        }

        // Restore Prices
        if (file.Type == BackupType.PriceTablesCalc || file.Type == BackupType.PriceTablesEst)
        {
            if (file is not BackupFilePriceTable bfpt)
            {
                return "";
            }

            // The backup name with the restore extension, placed in the price directory.
            var fileName = Path.ChangeExtension(bfpt.Name, _btType.RestoreFileExtension);
            var filePath = Path.Combine(_config.PathPrices, fileName);

            // Backs up the current price table before it is replaced; success is judged only
            // through ae.
            await bh.DoBackup(filePath, file);
            if (!ae.IsSuccessful())
            {
                return "";
            }

            if (!CheckIfFileExists(filePath))
            {
                return "";
            }

            Preistabelle pt;
            if (file.Type == BackupType.PriceTablesCalc)
            {
                pt = new PreistabelleCalc(_config.PathPrices, Path.GetFileNameWithoutExtension(fileName));
            }
            else
            {
                pt = new PreistabelleEst(_config.PathPrices, Path.GetFileNameWithoutExtension(fileName));
            }

            // An existing table is loaded into dc.Prt first; the new data then comes from the
            // backup file through PreistabellenLoader, not from a file copy.
            if (File.Exists(filePath))
            {
                dc.Prt.LoadPreistabelle(pt);
            }

            // A separate operation, so only errors from this load decide IsLoaded; they are then
            // copied into ae.
            var localAe = ae.CreateOperation();
            new PreistabellenLoader(dc: dc, null, file.FilePath, localAe).Run(pt);
            pt.IsLoaded = localAe.IsSuccessful();

            foreach (ErrorData error in localAe.ErrorList)
            {
                ae.OnError(error);
            }

            if (!pt.IsLoaded)
            {
                return "";
            }

            dc.Prt.UpdatePreistabelle(pt.PrtType, pt);
            // The restored path is returned only if the table change could be committed.
            if (!dc.Prt.TryCommitPreistabellenChanges(ae))
            {
                return "";
            }

            return filePath;
        }

        // Restore Lb
        if (file.Type == BackupType.Lbs)
        {
            if (file is not BackupFileLeistungsbuch bfl)
            {
                return "";
            }
            // The Leistungsbuch gets a directory under the text path; an existing non-empty one
            // triggers the overwrite question.
            var filePath = CreateNewDirectory(Path.Combine(_config.PathTexts, bfl.Lb), false, ae, out canceled);
            if (canceled)
            {
                return "";
            }

            await bh.DoBackup(filePath, file);
            if (!ae.IsSuccessful())
            {
                return "";
            }

            try
            {
                using var lockLease = ResourceLockLease.Acquire(Path.Combine(filePath, ".lock"));
                using var transaction = new SharedFileTransaction(filePath, null, null, ".ava-recovery-", null, RecoveryRetention.Restore);
                var sourceDir = Path.GetDirectoryName(file.FilePath);
                foreach (var sourcePath in Directory.GetFiles(sourceDir, "*", SearchOption.AllDirectories))
                {
                    // Each file below the backup folder is staged under the same relative path in
                    // the target directory.
                    transaction.Stage(
                        Path.Combine(filePath, Path.GetRelativePath(sourceDir, sourcePath)),
                        staged => File.Copy(sourcePath, staged));
                }
                // The staged copies are committed together at the end, with ae's cancellation
                // token; an exception before this line skips the commit.
                transaction.Commit(ae.Ct);
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
                return "";
            }

            FileLoader fl = new(dc, ae);
            // Reloads the Leistungsbücher so the restored one is picked up.
            fl.ReadLbs();
            return filePath;
        }

        // Restore Contacts
        if (file.Type == BackupType.ContactDb)
        {
            string filePath;
            // Asks for names until one does not exist yet or the user allows overwriting it;
            // cancelling ends the restore.
            do
            {
                string fileName = GetFileNameFromUser(out canceled);
                if (canceled)
                {
                    return "";
                }

                filePath = Path.Combine(_config.PathCompanies, fileName);
            }
            while (!CheckIfFileExists(filePath));

            // isSubFile is true, so the copy does not ask about overwriting a second time.
            if (!await CopyFileToNewDirectory(bh, file, filePath, true, ae))
            {
                return "";
            }

            return filePath;
        }

        // Restore Elemente
        if (file.Type == BackupType.Element)
        {
            if (file is not BackupFileElement bfe)
            {
                return "";
            }

            var fileName = Path.ChangeExtension(bfe.Name, _btType.RestoreFileExtension);
            var filePath = Path.Combine(_config.PathElements, fileName);

            await bh.DoBackup(filePath, file);
            if (!ae.IsSuccessful())
            {
                return "";
            }

            // isSubFile is false, so the overwrite question comes up here if the target exists.
            if (!await CopyFileToNewDirectory(bh, file, filePath, false, ae))
            {
                return "";
            }

            // Rebuilds the element definition; its errors decide whether the path or "" is
            // returned.
            dc.Em.CreateNewElementDefinition(ae);
            return ae.IsSuccessful() ? filePath : "";
        }

        // Restore Text files
        if (file.Type == BackupType.TextFiles)
        {
            if (file is not BackupFileTextFile bftf)
            {
                return "";
            }
            // A cancel already set in the callback stops the restore before anything is copied.
            if (BackUpRestoreFormCallback.IsCancelled)
            {
                return "";
            }

            // With Lb "A" and Lg "B", this gives A, a separator, then B with the restore
            // extension, relative to the text path.
            var fileName = Path.ChangeExtension(Path.Combine(bftf.Lb, bftf.Lg), _btType.RestoreFileExtension);
            var filePath = Path.Combine(_config.PathTexts, fileName);
            if (!await CopyFileToNewDirectory(bh, file, filePath, true, ae))
            {
                return "";
            }

            return filePath;
        }

        // Types not handled above restore nothing.
        return "";
    }

    /// <summary>
    ///     Checks if a file exists at the specified path and prompts the user to overwrite it if
    ///     necessary.
    /// </summary>
    private bool CheckIfFileExists(string filePath)
    {
        // Returns true when the file is absent or the user chose to overwrite it.
        if (File.Exists(filePath))
        {
            FileExistsPopupRequested?.Invoke(this, EventArgs.Empty);
            if (!BackUpRestoreFormCallback.IsOverwritten)
            {
                return false;
            }
        }

        return true;
    }

    private string CreateNewDirectory(string path, bool isSubFolder, AvaError ae, out bool canceled)
    {
        try
        {
            // An existing but empty directory is reused without asking; for subfolders the
            // question is skipped entirely.
            if (Directory.Exists(path) && (Directory.GetDirectories(path).Length > 0 || Directory.GetFiles(path).Length > 0) && !isSubFolder)
            {
                DirectoryExistsPopupRequested?.Invoke(this, EventArgs.Empty);
                if (!BackUpRestoreFormCallback.IsOverwritten)
                {
                    canceled = true;
                    return "";
                }
            }

            Directory.CreateDirectory(path);
        }
        catch (Exception e)
        {
            // Errors are reported and treated as a cancel, so callers simply return "".
            ae.OnError(e);
            canceled = true;
            return "";
        }

        canceled = false;
        return path;
    }

    /// <summary>
    /// Copies a project folder into destinationPath as a single transaction, with cancellation
    /// checked before the scan and before each staged file; replace is passed on to the
    /// transaction.
    /// </summary>
    internal static void RestoreProjectFiles(string sourcePath, string destinationPath, AvaError ae, Action<string, string> replace = null)
    {
        ae.Ct.ThrowIfCancellationRequested();
        // A file is skipped if any segment of its relative path starts with a recovery or
        // structure-backup prefix; for example, sub/.ava-recovery-x/a.txt is left out. Lock files
        // are skipped too.
        var files = Directory.GetFiles(sourcePath, "*", SearchOption.AllDirectories)
            .Where(path =>
                !Path.GetRelativePath(sourcePath, path).Split(Path.DirectorySeparatorChar).Any(part =>
                    part.StartsWith(".ava-recovery-", StringComparison.Ordinal) ||
                    part.StartsWith(".structure-backup-", StringComparison.Ordinal)))
            .Where(path => !Path.GetFileName(path).Equals("ava.lock", StringComparison.OrdinalIgnoreCase) &&
                           !Path.GetFileName(path).Equals("sige.lock", StringComparison.OrdinalIgnoreCase))
            .OrderBy(path => path, StringComparer.OrdinalIgnoreCase)
            .ToArray();

        using var transaction = new SharedFileTransaction(destinationPath, null, replace, ".ava-recovery-", null, RecoveryRetention.Restore);
        foreach (var sourcePath2 in files)
        {
            ae.Ct.ThrowIfCancellationRequested();
            transaction.Stage(
                Path.Combine(destinationPath, Path.GetRelativePath(sourcePath, sourcePath2)),
                staged => File.Copy(sourcePath2, staged));
        }
        transaction.Commit(ae.Ct);
    }

    /// <summary>
    ///     Copy the contents of a file to a new file.
    /// </summary>
    /// <param name="bh">The Backup Handler.</param>
    /// <param name="sourceFile">File which holds the source files.</param>
    /// <param name="filePath">File to copy the contents to.</param>
    /// <param name="isSubFile">True, if it is a file for a subfolder.</param>
    /// <param name="ae">The Error.</param>
    private async Task<bool> CopyFileToNewDirectory(BackupHandler bh, BackupFile sourceFile,
        string filePath, bool isSubFile, AvaError ae)
    {
        // Sub-files skip the overwrite question; the caller either asked already or does not need
        // to ask.
        if (!isSubFile && !CheckIfFileExists(filePath))
        {
            return false;
        }

        // A backup of the target is made only when there is something to replace.
        if (File.Exists(filePath))
        {
            await bh.DoBackup(filePath, sourceFile);
        }

        if (!ae.IsSuccessful())
        {
            return false;
        }

        // Text files share one lock in their target directory and elements share one under the
        // element path; price tables use the file with a .lock extension, and all other files use
        // the file name plus .lock, so x.db becomes x.db.lock.
        using var lockLease = ResourceLockLease.Acquire(_btType == BackupType.TextFiles
            ? Path.Combine(Path.GetDirectoryName(filePath)!, ".lock")
            : _btType == BackupType.Element
                ? Path.Combine(_config.PathElements, ".elements.lock")
                : _btType == BackupType.PriceTablesCalc || _btType == BackupType.PriceTablesEst
                    ? Path.ChangeExtension(filePath, ".lock")
                    : filePath + ".lock");
        // The target is written from a staged copy of the backup file.
        SharedFileTransaction.Write(
            filePath,
            staged => File.Copy(sourceFile.FilePath, staged),
            RecoveryRetention.Restore);
        return true;
    }

    /// <summary>
    ///     Gets the file name from the user.
    /// </summary>
    /// <returns>The user entered file name with the according file extension.</returns>
    private string GetFileNameFromUser(out bool isCanceled)
    {
        // A handler fills in SelectedName or sets IsCancelled before returning.
        EnterFileNamePopupRequested?.Invoke(this, EventArgs.Empty);
        if (BackUpRestoreFormCallback.IsCancelled)
        {
            isCanceled = true;
            return "";
        }
        isCanceled = false;
        // The user's extension is replaced; for example, "Neu.txt" becomes "Neu" with the restore
        // extension of _btType.
        return Path.ChangeExtension(BackUpRestoreFormCallback.SelectedName, _btType.RestoreFileExtension);
    }
}

/// <summary>
///     Data structure to handle results from user input popup.
/// </summary>
public class BackUpRestoreFormCallback
{
    public string SelectedName { get; set; }

    public bool IsCancelled { get; set; }

    public bool IsOverwritten { get; set; }

    /// <summary>
    /// Sets all three answers back to their defaults. Without this they stay set, because the
    /// restore code only reads them.
    /// </summary>
    public void Reset()
    {
        SelectedName = null;
        IsCancelled = false;
        IsOverwritten = false;
    }
}
