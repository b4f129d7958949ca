/*
 * Guards loading and saving of the building-cost index file, using a content hash as an optimistic
 * concurrency token. Load reads through BkIndexLoader and remembers the hash as Version. Save
 * holds a lock file, compares the file's current hash with that Version, writes only if they
 * match, and then stores the new hash. Save therefore expects a prior Load or Save on the same
 * instance, unless the file does not exist yet.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.FileOperations.Access;
using System;
using System.IO;

namespace LanbeVio.FileOperations.Internal.Prices;

public sealed class BkIndexStore
{
    private readonly string _filePath;
    public string? Version { get; private set; }

    public BkIndexStore(string path)
    {
        _filePath = path;
    }

    /// <summary>
    /// Hashes before and after parsing. A different hash afterwards means the file changed during
    /// the read, and the result is discarded by throwing.
    /// </summary>
    public BkIndexCollection Load(AvaError ae)
    {
        BkIndexCollection result = [];
        if (!File.Exists(_filePath))
        {
            Version = null;
            return result;
        }

        var version = SharedFileTransaction.Hash(_filePath);
        new BkIndexLoader(_filePath,ae).Run(result);

        if (version != SharedFileTransaction.Hash(_filePath))
            throw new IOException("Die Baukostenindizes wurden zwischenzeitlich geändert. Bitte neu laden: " + _filePath);

        Version = version;
        return result;
    }

    public PersistenceResult Save(BkIndexCollection draft, AvaError ae)
    {
        try
        {
            using var _ = ResourceLockLease.Acquire(_filePath + ".lock");
            // A missing file counts as null, so while Version is null the save proceeds only if no
            // file exists.
            if ((File.Exists(_filePath) ? SharedFileTransaction.Hash(_filePath) : null) != Version)
                throw new IOException("Die Baukostenindizes wurden von anderer Stelle geändert. Ihre Eingaben bleiben erhalten. Bitte vor dem Speichern neu laden und abgleichen: " + _filePath);

            string? savedVersion = null;
            SharedFileTransaction.Write(_filePath, staged =>
            {
                using var saver = new BkIndexSaver(staged);
                saver.Run(draft);
                // The hash is taken from the staged file, so Version reflects exactly what was
                // written.
                savedVersion = SharedFileTransaction.Hash(staged);
            }, RecoveryRetention.SharedData, ae.Ct);
            Version = savedVersion;
            return new(PersistenceStatus.Success, [_filePath], [], []);
        }
        catch (Exception exception)
        {
            ResourceAccess.Shared.Invalidate();
            var status = exception is OperationCanceledException ? PersistenceStatus.Cancelled :
                exception is SharedPersistenceException { RecoveryIncomplete: true } ? PersistenceStatus.PersistedWithRecoveryIssues : PersistenceStatus.Failed;
            return new(status, [], [_filePath], [ResourceFailure.FromException(_filePath, ResourceOperation.Modify, exception)]);
        }
    }
}
