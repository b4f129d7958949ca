/*
 * Keeps position texts of Leistungsbücher in memory and writes changes to per-group text files.
 * Edits go into a stash and a delete stash under _collectionLock, and reads check the stash, then
 * the delete stash, then the loaded dictionary, loading group files when needed. A commit first
 * copies the matching stash entries into file-side working collections. Work then opens one
 * SharedFileTransaction per LB under lock leases, stages group files, LB info and queued image
 * copies, and commits. PublishLb then moves the written texts into the main caches and clears them
 * from the stashes. Commits run one at a time through _commitGate, and SyncIsBusy makes
 * ChangeStructure refuse while one runs.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Backup;
using LanbeVio.FileOperations.Internal;
using LanbeVio.FileOperations.Internal.Texts;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.UiControls;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LanbeVio.Logics;

public class PosTextManager
{
  /// <summary>
  /// Supplies ConfigPrg and ConfigSys for SyncOldFiles, TextePath and the info journal flag, and is
  /// passed on to FileLoader.ConvertSingleTextFile and LengthyOperation.
  /// </summary>
  private DataControl bek;

  /// <summary>
  /// New-format group files are named "&lt;group&gt;.LBT" inside the LB folder; GetAllLgs and
  /// RedoLgUlgCollection list groups by this extension.
  /// </summary>
  public const string TextFileExtension = ".LBT";
  /// <summary>
  /// The new-format LB info file is "_&lt;lb&gt;.LBInfo" inside the LB folder, while the old one
  /// (next constant) sits directly under TextePath.
  /// </summary>
  public const string InfoFileExtension = ".LBInfo";
  public const string InfoFileExtensionOld = ".LBDef";
  /// <summary>
  /// Old-format index file under TextePath, restaged by StageLbInfo, DeleteFullLb and
  /// ChangeStructure whenever old formats are synced.
  /// </summary>
  public const string IndexFileOld = "LB.DEF";
  /// <summary>
  /// Record of loaded text files consulted by CheckTextFile, CheckOldTextFile and
  /// ReadSingleTextFile; the thread-safe wrappers access it only under _collectionLock.
  /// </summary>
  public readonly CurrentlyLoadedFiles LoadedFiles;
  /// <summary>
  /// When true, SyncOldFiles is true regardless of the program configuration, so old-format files
  /// get written too.
  /// </summary>
  public bool ForceOld; // Sync from outside

  /// <summary>
  /// Positions read from files or published after a commit, stored under their TextIndex; reads
  /// fall back to it when neither stash holds the index.
  /// </summary>
  private readonly PositionstextCollection _textDictionary;
  /// <summary>
  /// Pending added or changed positions not yet written; reads prefer these over the loaded
  /// dictionary, and PublishLb removes them once written.
  /// </summary>
  private readonly PositionstextCollection _textDictionaryStash;
  /// <summary>
  /// Pending deletions; LoadTextDictionaryPosition returns null for any index found here, even when
  /// the file still contains it.
  /// </summary>
  private readonly PositionstextCollection _textDictionaryDeleteStash;

  /// <summary>
  /// Snapshot of the stashes taken by InitWorkerCols at the start of a commit, so edits made while
  /// the commit runs do not change what is written.
  /// </summary>
  private readonly PositionstextCollection _textDictionaryStashFile;
  private readonly PositionstextCollection _textDictionaryDeleteStashFile;

  /// <summary>
  /// Group collections keyed by GetPosTextColKey, e.g. LB "12" and group "03" give "1203".
  /// </summary>
  private readonly Dictionary<string, PositionstextCollection> _lbLgTextDictionary;
  /// <summary>
  /// Group collections as read and written during a commit; PublishLb moves them into the main
  /// group cache and Commit clears the rest when it ends.
  /// </summary>
  private readonly Dictionary<string, PositionstextCollection> _lbLgTextDictionaryFile;

  /// <summary>
  /// Guards every collection above and LoadedFiles; public reads and stash edits both take it.
  /// </summary>
  private readonly object _collectionLock = new();
  /// <summary>
  /// Operation error of the running commit, created per Commit; its errors are forwarded to the
  /// caller's AvaError in Commit's finally block.
  /// </summary>
  private AvaError _ae;
  /// <summary>
  /// Count of one, so a second Commit waits until the first has released it.
  /// </summary>
  private readonly SemaphoreSlim _commitGate = new(1);
  /// <summary>
  /// Transaction of the LB currently being committed; SaveNewFile and SaveOldFile stage into it
  /// when set and otherwise write on their own.
  /// </summary>
  private SharedFileTransaction? _transaction;
  /// <summary>
  /// Directories whose cleanup failure was already reported, compared case-insensitively, so
  /// ReportRecoveryCleanup shows the notice once per directory for the lifetime of this manager.
  /// </summary>
  private readonly HashSet<string> _reportedRecoveryCleanupResources = new(StringComparer.OrdinalIgnoreCase);
  /// <summary>
  /// LB paths committed in the current Commit; the difference to the attempted paths gives the
  /// unfinished list and decides PartiallyCommitted.
  /// </summary>
  private readonly List<string> _committedResources = [];
  private readonly List<ResourceFailure> _operationFailures = [];
  /// <summary>
  /// Per LB, target path mapped to source path of images to copy; staged into that LB's transaction
  /// by Work and dropped after its commit.
  /// </summary>
  private readonly Dictionary<Leistungsbuch, Dictionary<string, string>> _pendingImages = [];

  /// <summary>
  /// All collections start empty; texts come in only through reads, stash calls or
  /// InitPosTextManager.
  /// </summary>
  public PosTextManager(DataControl dc)
  {
    bek = dc;
    LoadedFiles = new CurrentlyLoadedFiles();

    _textDictionary = [];
    _textDictionaryStash = [];
    _textDictionaryDeleteStash = [];
    _textDictionaryStashFile = [];
    _textDictionaryDeleteStashFile = [];

    _lbLgTextDictionary = [];
    _lbLgTextDictionaryFile = [];
  }

  // Getter-Properties
  public bool SyncOldFiles => bek.ConfigPrg.SaveTexteInOldFormat || ForceOld;

  /// <summary>
  /// Root folder for every text, info and old-format file path built in this class.
  /// </summary>
  public string TextePath => bek.ConfigSys.PathTexts;

  /// <summary>
  /// Set during Commit and ChangeStructure; ChangeStructure refuses to run while it is true.
  /// </summary>
  public bool SyncIsBusy { get; private set; }

  /// <summary>
  /// Counts only the stashes and queued images, not the file-side snapshots of a running commit.
  /// </summary>
  public bool HasPendingChanges
  {
    get
    {
      lock (_collectionLock)
      {
        return _textDictionaryStash.Count > 0 ||
            _textDictionaryDeleteStash.Count > 0 ||
            _pendingImages.Count > 0;
      }
    }
  }


  // Stammvarianten-Positionen-Fkts.
  public PositionstextCollection GetPosFromStash(Leistungsbuch lb)
  {
    lock (_collectionLock)
    {
      // A new collection is returned so the caller can enumerate it outside the lock.
      var result = new PositionstextCollection();
      foreach (var pos in _textDictionaryStash.Where(pos => pos.Leistungsbuch == lb).ToList())
      {
        result.Add(pos);
      }
      return result;
    }
  }

  public PositionstextCollection GetPosFromDelStash(Leistungsbuch lb)
  {
    lock (_collectionLock)
    {
      // Same filter as GetPosFromStash, applied to the pending deletions.
      var result = new PositionstextCollection();
      foreach (var pos in _textDictionaryDeleteStash.Where(pos => pos.Leistungsbuch == lb).ToList())
      {
        result.Add(pos);
      }
      return result;
    }
  }

  /// <summary>
  /// Verwalten der LBs beim Programmstart.
  /// Liest alle Leistungsbücher aus den entsprechenden Dateien ein
  /// </summary>
  public void InitPosTextManager(FileLoader fl, AvaError ae)
  {
    // The LBs are read before RepairLbDictionary runs, so the repair sees the freshly read set.
    fl.ReadLbs();
    LogicItemLoad.RepairLbDictionary(bek, ae);
  }

  // Selten benutzte Hinzufüge-Funktions-Altlast
  /// <summary>
  /// Fügt einer LB-LG-Text-Dictionary eine neue oder aktualisierte Position hinzu
  /// </summary>
  public void TextDictionaryAddUpdatePos(Positionstext pt)
  {
    lock (_collectionLock)
    {
      // Writes straight into the loaded dictionary, bypassing the stash, so InitWorkerCols does
      // not pick it up and no commit writes it.
      _textDictionary[pt.TextIndex] = pt;
    }
  }

  public void AddPosToStash(Positionstext ptAdd)
  {
    lock (_collectionLock)
    {
      // Stored under its TextIndex; a position also in the delete stash is still returned by
      // reads, because the stash is checked first.
      _textDictionaryStash[ptAdd.TextIndex] = ptAdd;
    }
  }

  public void AddPosToDeleteStash(Positionstext ptRem)
  {
    lock (_collectionLock)
    {
      // Stored under its TextIndex in the delete stash.
      _textDictionaryDeleteStash[ptRem.TextIndex] = ptRem;
      _textDictionaryStash.Remove(ptRem); // delete if already in stash
    }
  }

  public void RemovePosFromStash(Positionstext ptRem)
  {
    lock (_collectionLock)
    {
      // Drops only the pending change; a pending deletion of the same index stays.
      _textDictionaryStash.Remove(ptRem);
    }
  }

  public void UpdatePos(Positionstext pos)
  {
    lock (_collectionLock)
    {
      // Same effect as AddPosToStash.
      _textDictionaryStash[pos.TextIndex] = pos;
    }
  }

  /// <summary>
  /// Stashes the change of oldPos into newPos; when the index changes, ChangePositionTexts decides
  /// which texts are removed or added, and those go to the stashes.
  /// </summary>
  public void UpdatePos(Positionstext oldPos, Positionstext newPos, ref PositionstextCollection positionsToRemove, ref PositionstextCollection positionsToAdd)
  {
    if (newPos == null)
      return; //Deleting all content isn't allowed -> process is cancelled

    lock (_collectionLock)
    {
      // Without an old position the new one is simply stashed.
      if (oldPos is null)
      {
        // This overload changes the stash under _collectionLock.
        _textDictionaryStash.Add(newPos);
      }
      else
      {
        _ = oldPos; //not nice but shouldn't hurt another Positionstext creation..probably could even replace it immediately?
        // ChangePositionTexts receives a copy of oldPos.
        oldPos = new Positionstext(oldPos);
        // The loaded texts whose TextIndex contains the old index as a substring are collected as
        // copies and handed over for renumbering.
        if (oldPos.TextIndex != newPos.TextIndex)
        {
          var texttoChange = new PositionstextCollection();
          foreach (var text in _textDictionary.Where(text => text.TextIndex.Contains(oldPos.TextIndex)).Select(text => new Positionstext(text)))
          {
            texttoChange.Add(text);
          }

          // Fills positionsToRemove and positionsToAdd through the ref parameters; the caller sees
          // the same collections afterwards.
          LogicProject.ChangePositionTexts(texttoChange, oldPos, newPos, ref positionsToRemove, ref positionsToAdd);

          foreach (var pText in positionsToAdd)
          {
            // Renumbered texts become pending additions.
            _textDictionaryStash.Add(pText);
          }

          foreach (var pText in positionsToRemove)
          {
            // Old-numbered texts become pending deletions and lose any pending stash entry, so the
            // old number is not written again.
            _textDictionaryDeleteStash.Add(pText);
            _textDictionaryStash.Remove(pText.TextIndex);
          }
        }
        else
        {
          // Unchanged index: the new text replaces the pending entry.
          _textDictionaryStash[newPos.TextIndex] = newPos;
        }
      }
    }
  }

  // Universelle Gesamtposition
  public Positionstext GetPositionstextStamm(TextIndexClass textIndex, AvaError ae, bool checkFileDate = false)
  {
    // No project is passed, so project additions are not consulted.
    return GetPositionstext(null, textIndex, ae, checkFileDate);
  }

  /// <summary>
  /// Liest zusätzliche Positionen
  /// </summary>
  public static Positionstext GetPositionstextProject(ILvManagement lvm, TextIndexClass textIndex)
  {
    // Returns null when the project has no addition with this index.
    if (!lvm.Zusatzpositionen.Contains(textIndex.TextIndex))
      return null;

    return lvm.Zusatzpositionen[textIndex.TextIndex];
  }

  /// <summary>
  /// Maps each TextIndex to the set of content ids used by the LV's positions, plus element
  /// positions for LvProjectData; e.g. positions ("A",0) and ("A",2) and an element position
  /// ("A",2) give {"A": {0, 2}}.
  /// </summary>
  internal static Dictionary<string, HashSet<int>> GetUsedTextContentIds(ILvManagement lvm)
  {
    IEnumerable<(string TextIndex, int ContentId)> references = lvm.Positions
      .Select(pos => (pos.TextIndex, pos.ContentId));

    if (lvm is LvProjectData data)
    {
      references = references.Concat(data.ElementCol
        .SelectMany(element => element.Positions)
        .Select(pos => (pos.Index, pos.ContentId)));
    }

    return references
      .GroupBy(reference => reference.TextIndex)
      .ToDictionary(
        group => group.Key,
        group => group.Select(reference => reference.ContentId).ToHashSet());
  }

  /// <summary>
  /// Liest die Positionen in der Prio X = 0, ZusatzPos(Project) = 1 TempDictionary = 2
  /// </summary>
  public Positionstext GetPositionstext(ILvManagement lvm, TextIndexClass textIndex, AvaError ae, bool checkFileDate = false)
  {
    // A null index yields null without touching any collection.
    if (textIndex == null) return null;

    // A project addition with the same index replaces whatever the text dictionaries returned.
    var result = LoadTextDictionaryPosition(textIndex, checkFileDate, ae);

    if (lvm != null)
    {
      if (lvm.Zusatzpositionen.Contains(textIndex.TextIndex))
      {
        result = lvm.Zusatzpositionen[textIndex.TextIndex];
      }
    }

    return result;
  }

  private Positionstext LoadTextDictionaryPosition(TextIndexClass textIndex, bool checkFileDate, AvaError ae)
  {
    // A group file can only be located with both LB and group, so without them nothing is looked
    // up.
    if (textIndex.Leistungsbuch == null || string.IsNullOrEmpty(textIndex.Leistungsgruppe))
      return null;

    bool x;
    lock (_collectionLock)
    {
      // A pending change wins over both the delete stash and the loaded text.
      if (_textDictionaryStash.Contains(textIndex.TextIndex))
      {
        return _textDictionaryStash[textIndex.TextIndex];
      }

      if (_textDictionaryDeleteStash.Contains(textIndex.TextIndex))
      {
        return null;
      }

      // The decision is taken under the lock, but the load below runs outside it, because
      // GetLeistungsgruppe takes the lock itself for short steps; loading is needed when a date
      // check is requested or the index isn't loaded yet.
      x = checkFileDate || !_textDictionary.Contains(textIndex.TextIndex); //Datei prüfen nötig?
    }

    if (x)
    {
      // With fileWrite false this fills _textDictionary through LoadTextCorrectFile; the returned
      // group is ignored and the dictionary is read again below.
      GetLeistungsgruppe(textIndex.Leistungsbuch, textIndex.Leistungsgruppe, checkFileDate, ae, false);
    }

    lock (_collectionLock)
    {
      // Still null when the group file doesn't contain the index.
      return _textDictionary.Contains(textIndex.TextIndex) ? 
        _textDictionary[textIndex.TextIndex] : null;
    }
  }

  /// <summary>
  /// Target paths compare case-insensitively and a later source for the same target replaces the
  /// earlier one; the copy happens only when Work's per-LB loop commits this LB, which DeleteFullLb
  /// and NewOldLb don't run.
  /// </summary>
  public void QueueImageCopy(Leistungsbuch lb, string source, string target)
  {
    lock (_collectionLock)
    {
      if (!_pendingImages.TryGetValue(lb, out var images))
      {
        _pendingImages[lb] = images = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
      }
      images[target] = source;
    }
  }

  /// <summary>
  /// These wrappers all route into Commit; those typed as plain Task discard the PersistenceResult.
  /// </summary>
  public Task CommitLbPositionstextChanges(Leistungsbuch lb, AvaError ae)
  {
    return Commit(WorkerAction.PosTextChange, lb, ae);
  }

  public Task CommitPositionstextChanges(AvaError ae)
  {
    return Commit(WorkerAction.PosTextChange, null, ae);
  }

  public Task CommitLbDelete(Leistungsbuch lb, AvaError ae)
  {
    return Commit(WorkerAction.DeleteFullLb, lb, ae);
  }

  public Task CommitNewLb(Leistungsbuch lb, AvaError ae)
  {
    return Commit(WorkerAction.NewFullLb, lb, ae);
  }

  public Task<PersistenceResult> CommitReplacingLb(Leistungsbuch lb, AvaError ae)
  {
    return Commit(WorkerAction.ReplaceFullLb, lb, ae);
  }

  /// <summary>
  /// Rewrites all groups of the LB in old and new format through NewOldLb.
  /// </summary>
  public Task WriteOldLb(Leistungsbuch lb, AvaError ae)
  {
    return Commit(WorkerAction.NewOldLb, lb, ae);
  }

  public Task<PersistenceResult> CommitPositionstextChangesResult(AvaError ae)
  {
    return Commit(WorkerAction.PosTextChange, null, ae);
  }

  public Task<PersistenceResult> CommitNewLbResult(Leistungsbuch lb, AvaError ae)
  {
    return Commit(WorkerAction.NewFullLb, lb, ae);
  }

  /// <summary>
  /// DeleteFullLb and NewOldLb take their own paths in Work; the other three share the per-LB loop,
  /// where ReplaceFullLb also backs up the LB first and rewrites every group file.
  /// </summary>
  public enum WorkerAction
  {
    PosTextChange,
    DeleteFullLb,
    NewFullLb,
    NewOldLb,
    ReplaceFullLb
  }

  /// <summary>
  /// Runs one persistence action under _commitGate and turns the collected errors and committed
  /// paths into a PersistenceResult.
  /// </summary>
  private async Task<PersistenceResult> Commit(WorkerAction action, Leistungsbuch lb, AvaError ae)
  {
    // The gate is released in the finally block on every path that got past this wait.
    await _commitGate.WaitAsync().ConfigureAwait(false);
    SyncIsBusy = true;
    // Errors are collected in a separate operation and forwarded to the caller's ae at the end.
    _ae = ae.CreateOperation();
    _committedResources.Clear();
    _operationFailures.Clear();
    // The snapshot must be taken before Work, because Work reads only the file-side collections.
    InitWorkerCols(lb);
    // Example: snapshot holds positions of LBs A and B, so attempted is [A.Path, B.Path]; if only
    // A commits, unfinished is [B.Path].
    var attempted = lb is null
      ? _textDictionaryStashFile.Concat(_textDictionaryDeleteStashFile)
        .Select(text => text.Leistungsbuch?.Path)
        .Where(path => path is not null)
        .Distinct()
        .ToArray()
      : [lb.Path];

    PersistenceResult result = null;
    try
    {
      // A request cancelled before the work starts ends here and is reported like any other
      // exception.
      _ae.Ct.ThrowIfCancellationRequested();
      await Work(action, lb).ConfigureAwait(false);
    }
    catch (Exception exception)
    {
      // Exceptions escaping Work are recorded against the LB path or, for all-LB commits, against
      // TextePath, together with the open transaction's recovery path if there is one.
      ReportOperationFailure(ResourceFailure.FromException(
        lb?.Path ?? TextePath, ResourceOperation.Modify, exception, _transaction?.RecoveryPath));
      ResourceAccess.Shared.Invalidate();
    }
    finally
    {
      // Forwarding happens before the result is built, so the caller's ae already holds every
      // error when the task completes.
      foreach (var error in _ae.ErrorList)
      {
        ae.OnError(error);
      }

      // NewOldLb and DeleteFullLb don't dispose their transaction themselves; this covers them,
      // including after an exception.
      _transaction?.Dispose();
      _transaction = null;
      // Group collections of LBs that weren't published are dropped here, so the next write reads
      // the files again.
      _lbLgTextDictionaryFile.Clear();
      SyncIsBusy = false;
      var unfinished = attempted
        .Except(_committedResources)
        .ToArray();
      var isSuccessful = _ae.IsSuccessful(false);
      // Failures from exceptions take precedence; otherwise each fatal error in the operation
      // becomes a failure built from its prefix and message.
      var failures = _operationFailures.Count > 0 ? _operationFailures.ToArray() :
        _ae.ErrorList.Where(error => error.Type is ErrorType.Fatal)
          .Select(error => ResourceFailure.FromException(
            error.Prefix, ResourceOperation.Modify, new IOException(error.Message)))
          .ToArray();
      // Success with no attempted LB gives NoWork, success otherwise Committed; on failure any
      // committed LB gives PartiallyCommitted, else a cancelled caller token gives Cancelled, else
      // FailedUntouched.
      var status = isSuccessful
        ? attempted.Length == 0 ? PersistenceStatus.NoWork : PersistenceStatus.Committed
        : _committedResources.Count > 0 ? PersistenceStatus.PartiallyCommitted
        : ae.Ct.IsCancellationRequested ? PersistenceStatus.Cancelled : PersistenceStatus.FailedUntouched;
      result = new PersistenceResult(status, _committedResources.ToArray(), unfinished, failures);

      _commitGate.Release();
    }
    return result;
  }

  private void ReportOperationFailure(ResourceFailure failure)
  {
    _operationFailures.Add(failure);
    failure.Report(_ae);
  }

  /// <summary>
  /// A null lb snapshots the stashes of all LBs; both copies are taken under one lock, so they are
  /// consistent with each other.
  /// </summary>
  private void InitWorkerCols(Leistungsbuch lb)
  {
    lock (_collectionLock)
    {
      _textDictionaryStashFile.Clear();
      foreach (var pos in _textDictionaryStash.Where(pos => lb == null || pos.Leistungsbuch == lb).ToList())
      {
        _textDictionaryStashFile.Add(pos);
      }

      _textDictionaryDeleteStashFile.Clear();
      foreach (var pos in _textDictionaryDeleteStash.Where(pos => lb == null || pos.Leistungsbuch == lb).ToList())
      {
        _textDictionaryDeleteStashFile.Add(pos);
      }
    }
  }

  /// <summary>
  /// True if the LB is missing or local.
  /// </summary>
  private static bool SkipPersistentTextSync(Leistungsbuch lb)
  {
    // Missing or local LBs have no files of their own to write.
    return lb == null || lb.IsLocalLb();
  }

  /// <summary>
  /// Removes all cached position texts and groups for the given LB (memory only).
  /// </summary>
  private void RemoveLbFromCaches(Leistungsbuch lb)
  {
    lock (_collectionLock)
    {
      // Matching is by LB number, not object reference; ToList takes a copy first because the loop
      // removes from the same collections.
      foreach (var pos in _textDictionary
        .Concat(_textDictionaryStash)
        .Concat(_textDictionaryDeleteStash)
        .ToList()
        .Where(pos => pos.Leistungsbuch?.Nummer == lb.Nummer))
      {
        _textDictionaryDeleteStashFile.Remove(pos);
        _textDictionaryDeleteStash.Remove(pos);
        _textDictionary.Remove(pos);
        _textDictionaryStashFile.Remove(pos);
        _textDictionaryStash.Remove(pos);
      }

      // Group keys start with the LB number, e.g. keys "1201" and "1202" for LB "12".
      foreach (var key in _lbLgTextDictionary.Keys
        .Where(key => key.StartsWith(lb.Nummer, StringComparison.Ordinal))
        .ToList())
      {
        _lbLgTextDictionary.Remove(key);
      }

      foreach (var key in _lbLgTextDictionaryFile.Keys
        .Where(key => key.StartsWith(lb.Nummer, StringComparison.Ordinal))
        .ToList())
      {
        _lbLgTextDictionaryFile.Remove(key);
      }

      // Queued images of the LB are discarded along with its texts.
      _pendingImages.Remove(lb);
    }
  }

  private async Task Work(WorkerAction action, Leistungsbuch lb)
  {
    switch (action)
    {
      case WorkerAction.DeleteFullLb:
        await DeleteFullLb(lb).ConfigureAwait(false);
        return;
      case WorkerAction.NewOldLb:
        await NewOldLb(lb).ConfigureAwait(false);
        return;
    }

    // For an all-LB commit the LBs come from both snapshots, so an LB with only deletions is still
    // written.
    var lbs = lb is null
      ? _textDictionaryDeleteStashFile
        .Concat(_textDictionaryStashFile)
        .Select(pos => pos.Leistungsbuch)
        .Distinct()
        .ToList()
      : new List<Leistungsbuch>(1) { lb };

    // Each LB is committed in its own transaction; a failure of one LB doesn't stop the others.
    foreach (var currentLb in lbs)
    {
      // LBs that aren't existing or are local are already added to a main collection -> nothing to do
      if (SkipPersistentTextSync(currentLb))
        continue;

      // Only fatal errors added after this point skip the LB, so errors from earlier LBs don't
      // block it.
      var errorCountBefore = _ae.ErrorList.Count;
      // Copy taken before any staging; the finally block updates currentLb from it when the
      // snapshot touched this LB.
      var resultLb = new Leistungsbuch(currentLb);

      try
      {
        // The LB lock lease and, when old files are synced, the catalog lock are held until the
        // end of this iteration's try block.
        using var lockFile = ResourceLockLease.Acquire(currentLb.LockPath);
        using var catalogLock = SyncOldFiles
          ? ResourceLockLease.Acquire(Path.Combine(TextePath, ".lb-catalog.lock"))
          : null;
        _transaction = new SharedFileTransaction(
          currentLb.Path, SharedFileSession.ForDocument(currentLb), recoveryPrefix: ".ava-recovery-", textsRoot: TextePath,
          cancellationToken: _ae.Ct);
        lock (_collectionLock)
        {
          // Queued images are staged under the lock; the file copy itself runs inside the delegate
          // the transaction invokes.
          if (_pendingImages.TryGetValue(currentLb, out var pendingImages))
          {
            foreach (var image in pendingImages)
            {
              _transaction.Stage(image.Key, path => File.Copy(image.Value, path));
            }
          }
        }

        // The groups to rewrite are those touched by the snapshot, for deletions as well as
        // additions.
        var groups = _textDictionaryDeleteStashFile
          .Concat(_textDictionaryStashFile)
          .Where(pos => pos.Leistungsbuch == currentLb)
          .Select(pos => pos.Leistungsgruppe)
          .Distinct()
          .ToList();
        // A replacement needs a complete backup first; any warning from the backup is raised to
        // fatal and the LB is skipped, leaving its files as they were.
        if (action == WorkerAction.ReplaceFullLb)
        {
          var backup = new BackupHandler(_ae);
          backup.InitHandler();
          await backup.BackUpLb(currentLb.Path).ConfigureAwait(false);
          if (_ae.HasWarning())
          {
            _ae.OnError(currentLb.Path, ErrorType.Fatal,
              "Die erforderliche Sicherung wurde nicht vollständig erstellt; das Leistungsbuch wurde nicht ersetzt.");
          }
          if (!_ae.IsSuccessful(false))
            continue;

          // Existing group files are added, so a group without stashed positions is rewritten from
          // an empty collection, which SaveNewFile turns into a staged delete.
          groups.AddRange(Directory.GetFiles(currentLb.Path, $"*{TextFileExtension}")
            .Select(Path.GetFileNameWithoutExtension)
            .Where(group => !groups.Contains(group)));
        }

        foreach (var lg in groups)
        {
          // Cancellation is checked before each group, so a cancel stops between groups.
          _ae.Ct.ThrowIfCancellationRequested();
          if (lg == null)
            continue;

          // Positions may be from stash or from file
          // They don't get reloaded, so old text versions can remain
          if (action == WorkerAction.ReplaceFullLb)
          {
            // Replacement writes only the stashed positions of this group and ignores what the
            // file held.
            var collection = new PositionstextCollection();
            foreach (var pos in _textDictionaryStashFile.Where(pos => pos.Leistungsbuch == currentLb && pos.Leistungsgruppe == lg))
            {
              collection.Add(pos);
            }
            _lbLgTextDictionaryFile[GetPosTextColKey(currentLb, lg)] = SaveFile(currentLb, lg, collection);
            continue;
          }

          // Each group runs on the thread pool but is awaited before the next one, so the groups
          // are written one after another.
          await Task.Run(() => { CommitTextChanges(currentLb, lg, _textDictionaryDeleteStashFile, _textDictionaryStashFile); }).ConfigureAwait(false);
        }

        // Aktualisieren von lgUlgList falls neue LVs angelegt wurden
        if (_ae.ErrorList.Skip(errorCountBefore).Any(error =>
          error.Type is ErrorType.Fatal))
          continue;

        // Must run before StageLbInfo, so the staged info file carries the group list built from
        // the newly written collections.
        RebuildStagedGroups(currentLb);
        StageLbInfo(currentLb, _ae, false, _transaction);
        if (_ae.ErrorList.Skip(errorCountBefore).Any(error =>
          error.Type is ErrorType.Fatal))
          continue;
        // Only here do the staged files replace the originals; a fatal error above skips this and
        // the finally block disposes the transaction.
        _transaction.Commit(_ae.Ct);
        ReportRecoveryCleanup(_transaction, _ae);
        if (action == WorkerAction.ReplaceFullLb)
        {
          // After a replacement, loaded texts of this LB are dropped, so positions missing from
          // the new files don't stay in memory; PublishLb then adds the written ones.
          foreach (var pos in _textDictionary.Where(pos => pos.Leistungsbuch?.Nummer == currentLb.Nummer).ToList())
          {
            _textDictionary.Remove(pos);
          }
        }
        // Publishing follows the commit, so memory reflects only what is on disk.
        PublishLb(currentLb);
        _committedResources.Add(currentLb.Path);
        lock (_collectionLock)
        {
          _pendingImages.Remove(currentLb);
        }
      }
      catch (Exception exception)
      {
        // The failure is recorded for this LB and the loop continues with the next one.
        ReportOperationFailure(ResourceFailure.FromException(
          currentLb.Path, ResourceOperation.Modify, exception, _transaction?.RecoveryPath));
        ResourceAccess.Shared.Invalidate();
      }
      finally
      {
        // Only LBs touched by the snapshot are updated from the copy taken before staging.
        if (_textDictionaryStashFile.Any(pos => pos.Leistungsbuch == currentLb) ||
            _textDictionaryDeleteStashFile.Any(pos => pos.Leistungsbuch == currentLb))
        {
          currentLb.Update(resultLb);
        }
        _transaction?.Dispose();
        _transaction = null;
      }
    }
  }

  /// <summary>
  /// Builds the LB's group list from the collections written in this commit, falling back to the
  /// main cache or a file read for untouched groups; GetAllLgs with fromBw also adds groups that
  /// exist only in the snapshot.
  /// </summary>
  private void RebuildStagedGroups(Leistungsbuch lb)
  {
    var lgUlgList = new LgUlgGroupCollection();
    foreach (var lg in GetAllLgs(lb, true).Distinct())
    {
      var colKey = GetPosTextColKey(lb, lg);
      var lgPosCol = _lbLgTextDictionaryFile.GetValueOrDefault(colKey)
        ?? GetLeistungsgruppe(lb, lg, false, _ae, false);
      if (lgPosCol == null)
        continue;

      foreach (var pos in lgPosCol)
      {
        // Each position is inserted once for content id 0 and once per content alternative id.
        Leistungsbuch.InsertPosInLgGroupCollection(lgUlgList, pos, 0);
        foreach (var contentAlternative in pos.GetContentAlternatives())
        {
          Leistungsbuch.InsertPosInLgGroupCollection(lgUlgList, pos, contentAlternative.Id);
        }
      }
    }

    // The index is rebuilt once after all inserts, then the list is swapped onto the LB.
    lgUlgList.UpdateIndex();
    lb.MemberLgUlg = lgUlgList;
  }

  /// <summary>
  /// Moves a committed LB's snapshot entries into the loaded dictionary and its written groups into
  /// the main group cache.
  /// </summary>
  private void PublishLb(Leistungsbuch lb)
  {
    lock (_collectionLock)
    {
      foreach (var fileRemoved in _textDictionaryDeleteStashFile.Where(pos => pos.Leistungsbuch == lb).ToList())
      {
        // Written deletions leave the delete stash and the loaded dictionary.
        _textDictionaryDeleteStash.Remove(fileRemoved.TextIndex);
        _textDictionary.Remove(fileRemoved.TextIndex);
        _textDictionaryDeleteStashFile.Remove(fileRemoved.TextIndex);
      }

      foreach (var fileStashed in _textDictionaryStashFile.Where(pos => pos.Leistungsbuch == lb).ToList())
      {
        // The stash entry is cleared only when it is still the same object (==) that was written,
        // so an edit made during the commit stays pending.
        if (_textDictionaryStash.Contains(fileStashed.TextIndex) && _textDictionaryStash[fileStashed.TextIndex] == fileStashed)
        {
          _textDictionaryStash.Remove(fileStashed.TextIndex);
        }
        _textDictionary[fileStashed.TextIndex] = fileStashed;
        _textDictionaryStashFile.Remove(fileStashed.TextIndex);
      }

      // Written group collections replace the cached ones, selected by LB number prefix.
      foreach (var pair in _lbLgTextDictionaryFile.Where(pair => pair.Key.StartsWith(lb.Nummer, StringComparison.Ordinal)).ToList())
      {
        _lbLgTextDictionary[pair.Key] = pair.Value;
        _lbLgTextDictionaryFile.Remove(pair.Key);
      }
    }
  }

  /// <summary>
  /// Rewrites every LG group of the LB in old and new format in one transaction, for local LBs
  /// nothing is written.
  /// </summary>
  private async Task NewOldLb(Leistungsbuch lb)
  {
    if (lb.IsLocalLb())
      return; // write nothing
    // The catalog lock is taken whether or not old files are synced, because this path always
    // writes old files.
    using var lockFile = ResourceLockLease.Acquire(lb.LockPath);
    using var catalogLock = ResourceLockLease.Acquire(Path.Combine(TextePath, ".lb-catalog.lock"));
    _transaction = new SharedFileTransaction(
      lb.Path, SharedFileSession.ForDocument(lb), recoveryPrefix: ".ava-recovery-", textsRoot: TextePath,
      cancellationToken: _ae?.Ct ?? default);
    // Only entries flagged IsLgGroup are written, each once.
    foreach (var lg in lb.MemberLgUlg.Where(static group => group.IsLgGroup))
    {
      // A date check forces the group to be read from its file.
      var texts = GetLeistungsgruppe(lb, lg.Leistungsgruppe, true, _ae);
      if (texts is not null)
      {
        // Both writers stage into _transaction, which is set at this point, so nothing is written
        // before the commit.
        await Task.Run(() => { SaveOldFile(lb, lg.Leistungsgruppe, texts); }).ConfigureAwait(false);
        SaveNewFile(lb, texts, GetTextFilePath(lb.Nummer, lg.Leistungsgruppe));
      }
    }
    // On errors the commit is skipped and Commit's finally disposes the transaction, leaving the
    // files unchanged.
    StageLbInfo(lb, _ae, false, _transaction);
    if (_ae.IsSuccessful(false))
    {
      _transaction.Commit(_ae.Ct);
      ReportRecoveryCleanup(_transaction, _ae);
      PublishLb(lb);
      _committedResources.Add(lb.Path);
    }
  }

  /// <summary>
  /// Deletes every file of a non-local LB and, when synced, its old-format files, in one
  /// transaction; local LBs only lose their cached texts.
  /// </summary>
  private Task DeleteFullLb(Leistungsbuch lb)
  {
    if (lb.IsNotExisting)
      return Task.CompletedTask;

    if (lb.IsLocalLb())
    {
      RemoveLbFromCaches(lb);
      return Task.CompletedTask;
    }

    using var lockFile = ResourceLockLease.Acquire(lb.LockPath);
    using var catalogLock = ResourceLockLease.Acquire(Path.Combine(TextePath, ".lb-catalog.lock"));
    _transaction = new SharedFileTransaction(
      lb.Path, SharedFileSession.ForDocument(lb), recoveryPrefix: ".ava-recovery-", textsRoot: TextePath,
      cancellationToken: _ae?.Ct ?? default);
    // Every file under the LB folder is staged for deletion except publication artifacts, recovery
    // and structure-backup folders and the lock file, which is still held.
    foreach (var file in Directory.EnumerateFiles(lb.Path, "*", SearchOption.AllDirectories))
    {
      if (!RecoveryWorkspace.IsPublicationArtifact(file) &&
          !file.StartsWith(_transaction.RecoveryPath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase) &&
          !file.Contains(Path.DirectorySeparatorChar + ".ava-recovery-", StringComparison.OrdinalIgnoreCase) &&
          !file.Contains(Path.DirectorySeparatorChar + ".structure-backup-", StringComparison.OrdinalIgnoreCase) &&
          !string.Equals(file, lb.LockPath, StringComparison.OrdinalIgnoreCase))
      {
        _transaction.StageDelete(file);
      }
    }

    if (SyncOldFiles)
    {
      // Old group files have four-character names starting with the LB number, e.g. "1203" for LB
      // "12", group "03".
      foreach (var file in Directory.GetFiles(TextePath)
        .Where(path => Path.GetFileName(path).Length == 4 &&
                     Path.GetFileName(path)
                         .StartsWith(lb.Nummer, StringComparison.OrdinalIgnoreCase)))
      {
        _transaction.StageDelete(file);
      }
      _transaction.StageDelete(GetLbInfoPath(lb.Nummer, true));
      // The old index file is rewritten without this LB.
      _transaction.Stage(Path.Combine(TextePath, IndexFileOld),
        path => WriteOldSaves.WriteGeneralLbdef(path, _ae, null, lb));
    }

    // On errors nothing is committed and the caches stay intact.
    if (!_ae.IsSuccessful(false))
      return Task.CompletedTask;
    _transaction.Commit(_ae.Ct);
    ReportRecoveryCleanup(_transaction, _ae);
    // Caches are cleared only after the deletion has been committed.
    RemoveLbFromCaches(lb);
    _committedResources.Add(lb.Path);
    return Task.CompletedTask;
  }

  /// <summary>
  /// Reads the group fresh for writing, applies this LB's snapshot removals and additions to
  /// copies, and stores the saved result as the file collection PublishLb moves into the main
  /// cache.
  /// </summary>
  private void CommitTextChanges(Leistungsbuch lb, string lg,
    PositionstextCollection positionenToRemove, PositionstextCollection positionenToAdd)
  {
    // Copy each Text so Position-Dictionary is _not_ changed
    var lgTexteCopy = new PositionstextCollection();
    foreach (var lgText in GetLeistungsgruppe(lb, lg, true, _ae, true) ?? new PositionstextCollection())
    {
      lgTexteCopy.Add(new Positionstext(lgText));
    }

    // A failed read stops this group, so a partial file is never written over the full one.
    if (!_ae.IsSuccessful(false))
      return;

    var lgTexte = lgTexteCopy;

    // remove
    foreach (var titel in positionenToRemove.Where(pos => pos.Leistungsbuch == lb && pos.Leistungsgruppe == lg))
    {
      // Removals run before additions, so a position both in the delete snapshot and the stash
      // snapshot ends up written.
      lgTexte.Remove(titel.TextIndex);
    }
    // add
    foreach (var titel in positionenToAdd.Where(pos => pos.Leistungsbuch == lb && pos.Leistungsgruppe == lg && pos.Herkunft != PosHerkunft.Projektzusatz))
    {
      lgTexte[titel.TextIndex] = titel;
    }

    // SaveFile returns the filtered collection on success and the unfiltered input otherwise;
    // either way it becomes the file collection.
    _lbLgTextDictionaryFile[GetPosTextColKey(lb, lg)] = SaveFile(lb, lg, lgTexte);
  }

  //File-Read-Fkts.
  /// <summary>
  /// Liest die Texte einer LG. Wenn von Thread, dann muss der Writelock gesetzt werden. Returning a copy.
  /// </summary>
  public PositionstextCollection GetLeistungsgruppe(Leistungsbuch lb, string lg, bool checkDate, AvaError ae)
  {
    var result = new PositionstextCollection();
    foreach (var posInCol in GetLeistungsgruppe(lb, lg, checkDate, ae, false) ?? new PositionstextCollection())
    {
      result.Add(posInCol);
    }
    // The two stashes are read here under _collectionLock.
    lock (_collectionLock)
    {
      foreach (var deletedPos in _textDictionaryDeleteStash.Where(pos => pos.Leistungsbuch == lb && pos.Leistungsgruppe == lg))
      {
        result.Remove(deletedPos);
      }
      foreach (var newPos in _textDictionaryStash.Where(pos => pos.Leistungsbuch == lb && pos.Leistungsgruppe == lg))
      {
        result[newPos.TextIndex] = newPos;
      }
    }
    return result;
  }

  /// <summary>
  /// Liest die Texte einer LG. Wenn von Thread, dann muss der Writelock gesetzt werden.
  /// </summary>
  //Alternative zu Überladung wäre lb-Objekt als Key
  private PositionstextCollection GetLeistungsgruppe(Leistungsbuch lb, string lg, bool checkDate, AvaError ae, bool fileWrite)
  {
    // Keys follow GetPosTextColKey, e.g. "1203".
    var colKey = GetPosTextColKey(lb, lg);
    PositionstextCollection l;
    lock (_collectionLock)
    {
      l = _lbLgTextDictionary.GetValueOrDefault(colKey); // atm Lesezugriff auf LbLgText
      // When writing, a collection already read for writing in this commit is preferred over the
      // main cache.
      if (fileWrite && _lbLgTextDictionaryFile.TryGetValue(colKey, out var fileCol))
      {
        l = fileCol;
      }
    }

    // Reads from disk when nothing is cached or a date check is requested.
    if (l is null || checkDate)
    {
      // The ternary reads as (load succeeded and fileWrite); so the file collection is returned
      // only when writing and the load stored something, otherwise the main cache entry.
      try
      {
        // location of lock-logic, but positions don't have IsReading at all yet
        return LoadTextCorrectFile(lb, lg, l, LocalizationManager.Languages, ae, fileWrite, checkDate) && fileWrite
          ? GetFileWriteCollection(colKey) : GetMainCollection(colKey);
      }
      catch (Exception ex)
      {
        // Read errors are fatal when writing, so the LB's commit is skipped, but only errors when
        // merely reading.
        ae.OnError("Lade " + VersionSpecific.LgShort + " " + lg, fileWrite ? ErrorType.Fatal : ErrorType.Error, ex.Message);
      }
    }

    // Writes get the collection found above, which may be null; reads get the main cache entry.
    return fileWrite ? l : GetMainCollection(colKey);
  }

  private PositionstextCollection GetMainCollection(string key)
  {
    lock (_collectionLock)
      return _lbLgTextDictionary.GetValueOrDefault(key);
  }

  private PositionstextCollection GetFileWriteCollection(string key)
  {
    lock (_collectionLock)
      return _lbLgTextDictionaryFile.GetValueOrDefault(key);
  }

  public PositionstextCollection LoadFullLeistungsbuch(Leistungsbuch lb, AvaError ae, bool fromOld = false)
  {
    return LoadFullLeistungsbuch(lb, ae, false, fromOld);
  }

  /// <summary>
  /// Merges all groups into one collection; each group is date-checked and includes pending stash
  /// changes through the public GetLeistungsgruppe.
  /// </summary>
  private PositionstextCollection LoadFullLeistungsbuch(Leistungsbuch lb, AvaError ae, bool fromBw, bool fromOld)
  {
    var lbTexte = new PositionstextCollection();
    // fromBw adds groups that so far exist only in the commit snapshot.
    var lgNumbers = GetAllLgs(lb, fromBw, fromOld);
    foreach (var lg in lgNumbers)
    {
      ae.Ct.ThrowIfCancellationRequested();
      var colKey = GetPosTextColKey(lb, lg);
      var lgPosCol = GetLeistungsgruppe(lb, lg, true, ae);
      if (lgPosCol != null)
      {
        foreach (var newPosText in lgPosCol)
        {
          lbTexte[newPosText.TextIndex] = newPosText;
        }
      }
    }
    return lbTexte;
  }

  /// <summary>
  /// Lists group numbers of an LB from files on disk, optionally extended by snapshot groups; an LB
  /// without a folder gives an empty list.
  /// </summary>
  private List<string> GetAllLgs(Leistungsbuch lb, bool fromBw, bool oldLb = false)
  {
    var lgNumbers = new List<string>();
    if (lb is not null)
    {
      // Errors are reported fatal to _ae when a commit is running, otherwise to a new AvaError,
      // and the list gathered so far is returned.
      try
      {
        if (oldLb)
        {
          if (Directory.Exists(lb.AvaTextePath))
          {
            // Old files have four-character names, e.g. "1203" gives group "03"; "__" is excluded
            // because that suffix names the file StageLbInfo writes via WriteLbVorbestimmungen.
            lgNumbers = Directory.GetFiles(lb.AvaTextePath)
              .Select(Path.GetFileName)
              .Where(f => f.Length == 4 && f[..2].Equals(lb.Nummer, StringComparison.CurrentCultureIgnoreCase) && f[2..] != "__")
              .Select(f => f[2..])
              .ToList();
          }
        }
        else if (Directory.Exists(lb.Path))
        {
          // Only names shorter than four characters count as groups, e.g. "03.LBT" gives "03".
          lgNumbers = Directory.GetFiles(lb.Path, $"*{TextFileExtension}")
            .Select(Path.GetFileNameWithoutExtension)
            .Where(static p => p!.Length < 4).ToList();
        }

        // Added groups are checked against the list so each appears once.
        if (fromBw) // evtl. von noch nicht gespeicherten LG/ULGs ergänzen
        {
          lgNumbers.AddRange(_textDictionaryStashFile
            .Where(t => t.Leistungsbuch == lb)
            .Select(t => t.Leistungsgruppe)
            .Distinct()
            .Where(lg => !lgNumbers.ToList().Contains(lg)));
        }
      }
      catch (Exception ex)
      {
        (_ae ?? new AvaError("Leistungsbuch laden")).OnError(
          "Lade alle " + VersionSpecific.LgPlural, ErrorType.Fatal, ex.Message);
      }
    }
    return lgNumbers;
  }

  /// <summary>
  /// Prüft ob Datei ungeändert ist und liest sie ein, gibt TRUE wenn etwas geschrieben wurde
  /// </summary>
  private bool LoadTextCorrectFile(Leistungsbuch lb, string lg, PositionstextCollection lgTexte,
    LanguageCollection languages, AvaError ae, bool fileWrite, bool checkDate)
  {
    var textFile = GetTextFilePath(lb.Nummer, lg);
    var oldTextFile = GetTextFilePath(lb.Nummer, lg, true);

    var noReload = false;
    // A false result from CheckTextFile sets noReload, which leads to the read below; while
    // writing it also warns that the file changed elsewhere.
    if (!CheckTextFileThreadSafe(textFile, checkDate)) /* textFile not changed since last load */
    {
      noReload = true;
      if (fileWrite) { _ae.OnError(textFile, ErrorType.Warning, "{0}datei wurden seit dem letzten Laden von anderer Stelle verändert. Es könnten Änderungen überschrieben werden, sofern sie die gleiche Position betreffen", VersionSpecific.LgPlural); }
    }
    // The non-short-circuit OR means a write always reads the file again before changing it.
    if (noReload | fileWrite)
    {
      var textReader = new TextLoader(ae);
      if (ReadSingleTextFileThreadSafe(textReader, textFile, languages))
      {
        lgTexte = textReader.LbTexte;
        if (!fileWrite) // For fileWrite the Check is bypassed; for failed type-check a reset is impossible
        {
          foreach (var pos in lgTexte.ToList())
          {
            try
            {
              // Positions of another group or another LB are dropped with a debug warning;
              // accepted positions also go into the loaded dictionary.
              if (pos.Leistungsgruppe != lg)
              {
                lgTexte.Remove(pos);
                ae.OnErrorFile(textFile, ErrorType.DebugWarning, pos.PrintPrefix() + "Position hat ungültige Nummer und wird ignoriert!");
                continue;
              }
              if (pos.Leistungsbuch?.Nummer != lb?.Nummer)
              {
                lgTexte.Remove(pos);
                ae.OnErrorFile(textFile, ErrorType.DebugWarning, pos.PrintPrefix() + "{0}Position hat ungültiges LB {1} und wird ignoriert!",
                    pos.PrintPrefix(), pos.Leistungsbuch?.Nummer);
                continue;
              }
              lock (_collectionLock)
              {
                _textDictionary[pos.TextIndex] = pos;
              }
            }
            catch (Exception ex)
            {
              ae.OnErrorFile(textFile, ErrorType.Error, "Fehler beim Laden von Position " + pos?.TextIndex + ": " +  ex.Message);
            }
          }
        }
      }
      else
      {
        // A failed read leaves both caches untouched.
        return false;
      }
    }

    if (SyncOldFiles)
    {
      // A changed old-format file aborts a write with an exception, which Work records as this
      // LB's failure, so old-format changes made elsewhere are not overwritten.
      if (!CheckOldTextFileThreadSafe(textFile, oldTextFile, checkDate))
      {
        noReload = true;
        if (fileWrite)
        {
          throw new IOException($"Die ältere Textdatei wurde zwischenzeitlich geändert. " +
            $"Bitte die Leistungsgruppe neu laden; Ihre Eingaben bleiben erhalten: {oldTextFile}");
        }
        try
        {
          PositionstextCollection newCol;
          lock (_collectionLock)
          {
            // Conversion holds the lock because it uses the shared LoadedFiles.
            newCol = FileLoader.ConvertSingleTextFile(bek, lb, oldTextFile, lgTexte, textFile, LoadedFiles, ae);
          }
          if (newCol != null)
          {
            lgTexte = newCol;
            if (!fileWrite)
            {
              foreach (var pos in lgTexte)
              {
                lock (_collectionLock)
                {
                  _textDictionary[pos.TextIndex] = pos;
                }
              }
            }
          }
        }
        catch (Exception ex)
        {
          ae.OnError(oldTextFile, ErrorType.Fatal, ex.Message);
        }
      }
    }

    // A group that yields no collection is cached as empty, so later lookups find an entry instead
    // of reading again.
    if (lgTexte == null)
    {
      noReload = true;
      lgTexte = new PositionstextCollection();
    }
    // Reads go into the main group cache and writes into the file cache, keeping unpublished data
    // out of reads.
    if (noReload | fileWrite)
    {
      var key = GetPosTextColKey(lb, lg);
      lock (_collectionLock)
      {
        if (!fileWrite)
        {
          _lbLgTextDictionary[key] = lgTexte;
        }
        else
        {
          _lbLgTextDictionaryFile[key] = lgTexte;
        }
      }
    }
    return noReload || fileWrite;
  }

  private PositionstextCollection AddPositionToFile(Leistungsbuch lb, string lg,
    PositionstextCollection ptColNew)
  {
    var lgTexte = GetLeistungsgruppe(lb, lg, true, _ae, true);
    if (ptColNew.Count == 0)
      return lgTexte;

    lgTexte ??= new PositionstextCollection();
    foreach (var pt in ptColNew)
    {
      if (pt.Herkunft != PosHerkunft.Projektzusatz)
      {
        lgTexte[pt.TextIndex] = pt;

        foreach (var contentId in new List<int> { 0 }.Concat(pt.GetContentAlternatives().GetKeys()))
        {
          Leistungsbuch.InsertPosInLgGroupCollection(lb.MemberLgUlg, pt, contentId);
        }
      }
    }
    return SaveFile(lb, lg, lgTexte);
  }

  private PositionstextCollection DeletePositionFromFile(Leistungsbuch lb, string lg, PositionstextCollection ptColOld)
  {
    var lgTexte = GetLeistungsgruppe(lb, lg, true, _ae, true);
    if (ptColOld.Count == 0)
      return lgTexte;

    foreach (var pt in ptColOld)
    {
      if (lgTexte.Contains(pt.TextIndex))
      {
        lgTexte.Remove(pt.TextIndex);
      }
    }
    return SaveFile(lb, lg, lgTexte);
  }

  //File-Write-Fkts
  private PositionstextCollection SaveFile(Leistungsbuch lb, string lg, PositionstextCollection lgTexte)
  {
    var lgText = new PositionstextCollection();
    foreach (var text in lgTexte.ToList().Where(pos => pos.Leistungsgruppe == lg))
    {
      lgText.Add(text);
    }

    // Lokale LBs haben keine .LBT-Datei
    if (lb.IsLocalLb())
      return lgText;

    // The old-format file is staged first; with no active transaction it is written at once.
    if (SyncOldFiles)
    {
      SaveOldFile(lb, lg, lgText);
    }

    var textFile = "";
    try
    {
      textFile = GetTextFilePath(lb.Nummer, lg);
      // An existing file is backed up before it is replaced; an incomplete backup is raised to
      // fatal and nothing new is staged.
      if (File.Exists(textFile))
      {
        var backup = new BackupHandler(_ae);
        backup.InitHandler();
        backup.BackUpTextFile(textFile);
        if (_ae.HasWarning())
        {
          _ae.OnError(textFile, ErrorType.Fatal,
            "Die erforderliche Sicherung wurde nicht vollständig erstellt; die Änderungen wurden nicht gespeichert.");
        }
        if (!_ae.IsSuccessful(false))
          return lgTexte;
      }
      SaveNewFile(lb, lgText, textFile);
    }
    catch (Exception ex)
    {
      _ae.OnError(textFile, ErrorType.Fatal, ex.Message);
    }

    return _ae.IsSuccessful(true) ? lgText : lgTexte;
  }

  /// <summary>
  /// Writes one group file through the active transaction or, without one, through its own
  /// transaction committed at once.
  /// </summary>
  private void SaveNewFile(Leistungsbuch lb, PositionstextCollection texts, string targetPath)
  {
    var ownsTransaction = _transaction is null;
    var transaction = _transaction ?? new SharedFileTransaction(
      Path.GetDirectoryName(targetPath), SharedFileSession.ForDocument(lb), recoveryPrefix: ".ava-recovery-",
      cancellationToken: _ae?.Ct ?? default);
    try
    {
      // An empty group is staged as a deletion rather than as an empty file.
      if (texts.Count is 0)
      {
        transaction.StageDelete(targetPath);
      }
      else
      {
        transaction.Stage(targetPath, path =>
        {
          using var textWriter = new TextSaver(path);
          textWriter.WriteLeistungsgruppenFile(texts, new CurrentlyLoadedFiles(), _ae);
          // A writer that didn't produce XML fails the staged write, so the original stays in
          // place.
          if (!textWriter.FileIsXml)
            throw new IOException("Fehler beim Erzeugen der Datei: " + targetPath);
        });
      }
      // A shared transaction is committed by its owner; committing here would publish it too
      // early.
      if (ownsTransaction)
      {
        transaction.Commit(_ae.Ct);
        ReportRecoveryCleanup(transaction, _ae);
      }
    }
    finally
    {
      if (ownsTransaction)
        transaction.Dispose();
    }
  }

  private void SaveOldFile(Leistungsbuch lb, string lg, PositionstextCollection texts)
  {
    var oldFile = GetTextFilePath(lb.Nummer, lg, true);
    // Inside a commit the old file is staged; the collection is built when the delegate runs, from
    // texts at that moment.
    if (_transaction is not null)
    {
      _transaction.Stage(oldFile, path =>
      {
        var oldTexts = new PositionstextCollection();
        foreach (var text in texts) oldTexts.Add(text);
        TextLeistungsbuch.SaveTextFile(oldTexts, path, _ae);
      });
      return;
    }
    // Outside a commit the old file is written at once through SharedFileTransaction.Write.
    SharedFileTransaction.Write(oldFile, path =>
    {
      var oldTexts = new PositionstextCollection();
      foreach (var text in texts) oldTexts.Add(text);
      TextLeistungsbuch.SaveTextFile(oldTexts, path, _ae);
    }, _ae.Ct, SharedFileSession.ForDocument(lb));
  }

  // File-LBInfo-Fkts
  public void SaveLbInfo(Leistungsbuch lb, AvaError ae, bool ignoreOldFormat = false)
  {
    // Discards the result of TrySaveLbInfo; errors still reach ae.
    TrySaveLbInfo(lb, ae, ignoreOldFormat);
  }

  /// <summary>
  /// Writes the LB info files in their own transaction and returns whether they were committed;
  /// errors go to a separate operation and are forwarded to ae at the end.
  /// </summary>
  public bool TrySaveLbInfo(Leistungsbuch lb, AvaError ae, bool ignoreOldFormat = false)
  {
    // Local LBs have no info file and count as saved.
    if (lb.IsLocalLb())
      return true;
    var operationError = ae.CreateOperation();
    try
    {
      using var lockFile = ResourceLockLease.Acquire(lb.LockPath);
      // The catalog lock is needed only when old-format files, which include the shared index
      // file, are written.
      using var catalogLock = SyncOldFiles && !ignoreOldFormat
        ? ResourceLockLease.Acquire(Path.Combine(TextePath, ".lb-catalog.lock"))
        : null;
      using var transaction = new SharedFileTransaction(
        lb.Path, SharedFileSession.ForDocument(lb), recoveryPrefix: ".ava-recovery-", textsRoot: TextePath,
        cancellationToken: ae.Ct);

      StageLbInfo(lb, operationError, ignoreOldFormat, transaction);
      if (!operationError.IsSuccessful(false))
        return false;
      transaction.Commit(ae.Ct);
      ReportRecoveryCleanup(transaction, operationError);
      return true;
    }
    catch (Exception exception)
    {
      // Any exception, including a lock that couldn't be acquired, is reported against the LB path
      // and gives false.
      ResourceFailure.FromException(lb.Path, ResourceOperation.Modify, exception)
        .Report(operationError);
      ResourceAccess.Shared.Invalidate();
      return false;
    }
    finally
    {
      foreach (var error in operationError.ErrorList)
      {
        ae.OnError(error);
      }
    }
  }

  /// <summary>
  /// Reports a failed recovery-folder cleanup as information, because the save itself has
  /// completed.
  /// </summary>
  private void ReportRecoveryCleanup(SharedFileTransaction transaction, AvaError ae)
  {
    var failure = transaction.CleanupFailure;
    if (failure is null)
      return;
    // Keyed by the failure's directory, so repeated failures there are reported once.
    if (!_reportedRecoveryCleanupResources.Add(Path.GetDirectoryName(failure.Path) ?? failure.Path))
      return;

    RecoveryWorkspace.AcknowledgeNotice(transaction.ResourceDirectory);
    ae.OnError(failure.Path, ErrorType.Information,
      "Ein Sicherungsordner konnte nicht geprüft oder bereinigt werden. Die Speicherung wurde abgeschlossen; verbleibende Sicherungsdateien bleiben erhalten.\r\n" +
      failure.Exception.Message);
  }

  /// <summary>
  /// Stages the old info, the "__" file and the old index when synced and not ignored, then always
  /// the new info file.
  /// </summary>
  private void StageLbInfo(
    Leistungsbuch lb, AvaError ae, bool ignoreOldFormat, SharedFileTransaction transaction)
  {
    if (SyncOldFiles && !ignoreOldFormat)
    {
      transaction.Stage(GetLbInfoPath(lb.Nummer, true), path => WriteOldSaves.WriteSpecificLbdef(path, lb, ae));
      transaction.Stage(GetTextFilePath(lb.Nummer, "__", true), path => TextLeistungsbuch.WriteLbVorbestimmungen(path, lb, ae));
      transaction.Stage(Path.Combine(TextePath, IndexFileOld),
        path => WriteOldSaves.WriteGeneralLbdef(path, ae, lb));
    }
    transaction.Stage(GetLbInfoPath(lb.Nummer, false), path =>
    {
      using var lbInfoSaver = new LbInfoSaver(lb, path);
      lbInfoSaver.Run();
    }, true, bek.ConfigPrg.PrivateLbInfoJournalEnabled);
  }

  /// <summary>
  /// Rebuild MemberLgUlg collection if lgUlgList.IsDirty (new LV's were created).
  /// </summary>
  /// <param name="lb">Source for rebuild</param>
  public void RedoLgUlgCollection(Leistungsbuch lb, AvaError ae)
  {
    var reCalculate = false;
    try
    {
      // for performance reasons: don't load LB every time LV is loaded; test for reCalculate

      if (!Directory.Exists(lb.Path))
      {
        // Without an LB folder the group list is emptied and nothing else happens.
        lb.MemberLgUlg.Clear();
        return;
      }

      var lvNumbers = Directory.GetFiles(lb.Path, $"*{TextFileExtension}")
        .Where(static f => Path.GetFileNameWithoutExtension(f).Length < 4).ToList();

      // A different number of LG groups than group files forces a rebuild, e.g. three listed
      // groups but four .LBT files.
      if (lb.MemberLgUlg.Count(static t => t.IsLgGroup) != lvNumbers.Count)
      {
        reCalculate = true;
      }
      else
      {
        // A group file newer than the info file also forces a rebuild, because the info file then
        // lags behind the texts.
        var lbInfoWriteTime = File.GetLastWriteTime(GetLbInfoPath(lb.Nummer));
        if (lvNumbers.Any(f => File.GetLastWriteTime(f) > lbInfoWriteTime))
        {
          reCalculate = true;
        }
      }
    }
    catch (Exception ex)
    {
      // An error in the check is reported fatal, and a rebuild still runs only if already decided.
      ae.OnError(lb.Path, ErrorType.Fatal, ex.Message);
    }

    if (reCalculate)
    {
      ae.InitCancelPossibility();
      var waiting = new LengthyOperation(bek, ae,
          "Leistungsbuch neu analysieren");
      waiting.Show();
      // The rebuild runs on the thread pool while DoEvents keeps the message loop running, so the
      // progress window stays responsive.
      var inProgress = Task.Run(() => { RedoLgUlgCollection(lb, false, ae); }, ae.Ct);
      while (!inProgress.IsCompleted)
      {
        Application.DoEvents();
      }
      waiting.Close();
      try
      {
        // Surfaces an exception of the rebuild, including cancellation before it started, as a
        // fatal error.
        inProgress.GetAwaiter().GetResult();
      }
      catch (Exception ex)
      {
        ae.OnError(lb.Path, ErrorType.Fatal, ex.Message);
      }
    }
  }

  /// <summary>
  /// Empties the group list, reloads every group with date check and reinserts each position for
  /// content id 0 and each alternative id.
  /// </summary>
  private void RedoLgUlgCollection(Leistungsbuch lb, bool fromBw, AvaError ae)
  {
    var lgUlgList = new LgUlgGroupCollection();
    lb.MemberLgUlg.Clear();

    var lbTexte = LoadFullLeistungsbuch(lb, ae, fromBw, false);
    foreach (var pos in lbTexte)
    {
      foreach (var contentId in new List<int> { 0 }.Concat(pos.GetContentAlternatives().GetKeys()))
      {
        Leistungsbuch.InsertPosInLgGroupCollection(lgUlgList, pos, contentId);
      }
    }
    lb.MemberLgUlg = lgUlgList;
    // With fromBw the info is staged into the current transaction; otherwise it is saved at once
    // when the access check allows changing the info file.
    if (fromBw)
    {
      StageLbInfo(lb, ae, false, _transaction);
    }
    else if (ResourceAccess.Shared.Check(GetLbInfoPath(lb.Nummer), ResourceOperation.Modify, false, false).CanAttempt)
    {
      TrySaveLbInfo(lb, ae, false);
    }
  }

  //Gemeinsame Fkts.
  public string GetTextFilePath(string lbNumber, string lgNumber, bool oldVersion = false)
  {
    // For LB "12", group "03": old path TextePath\1203, new path TextePath\12\03.LBT.
    return oldVersion ? Path.Combine(TextePath, $"{lbNumber}{lgNumber}") :
      Path.Combine(TextePath, lbNumber, lgNumber + TextFileExtension);
  }

  private string GetLbInfoPath(string lbNumber, bool oldVersion = false)
  {
    // For LB "12": old path TextePath\_12.LBDef, new path TextePath\12\_12.LBInfo.
    return oldVersion ? Path.Combine(TextePath, $"_{lbNumber}{InfoFileExtensionOld}") :
      Path.Combine(TextePath, lbNumber, $"_{lbNumber}{InfoFileExtension}");
  }

  private static string GetPosTextColKey(Leistungsbuch lb, string lg) => $"{lb.Nummer}{lg}";


  /// <summary>
  /// These wrappers serialize access to LoadedFiles; the read wrapper holds the lock for the whole
  /// file read.
  /// </summary>
  private bool CheckTextFileThreadSafe(string textFile, bool checkDate)
  {
    lock (_collectionLock)
    {
      return LoadedFiles.CheckTextFile(textFile, checkDate);
    }
  }

  private bool CheckOldTextFileThreadSafe(string textFile, string oldTextFile, bool checkDate)
  {
    lock (_collectionLock)
    {
      return LoadedFiles.CheckOldTextFile(textFile, oldTextFile, checkDate);
    }
  }

  private bool ReadSingleTextFileThreadSafe(TextLoader textReader, string textFile, LanguageCollection languages)
  {
    lock (_collectionLock)
    {
      return textReader.ReadSingleTextFile(textFile, LoadedFiles, languages, true);
    }
  }

  /// <summary>
  /// Moves an LB to a new structure, renumbering texts, project positions and caches; returns false
  /// after reporting why it stopped.
  /// </summary>
  public bool ChangeStructure(Leistungsbuch original, Leistungsbuch updated, ILvManagement lvm,
    AvaError ae)
  {
    if (original.BasedOnNorm == Norm.A2063 || updated.BasedOnNorm == Norm.A2063)
    {
      ae.OnError("LB-Gliederung", ErrorType.Error,
          "Die Gliederung eines A2063-Leistungsbuchs ist fest vorgegeben und kann "
          + "nicht umgegliedert werden.");
      return false;
    }

    // A running commit works on the snapshot collections, which a restructure would renumber.
    if (SyncIsBusy)
    {
      ae.OnError("LB-Gliederung", ErrorType.Error,
          "Die Positionssynchronisation läuft. Bitte danach erneut versuchen.");
      return false;
    }

    if (original.IsLocalLb() && lvm is null)
    {
      // Local LBs keep their project-only positions in the live managers.
      ae.OnError("LB-Gliederung", ErrorType.Error,
          "Zum Umgliedern des lokalen Leistungsbuchs muss das zugehörige Projekt geöffnet sein.");
      return false;
    }

    FileStream lbLockFile = null;
    try
    {
      if (!original.IsLocalLb())
      {
        // Non-local LBs are locked by file; a non-empty error text means the lock couldn't be
        // created.
        var lbLockError = FileHandler.TryCreateLockFile(original.LockPath, out lbLockFile);
        if (!string.IsNullOrEmpty(lbLockError))
        {
          ae.OnError("LB-Gliederung", ErrorType.Error, lbLockError);
          return false;
        }
      }
      using var catalogLock = original.IsLocalLb() || !SyncOldFiles
        ? null : ResourceLockLease.Acquire(Path.Combine(TextePath, ".lb-catalog.lock"));

      SyncIsBusy = true;

      // The whole restructure runs under _collectionLock, so stash edits and reads wait until it
      // finishes.
      lock (_collectionLock)
      {
        return ChangeStructureLocked(original, updated, lvm, ae);
      }
    }
    catch (Exception ex)
    {
      ae.OnError(ex, "LB-Gliederung");
      return false;
    }
    finally
    {
      // Cleared in finally, so a failure doesn't leave ChangeStructure refusing.
      SyncIsBusy = false;
      FileHandler.FreeLockFile(lbLockFile);
    }
  }

  private bool ChangeStructureLocked(Leistungsbuch original, Leistungsbuch updated, ILvManagement lvm,
    AvaError ae)
  {
    // Matches by LB number and local flag, so a local LB and a stored LB with the same number
    // aren't mixed.
    bool SameLocalProject(TextIndexClass item)
    {
      return item.Leistungsbuch?.Nummer == original.Nummer &&
        item.Leistungsbuch.IsLocalLb() == original.IsLocalLb();
    }

    // Local LBs have no files, so their texts come only from the stash and the project.
    var allTexts = original.IsLocalLb() ? new PositionstextCollection() : LoadFullLeistungsbuch(original, ae);
    // Pending changes are laid over the loaded texts and pending deletions removed, so the
    // restructure writes the current state.
    foreach (var text in _textDictionaryStash.Where(item => SameLocalProject(item) &&
        item.Herkunft != PosHerkunft.Projektzusatz))
    {
      allTexts[text.TextIndex] = text;
    }

    foreach (var text in _textDictionaryDeleteStash.Where(SameLocalProject))
    {
      allTexts.Remove(text.TextIndex);
    }
    if (!ae.IsSuccessful(false))
      return false;

    // Every object carrying an index of this LB is collected, so Prepare can plan the renumbering
    // for all of them at once.
    var references = new List<TextIndexClass>(allTexts);
    foreach (var collection in new[] { _textDictionary, _textDictionaryStash, _textDictionaryStashFile })
    {
      references.AddRange(collection.Where(SameLocalProject));
    }
    foreach (var collection in _lbLgTextDictionary.Values.Concat(_lbLgTextDictionaryFile.Values))
    {
      if (collection is not null)
        references.AddRange(collection.Where(SameLocalProject));
    }
    if (lvm is not null)
    {
      references.AddRange(lvm.Positions.Where(SameLocalProject));
      foreach (var collection in new[]
      {
        lvm.Zusatzpositionen, lvm.UnknownStandardPositions, lvm.ZusatzpositionenTrashBin
      })
      {
        if (collection is not null)
          references.AddRange(collection.Where(SameLocalProject));
      }
    }

    var migration = LbStructureMigration.Prepare(original, updated.Structure, references, ae);
    if (migration is null)
      return false;

    // Project positions are prepared a second time on their own; a null result aborts before
    // anything is written.
    if (lvm is not null && LbStructureMigration.Prepare(original, updated.Structure,
        lvm.Positions.Where(SameLocalProject), ae) is null)
      return false;
    updated.Structure.IsStructureWrong = false;
    // Other LB objects with this number found among the references receive a copy of the new
    // structure after the commit.
    var referenceLbs = references.Select(item => item.Leistungsbuch)
      .Where(lb => lb is not null && !ReferenceEquals(lb, original))
      .Distinct().ToList();

    // Copies are normalized, so a failing text aborts with originals and files unchanged.
    var normalized = new PositionstextCollection();
    foreach (var text in allTexts)
    {
      var copy = new Positionstext(text);
      if (!LbStructureMigration.TryNormalize(copy, updated.Structure, ae)) return false;
      normalized.Add(copy);
    }

    updated.MemberLgUlg = new LgUlgGroupCollection();
    var groupedTexts = normalized.ToList();
    // For local LBs the group list is built from project positions as minimal texts with keyword
    // and unit at content 0, plus project additions.
    if (original.IsLocalLb() && lvm is not null)
    {
      foreach (var pos in lvm.Positions.Where(SameLocalProject))
      {
        var groupedPosition = new Positionstext(new TextIndexClass(pos));
        groupedPosition.SetKurztext(pos.Stichwort, 0);
        groupedPosition.SetEinheit(pos.Einheit, 0);
        groupedTexts.Add(groupedPosition);
      }
      // Preserve visually empty nodes whose immutable numbers exist only in project memory.
      groupedTexts.AddRange(lvm.Zusatzpositionen.Where(SameLocalProject));
    }
    // Every grouped text is normalized again on a copy, then inserted for content 0 and each
    // alternative id.
    foreach (var original_ in groupedTexts)
    {
      var text = new Positionstext(original_);
      if (!LbStructureMigration.TryNormalize(text, updated.Structure, ae)) return false;
      Leistungsbuch.InsertPosInLgGroupCollection(updated.MemberLgUlg, text, 0);
      foreach (var alternative in text.GetContentAlternatives())
      {
        Leistungsbuch.InsertPosInLgGroupCollection(updated.MemberLgUlg, text, alternative.Id);
      }
    }
    updated.MemberLgUlg.UpdateIndex();

    if (!original.IsLocalLb())
    {
      // Bundle all affected text files, their .LB and old savefiles in one staged
      // transaction. Backups are completed before publication,
      // so a failed backup leaves the LB untouched.
      var backup = new BackupHandler(ae);
      backup.InitHandler();
      // The backup runs on the thread pool and is waited for synchronously; a failed backup stops
      // before any file is staged.
      if (!Task.Run(() => backup.BackupLbForStructureChange(original.Path)).GetAwaiter().GetResult())
      {
        ae.OnError(original.Path, ErrorType.Fatal,
          "Die erforderliche Sicherung wurde nicht vollständig erstellt; das Leistungsbuch wurde nicht umgegliedert.");
        return false;
      }

      using var transaction = new LbStructureFileTransaction(
        original.Path, SharedFileSession.ForDocument(original), ae.Ct);
      // Groups present on disk but without any text afterwards are deleted; e.g. on disk 01 and
      // 02, texts in 01 and 05, so 02 is deleted and 01 and 05 written.
      foreach (var lg in GetAllLgs(original, false)
        .Except(normalized.Select(item => item.Leistungsgruppe)))
      {
        transaction.StageDelete(GetTextFilePath(original.Nummer, lg));
        if (SyncOldFiles) transaction.StageDelete(GetTextFilePath(original.Nummer, lg, true));
      }

      foreach (var group in normalized.GroupBy(item => item.Leistungsgruppe))
      {
        var groupTexts = new PositionstextCollection();
        foreach (var text in group) groupTexts.Add(text);
        transaction.Stage(GetTextFilePath(original.Nummer, group.Key),
          path =>
          {
            using var textWriter = new TextSaver(path);
            textWriter.WriteLeistungsgruppenFile(groupTexts, new CurrentlyLoadedFiles(), ae);
          });
        if (SyncOldFiles)
        {
          transaction.Stage(GetTextFilePath(original.Nummer, group.Key, true),
            path => TextLeistungsbuch.SaveTextFile(groupTexts, path, ae));
        }
      }

      if (SyncOldFiles)
      {
        // Old-format info, "__" file and index are written from the updated LB.
        transaction.Stage(GetLbInfoPath(original.Nummer, true),
          path => WriteOldSaves.WriteSpecificLbdef(path, updated, ae));
      
        transaction.Stage(GetTextFilePath(original.Nummer, "__", true),
          path => TextLeistungsbuch.WriteLbVorbestimmungen(path, updated, ae));

        transaction.Stage(Path.Combine(TextePath, IndexFileOld),
          path => WriteOldSaves.WriteGeneralLbdef(path, ae, updated));
      }
      transaction.Stage(GetLbInfoPath(original.Nummer),
        path =>
        {
          using var saver = new LbInfoSaver(updated, path);
          saver.Run();
        });

      // Errors raised by staging stop the restructure before the commit.
      if (!ae.IsSuccessful(false))
        return false;
      ae.Ct.ThrowIfCancellationRequested();
      transaction.Commit();
    }

    // Preserve the original LB object identity while applying the new structure.
    migration.Apply();
    // Memory changes follow the commit, so a failed commit leaves both files and memory in the old
    // structure.
    original.Update(updated);
    foreach (var referenceLb in referenceLbs)
    {
      referenceLb.Structure = new LbStructure(updated.Structure);
    }

    // Migration changed indexes of project positions, so their collection indexes are rebuilt.
    lvm?.Positions.UpdateIndex();
    lvm?.Zusatzpositionen.UpdateIndex();
    lvm?.UnknownStandardPositions.UpdateIndex();
    lvm?.ZusatzpositionenTrashBin.UpdateIndex();

    // Cached entries of a stored LB are dropped and replaced with the normalized texts, which
    // match the files just written; local LBs keep their caches.
    if (!original.IsLocalLb())
    {
      foreach (var collection in new[]
      {
        _textDictionaryStash, _textDictionaryDeleteStash,
        _textDictionaryStashFile, _textDictionaryDeleteStashFile, _textDictionary
      })
      {
        foreach (var pos in collection.Where(SameLocalProject).ToList())
          collection.Remove(pos.TextIndex);
      }
      foreach (var key in _lbLgTextDictionary.Keys
        .Where(key => key.StartsWith(original.Nummer, StringComparison.Ordinal))
        .ToList())
      {
        _lbLgTextDictionary.Remove(key);
      }
      foreach (var key in _lbLgTextDictionaryFile.Keys
        .Where(key => key.StartsWith(original.Nummer, StringComparison.Ordinal))
        .ToList())
      {
        _lbLgTextDictionaryFile.Remove(key);
      }
      foreach (var pos in normalized)
      {
        // The texts point to original, whose identity is kept, not to updated.
        pos.Leistungsbuch = original;
        _textDictionary[pos.TextIndex] = pos;
      }
      // The saved text is now resident; register the written files as loaded.
      foreach (var group in normalized.GroupBy(item => item.Leistungsgruppe))
      {
        var groupTexts = new PositionstextCollection();
        foreach (var text in group)
          groupTexts.Add(text);
        // Each written group becomes the cached group under its key, e.g. "1205".
        _lbLgTextDictionary[GetPosTextColKey(original, group.Key)] = groupTexts;
        LoadedFiles.Add(GetTextFilePath(original.Nummer, group.Key), ae);
      }
    }
    // Reached only after files, memory and caches carry the new structure.
    return true;
  }
}
