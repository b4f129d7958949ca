/*
 * Thin front over SharedFileTransaction for private recovery drafts. It lists drafts, lists
 * pending drafts, exports them synchronously or asynchronously with progress and cancellation
 * taken from an AvaError, and deletes or discards them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Access;

namespace LanbeVio.FileOperations.Backup
{
    public sealed class RecoveryDraftStore
    {
        public IReadOnlyList<RecoveryDraftInfo> List()
        {
            // Keeps drafts with document retention, plus any draft in one of four states:
            // interrupted, cleanup authorized, invalid or unknown, or unresolved. All other drafts
            // are filtered out.
            return SharedFileTransaction.ListPrivateDrafts()
                .Where(draft => draft.Retention == RecoveryRetention.Document
                    || draft.State is RecoverySetState.Interrupted or RecoverySetState.CleanupAuthorized
                        or RecoverySetState.InvalidOrUnknown or RecoverySetState.Unresolved)
                .ToList();
        }

        public IReadOnlyList<RecoveryDraftInfo> Pending()
        {
            return SharedFileTransaction.ListPrivatePendingDrafts();
        }

        public void Export(string directory, string destination)
        {
            SharedFileTransaction.ExportPrivateDraft(directory, destination);
        }

        public Task ExportAsync(string directory, string destination, AvaError errors, string progressText)
        {
            // Each reported percentage goes to errors.Report with the same text; Progress<int>
            // raises it on the synchronization context captured at this point.
            var progress = new Progress<int>(percent => errors.Report(percent, progressText));
            // The token from errors is passed both to the export and to Task.Run, so cancelling
            // before the task starts prevents the export from running at all.
            return Task.Run(() => SharedFileTransaction.ExportPrivateDraft(
                directory,
                destination,
                errors.Ct,
                progress), errors.Ct);
        }

        public void Delete(string directory)
        {
            SharedFileTransaction.DeletePrivateDraft(directory);
        }

        /// <summary>
        /// Discarding runs on the thread pool without a cancellation token, whereas Delete runs
        /// synchronously.
        /// </summary>
        public Task DiscardAsync(string directory) =>
            Task.Run(() => SharedFileTransaction.DiscardPrivateDraft(directory));
    }
}
