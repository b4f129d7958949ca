/*
 * Decides when an autosave may start and when it counts as done. A save starts only if saving is
 * not suspended, no save is running, and the fingerprint is non-empty and differs from the last
 * successful one. Reset bumps a generation counter, so a save that began before the reset cannot
 * mark the new state as saved when it completes. Suspend and Resume nest by counting.
 */
namespace LanbeVio.FileOperations.Backup
{
   /// <summary>
   /// Hält den Autosave-Zustand eines sichtbaren Projektes. Neue Projekt- und Unterlagenstände
   /// müssen den letzten erfolgreich geschriebenen Stand ersetzen.
   /// </summary>
   public sealed class AutosaveState
   {
      /// <summary>
      /// Depth of nested Suspend calls. Saving is blocked while it is above zero.
      /// </summary>
      private int _suspensionCount;
      /// <summary>
      /// Raised by every Reset. CompleteSave compares the generation captured at start with this
      /// value.
      /// </summary>
      private int _generation;
      private int _runningGeneration;
      private string? _runningFingerprint;

      public bool IsSuspended => _suspensionCount > 0;
      public bool IsSaveRunning { get; private set; }
      public string? LastSuccessfulFingerprint { get; private set; }

      public void Reset(string? fingerprint = null)
      {
         _generation++;
         LastSuccessfulFingerprint = fingerprint;
      }

      public bool TryBeginSave(string? fingerprint)
      {
         // The same fingerprint as the last success means nothing changed, so no save starts. Null
         // or empty means no fingerprint could be made.
         if (IsSuspended || IsSaveRunning || string.IsNullOrEmpty(fingerprint) ||
             string.Equals(LastSuccessfulFingerprint, fingerprint, StringComparison.Ordinal))
            return false;
         IsSaveRunning = true;
         _runningGeneration = _generation;
         _runningFingerprint = fingerprint;
         return true;
      }

      public void CompleteSave(string? fingerprint, bool successful)
      {
         // Example: a save starts in generation 3, then Reset raises it to 4. On completion 3 !=
         // 4, so LastSuccessfulFingerprint keeps the value Reset set. A successful save whose
         // fingerprint differs from the one it started with is not recorded either.
         if (successful && _runningGeneration == _generation &&
             string.Equals(_runningFingerprint, fingerprint, StringComparison.Ordinal))
            LastSuccessfulFingerprint = fingerprint;
         // The running flag is cleared on every completion, whether it succeeded or failed, so the
         // next TryBeginSave can start.
         IsSaveRunning = false;
         _runningFingerprint = null;
      }

      public void Suspend() => _suspensionCount++;

      public bool Resume()
      {
         // Extra Resume calls do not drive the count below zero.
         if (_suspensionCount > 0)
            _suspensionCount--;
         return _suspensionCount == 0;
      }
   }
}
