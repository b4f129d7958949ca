/*
 * User spell-check dictionary that saves through a per-path lock file and a staged write. It
 * refuses to overwrite its own file if that file changed since it was loaded. _version holds the
 * file's hash from construction or the last load, and a successful save to the loaded path
 * refreshes it. While _serializing is set, Save falls through to the base implementation, so a
 * Save reached during the staged write does not start another locked write.
 */
using System;
using System.IO;
using DevExpress.XtraSpellChecker;

namespace LanbeVio.FileOperations.Access;

public sealed class SharedSpellCheckerDictionary : SpellCheckerCustomDictionary
{
    string? _version;
    bool _serializing;

    public SharedSpellCheckerDictionary(string path)
    {
        DictionaryPath = path;
        _version = File.Exists(path) ? SharedFileTransaction.Hash(path) : null;
        DictionaryLoaded += (_, _) =>
            _version = File.Exists(DictionaryPath) ? SharedFileTransaction.Hash(DictionaryPath) : null;
    }

    public override void Save()
    {
        if (_serializing) { base.Save(); return; }
        // Nothing is written before the dictionary has been loaded.
        if (!Loaded) return;
        if (!string.IsNullOrEmpty(DictionaryPath)) SaveAs(DictionaryPath);
    }

    public override void SaveAs(string fileName)
    {
        string destination = Path.GetFullPath(fileName);
        // Only a save to the loaded path is checked for conflicts and updates _version; saving to
        // another file skips the check.
        bool replacesLoaded = string.Equals(
            destination, Path.GetFullPath(DictionaryPath), StringComparison.OrdinalIgnoreCase);
        try
        {
            using var _ = ResourceLockLease.Acquire(destination + ".lock");   // one writer for this path
            // A file deleted since load hashes to null and so also counts as a conflict, unless it
            // was absent at load too.
            if (replacesLoaded
                && (File.Exists(destination) ? SharedFileTransaction.Hash(destination) : null) != _version)
                throw new IOException("Das Benutzerwörterbuch wurde zwischenzeitlich geändert. Bitte neu laden: " + destination);
            SharedFileTransaction.Write(destination, staged =>
            {
                // DictionaryPath is restored in finally so the staged file name never remains the
                // dictionary's path.
                string original = DictionaryPath;
                try { _serializing = true; base.SaveAs(staged); }
                finally { DictionaryPath = original; _serializing = false; }
            }, RecoveryRetention.SharedData);
            if (replacesLoaded) _version = SharedFileTransaction.Hash(destination);
        }
        catch (Exception failure)
        {
            // Any failure, including a detected conflict, invalidates the shared resource state.
            // It is rethrown as one IOException that wraps the cause.
            ResourceAccess.Shared.Invalidate();
            throw new IOException(
                "Das Benutzerwörterbuch wurde nicht gespeichert. Die neuen Wörter bleiben für einen erneuten Versuch erhalten: " + destination,
                failure);
        }
    }
}
