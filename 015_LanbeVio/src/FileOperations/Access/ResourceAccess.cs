/*
 * Tests whether files and directories can be read, created, written or deleted by really opening
 * them, or by creating and deleting a throwaway probe file. Each outcome is cached per operation,
 * directory flag and path. Cached results are tied to a generation counter: Invalidate raises it
 * and clears the cache, and a result is stored only if the counter did not move while it was
 * computed. ResourceLockLease holds an exclusive lock file that is deleted on close, and
 * SharedFileSession gives each document object one token.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace LanbeVio.FileOperations.Access {
   
    /// <summary>
    /// Generation is the owning ResourceAccess counter at check time; Check reuses a cached
    /// snapshot only while it still matches.
    /// </summary>
    public sealed record ResourceAccessSnapshot(
        string Path,
        ResourceOperation Operation,
        ResourceAccessState State,
        DateTime ObservedUtc,
        long Generation,
        ResourceFailure? Failure = null) {
        /// <summary>Gibt an, ob eine konkrete Ressourcenoperation unmittelbar gestartet werden darf.</summary>
        public bool CanAttempt => State is ResourceAccessState.Available or ResourceAccessState.Unknown;
    }

    public sealed record PersistenceResult(
        PersistenceStatus Status,
        string[] Committed,
        string[] Pending,
        ResourceFailure[] Failures) {
        /// <summary>
        /// Unchanged counts as success as well as Committed.
        /// </summary>
        public bool Succeeded => Status is PersistenceStatus.Committed or PersistenceStatus.Unchanged;
        /// <summary>
        /// Passes every failure, in array order, to the given error sink.
        /// </summary>
        public void Report(LanbeVio.DataTypes.Error.AvaError ae) { foreach (ResourceFailure failure in Failures) failure.Report(ae); }
    }

    /// <summary>Ergebnis der Schreib-/Löschprobe eines Zielverzeichnisses.</summary>
    public sealed record DirectoryProbeResult(ResourceAccessSnapshot Create, ResourceAccessSnapshot? Delete, string ProbePath) {
        /// <summary>Prüft ganzheitlich Anlegen und Löschen; verhindert falsche Positivmeldungen.</summary>
        public ResourceAccessSnapshot Effective => Create.CanAttempt && Delete?.CanAttempt == false ? Delete : Create;
    }

    /// <summary>Interaktive Datei-/Ordnerprüfung in verschiedenen Phasen eines Workflows.</summary>
    public sealed class ResourceAccess {
        public static ResourceAccess Shared { get; } = new();
        /// <summary>
        /// Keys compare case-insensitively, but they are built before GetFullPath, so a relative
        /// and a full spelling of one path get separate entries.
        /// </summary>
        private readonly ConcurrentDictionary<string, ResourceAccessSnapshot> _cache = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Limits CheckAsync to four probes running at once.
        /// </summary>
        private readonly SemaphoreSlim _probes = new(4);
        private long _generation;

        /// <summary>Invalidiert alle bisherigen Ergebnisse für eine neue Dateioperation.</summary>
        public void Invalidate() { Interlocked.Increment(ref _generation); _cache.Clear(); }

        public ResourceAccessSnapshot Check(string path, ResourceOperation operation,
            bool directory = false, bool refresh = false) {
            long generation = Interlocked.Read(ref _generation);
            // Example: Read, directory false, path "x.txt" gives the key "Read:False:x.txt".
            string key = operation + ":" + directory + ":" + path;
            // A hit needs the same generation and an age under ten seconds; refresh skips the
            // cache but still writes to it.
            if (!refresh && _cache.TryGetValue(key, out ResourceAccessSnapshot? cached) &&
                cached.Generation == generation && DateTime.UtcNow - cached.ObservedUtc < TimeSpan.FromSeconds(10))
                return cached;
            ResourceAccessSnapshot result;
            try {
                path = Path.GetFullPath(path);
                if (directory && operation == ResourceOperation.Read) {
                    using IEnumerator<string> enumerator = Directory.EnumerateFileSystemEntries(path).GetEnumerator();
                    // MoveNext forces a real enumeration so that denied access throws here; an
                    // empty directory still counts as readable.
                    enumerator.MoveNext();
                } else if (operation == ResourceOperation.Read) {
                    using FileStream exclusive = new(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                } else if (directory || operation == ResourceOperation.Create || !File.Exists(path)) {
                    string probeDir = directory ? path : Path.GetDirectoryName(path)!;
                    while (!Directory.Exists(probeDir) && !string.IsNullOrEmpty(Path.GetDirectoryName(probeDir)))
                        probeDir = Path.GetDirectoryName(probeDir)!;
                    ResourceAccessSnapshot probe = ProbeDirectory(probeDir, generation);
                    // The snapshot keeps the requested path and operation but takes its state and
                    // failure from the directory probe.
                    result = new ResourceAccessSnapshot(path, operation, probe.State, probe.ObservedUtc, generation, probe.Failure);
                    if (generation == Interlocked.Read(ref _generation)) _cache[key] = result;
                    return result;
                } else {
                    // Throwing here sends a read-only file through the catch, so it gets a failure
                    // snapshot like any other denial.
                    if ((File.GetAttributes(path) & FileAttributes.ReadOnly) != 0)
                        throw new UnauthorizedAccessException("Die Datei ist schreibgeschützt: " + path);
                    using FileStream exclusive = new(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
                    // Opening an existing file for writing yields Unknown rather than Available;
                    // CanAttempt still allows both.
                    result = new ResourceAccessSnapshot(path, operation, ResourceAccessState.Unknown, DateTime.UtcNow, generation);
                    if (generation == Interlocked.Read(ref _generation)) _cache[key] = result;
                    return result;
                }
                // Reached only by the two read branches; the other branches return early.
                result = new ResourceAccessSnapshot(path, operation, ResourceAccessState.Available, DateTime.UtcNow, generation);
            }
            catch (Exception ex) {
                // Any exception, including the read-only one, becomes a snapshot whose state comes
                // from the failure.
                ResourceFailure failure = ResourceFailure.FromException(path, operation, ex);
                result = new ResourceAccessSnapshot(path, operation, failure.State, DateTime.UtcNow, generation, failure);
            }
            // If Invalidate ran meanwhile, the caller still gets the result but it is not cached.
            if (generation == Interlocked.Read(ref _generation)) _cache[key] = result;
            return result;
        }

        public async Task<ResourceAccessSnapshot> CheckAsync(string path, ResourceOperation operation,
            bool directory = false, CancellationToken cancellationToken = default) {
            // The slot is taken before the try, so a cancelled wait throws without calling
            // Release.
            await _probes.WaitAsync(cancellationToken).ConfigureAwait(false);
            // Always refreshes, so each call does real file-system work on the thread pool.
            try { return await Task.Run(() => Check(path, operation, directory, true), cancellationToken).ConfigureAwait(false); }
            finally { _probes.Release(); }
        }

        public static ResourceAccessSnapshot ProbeDirectory(string path, long generation = 0) => ProbeDirectoryDetailed(path, generation).Effective;

        /// <summary>Prüft Schreiben und Löschen eines Verzeichnisses; <paramref name="delete"/> ist nur Testinjektion.</summary>
        public static DirectoryProbeResult ProbeDirectoryDetailed(string path, long generation = 0, Action<string>? delete = null) {
            string? probe = null;
            bool opened = false;
            ResourceAccessSnapshot? create = null;
            try {
                // A new GUID name keeps concurrent probes in the same directory from colliding.
                probe = Path.Combine(path, ".ava-access-" + Guid.NewGuid().ToString("N") + ".tmp");
                // CreateNew fails if the name exists; opened turns true only once the file was
                // really created.
                using (new FileStream(probe, FileMode.CreateNew, FileAccess.Write, FileShare.None)) { opened = true; }
                create = new(path, ResourceOperation.Create, ResourceAccessState.Available, DateTime.UtcNow, generation);
                (delete ?? File.Delete)(probe);
                // If the delete throws, opened stays true and the catch blames Delete on the probe
                // file instead of Create on the directory.
                opened = false;
                return new DirectoryProbeResult(create, new(probe, ResourceOperation.Delete, ResourceAccessState.Available, DateTime.UtcNow, generation), probe);
            }
            catch (Exception ex) {
                ResourceOperation failedOperation = opened ? ResourceOperation.Delete : ResourceOperation.Create;
                ResourceFailure failure = ResourceFailure.FromException(opened ? probe! : path, failedOperation, ex, opened ? probe : null);
                ResourceAccessSnapshot failed = new(path, failedOperation, failure.State, DateTime.UtcNow, generation, failure);
                // A create failure gives Delete null, so Effective is that failure; a delete
                // failure pairs an available Create with the failed Delete, and Effective picks
                // the Delete.
                return opened ? new(create!, failed, probe!) : new(failed, null, probe!);
            }
        }
    }

    /// <summary>Exklusives Lease gegen parallele Dateioperationen.</summary>
    public sealed class ResourceLockLease : IDisposable {
        private readonly FileStream _stream;
        private ResourceLockLease(FileStream stream) => _stream = stream;

        public static ResourceLockLease Acquire(string path) {
            // Makes one attempt and throws at once if the file is held.
            return new(Open(path));
        }

        /// <summary>Wartet höchstens <paramref name="timeout"/> auf die Sperre und bricht bei <paramref name="cancellationToken"/>.</summary>
        public static ResourceLockLease Acquire(string path, CancellationToken cancellationToken, TimeSpan timeout) {
            Stopwatch watch = Stopwatch.StartNew();
            while (true) {
                cancellationToken.ThrowIfCancellationRequested();
                try { return Acquire(path); }
                catch (IOException e) when ((e.HResult & 0xFFFF) is 32 or 33) {
                    if (watch.Elapsed >= timeout) throw;
                    // Sleeps up to 100 ms, waking early on cancellation; the loop then throws on
                    // the next check.
                    cancellationToken.WaitHandle.WaitOne(TimeSpan.FromMilliseconds(100));
                }
            }
        }

        /// <summary>Erstellt Lockdatei und behält einen Windows-Sharing-Lock.</summary>
        internal static FileStream Open(string path) {
            if (string.IsNullOrWhiteSpace(path)) throw new ArgumentException("Pfad für Sperrdatei ist leer!", "path");
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path))!);
            // FileShare.None keeps other openers out while the lease lives; DeleteOnClose removes
            // the lock file when the lease is disposed.
            return new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None, 1024, FileOptions.DeleteOnClose);
        }
        public void Dispose() => _stream.Dispose();
    }

    /// <summary>Encodierter Besitztoken zur Unterscheidung von Prozesssicherung und gleichartigen Sitzungen.</summary>
    public sealed class SharedFileSession {
        /// <summary>
        /// Weak keys keep no document alive; a session lives only as long as its document.
        /// </summary>
        private static readonly ConditionalWeakTable<object, SharedFileSession> Sessions = new();
        private static readonly string ProcessToken = Guid.NewGuid().ToString("N");
        /// <summary>
        /// A process-wide part plus a per-session part: sessions in one process share the prefix
        /// but still differ.
        /// </summary>
        internal string Token { get; } = ProcessToken + ":" + Guid.NewGuid().ToString("N");
        private SharedFileSession() { }
        /// <summary>Stabile WeakReference-Identität je geladenem AVA-Dokument.</summary>
        public static SharedFileSession ForDocument(object document) {
            ArgumentNullException.ThrowIfNull(document);
            // GetValue creates atomically, so one document always gets the same session.
            return Sessions.GetValue(document, static _ => new SharedFileSession());
        }
    }
} // namespace
