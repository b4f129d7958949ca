/*
 * Wraps a `SharedFileTransaction` for one Leistungsbuch path. Recovery files get the
 * `.ava-recovery-` prefix, are kept in the directory of `lbPath` under document retention, and use
 * the given cancellation token. Callers stage writes and deletes, then call `Commit`, and dispose
 * afterwards. `Commit` turns a `SharedPersistenceException` into an `IOException`, keeping the
 * original as inner exception, so callers only need to handle ordinary IO failures.
 */
using System;
using System.IO;
using System.Threading;
using LanbeVio.FileOperations.Access;

namespace LanbeVio.FileOperations.Internal.Texts;

internal sealed class LbStructureFileTransaction : IDisposable
{
    private CancellationToken _cancellationToken;
    private readonly SharedFileTransaction _transaction;

    public LbStructureFileTransaction(string lbPath,
        SharedFileSession? session = null, CancellationToken cancellationToken = default)
    {
        _cancellationToken = cancellationToken;
        _transaction = new SharedFileTransaction(
            lbPath,
            session,
            null,
            ".ava-recovery-",
            Path.GetDirectoryName(lbPath),
            RecoveryRetention.Document,
            _cancellationToken,
            false);
    }

    public string RecoveryPath => _transaction.RecoveryPath;

    public void Stage(string targetPath, Action<string> write)
    {
        _transaction.Stage(targetPath, write, false);
    }

    public void StageDelete(string targetPath)
    {
        _transaction.StageDelete(targetPath);
    }

    public void Dispose()
    {
        _transaction.Dispose();
    }

    public void Commit()
    {
        try
        {
            _transaction.Commit(_cancellationToken);
        }
        catch (SharedPersistenceException e)
        {
            throw new IOException(e.Message, e);
        }
    }
}
