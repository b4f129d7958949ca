/*
 * Holds the process-wide state of the private recovery workspace. It resolves the workspace root,
 * which must be on a local drive. It maps each resource directory to a subfolder named by a
 * SHA-256 hash. It queues at most one user notice per resource, and it recognizes publication
 * temp-file names.
 */
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace LanbeVio.FileOperations.Access;

public static class RecoveryWorkspace
{
    public const string FolderName = "SaveRecovery";
    public const int PerResourceLimit = 10;
    public const int OverallLimit = 100;
    /// <summary>
    /// Entries in `Reported` are never removed here, so even after a notice is acknowledged or
    /// taken, the same resource cannot queue a second one in this process.
    /// </summary>
    private static readonly ConcurrentDictionary<string, byte> Reported = new(StringComparer.OrdinalIgnoreCase);
    private static readonly ConcurrentDictionary<string, string> Notices = new(StringComparer.OrdinalIgnoreCase);
    internal static readonly ConcurrentDictionary<string, string> Deferred = new(StringComparer.OrdinalIgnoreCase);
    internal static readonly ConcurrentDictionary<string, DateTime> RetryAfterUtc = new(StringComparer.OrdinalIgnoreCase);
    internal static readonly TimeSpan TransientRetryDelay = TimeSpan.FromMinutes(1);
    public static Func<string> RootProvider { get; set; } =
        () => Path.Combine(Path.GetTempPath(), "Sydanix", FolderName);
    public static bool NotificationsEnabled { get; set; } = true;

    public static void AddNotice(string resource, string message)
    {
        if (Reported.TryAdd(resource, 0)) Notices.TryAdd(resource, message);
    }
    public static void AcknowledgeNotice(string resource) => Notices.TryRemove(resource, out _);
    /// <summary>
    /// Each `TryRemove` succeeds for one caller only, so concurrent callers never receive the same
    /// message twice.
    /// </summary>
    public static IReadOnlyList<string> TakeNotices()
    {
        List<string> notices = [];
        foreach (string resource in Notices.Keys)
        {
            if (Notices.TryRemove(resource, out string? message)) notices.Add(message);
        }
        return notices;
    }
    internal static Action<string, string>? CleanupStepForTesting { get; set; }
    internal static Action<string, string>? MigrationStepForTesting { get; set; }

    private static string? _testRoot;
    internal static void SetTestRoot(string path) => _testRoot = Path.GetFullPath(path);

    public static string Root
    {
        get
        {
            // The test root takes precedence over the provider. A missing provider, or one that
            // returns null, makes this throw.
            string raw = Path.GetFullPath(_testRoot ?? RootProvider?.Invoke() ?? throw new IOException(
                "Der private Wiederherstellungsordner wurde nicht konfiguriert."));
            // UNC paths and mapped network drives are rejected.
            if (raw.StartsWith("\\\\", StringComparison.Ordinal) ||
                new DriveInfo(Path.GetPathRoot(raw)!).DriveType == DriveType.Network)
            {
                throw new IOException(
                    $"Der private Wiederherstellungsordner muss auf einem lokalen Laufwerk liegen: {raw}");
            }
            return Path.TrimEndingDirectorySeparator(raw);
        }
    }

    public static string ResourcePath(string resourceDirectory)
    {
        // Trimming the trailing separator and uppercasing make `C:\Data\` and `c:\data` hash to
        // the same 64-character hex folder name.
        string fullPath = Path.TrimEndingDirectorySeparator(
            Path.GetFullPath(resourceDirectory)).ToUpperInvariant();
        return Path.Combine(Root, Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(fullPath))));
    }

    /// <summary>
    /// Matches either `~$ava-` followed by 32 hex characters, a number, an optional `-restore` and
    /// `.tmp` with an optional `.acl`, or the same hex prefix ending in `.lbwrite`, ignoring case.
    /// </summary>
    public static bool IsPublicationArtifact(string path) => Regex.IsMatch(Path.GetFileName(path),
        @"^~\$ava-[0-9a-f]{32}-(?:[0-9]+)(?:-restore)?\.tmp(?:\.acl)?$|^~\$ava-[0-9a-f]{32}\.lbwrite$",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
}
