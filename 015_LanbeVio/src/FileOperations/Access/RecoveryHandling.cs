namespace LanbeVio.FileOperations.Access
{
	/// <summary>Describes the on-disk recovery/commit state of a protected set.</summary>
	public enum RecoverySetState
	{
		/// <summary>The set was successfully committed and verified (no recovery needed).</summary>
		CompletedAndProven = 0,
		/// <summary>A previous non-atomic write was fully rolled back onto the original files.</summary>
		RolledBack = 1,
		/// <summary>The set was never committed; only an initial should-not-happen empty state.</summary>
		NeverCommitted = 2,
		/// <summary>The commit was interrupted (manifest exists but commit incomplete/unverified).</summary>
		Interrupted = 3,
		/// <summary>Cleanup was explicitly authorized after successful verification.</summary>
		CleanupAuthorized = 4,
		/// <summary>A newer active attempt is busy; do not disturb it.</summary>
		ActiveOrBusy = 5,
		/// <summary>The on-disk state is invalid/unknown and could not be interpreted.</summary>
		InvalidOrUnknown = 6,
		/// <summary>The set is durably committed and proven, but physical cleanup is deferred (cleanup policy).</summary>
		CompletedAwaitingCleanup = 7,
		/// <summary>Recovery could not safely decide/repair; conservative refusal (no cleanup) preserving files.</summary>
		Unresolved = 8,
	}

	/// <summary>Which logical resource is being recovered/committed (for retention).</summary>
	public enum RecoveryResourceKind
	{
		/// <summary>Text Modules file set.</summary>
		Texts = 0,
		/// <summary>Projects file set.</summary>
		Projects = 1,
		/// <summary>Shared Project Data bwPreise file set.</summary>
		Prices = 2,
	}

	/// <summary>Retention class for a persistence attempt (controls recovery-record retention after success).</summary>
	public enum RecoveryRetention
	{
		/// <summary>Short retention for a single loaded/saved project document (proof must be final).</summary>
		Document = 0,
		/// <summary>Bounded retention for shared catalog data (Data or Texts) that may be externally observed.</summary>
		SharedData = 1,
		/// <summary>Never removable / strictly internal; application metadata that must remain valid.</summary>
		Internal = 2,
		/// <summary>Restore preflight preserves evidence (never removed).</summary>
		Restore = 3,
		/// <summary>Per-file copies (one lock file per file) whose recovery records are kept at a rescue path.</summary>
		RescuePath = 4,
		/// <summary>Per-directory copies (one lock file per directory) whose recovery records are appended to a log.</summary>
		AppendLog = 5,
	}
}
