using System.Collections.Concurrent;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Access;

namespace LanbeVio.FileOperations;

/// <summary>
/// Looks after the pictures a save copies into a project's folder: serialises the saves of one
/// project folder, remembers which picture files the program made itself (only those may ever be
/// removed again) and brings back a picture that was set aside in the folder's quarantine.
/// </summary>
public sealed class ProjectImageCleanup : IDisposable
{
    /// <summary>Folder beside the pictures that holds pictures set aside.</summary>
    public const string QuarantineFolderName = ".ava-image-quarantine";

    private const string OwnedListName = ".ava-owned-images";
    private const string SaveLockName = ".ava-project-save.lock";

    private static readonly ConcurrentDictionary<string, byte> Created = new(StringComparer.OrdinalIgnoreCase);

    private readonly string _projectDirectory;
    private readonly AvaError _ae;

    public ProjectImageCleanup(string projectDirectory, AvaError ae)
    {
        _projectDirectory = projectDirectory;
        _ae = ae;
    }

    /// <summary>
    /// True when pictures wait in the quarantine; they are only removed once a checked backup of the
    /// project holds them.
    /// </summary>
    public bool NeedsBackupVerification => QuarantinedFiles().Any();

    /// <summary>
    /// Ends the save: writes the list of pictures the program made and, when a checked backup is
    /// named, removes the quarantined pictures it holds.
    /// </summary>
    public void Complete(string backupVerification, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        foreach (var folder in Created.Keys.Select(Path.GetDirectoryName).Where(f => f != null && IsBelowProject(f)).Distinct(StringComparer.OrdinalIgnoreCase).ToList())
        {
            var list = Path.Combine(folder, OwnedListName);
            var owned = ReadOwned(folder);
            foreach (var file in Created.Keys.Where(k => string.Equals(Path.GetDirectoryName(k), folder, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                owned.Add(Path.GetFileName(file));
                Created.TryRemove(file, out _);
            }
            SharedFileTransaction.Write(list, staged => File.WriteAllLines(staged, owned.OrderBy(n => n, StringComparer.OrdinalIgnoreCase)),
                RecoveryRetention.Internal, cancellationToken);
        }

        if (string.IsNullOrEmpty(backupVerification)) return;
        foreach (var file in QuarantinedFiles().ToList())
        {
            cancellationToken.ThrowIfCancellationRequested();
            var inBackup = Path.Combine(backupVerification, file.Substring(_projectDirectory.Length).TrimStart(Path.DirectorySeparatorChar).Replace(QuarantineFolderName + Path.DirectorySeparatorChar, ""));
            if (File.Exists(inBackup) && SharedFileTransaction.Hash(inBackup) == SharedFileTransaction.Hash(file))
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception e) when (e is IOException or UnauthorizedAccessException)
                {
                    _ae?.OnError(file, ErrorType.Warning, e.Message);
                }
            }
        }
    }

    public void Dispose()
    {
    }

    private bool IsBelowProject(string folder) =>
        !string.IsNullOrEmpty(_projectDirectory) && Logics.ConvertUtils.IsSubDir(_projectDirectory, folder);

    private IEnumerable<string> QuarantinedFiles()
    {
        if (string.IsNullOrEmpty(_projectDirectory) || !Directory.Exists(_projectDirectory)) return Enumerable.Empty<string>();
        return Directory.GetDirectories(_projectDirectory, QuarantineFolderName, SearchOption.AllDirectories)
            .SelectMany(d => Directory.GetFiles(d));
    }

    #region static

    /// <summary>Lock file that serialises the saves into one project folder.</summary>
    public static string GetSaveLockPath(string projectDirectory)
    {
        var full = Path.GetFullPath(projectDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        var parent = Path.GetDirectoryName(full);
        return Path.Combine(string.IsNullOrEmpty(parent) ? full : parent, SaveLockName);
    }

    /// <summary>
    /// Waits until no other save writes into the project folder and takes its save lock.
    /// </summary>
    public static Task<ResourceLockLease> AcquireSaveLeaseAsync(string projectDirectory, CancellationToken cancellationToken)
    {
        var path = GetSaveLockPath(projectDirectory);
        return Task.Run(() => ResourceLockLease.Acquire(path, cancellationToken, TimeSpan.FromSeconds(30)), cancellationToken);
    }

    /// <summary>Notes that the program made this picture file.</summary>
    public static void RecordCreated(string path)
    {
        if (!string.IsNullOrEmpty(path)) Created[Path.GetFullPath(path)] = 0;
    }

    /// <summary>True when the program made this picture file (in this run or an earlier save).</summary>
    public static bool IsOwnedCopy(string path)
    {
        if (string.IsNullOrEmpty(path)) return false;
        var full = Path.GetFullPath(path);
        return Created.ContainsKey(full) || ReadOwned(Path.GetDirectoryName(full)).Contains(Path.GetFileName(full));
    }

    /// <summary>
    /// Brings a picture that was set aside back to <paramref name="path"/> when the path is missing.
    /// </summary>
    public static void RestoreIfQuarantined(string path, AvaError ae)
    {
        if (string.IsNullOrEmpty(path) || File.Exists(path)) return;
        try
        {
            var full = Path.GetFullPath(path);
            var quarantined = Path.Combine(Path.GetDirectoryName(full)!, QuarantineFolderName, Path.GetFileName(full));
            if (File.Exists(quarantined)) File.Move(quarantined, full);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException or ArgumentException or NotSupportedException)
        {
            ae?.OnError(path, ErrorType.Warning, e.Message);
        }
    }

    private static HashSet<string> ReadOwned(string folder)
    {
        var result = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var list = string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, OwnedListName);
        if (list == null || !File.Exists(list)) return result;
        foreach (var line in File.ReadAllLines(list))
            if (line.Trim().Length > 0) result.Add(line.Trim());
        return result;
    }

    #endregion
}
