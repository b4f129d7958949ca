/*
 * Describes a failed resource access: `FromException` sorts an exception into an access state,
 * unwrapping a `SharedPersistenceException`, and `Report` forwards the failure as a fatal error.
 */
namespace LanbeVio.FileOperations.Access;

public sealed record ResourceFailure(
    string Path,
    ResourceOperation Operation,
    ResourceAccessState State,
    Exception Exception,
    string? RecoveryPath = null
)
{
    /// <summary>
    /// Only a `SharedPersistenceException` given directly or as the inner exception is unwrapped.
    /// An explicit `recoveryPath` takes precedence over the wrapper's, and the state is chosen from
    /// the wrapped failure, but the record keeps the original exception.
    /// </summary>
    public static ResourceFailure FromException(string path, ResourceOperation operation, Exception exception, string? recoveryPath = null)
    {
        Exception sourceException = exception;
        if ((exception as SharedPersistenceException ?? exception.InnerException as SharedPersistenceException) is { } shared)
        {
            recoveryPath ??= shared.RecoveryPath;
            exception = shared.Failure;
        }
        // `code` keeps the low 16 bits: an `IOException` with HResult 0x80070020 gives 0x20 = 32
        // and so becomes Busy. The not-found types are matched before the code checks.
        int code = exception.HResult & 0xFFFF;
        ResourceAccessState state = exception switch {
            UnauthorizedAccessException => ResourceAccessState.Denied,
            FileNotFoundException or DirectoryNotFoundException => ResourceAccessState.Missing,
            IOException when code is 32 or 33 => ResourceAccessState.Busy,
            IOException when code is 53 or 64 or 67 or 121 or 1231 => ResourceAccessState.Unavailable,
            _ => ResourceAccessState.Unknown,
        };
        return new(path, operation, state, sourceException, recoveryPath);
    }

    /// <summary>
    /// Nothing happens when `ae` is null. The recovery path is added only if that directory exists
    /// at the time of reporting.
    /// </summary>
    public void Report(DataTypes.Error.AvaError? ae) =>
        ae?.OnError(Path, DataTypes.Error.ErrorType.Fatal, Exception.Message +
            (RecoveryPath is not null && Directory.Exists(RecoveryPath) ?
            $"\r\nSicherungsdateien: {RecoveryPath}" : ""));
}
