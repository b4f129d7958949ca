/*
 * Writes the source and target directories to an instruction file under a lock, then runs the
 * start callback; any failure is reported to ae and yields false.
 */
using System;
using System.IO;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Access;

namespace LanbeVio.FileOperations;

public static class ProgramCopyStart
{
    public static bool TryStart(
        string instructionPath,
        string sourceDirectory,
        string targetDirectory,
        Func<bool> start,
        AvaError ae)
    {
        try
        {
            // The lease lasts until the method returns, so start() also runs while the lock is
            // held.
            using var copyLock = ResourceLockLease.Acquire($"{instructionPath}.lock");
            SharedFileTransaction.Write(instructionPath, staged =>
            {
                File.WriteAllLines(staged, [sourceDirectory, targetDirectory]);
            }, RecoveryRetention.Internal, ae.Ct);
            // A false start result becomes an exception so it reaches the same error reporting.
            if (!start()) { throw new InvalidOperationException("Die Programm-Kopier-Anwendung konnte nicht gestartet werden."); }
            return true;
        }
        catch (Exception ex)
        {
            ae.OnError(ex, "", true);
            return false;
        }
    }
}
