/*
 * Data types for shared-file persistence and its recovery. An exception carries the primary
 * failure, an optional recovery folder and the list of all failures. One record describes a
 * recovery draft directory, and another reports on a recovery set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.FileOperations.Access;

public sealed class SharedPersistenceException : IOException
{
    List<Exception> failures;
    public Exception Failure { get; }
    /// <summary>
    /// True once the list holds two or more exceptions.
    /// </summary>
    public bool RecoveryIncomplete => failures.Count > 1;
    public string? RecoveryPath { get; }

    public SharedPersistenceException(Exception failure, string? recoveryPath, List<Exception> failures)
        : base(failure.Message, failure)
    {
        Failure = failure;
        RecoveryPath = recoveryPath;
        this.failures = failures;
    }
}

public sealed record RecoveryDraftInfo(
    string Directory, string ResourceDirectory, DateTime CreatedUtc,
    RecoverySetState State, long? Bytes, string? Detail, bool CanDeleteAutomatically,
    RecoveryRetention Retention)
{
    /// <summary>
    /// Only a draft that is not active or busy, and whose folder name starts with ".ava-recovery-"
    /// (case-sensitive), may be discarded.
    /// </summary>
    public bool CanDiscard =>
        State != RecoverySetState.ActiveOrBusy
        && Path.GetFileName(Directory).StartsWith(".ava-recovery-", StringComparison.Ordinal);
}
public sealed record RecoverySetReport
    (string Directory, RecoverySetState State, string[]? Targets, long? Bytes, DateTime? LastWriteUtc, string? Detail);
