/*
 * Keeps two catalogs of price tables, calculated and estimated, plus a list of imported price
 * files, and persists them to a shared price directory. Each catalog is a committed collection
 * with two overlays: a stash of pending additions or replacements and a delete stash of pending
 * removals, both keyed by name or index. Reads go through merged views that apply both overlays to
 * the committed collection, while mutators touch only the overlays. A commit takes a catalog lock
 * file and per-table locks, reloads the info file, checks recorded file hashes against disk, backs
 * up, stages writes and deletes in a shared file transaction, and only after that transaction
 * commits folds the overlays into the committed state. InitPreistabellenManager must run before
 * any other member, because it sets the data control and creates every collection.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config.Datatypes.ImportedFile;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Backup;
using LanbeVio.FileOperations.Internal.Prices;
using LanbeVio.FileOperations.OldInternal;
using System;
using System.IO;

namespace LanbeVio.Logics
{
    public class PreistabellenManager
    {
        /// <summary>
        /// Serializes CommitPreistabellenChangesResult and SaveTable within this instance;
        /// exclusion against other writers comes from the lock files they acquire.
        /// </summary>
        private readonly object _commitGate = new();
        /// <summary>
        /// Maps a table file path, compared case-insensitively, to the content hash recorded when
        /// this instance last loaded or saved it; CommitLocked compares it with the file on disk to
        /// detect changes by other writers.
        /// </summary>
        private readonly Dictionary<string, string> _tableVersions = new(StringComparer.OrdinalIgnoreCase);

        # region Init

        /// <summary>
        /// Leaves every field null; InitPreistabellenManager does the real setup.
        /// </summary>
        public PreistabellenManager()
        {
            
        }
        #endregion

        #region Attributes
        
        /// <summary>
        /// Default error sink for loads and for commits called without an explicit sink.
        /// </summary>
        public AvaError Ae;
        
        /// <summary>
        /// File name of the catalog info file inside the price directory; it is read by
        /// PreistabellenInfoLoader and written last in each commit.
        /// </summary>
        public static string DefFileName = "_ava.PrtInfo";

        /// <summary>
        /// Error sink passed to the legacy-format reader during import.
        /// </summary>
        private AvaError _aeLoad;
        
        /// <summary>
        /// Selection set by LoadCurrentKalkpreistabelle; null when the configured name is empty or
        /// not found.
        /// </summary>
        public PreistabelleCalc SelectedPreistabelleCalc;
        /// <summary>
        /// Selection set by LoadCurrentSchaetzpreistabelle and used as the template source in
        /// GetSchaetzDatenPreis.
        /// </summary>
        public PreistabelleEst SelectedPreistabelleEst;

        /// <summary>
        /// Committed imported-file list; replaced by loader output on each read and at the start of
        /// each commit.
        /// </summary>
        private ImportedFileCollection _importedPreisdateien;
        
        private DataControl _dc;
        private string _pathPrices;

        /// <summary>
        /// Committed estimated tables as last read from or written to disk; only CommitLocked and
        /// ReadPreistabellenInfo replace it.
        /// </summary>
        private PreistabelleCollection _preistabellenEstimated;
        /// <summary>
        /// Pending new or replaced estimated tables, keyed by table name; emptied after a
        /// successful commit.
        /// </summary>
        private PreistabelleCollection _preistabellenEstimatedStash;
        /// <summary>
        /// Estimated tables marked for deletion; an entry is only added when the committed
        /// collection holds that name.
        /// </summary>
        private PreistabelleCollection _preistabellenEstimatedDeleteStash;
        
        /// <summary>
        /// Committed calculated tables, replaced the same way as the estimated ones.
        /// </summary>
        private PreistabelleCollection _preistabellenKalk;
        /// <summary>
        /// Pending new or replaced calculated tables, keyed by table name.
        /// </summary>
        private PreistabelleCollection _preistabellenCalcStash;
        /// <summary>
        /// Calculated tables marked for deletion, whose files and legacy files the next commit
        /// removes.
        /// </summary>
        private PreistabelleCollection _preistabellenCalcDeleteStash;
        
        /// <summary>
        /// Pending imported-file entries keyed by index, including those added by
        /// ImportPreistabellen under a normalized path.
        /// </summary>
        private ImportedFileCollection _importedPreisdateienStash;
        /// <summary>
        /// Imported-file entries marked for removal; only entries present in the committed list are
        /// added here.
        /// </summary>
        private ImportedFileCollection _importedPreisdateienDeleteStash;
        
        #endregion

        #region Getter

        /// <summary>
        /// Combines the committed list with both imported-file overlays; the `as` cast yields null
        /// if the combined result is not an ImportedFileCollection.
        /// </summary>
        public ImportedFileCollection GetImportedPreisdateien()
        {
            return _importedPreisdateien.ApplyStashToCollection(_importedPreisdateienStash, _importedPreisdateienDeleteStash) as ImportedFileCollection;
        }

        /// <summary>
        /// An unrecognized type yields a new empty collection rather than null, so callers can
        /// enumerate the result without a check.
        /// </summary>
        public PreistabelleCollection GetPreistabellen(Preistabelle.Type type)
        {
            var prts = type switch
            {
                Preistabelle.Type.KalkuliertePreise => PreistabellenCalc,
                Preistabelle.Type.Schaetzpreise => PreistabellenEst,
                _ => new PreistabelleCollection(),
            };
            return prts;
        }

        /// <summary>
        /// Rebuilt on every access, so each use pays for a fresh merge; the same holds for
        /// PreistabellenCalc below.
        /// </summary>
        private PreistabelleCollection PreistabellenEst => _preistabellenEstimated.ApplyStashToCollection(_preistabellenEstimatedStash, _preistabellenEstimatedDeleteStash) as PreistabelleCollection;
        private PreistabelleCollection PreistabellenCalc => _preistabellenKalk.ApplyStashToCollection(_preistabellenCalcStash, _preistabellenCalcDeleteStash) as PreistabelleCollection;
        
        #endregion
        
        #region Public methods

        /// <summary>
        /// Checks against the merged view, so a name that is only pending in a stash also counts as
        /// taken; each failure is reported on the caller's sink, not on Ae.
        /// </summary>
        public bool CanCreatePreistable(string tableName, Preistabelle.Type type, AvaError ae)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                ae.OnError("Preistabelle erstellen", ErrorType.Error, "Preistabellename kann nicht leer sein!");
                return false;
            }
            if ((type == Preistabelle.Type.KalkuliertePreise && PreistabellenCalc.Contains(tableName)) ||
                (type == Preistabelle.Type.Schaetzpreise && PreistabellenEst.Contains(tableName)))
            {
                ae.OnError("Preistabelle erstellen", ErrorType.Error, "Es existiert bereits eine Preistabelle unter diesem Namen!");
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Brings the imported-file list in line with ifcol and then tries to commit, with errors
        /// going to Ae and the result ignored. Example: merged list {A, B}, ifcol {B', C} where B'
        /// differs from B: A goes to the delete stash, B' and C go to the stash. prev is taken once
        /// before any change, so both loops compare against the state at entry.
        /// </summary>
        public void UpdateImportedFiles(ImportedFileCollection ifcol)
        {
            var prev = GetImportedPreisdateien();

            foreach (var oldif in prev)
            {
                if (!ifcol.Contains(oldif.Index))
                {
                    RemoveImportedFiles(oldif);
                }
            }

            foreach (var newif in ifcol)
            {
                // Short-circuit evaluation means the indexer is only reached when prev already
                // holds the entry.
                if (!prev.Contains(newif) || !prev[newif.Index].IsEqual(newif))
                {
                    UpdateImportedFile(newif);
                }
            }

            TryCommitPreistabellenChanges();
        }

        /// <summary>
        /// Clearing the pending delete first keeps an index from being both re-added and deleted in
        /// the same commit.
        /// </summary>
        public void UpdateImportedFile(ImportedFile imf)
        {
            if (_importedPreisdateienDeleteStash.Contains(imf.Index))
            {
                _importedPreisdateienDeleteStash.Remove(imf.Index);
            }
            _importedPreisdateienStash[imf.Index] = imf;   
        }

        /// <summary>
        /// Removing the pending addition cancels it; the delete stash only receives the entry when
        /// the committed list holds it, so an entry that existed only in the stash simply
        /// disappears.
        /// </summary>
        public void RemoveImportedFiles(ImportedFile imf)
        {
            if (_importedPreisdateienStash.Contains(imf.Index))
            {
                _importedPreisdateienStash.Remove(imf.Index);
            }

            if (_importedPreisdateien.Contains(imf.Index))
            {
                _importedPreisdateienDeleteStash[imf.Index] = imf;
            }
        }
        
        /// <summary>
        /// Sets the price path and sinks, creates all nine collections empty, then reads the info
        /// file with import enabled, which may scan the directory and commit.
        /// </summary>
        public void InitPreistabellenManager(DataControl dc, AvaError ae, AvaError aeLoad)
        {
            _dc = dc;
            _pathPrices = _dc.ConfigSys.PathPrices;
            _aeLoad = aeLoad;
            Ae = ae;
            _preistabellenEstimated = new PreistabelleCollection();
            _preistabellenEstimatedStash = new PreistabelleCollection();
            _preistabellenEstimatedDeleteStash = new PreistabelleCollection();
            
            _preistabellenKalk = new PreistabelleCollection();
            _preistabellenCalcStash = new PreistabelleCollection();
            _preistabellenCalcDeleteStash = new PreistabelleCollection();
            
            _importedPreisdateien = new ImportedFileCollection();
            _importedPreisdateienStash = new ImportedFileCollection();
            _importedPreisdateienDeleteStash = new ImportedFileCollection();
            
            ReadPreistabellenInfo(true);
        }
        
        /// <summary>
        /// The selection is cleared first so every false return leaves it null. The configured name
        /// is upper-cased because table names are stored upper-case by ImportPreistabellen and
        /// GetPreistabelle. Once the name is found, true is returned whatever LoadPreistabelle
        /// reports.
        /// </summary>
        public bool LoadCurrentSchaetzpreistabelle()
        {
            SelectedPreistabelleEst = null;
            if (string.IsNullOrEmpty(_dc.Config.LastSelectedSchaetzpreistabelle))
            {
                return false;
            }

            if (!PreistabellenEst.Contains(_dc.Config.LastSelectedSchaetzpreistabelle.ToUpper()))
            {
                return false;
            }
            SelectedPreistabelleEst = PreistabellenEst[_dc.Config.LastSelectedSchaetzpreistabelle.ToUpper()] as PreistabelleEst;
            LoadPreistabelle(SelectedPreistabelleEst);
            return true;
        }
        
        /// <summary>
        /// Same steps as LoadCurrentSchaetzpreistabelle, applied to the calculated catalog and its
        /// configured name.
        /// </summary>
        public bool LoadCurrentKalkpreistabelle()
        {
            SelectedPreistabelleCalc = null;
            if (string.IsNullOrEmpty(_dc.Config.LastSelectedKalkPreistabelle))
            {
                return false;
            }

            if (!PreistabellenCalc.Contains(_dc.Config.LastSelectedKalkPreistabelle.ToUpper()))
            {
                return false;
            }
            SelectedPreistabelleCalc = PreistabellenCalc[_dc.Config.LastSelectedKalkPreistabelle.ToUpper()] as PreistabelleCalc;
            LoadPreistabelle(SelectedPreistabelleCalc);
            return true;
        }

        /// <summary>
        /// Recovers the shared transaction state, loads the info file if present, and then,
        /// depending on import and configuration, scans the directory and the legacy saves,
        /// committing what was found when the info file may be modified.
        /// </summary>
        public void ReadPreistabellenInfo(bool import)
        {
            var filepath = Path.Combine(_dc.ConfigSys.PathPrices, DefFileName);
            try
            {
                // Runs before reading so the catalog is read only after any unfinished transaction
                // in the directory has been resolved; if recovery throws, the method reports the
                // error and returns with the collections unchanged.
                SharedFileTransaction.RecoverBeforeRead(_pathPrices, Path.Combine(_pathPrices, ".catalog.lock"));
            }
            catch (Exception e)
            {
                Ae.OnError(filepath, ErrorType.Error, e.Message);
                return;
            }
            if (File.Exists(filepath))
            {
                try
                {
                    // The loader replaces all three committed collections through its out
                    // parameters.
                    var loader = new PreistabellenInfoLoader(_dc, filepath, Ae);
                    loader.Run(out _preistabellenEstimated, out _preistabellenKalk,
                        out _importedPreisdateien);
                }
                catch (Exception e)
                {
                    Ae.OnError(filepath, ErrorType.Error, e.Message);
                }
            }

            // Example: import true, info file present, legacy format off gives an early return.
            // Import true with no info file, or with the legacy format on, goes on to scan.
            if (!import || (File.Exists(filepath) && !_dc.ConfigPrg.SavePreistabellenInOldFormat))
            {
                return;
            }

            var imported = ImportPreistabellen();
            // Non-short-circuit `|=` means the legacy import runs even when the directory import
            // already found tables.
            imported |= ImportOldPreistabellen();

            // When the shared resource check refuses modification, imported tables stay in the
            // stashes and are written by a later commit.
            if (imported && ResourceAccess.Shared
                .Check(filepath, ResourceOperation.Modify).CanAttempt)
            {
                // A separate operation gathers the commit errors so they can be folded into a
                // single warning on Ae instead of separate errors.
                var importOperation = Ae.CreateOperation();
                if (!TryCommitPreistabellenChanges(importOperation))
                {
                    Ae.OnError(filepath, ErrorType.Warning,
                        "Die eingelesenen Preistabellen bleiben im Speicher verfügbar. " +
                        "Die optionalen Konvertierungsdateien konnten nicht gespeichert werden: " +
                        importOperation.PrintToString());
                }
            }
        }

        /// <summary>
        /// Scans the price directory for both table extensions and stashes each table that loads,
        /// with an imported-file entry keyed by its normalized path; returns true when at least one
        /// was added. Example: "Rohbau.preistabelle" becomes table key "ROHBAU". Only the committed
        /// collections and the data control's imported list are checked for duplicates, not the
        /// stashes.
        /// </summary>
        public bool ImportPreistabellen()
        {
            var directoryInfo = new DirectoryInfo(_dc.ConfigSys.PathPrices);
            var imported = false;
            foreach (var file in directoryInfo.GetFiles("*.preistabelle"))
            {
                var filePath = Path.Combine(_pathPrices, file.Name);
                var filename = Path.GetFileNameWithoutExtension(file.Name).ToUpper();
                if (_preistabellenKalk.Contains(filename) || _dc.Prt._importedPreisdateien.IsLoaded(filePath))
                {
                    continue;
                }
                var preisTable = new PreistabelleCalc(_dc.ConfigSys.PathPrices, filename);
                // A failed load is skipped here; LoadPreistabelle has already reported it to Ae.
                if (!LoadPreistabelle(preisTable))
                {
                    continue;
                }
                _preistabellenCalcStash.Add(preisTable);
                _importedPreisdateienStash[filePath.NormalizeFilepath()] = new ImportedFile(filePath);

                imported = true;
            }
            foreach (var file in directoryInfo.GetFiles("*.schaetzpreise"))
            {
                var filePath = Path.Combine(_pathPrices, file.Name);
                var filename = Path.GetFileNameWithoutExtension(file.Name).ToUpper();
                if (_preistabellenEstimated.Contains(filename))
                {
                    continue;
                }
                var preisTable = new PreistabelleEst(_dc.ConfigSys.PathPrices, filename);
                if (_dc.Prt._importedPreisdateien.IsLoaded(filePath) || !LoadPreistabelle(preisTable))
                {
                    continue;
                }
                _preistabellenEstimatedStash.Add(preisTable);
                _importedPreisdateienStash[filePath.NormalizeFilepath()] = new ImportedFile(filePath);

                imported = true;
            }

            return imported;
        }
        
        /// <summary>
        /// Lädt die alten AVA4-Preistabellen AVASS1.PR, AVASS2.PR1 usw
        /// </summary>
        private bool ImportOldPreistabellen()
        {
            // Both legacy loaders run even if the first one succeeds.
            var imported = false;
            var reader = new ReadOldSaves(_dc, _aeLoad);
            if (reader.LoadPreistabelleCalc())
            {
                imported = true;
            }
            if (reader.LoadPreistabelleEst())
            {
                imported = true;
            }

            return imported;
        }
        
        /// <summary>
        /// Marks each table as loaded, so CommitLocked will not reload it from disk, then stages it
        /// and reports "eingelesen" for names new to the committed catalog and "ergänzt" otherwise.
        /// Returns true whenever the input had any table.
        /// </summary>
        public bool ApplyImportedPreistabellen(PreistabelleCollection prtImported, Preistabelle.Type type, AvaError ae)
        {
            var possibleTables = prtImported.ToList();
            foreach (var prt in possibleTables)
            {
                prt.IsLoaded = true;
                var contains = UpdatePreistabelle(type, prt);
                ae.Report("Preistabelle übertragen", MsgTypeId.Information, "Preistabelle {0} wurde {1}", prt.Name, contains? "eingelesen":"ergänzt");
            }

            return possibleTables.Count > 0;
        }
        
        /// <summary>
        /// Stages prt as the pending version of its name: any pending delete is cancelled and any
        /// earlier stash entry is overwritten. isNew compares only with the committed collection,
        /// so a table that exists only in the stash still counts as new. An unrecognized type
        /// stages nothing and returns false.
        /// </summary>
        public bool UpdatePreistabelle(Preistabelle.Type type, Preistabelle prt)
        {
            var isNew = false;
            switch (type)
            {
                case Preistabelle.Type.KalkuliertePreise:
                    isNew = !_preistabellenKalk.Contains(prt.Name);
                    _preistabellenCalcDeleteStash.Remove(prt.Name);
                    _preistabellenCalcStash[prt.Name] = prt;
                    break;
                case Preistabelle.Type.Schaetzpreise:
                    isNew = !_preistabellenEstimated.Contains(prt.Name);
                    _preistabellenEstimatedDeleteStash.Remove(prt.Name);
                    _preistabellenEstimatedStash[prt.Name] = prt;
                    break;
            }


            return isNew;
        }

        /// <summary>
        /// Drops any pending version; the table is marked for deletion only when it is committed,
        /// so a table that existed only in the stash vanishes without any file operation.
        /// </summary>
        public void RemovePreistabelle(Preistabelle.Type type, Preistabelle prt)
        {
            switch (type)
            {
                case Preistabelle.Type.KalkuliertePreise:
                    _preistabellenCalcStash.Remove(prt.Name);
                    if (_preistabellenKalk.Contains(prt.Name))
                    {
                        _preistabellenCalcDeleteStash[prt.Name] = prt;
                    }
                    break;
                case Preistabelle.Type.Schaetzpreise:
                    _preistabellenEstimatedStash.Remove(prt.Name);
                    if (_preistabellenEstimated.Contains(prt.Name))
                    {
                        _preistabellenEstimatedDeleteStash[prt.Name] = prt;
                    }
                    break;
            }
        }

        public void CommitPreistabellenChanges()
        {
            // Discards the result; errors reach Ae through the commit's finally block.
            TryCommitPreistabellenChanges();
        }

        public bool TryCommitPreistabellenChanges(AvaError errors = null)
        {
            // With errors null, all reporting goes to Ae.
            return CommitPreistabellenChangesResult(errors).Succeeded;
        }

        /// <summary>
        /// Commits under _commitGate and the catalog lock file. Success lists every affected path
        /// as saved. A false return from CommitLocked lists them as not saved, with one failure per
        /// Error or Fatal entry. An exception maps to Cancelled for OperationCanceledException,
        /// Unknown for a SharedPersistenceException with incomplete recovery, and Failed otherwise,
        /// and also calls ResourceAccess.Shared.Invalidate. The finally block forwards all
        /// collected errors to the caller's sink.
        /// </summary>
        public PersistenceResult CommitPreistabellenChangesResult(AvaError errors = null)
        {
            lock (_commitGate)
            {
                var operation = (errors ?? Ae).CreateOperation();
                // Computed before CommitLocked because success clears the stashes. Example: calc
                // stash {A}, estimated delete stash {B} gives A's path, B's path and the info file
                // path, de-duplicated case-insensitively.
                var savedPaths = _preistabellenCalcStash.Concat(_preistabellenEstimatedStash)
                    .Concat(_preistabellenCalcDeleteStash)
                    .Concat(_preistabellenEstimatedDeleteStash)
                    .Select(table => table.FilePath)
                    .Append(Path.Combine(_pathPrices, DefFileName))
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .ToArray();
                try
                {
                    // The lease is disposed when the try block exits, so the catalog lock covers
                    // the whole of CommitLocked.
                    using var catalogLock = ResourceLockLease.Acquire(Path.Combine(_pathPrices, ".catalog.lock"));
                    // Passing null as ownedLock makes CommitLocked acquire every table lock
                    // itself.
                    return CommitLocked(operation, null)
                        ? new PersistenceResult(PersistenceStatus.Success, savedPaths, Array.Empty<string>(),
                            Array.Empty<ResourceFailure>())
                        : new PersistenceResult(PersistenceStatus.Failed, Array.Empty<string>(), savedPaths,
                            operation.ErrorList
                                .Where(error => error.Type is ErrorType.Error or ErrorType.Fatal)
                                .Select(error => ResourceFailure.FromException(error.Prefix,
                                    ResourceOperation.Modify, new IOException(error.Message)))
                                .ToArray());
                }
                catch (Exception e)
                {
                    var failure = ResourceFailure.FromException(_pathPrices, ResourceOperation.Modify, e);
                    failure.Report(operation);
                    ResourceAccess.Shared.Invalidate();
                    return new PersistenceResult(
                        e is OperationCanceledException ? PersistenceStatus.Cancelled :
                        e is SharedPersistenceException { RecoveryIncomplete: true }
                            ? PersistenceStatus.Unknown : PersistenceStatus.Failed,
                        Array.Empty<string>(), savedPaths, [failure]);
                }
                finally
                {
                    foreach (var error in operation.ErrorList)
                    {
                        (errors ?? Ae).OnError(error);
                    }
                }
            }
        }

        /// <summary>
        /// ownedLock names a table lock the caller already holds (SaveTable passes its table's
        /// LockPath) so it is not acquired a second time. On a false return or an exception the
        /// stashes are left intact, so pending edits survive for another attempt.
        /// </summary>
        private bool CommitLocked(AvaError operation, string ownedLock)
        {
            // Snapshots of the stashes; these lists drive locking, version checks, backups,
            // deletes and writes.
            var savedTables = _preistabellenCalcStash.Concat(_preistabellenEstimatedStash).ToList();
            var deletedTables = _preistabellenCalcDeleteStash.Concat(_preistabellenEstimatedDeleteStash).ToList();
            var mutationLocks = new List<ResourceLockLease>();
            try
            {
                var filepath = Path.Combine(_pathPrices, DefFileName);
                // Reloading the committed catalog under the catalog lock picks up changes by other
                // writers, so the info file written below combines them with this instance's
                // stashes.
                if (File.Exists(filepath))
                {
                    var loader = new PreistabellenInfoLoader(_dc, filepath, operation);
                    loader.Run(out _preistabellenEstimated, out _preistabellenKalk, out _importedPreisdateien);
                }
                // Stops before any table lock or file work if the reload reported errors.
                if (!operation.IsSuccessful(false)) return false;
                // Writes and deletes are staged in this transaction and only applied by Commit
                // further down.
                using var transaction = new SharedFileTransaction(_pathPrices, SharedFileSession.ForDocument(_preistabellenCalcStash));

                var savedVersions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                // Locks are taken once per LockPath in sorted order, so commits that need
                // overlapping locks acquire them in the same sequence.
                foreach (var table in savedTables.Concat(deletedTables).DistinctBy(table => table.LockPath)
                             .OrderBy(table => table.LockPath))
                {
                    if (table.LockPath != ownedLock)
                    {
                        mutationLocks.Add(ResourceLockLease.Acquire(table.LockPath));
                    }
                }

                // Backups are made before staging, for both deleted and saved tables.
                var backupHandler = new BackupHandler(operation);
                backupHandler.InitHandler();

                foreach (var table in savedTables.Concat(deletedTables))
                {
                    // Only tables whose path has a recorded hash are checked. If their file is
                    // gone or its hash differs, the IOException aborts the commit and the stashes
                    // keep the user's input. Tables this instance never loaded or saved are not
                    // checked.
                    if (_tableVersions.TryGetValue(table.FilePath, out var expectedVersion) &&
                        (!File.Exists(table.FilePath) ||
                         SharedFileTransaction.Hash(table.FilePath) != expectedVersion))
                    {
                        throw new IOException("Die Preistabelle wurde zwischenzeitlich geändert. Ihre Eingaben bleiben erhalten. Bitte neu laden: " + table.FilePath);
                    }
                }

                foreach (var preisTable in deletedTables)
                {
                    if (File.Exists(preisTable.FilePath))
                    {
                        if (preisTable is PreistabelleCalc)
                        {
                            backupHandler.BackUpPreistabelle(preisTable.FilePath);
                        }
                        else
                        {
                            backupHandler.BackUpPreistabelleEst(preisTable.FilePath);
                        }
                    }

                    transaction.StageDelete(preisTable.FilePath);
                    if (_dc.ConfigPrg.SavePreistabellenInOldFormat)
                    {
                        // Legacy files are matched as table name plus four trailing characters.
                        // Example: "ROHBAU0001.PR" gives encodedName "ROHBAU0001" and base
                        // "ROHBAU", which matches table ROHBAU case-insensitively. Names shorter
                        // than four characters are skipped, since `[..^4]` would throw on them.
                        var extension = preisTable is PreistabelleCalc ? "*.PR" : "*.PR1";
                        foreach (var oldPath in Directory.GetFiles(_pathPrices, extension))
                        {
                            var encodedName = Path.GetFileNameWithoutExtension(oldPath);
                            if (encodedName.Length < 4)
                            {
                                continue;
                            }
                            var baseName = encodedName[..^4];
                            if (baseName.Equals(preisTable.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                transaction.StageDelete(oldPath);
                            }
                        }
                    }
                }

                foreach (var preisTable in savedTables)
                {
                    // A table not yet loaded is read from disk first so the saver writes its full
                    // content; if that fails, the exception aborts the whole commit.
                    if (!preisTable.IsLoaded && !LoadPreistabelle(preisTable))
                    {
                        throw new IOException("Preistabelle konnte nicht geladen werden: "
                                              + preisTable.FilePath);
                    }

                    if (File.Exists(preisTable.FilePath))
                    {
                        if (preisTable is PreistabelleCalc)
                        {
                            backupHandler.BackUpPreistabelle(preisTable.FilePath);
                        }
                        else
                        {
                            backupHandler.BackUpPreistabelleEst(preisTable.FilePath);
                        }
                    }
                    // The callback writes to the path the transaction supplies, and that file's
                    // hash is kept under the table's FilePath; it moves into _tableVersions only
                    // after Commit succeeds.
                    transaction.Stage(preisTable.FilePath, path =>
                    {
                        using var saver = new PreistabellenSaver(path, preisTable.PrtType);
                        saver.Run(preisTable);
                        savedVersions[preisTable.FilePath] = SharedFileTransaction.Hash(path);
                    });

                    // In legacy mode one legacy write is staged per LB the table uses, within the
                    // same transaction.
                    if (_dc.ConfigPrg.SavePreistabellenInOldFormat)
                    {
                        var writer = new WriteOldSaves(_dc, _dc.Project, operation);
                        foreach (var lb in preisTable.UsedLbs)
                        {
                            if (preisTable is PreistabelleCalc prtCalc)
                            {
                                writer.WriteOldPreistabelleCalc(prtCalc, lb, transaction);
                            }
                            else
                            {
                                writer.WriteOldPreistabelleEst((PreistabelleEst)preisTable, lb, transaction);
                            }
                        }
                    }
                }

                // Staged last, from the merged views, so the info file lists the tables and
                // imported files as they stand after this commit.
                transaction.Stage(filepath, path =>
                {
                    using var saverInfo = new PreistabellenInfoSaver(path);
                    saverInfo.Run(GetImportedPreisdateien(), PreistabellenEst, PreistabellenCalc);
                });
                // Any warning is raised to Fatal, so the check below fails and nothing is
                // committed.
                if (operation.HasWarning())
                {
                    operation.OnError(filepath, ErrorType.Fatal,
                        "Die Preistabellen konnten nicht vollständig vorbereitet werden; die Änderungen wurden nicht gespeichert.");
                }
                if (!operation.IsSuccessful(false)) return false;
                transaction.Commit(operation.Ct);

                // The merged views read the stashes, so they must become the committed state
                // before the stashes are cleared.
                _preistabellenKalk = PreistabellenCalc;
                _preistabellenEstimated = PreistabellenEst;
                _importedPreisdateien = GetImportedPreisdateien();

                // Recorded hashes now match the files just written, so the next commit's version
                // check passes unless another writer changes them.
                foreach (var table in savedTables)
                {
                    _tableVersions[table.FilePath] = savedVersions[table.FilePath];
                }

                foreach (var table in deletedTables)
                {
                    _tableVersions.Remove(table.FilePath);
                }

                _preistabellenKalk.UpdateIndex();
                _preistabellenEstimated.UpdateIndex();

                // Cleared only after every earlier step succeeded; any throw or false return above
                // leaves the pending edits in place.
                _preistabellenCalcStash.Clear();
                _preistabellenCalcDeleteStash.Clear();
                _preistabellenEstimatedStash.Clear();
                _preistabellenEstimatedDeleteStash.Clear();
                _importedPreisdateienStash.Clear();
                _importedPreisdateienDeleteStash.Clear();
                return true;
            }
            finally
            {
                // Table locks are released whether the commit succeeded, failed or threw.
                foreach (var mutationLock in mutationLocks)
                {
                    mutationLock.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Builds the path from the table name and extension in the price directory, not from
        /// FilePath. A missing file returns false without reporting. A load exception is reported
        /// to Ae, and the result then comes from Ae.IsSuccessful(false). A successful read records
        /// the file hash for later conflict checks.
        /// </summary>
        public bool LoadPreistabelle(Preistabelle preisTable)
        {
            var filepath = Path.Combine(_dc.ConfigSys.PathPrices, preisTable.Name+preisTable.GetFileExtension());
            if (File.Exists(filepath))
            {
                try
                {
                    var loadr = new PreistabellenLoader(_dc, null, filepath, Ae);
                    loadr.Run(preisTable);
                    _tableVersions[filepath] = SharedFileTransaction.Hash(filepath);
                }
                catch (Exception e)
                {
                    Ae.OnError(filepath, ErrorType.Error, e.Message);
                }
            }
            else
            {
                return false;
            }
            
            var ret = Ae.IsSuccessful(false);
            if (ret)
            {
                preisTable.IsLoaded = true;
            }

            return ret;
        }

        /// <summary>
        /// Picks the table type by extension, case-insensitively; any other extension returns
        /// false. A table that loads is added to the matching stash and saved by the next commit.
        /// </summary>
        public bool LoadPreistabelle(string filepath)
        {
            Preistabelle prt = null;
            var extension = Path.GetExtension(filepath);
            if (extension.Equals(".schaetzpreise", StringComparison.InvariantCultureIgnoreCase))
            {
                prt = new PreistabelleEst(_pathPrices, Path.GetFileNameWithoutExtension(filepath));
            }
            else if (extension.Equals(".preistabelle", StringComparison.InvariantCultureIgnoreCase))
            {
                prt = new PreistabelleCalc(_pathPrices, Path.GetFileNameWithoutExtension(filepath));
            }
            else
            {
                return false;
            }

            if (!LoadPreistabelle(prt))
            {
                return false;
            }

            switch (prt.PrtType)
            {
                case Preistabelle.Type.KalkuliertePreise: 
                    _preistabellenCalcStash.Add(prt);
                    break;
                case Preistabelle.Type.Schaetzpreise:
                    _preistabellenEstimatedStash.Add(prt);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Removals are not synchronized, so prices missing from the input stay in the stored
        /// table.
        /// </summary>
        public bool SavePreisTable(PreistabelleCalc currentPrt, KalkulierterPreisCollection prices)
        {
            return SavePreisTable(currentPrt, prices, false);
        }

        /// <summary>
        /// Three-way merge inside SaveTable: current holds the caller's baseline, prices the edits,
        /// target the freshly read disk copy. Example: baseline 10, disk 12, edit 15 throws;
        /// baseline 10, disk 12, edit 12 writes; baseline 10, disk 10, edit 15 writes 15. With
        /// synchronizeRemovals, baseline entries missing from prices are removed from target unless
        /// the disk copy differs from the baseline.
        /// </summary>
        public bool SavePreisTable(
            PreistabelleCalc currentPrt,
            KalkulierterPreisCollection prices,
            bool synchronizeRemovals)
        {
            return SaveTable(currentPrt, draft =>
            {
                var target = (PreistabelleCalc)draft;
                var current = currentPrt.PreisDictionary;
                if (synchronizeRemovals)
                {
                    foreach (var price in current.Where(price => !prices.Contains(price.Index)))
                    {
                        if (target.PreisDictionary.Contains(price.Index) &&
                            !target.PreisDictionary[price.Index].IsEqual(price))
                        {
                            throw new IOException(
                                "Der zu löschende Preis wurde zwischenzeitlich geändert: "
                                + price.Index);
                        }
                        target.PreisDictionary.Remove(price.Index);
                    }
                }
                foreach (var price in prices)
                {
                    // Without a parent position there is no TextIndex to key the price by, so it
                    // is skipped.
                    if (price.ParentPt == null)
                    {
                        continue;
                    }

                    if (current.Contains(price.ParentPt.TextIndex) &&
                        price.IsEqual(current[price.ParentPt.TextIndex]))
                    {
                        continue;
                    }
                    var index = price.ParentPt.TextIndex;
                    if (target.PreisDictionary.Contains(index) &&
                        (!current.Contains(index) ||
                         !target.PreisDictionary[index].IsEqual(current[index])) &&
                        !target.PreisDictionary[index].IsEqual(price))
                    {
                        throw new IOException("Der Preis wurde zwischenzeitlich geändert. Ihre Eingaben bleiben erhalten: " + index);
                    }
                    // A new object is stored, so the table does not hold the caller's price
                    // instance.
                    target.PreisDictionary[index] = new KalkulierterPreis(price);
                }
            }
            );
        }
        
        public bool SavePreisTable(PreistabelleEst currentPrt, SchaetzDatenPreisCollection prices, SchaetzDatenPreisCollection projectPrices)
        {
            return SavePreisTable(currentPrt, prices, projectPrices, false);
        }

        /// <summary>
        /// Same three-way merge as the calculated variant, keyed by price.Index. The whole batch is
        /// refused with a Fatal error before any disk access if any price is not a template.
        /// projectPrices replaces the project's collection only after a successful save.
        /// </summary>
        public bool SavePreisTable(
            PreistabelleEst currentPrt,
            SchaetzDatenPreisCollection prices,
            SchaetzDatenPreisCollection projectPrices,
            bool synchronizeRemovals)
        {
            // This check also guarantees that the cast to SchaetzDatenPreisVorlage in the merge
            // cannot fail.
            if (prices.Any(price => price is not SchaetzDatenPreisVorlage))
            {
                Ae.OnError(currentPrt?.FilePath, ErrorType.Fatal,
                    "Ungültige Schätzpreisvorlage.");
                return false;
            }

            var saved = SaveTable(currentPrt, draft =>
            {
                var target = (PreistabelleEst)draft;
                var current = currentPrt.PreisDictionary;
                if (synchronizeRemovals)
                {
                    foreach (var price in current.Where(price => !prices.Contains(price.Index)))
                    {
                        if (target.PreisDictionary.Contains(price.Index) &&
                            !target.PreisDictionary[price.Index].IsEqual(price))
                        {
                            throw new IOException(
                                "Der zu löschende Preis wurde zwischenzeitlich geändert: "
                                + price.Index);
                        }

                        target.PreisDictionary.Remove(price.Index);
                    }
                }

                foreach (var price in prices)
                {
                    if (current.Contains(price.Index) && price.IsEqual(current[price.Index]))
                    {
                        continue;
                    }

                    var index = price.Index;
                    if (target.PreisDictionary.Contains(index) &&
                        (!current.Contains(index) ||
                         !target.PreisDictionary[index].IsEqual(current[index])) &&
                        !target.PreisDictionary[index].IsEqual(price))
                    {
                        throw new IOException(
                            "Der Schätzpreis wurde zwischenzeitlich geändert. Ihre Eingaben bleiben erhalten: "
                            + index);
                    }

                    target.PreisDictionary[index] = new SchaetzDatenPreisVorlage((SchaetzDatenPreisVorlage)price);
                }
            }
            );

            if (saved && projectPrices != null)
            {
                _dc.Project.ProjektSchaetzpreise = projectPrices;
            }

            return saved;
        }

        /// <summary>
        /// Null returns false without reporting. It takes the catalog lock, then the table lock
        /// (the same order CommitLocked uses), builds a new table object, reloads it from disk,
        /// records the hash, applies merge, and commits it with the table lock marked as already
        /// held. Merge conflicts surface as exceptions, which are reported and give false.
        /// </summary>
        private bool SaveTable(Preistabelle current, Action<Preistabelle> merge)
        {
            if (current == null)
            {
                return false;
            }

            lock (_commitGate)
            {
                var operation = Ae.CreateOperation();
                var stash = current.PrtType == Preistabelle.Type.KalkuliertePreise
                    ? _preistabellenCalcStash : _preistabellenEstimatedStash;
                var deleteStash = current.PrtType == Preistabelle.Type.KalkuliertePreise
                    ? _preistabellenCalcDeleteStash : _preistabellenEstimatedDeleteStash;
                // Earlier stash entries are kept so the finally block can restore them if the
                // commit does not go through.
                var previousStashed = stash.Contains(current.Name) ? stash[current.Name] : null;
                var previousDeleted = deleteStash.Contains(current.Name)
                    ? deleteStash[current.Name] : null;
                var registered = false;
                var committed = false;

                try
                {
                    using var catalogLock = ResourceLockLease.Acquire(Path.Combine(_pathPrices, ".catalog.lock"));
                    using var tableLock = ResourceLockLease.Acquire(current.LockPath);
                    // Merging into a separate instance leaves the caller's table untouched until
                    // the commit has succeeded.
                    var fresh = current is PreistabelleCalc calcTable
                        ? (Preistabelle)new PreistabelleCalc(calcTable)
                        : new PreistabelleEst((PreistabelleEst)current);
                    if (File.Exists(current.FilePath))
                    {
                        var loader = new PreistabellenLoader(_dc, null, current.FilePath, operation);
                        loader.Run(fresh);
                        _tableVersions[current.FilePath] = SharedFileTransaction.Hash(current.FilePath);
                    }
                    if (!operation.IsSuccessful(false))
                    {
                        return false;
                    }

                    merge(fresh);
                    fresh.IsLoaded = true;
                    UpdatePreistabelle(current.PrtType, fresh);
                    registered = true;
                    // current.LockPath is passed as owned because tableLock already holds it.
                    if (!CommitLocked(operation, current.LockPath))
                    {
                        return false;
                    }

                    committed = true;
                    // Handing the merged dictionaries back makes the caller's baseline match what
                    // was written, so the next save merges against it.
                    if (current is PreistabelleCalc calcCurrent && fresh is PreistabelleCalc calcFresh)
                    {
                        calcCurrent.PreisDictionary = calcFresh.PreisDictionary;
                        calcCurrent.PreisSnapshots = calcFresh.PreisSnapshots;
                    }
                    else if (current is PreistabelleEst estCurrent && fresh is PreistabelleEst estFresh)
                    {
                        estCurrent.PreisDictionary = estFresh.PreisDictionary;
                        estCurrent.LastIndexReset = estFresh.LastIndexReset;
                    }
                    current.IsLoaded = true;
                    return true;
                }
                catch (Exception e)
                {
                    ResourceFailure.FromException(current.FilePath, ResourceOperation.Modify, e)
                        .Report(operation);
                    ResourceAccess.Shared.Invalidate();
                    return false;
                }
                finally
                {
                    // UpdatePreistabelle replaced the stash entry and cleared any pending delete,
                    // and this block undoes both. Example: A was pending deletion, the save fails,
                    // so A returns to the delete stash and the fresh copy leaves the stash. When
                    // merge threw before registration, nothing needs undoing.
                    if (registered && !committed)
                    {
                        stash.Remove(current.Name);
                        if (previousStashed != null)
                        {
                            stash[current.Name] = previousStashed;
                        }
                        if (previousDeleted != null)
                        {
                            deleteStash[current.Name] = previousDeleted;
                        }
                        stash.UpdateIndex();
                        deleteStash.UpdateIndex();
                    }

                    foreach (var error in operation.ErrorList)
                    {
                        Ae.OnError(error);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the upper-cased name in the pending stash first, then in the committed
        /// collection. With createIfNotExisting, an empty table marked as loaded is stashed, so the
        /// next commit writes it without reading disk. Otherwise the result is null.
        /// </summary>
        public Preistabelle GetPreistabelle(string text, Preistabelle.Type type, bool createIfNotExisting = false)
        {
            var index = text.ToUpper();
            var stash = type == Preistabelle.Type.KalkuliertePreise
                ? _preistabellenCalcStash : _preistabellenEstimatedStash;
            if (stash.Contains(index))
            {
                return stash[index];
            }
            switch (type)
            {
                case Preistabelle.Type.KalkuliertePreise:
                    if (_preistabellenKalk.Contains(index))
                    {
                        return _preistabellenKalk[index];
                    }

                    if (createIfNotExisting)
                    {
                        var prtCreated = new PreistabelleCalc(_pathPrices, index)
                        {
                            IsLoaded = true
                        };
                        _preistabellenCalcStash[index] = prtCreated;
                        
                        return prtCreated;
                    }
                    break;
                case Preistabelle.Type.Schaetzpreise:
                    if (_preistabellenEstimated.Contains(index))
                    {
                        return _preistabellenEstimated[index];
                    }

                    if (createIfNotExisting)
                    {
                        var prtCreated = new PreistabelleEst(_pathPrices, index)
                        {
                            IsLoaded = true
                        };
                        _preistabellenEstimatedStash[index] = prtCreated;
                        
                        return prtCreated;
                    }
                    break;
            }

            return null;
        }
        
        #endregion

        #region Schaetzpreise

        /// <summary>
        /// Precedence: the project's own price by PosIndex, then the selected template by TextIndex
        /// only when posIsInLb, else a new project price object that is not stored anywhere.
        /// </summary>
        public SchaetzDatenPreis GetSchaetzDatenPreis(
            LvProjectData project, Position pos, bool posIsInLb)
        {
            if (project.ProjektSchaetzpreise.Contains(pos.PosIndex))
            {
                return project.ProjektSchaetzpreise[pos.PosIndex];
            }
            if (SelectedPreistabelleEst != null
                && SelectedPreistabelleEst.PreisDictionary.Contains(pos.TextIndex) && posIsInLb)
            {
                //Schätzpreis aus Vorlage (in LB) anwenden
                return SelectedPreistabelleEst.PreisDictionary[pos.TextIndex];
            }
            //noch keinen Schätzpreis für PosIndex vorhanden
            return new SchaetzDatenPreisProjekt(pos);
        }

        /// <summary>
        /// Null prt gives an empty collection. Otherwise it keeps the prices whose index starts
        /// with the index built from lb and lg with every other part empty, adding the same objects
        /// rather than copies.
        /// </summary>
        public static SchaetzDatenPreisCollection GetSchaetzDatenPreisLgCollection(
            PreistabelleEst prt, Leistungsbuch lb, string lg)
        {
            var prtColl = new SchaetzDatenPreisCollection();

            if (prt == null)
            {
                return prtColl;
            }

            var tiLg = new TextIndexClass(lb, lg, "", PosHerkunft.Standard, "", "", "", "", "");
            foreach (var pr in prt.PreisDictionary.Where(pr => pr.Index.StartsWith(tiLg.Index)))
            {
                prtColl.Add(pr);
            }
            
            return prtColl;
        }
        #endregion

        #region Kalkpreise

        /// <summary>
        /// Same prefix filter as GetSchaetzDatenPreisLgCollection, applied to calculated prices.
        /// </summary>
        public static KalkulierterPreisCollection GetCalcPreisLgCollection(PreistabelleCalc prt, Leistungsbuch lb, string lg)
        {
            var prtColl = new KalkulierterPreisCollection();

            if (prt == null)
            {
                return prtColl;
            }

            var tiLg = new TextIndexClass(lb, lg, "", PosHerkunft.Standard, "", "", "", "", "");
            foreach (var pr in prt.PreisDictionary.Where(pr => pr.Index.StartsWith(tiLg.Index)))
            {
                prtColl.Add(pr);
            }
            
            return prtColl;
        }
        #endregion

        /// <summary>
        /// Returns the current selection field; an unrecognized type yields null.
        /// </summary>
        public Preistabelle GetSelectedPreistabelle(Preistabelle.Type type)
        {
            return type switch
            {
                Preistabelle.Type.KalkuliertePreise=> SelectedPreistabelleCalc,
                Preistabelle.Type.Schaetzpreise=> SelectedPreistabelleEst,
                _ => null
            };
        }
    }
}
