/*
 * Scans a data root for leftover recovery sets and can migrate them, and separately migrates
 * closed legacy recoveries once per root. `Run` walks directories breadth-first from the full root
 * path and inspects each directory's recovery sets. When asked to migrate, it takes the lock files
 * that `LockPaths` names, runs a cleanup transaction and inspects the directory again.
 * `MigrateClosedDrafts` walks depth-first to a fixed depth and records success in a stamp file,
 * which makes later calls return early. Both walks skip recovery, backup and workspace folders and
 * do not descend into links below the root.
 */
using System.Diagnostics;

namespace LanbeVio.FileOperations.Access;

public sealed record RecoveryResourceReport(
    string ResourceDirectory,
    IReadOnlyList<RecoverySetReport> Before,
    IReadOnlyList<RecoverySetReport> After,
    string Failure);

public static class RecoverySupportScan
{
    /// <summary>
    /// Directories without recovery sets add no report. Only link, failure and limit entries are
    /// reported without sets, so an empty result means nothing was found.
    /// </summary>
    public static IReadOnlyList<RecoveryResourceReport> Run(string root, RecoveryResourceKind kind,
        bool migrate = false, CancellationToken cancellationToken = default, int directoryLimit = 10000)
    {
        root = Path.GetFullPath(root);
        Queue<string> queue = new();
        List<RecoveryResourceReport> reports = [];
        queue.Enqueue(root);
        int visited = 0;
        while (queue.TryDequeue(out string? directory))
        {
            cancellationToken.ThrowIfCancellationRequested();
            // `visited` counts dequeued directories. With the default limit of 10000, the 10001st
            // directory gets a limit entry instead of a scan, and everything still queued is
            // dropped.
            if (++visited > directoryLimit)
            {
                reports.Add(new(directory, [], [],
                    "Das Verzeichnislimit des Supportscans wurde erreicht; der Bericht ist unvollständig. Bitte kleinere Datenwurzeln auswählen."));
                break;
            }
            try
            {
                // A link is reported but neither inspected nor enqueued, so nothing beneath it is
                // scanned.
                if ((File.GetAttributes(directory) & FileAttributes.ReparsePoint) != 0)
                {
                    reports.Add(new(directory, [], [], "Verknüpfung wird nicht durchsucht."));
                    continue;
                }
                // This first inspection decides whether migration runs at all, and it also becomes
                // the report's before list.
                IReadOnlyList<RecoverySetReport> before = SharedFileTransaction.InspectRecoveries(directory, root, true);
                string? failure = null;
                if (migrate && before.Count > 0)
                {
                    // Leases are gathered in a list so that the `finally` block releases every
                    // lock acquired so far, even when a later `Acquire` throws.
                    List<ResourceLockLease> leases = [];
                    try
                    {
                        foreach (string target in LockPaths(root, directory, kind, before)
                                     .Distinct(StringComparer.OrdinalIgnoreCase))
                        {
                            leases.Add(ResourceLockLease.Acquire(target));
                        }
                        using SharedFileTransaction cleanup = new(directory, null, null, ".ava-recovery-", root,
                            RecoveryRetention.Document, default, true);
                        failure = cleanup.CleanupFailure?.Exception.Message;
                    }
                    catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or ArgumentException)
                    {
                        failure = ex.Message;
                    }
                    finally
                    {
                        // Locks are released in the reverse of their acquisition order.
                        foreach (ResourceLockLease lease in leases.AsEnumerable().Reverse())
                        {
                            lease.Dispose();
                        }
                    }
                }
                if (before.Count > 0)
                {
                    // With migrate set, the after list comes from a fresh inspection once cleanup
                    // is done. Otherwise the after list is the same list as before.
                    reports.Add(new(directory, before,
                        migrate ? SharedFileTransaction.InspectRecoveries(directory, root, true) : before, failure));
                }
                foreach (string child in Directory.EnumerateDirectories(directory))
                {
                    string name = Path.GetFileName(child);
                    // Recovery, structure-backup, workspace and `.ava-` folders are never queued.
                    // These name checks are case-sensitive.
                    if (!name.StartsWith(".ava-recovery-", StringComparison.Ordinal)
                        && !name.StartsWith(".structure-backup-", StringComparison.Ordinal)
                        && name != RecoveryWorkspace.FolderName
                        && !name.StartsWith(".ava-", StringComparison.Ordinal))
                    {
                        queue.Enqueue(child);
                    }
                }
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or ArgumentException)
            {
                reports.Add(new(directory, [], [], ex.Message));
            }
        }
        return reports;
    }

    /// <summary>
    /// A blank or relative root returns at once. Errors are written to trace output instead of
    /// being thrown, and only cancellation escapes.
    /// </summary>
    public static void MigrateClosedDrafts(string root, CancellationToken cancellationToken = default)
    {
        if (string.IsNullOrWhiteSpace(root) || !Path.IsPathFullyQualified(root)) return;
        cancellationToken.ThrowIfCancellationRequested();
        bool rootIsLink;
        try
        {
            root = Path.TrimEndingDirectorySeparator(Path.GetFullPath(root));
            FileAttributes attributes = File.GetAttributes(root);
            if ((attributes & FileAttributes.Directory) == 0) return;
            // A link root is still walked, but only if its target resolves, and the flag is passed
            // to every migration call.
            rootIsLink = (attributes & FileAttributes.ReparsePoint) != 0;
            if (rootIsLink && Directory.ResolveLinkTarget(root, false) == null)
            {
                Trace.WriteLine($"Die Verknüpfung am Datenstamm konnte nicht aufgelöst werden: {root}");
                return;
            }
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or ArgumentException)
        {
            Trace.WriteLine(ex.Message);
            return;
        }
        string? stamp = null;
        try
        {
            // An existing stamp means migration already finished for this root. If reading the
            // stamp throws, `stamp` stays null and the walk still runs but publishes nothing.
            stamp = SharedFileTransaction.GetLegacyMigrationStamp(root);
            if (stamp != null && File.Exists(stamp)) return;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            Trace.WriteLine(ex.Message);
        }
        // The result is the AND of every directory's migration and of every caught failure, so one
        // failure blocks the stamp.
        bool migrated = true;
        // The stack makes the walk depth-first, and each entry carries its depth below the root at
        // 0.
        Stack<(string Path, int Depth)> directories = new();
        directories.Push((root, 0));
        while (directories.TryPop(out (string Path, int Depth) current))
        {
            cancellationToken.ThrowIfCancellationRequested();
            (string directory, int depth) = current;
            try
            {
                // Only the root may be a link. A deeper link is skipped without counting as a
                // failure.
                if (depth > 0 && (File.GetAttributes(directory) & FileAttributes.ReparsePoint) != 0) continue;
                migrated &= SharedFileTransaction.MigrateClosedLegacyRecoveries(directory, root, rootIsLink, cancellationToken);
                // A directory at depth 8 is still migrated but its children are not visited, so
                // depths 0 to 8 are covered.
                if (depth >= 8) continue;
                foreach (string child in Directory.EnumerateDirectories(directory))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    string name = Path.GetFileName(child);
                    // Unlike in `Run`, these exclusions ignore case.
                    if (!name.StartsWith(".ava-", StringComparison.OrdinalIgnoreCase)
                        && !name.StartsWith(".structure-backup-", StringComparison.OrdinalIgnoreCase)
                        && !string.Equals(name, RecoveryWorkspace.FolderName, StringComparison.OrdinalIgnoreCase))
                    {
                        directories.Push((child, depth + 1));
                    }
                }
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or ArgumentException)
            {
                migrated = false;
                Trace.WriteLine(ex.Message);
            }
        }
        cancellationToken.ThrowIfCancellationRequested();
        if (!migrated || stamp == null) return;
        try
        {
            // The stamp is published only if its path is unchanged since the start and no stamp
            // file appeared in the meantime.
            if (stamp == SharedFileTransaction.GetLegacyMigrationStamp(root) && !File.Exists(stamp))
            {
                SharedFileTransaction.PublishLegacyMigrationStamp(stamp);
            }
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            Trace.WriteLine(ex.Message);
        }
    }

    /// <summary>
    /// Yields the lock files for one directory by resource kind. The fixed kinds name fixed files.
    /// Any other kind locks the root catalog and then every distinct target of the sets, adding
    /// `.lock` to each, in case-insensitive sorted order. That order stays the same whatever the
    /// order of the sets.
    /// </summary>
    private static IEnumerable<string> LockPaths(string root, string directory, RecoveryResourceKind kind,
        IReadOnlyList<RecoverySetReport> sets)
    {
        if (kind == RecoveryResourceKind.Texts)
        {
            yield return Path.Combine(directory, ".lock");
            yield return Path.Combine(root, ".lb-catalog.lock");
        }
        else if (kind == RecoveryResourceKind.Projects)
        {
            yield return Path.Combine(root, ".ava-project-save.lock");
            yield return Path.Combine(directory, "ava.lock");
            yield return Path.Combine(directory, "sige.lock");
        }
        else
        {
            yield return Path.Combine(root, ".catalog.lock");
            foreach (string target in sets.SelectMany(@set => @set.Targets).Distinct(StringComparer.OrdinalIgnoreCase)
                         .Order(StringComparer.OrdinalIgnoreCase))
            {
                yield return target + ".lock";
            }
        }
    }
}
