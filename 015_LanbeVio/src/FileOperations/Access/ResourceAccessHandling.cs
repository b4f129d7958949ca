namespace LanbeVio.FileOperations.Access
{
	/// <summary>Actual access state of a data resource (file).</summary>
	public enum ResourceAccessState
	{
		/// <summary>
		/// Values are explicit, so reordering the members keeps each state's number; Checking is
		/// the last value, 6.
		/// </summary>
		Available = 0,
		Denied = 1,
		Busy = 2,
		Missing = 3,
		Unavailable = 4,
		Unknown = 5,
		Checking = 6,
	}

	/// <summary>Outcome of a persistence (protected save/commit) operation.</summary>
	public enum PersistenceStatus
	{
		/// <summary>The protected commit completed and was durably proven.</summary>
		Success = 0,
		/// <summary>No changes were required (nothing to save).</summary>
		NoChanges = 1,
		/// <summary>The attempt failed before/while committing; caller may retry (old data preserved).</summary>
		Failed = 2,
		/// <summary>The attempt was cancelled by the user (old data preserved by default).</summary>
		Cancelled = 3,
		/// <summary>A committed-but-unproven/recovered state; requires explicit recovery proof.</summary>
		Partial = 4,

		// other names the callers use
		Committed = Success,
		PersistedWithRecoveryIssues = Success,
		Unchanged = NoChanges,
		NoWork = NoChanges,
		NoData = NoChanges,
		RolledBack = Failed,
		RolledBackRecoveryIncomplete = Failed,
		FailedUntouched = Failed,
		Unknown = Failed,
		PartiallyCommitted = Partial,
	}

	/// <summary>A resource operation that can be checked before/while it happens.</summary>
	public enum ResourceOperation
	{
		/// <summary>
		/// Values are explicit from 0 to 3; keep them fixed if the numbers are stored or compared.
		/// </summary>
		Read = 0,
		Create = 1,
		Modify = 2,
		Delete = 3,
	}
}
