/*
 * Collects file copies and deletions for one project directory in memory, keyed by full target
 * path, and writes them in one pass through a SharedFileTransaction on Commit. The constructor
 * first schedules deletion of the existing project files, so a save removes whatever is not copied
 * again before Commit. While alive, the instance is the ambient transaction of the current async
 * flow, reachable through Current, and Dispose restores the previous one. The needed order is:
 * construct, then Copy, CopyImage, Delete or CopyFolder, then Commit, and finally Dispose.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LanbeVio.FileOperations;

/// <summary>
/// Puffert Projektdateien genau einer fachlichen Änderung und committet sie atomar.
/// Temporäre Bildquellen werden beim Abschluss der Transaktion entfernt.
/// </summary>
sealed class ProjectSaveTransaction : System.IDisposable
{
    /// <summary>
    /// AsyncLocal carries the value into async continuations of the creating flow, and _previous
    /// lets a nested transaction restore the outer one on disposal.
    /// </summary>
    static readonly System.Threading.AsyncLocal<ProjectSaveTransaction> Ambient = new();
    internal static ProjectSaveTransaction Current => Ambient.Value;
    readonly ProjectSaveTransaction _previous;
    /// <summary>
    /// Maps each target full path to its source path, or to null for a deletion. Keys ignore case,
    /// and a later Copy or Delete for the same target replaces the earlier entry, which is how a
    /// re-copied file escapes the constructor's deletion.
    /// </summary>
    readonly Dictionary<string, string> _files = new(System.StringComparer.OrdinalIgnoreCase);
    readonly HashSet<string> _temporaryImages = new(System.StringComparer.OrdinalIgnoreCase);
    readonly string _root;
    readonly LanbeVio.FileOperations.Access.SharedFileSession _session;
    internal ProjectSaveTransaction(string directory, LanbeVio.FileOperations.Access.SharedFileSession session = null)
    {
        _session = session;
        // Exactly one trailing separator keeps Contains from accepting sibling folders: with root
        // 'C:\P\' the path 'C:\P2\a' does not match.
        _root = System.IO.Path.GetFullPath(directory).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
        if (System.IO.Directory.Exists(directory))
        {
            // Only top-level files with a project file extension are scheduled for deletion here.
            foreach (string file in System.IO.Directory.GetFiles(directory).Where(file => DataTypes.Project.LvProjectData.FileExtensions.Contains(System.IO.Path.GetExtension(file), System.StringComparer.OrdinalIgnoreCase)))
            {
                Delete(file);
            }
            // Files under the Grafik folder are not scheduled here, and publication artifacts in
            // the other folders are kept as well.
            foreach (string folder in DataTypes.Project.LvProjectData.Folders.Where(folder => folder != "Grafik"))
            {
                string current = System.IO.Path.Combine(directory, folder);
                if (!System.IO.Directory.Exists(current))
                {
                    continue;
                }
                foreach (string file in System.IO.Directory.GetFiles(current, "*", System.IO.SearchOption.AllDirectories).Where(file => !FileOperations.Access.RecoveryWorkspace.IsPublicationArtifact(file)))
                {
                    Delete(file);
                }
            }
        }
        // Registration comes after scheduling, so an exception during the scan leaves the ambient
        // value untouched.
        _previous = Ambient.Value;
        Ambient.Value = this;
    }
    internal bool Contains(string path)
    {
        // Case-insensitive prefix test on the full path; the root itself without a trailing
        // separator does not match.
        return System.IO.Path.GetFullPath(path).StartsWith(_root, System.StringComparison.OrdinalIgnoreCase);
    }
    internal void Copy(string source, string target)
    {
        if (!Contains(target))
        {
            throw new System.IO.IOException($"Datei liegt außerhalb des Zielprojekts: {target}");
        }
        _files[System.IO.Path.GetFullPath(target)] = source;
    }
    internal void CopyImage(string source, string target)
    {
        Copy(source, target);
        // The source is remembered and deleted in Dispose, whether or not Commit ran.
        _temporaryImages.Add(source);
    }
    internal void Delete(string target)
    {
        if (!Contains(target))
        {
            throw new System.IO.IOException($"Datei liegt außerhalb des Zielprojekts: {target}");
        }
        _files[System.IO.Path.GetFullPath(target)] = null;
    }
    internal void CopyFolder(string source, string target)
    {
        if (!System.IO.Directory.Exists(source))
        {
            return;
        }
        foreach (string file in System.IO.Directory.GetFiles(source, "*", System.IO.SearchOption.AllDirectories).Where(file => !FileOperations.Access.RecoveryWorkspace.IsPublicationArtifact(file)))
        {
            // The relative path keeps the folder structure below target.
            Copy(file, System.IO.Path.Combine(target, System.IO.Path.GetRelativePath(source, file)));
        }
    }
    /// <summary>
    /// A deletion is staged only if the target exists, and a copy only if the target is missing or
    /// its hash differs from the source, so unchanged files are not rewritten. Cancellation is
    /// checked before each entry and also passed to the final commit.
    /// </summary>
    internal void Commit(System.Threading.CancellationToken cancellationToken, System.Action<string, string> replace = null)
    {
        using LanbeVio.FileOperations.Access.SharedFileTransaction transaction = new(_root, _session, replace, ".ava-recovery-", documentKind: LanbeVio.FileOperations.Access.RecoveryRetention.Document, cancellationToken: cancellationToken);
        foreach ((string target, string source) in _files)
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (source == null)
            {
                if (System.IO.File.Exists(target))
                {
                    transaction.StageDelete(target);
                }
            }
            else if (!System.IO.File.Exists(target) || LanbeVio.FileOperations.Access.SharedFileTransaction.Hash(source) != LanbeVio.FileOperations.Access.SharedFileTransaction.Hash(target))
            {
                transaction.Stage(target, staged => System.IO.File.Copy(source, staged));
            }
        }
        transaction.Commit(cancellationToken);
    }
    public void Dispose()
    {
        // Restoring the saved value assumes transactions are disposed in reverse order of
        // creation.
        Ambient.Value = _previous;
        foreach (string image in _temporaryImages)
        {
            // A failure to remove one temporary image is ignored, so the remaining images are
            // still tried.
            try { System.IO.File.Delete(image); }
            catch (System.IO.IOException) { }
            catch (System.UnauthorizedAccessException) { }
        }
    }
}
