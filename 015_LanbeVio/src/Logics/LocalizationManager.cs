/*
 * Keeps the program's resource files, languages and currencies in shared static state, and moves
 * data between that state, the data grid editor and the resource folder on disk. Initialization
 * reads the definition file if it exists; otherwise it scans the folder for resource files. The
 * entry with index "" supplies the content passed to every resource read and fills the standard
 * column. Edits form a session: BeginEditResources takes a snapshot, table edits mark files
 * changed, a commit publishes files, deletions and the definition under one lock, and cancel
 * restores the snapshot. The last persisted definition bytes are kept so that a save can skip
 * unchanged output.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Internal;
using LanbeVio.FileOperations.Internal.Texts;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using System.Data;
using System.Globalization;

namespace LanbeVio.Logics;

public static class LocalizationManager
{
    /// <summary>
    /// Paths queued for deletion, compared case-insensitively so that one file queued under two
    /// casings counts once. A successful commit or a cancel empties it.
    /// </summary>
    private static readonly HashSet<string> _pendingDeletes = new(
        StringComparer.OrdinalIgnoreCase);

    public const string DefFileName = "avaRes.Def";

    public static LanguageCollection Languages;
    public static Language SelectedTranslationLanguage;

    public static CurrencyCollection Currencies;

    public static ResourceFile SelectedResourceFile;

    public static ResourceFileCollection ResFiles;
    /// <summary>
    /// Snapshot taken by BeginEditResources. While it is null no edit session is open, so commit
    /// returns true without writing, and table saves and cancel return at once.
    /// </summary>
    private static ResourceFileCollection _resFilesOriginal;

    private static string _resourcePath;
    private static LocalizationLoader _loader;
    /// <summary>
    /// Definition bytes as last loaded or written. It stays null if the definition failed to load
    /// or initialization threw, and SaveLocalizationManager then refuses to write.
    /// </summary>
    private static byte[] _savedDefinition;

    public static void QueueResourceFileDeletion(string path)
    {
        _pendingDeletes.Add(path);
    }

    public static void InitLocalizationManager(DataControl dc, AvaError ae)
    {
        // Cleared first, so that an exception further down leaves saving blocked instead of
        // comparing against bytes from an earlier initialization.
        _savedDefinition = null;
        try
        {
            _resourcePath = dc.ConfigSys.PathResources;

            // ImportResourceFile and LoadResourceFile read ResFiles[""].Content, so the standard
            // entry is seeded before any file is read.
            ResFiles = new ResourceFileCollection { PrintTranslationCollection.PopulateStandardFile() };
            Languages = new LanguageCollection { new("", "Standard") };
            SelectedTranslationLanguage = Languages.First();
            SelectedResourceFile = null;

            Currencies = CurrencyCollection.CreateStandardCurrencies();

            _loader = new LocalizationLoader(dc.ConfigSys.PathResources, ae);

            var result = Path.Combine(_resourcePath, DefFileName);
            var definitionLoaded = true;
            if (File.Exists(result))
            {
                _loader.ReadVocResourceManagerDefinition(result);
                // A definition file that exists but fails to load sets definitionLoaded to false,
                // so _savedDefinition stays null.
                definitionLoaded = _loader.DefinitionLoadedSuccessfully;
            }
            else
            {
                // Without a definition file, each file in the folder with the resource extension
                // is registered and imported, except "Standard". Each import marks its file
                // changed, so the next commit writes it.
                foreach (var file in Directory.GetFiles(_resourcePath, "*." + ResourceFile.FileExtension))
                {
                    var name = Path.GetFileNameWithoutExtension(file);
                    if (name == "Standard")
                        continue;

                    ResFiles.Add(new ResourceFile(_resourcePath, name));
                    // The placeholder is added first, and the import then overwrites the entry
                    // that has the read file's index.
                    ImportResourceFile(file);
                }
            }

            // Persist at most once, after all discovered files are known.
            if (definitionLoaded)
                _savedDefinition = LocalizationSaver.SerializeLocalizationDefinition();
        }
        catch (Exception e)
        {
            ae.OnError(e, "", true);
        }
    }

    public static ResourceFile AddResourceFile(string name)
    {
        // Returns null for a null or empty name or for one already present, so callers must check
        // the result.
        if (string.IsNullOrEmpty(name) || ResFiles.Contains(name))
            return null;

        var result = new ResourceFile(_resourcePath, name);
        ResFiles.Add(result);

        return result;
    }

    public static void BeginEditResources()
    {
        // Commit compares against this copy and cancel restores it. Without this call neither
        // commit nor cancel does anything.
        _resFilesOriginal = (ResourceFileCollection)ResFiles.ItemCopy();
    }

    public static ResourceFile LoadResourceFile(string name)
    {
        // Known, non-empty names are read fresh from disk and given the standard content. Anything
        // else yields a new empty ResourceFile rather than null. The result is not stored;
        // GetResourceFile stores it.
        return ResFiles.Contains(name) && !string.IsNullOrEmpty(name)
            ? _loader.ReadResourceFile(ResFiles[name].FilePath, ResFiles[""].Content)
            : new ResourceFile();
    }

    public static void ImportResourceFile(string filePath)
    {
        var resource = _loader.ReadResourceFile(filePath, ResFiles[""].Content);
        // The read file replaces any entry with the same index. It is flagged changed and loaded
        // so that commit stages it.
        ResFiles[resource.Index] = resource;
        resource.IsChanged = true;
        resource.IsLoaded = true;
    }

    public static void SaveResourceFile(string name)
    {
        if (string.IsNullOrEmpty(name) || !ResFiles.Contains(name))
            return;

        var resource = ResFiles[name];
        // The folder lock is taken before the per-file lock, in the same order that commit and the
        // definition save use it.
        using var resourceLock = ResourceLockLease.Acquire(Path.Combine(_resourcePath, ".resources.lock"));
        using var resourceLease = ResourceLockLease.Acquire(resource.FilePath + ".lock");

        SharedFileTransaction.Write(
            resource.FilePath,
            path =>
            {
                using var loader = new LocalizationSaver(path);
                loader.WriteResourceFile(resource);
            },
            RecoveryRetention.SharedData);
    }

    public static void CommitResourceFileChanges()
    {
        // Wraps the Try variant and throws an IOException holding the collected error text when
        // the commit fails.
        var ae = new AvaError("Ressourcen speichern");
        if (!TryCommitResourceFileChanges(ae))
            throw new IOException(ae.PrintToString(false, false));
    }

    public static bool TryCommitResourceFileChanges(AvaError ae)
    {
        // Use BeginEditResources() before editing. Without a session there is no
        // original state to publish transactionally.
        if (_resFilesOriginal is null)
            return true;

        // Fast path: no queued deletes, the same count, and every file unchanged, present in the
        // snapshot and equal to its original. The session then closes without touching the disk.
        if (_pendingDeletes.Count == 0 &&
            ResFiles.Count == _resFilesOriginal.Count &&
            ResFiles.All(resource => !resource.IsChanged &&
                                     _resFilesOriginal.Contains(resource.Index) &&
                                     _resFilesOriginal[resource.Index].IsEqual(resource)))
        {
            _resFilesOriginal = null;
            return true;
        }

        try
        {
            // Serialized once, so the bytes that are staged are the same bytes later remembered as
            // _savedDefinition.
            var definition = LocalizationSaver.SerializeLocalizationDefinition();
            // One directory lock brackets staging and publication so resource
            // files and their cached definition agree.
            using var resourceLock = ResourceLockLease.Acquire(Path.Combine(_resourcePath, ".resources.lock"));
            using var transaction = new SharedFileTransaction(_resourcePath);

            // Stages only loaded, non-standard files that are flagged, new or different from the
            // snapshot; files never loaded are not rewritten. For example, a file renamed from "A"
            // to "B" has index "B", which the snapshot lacks, so it is written at its new path.
            foreach (var resource in ResFiles.Where(resource => resource.Index != "" && resource.IsLoaded &&
                                    (resource.IsChanged || !_resFilesOriginal.Contains(resource.Index) ||
                                     !_resFilesOriginal[resource.Index].IsEqual(resource))))
            {
                transaction.Stage(resource.FilePath, path =>
                {
                    using var loader = new LocalizationSaver(path);
                    loader.WriteResourceFile(resource);
                }, unique: false);
            }

            // A rename is independent of contents. The renamed object still
            // points at the original path and must not protect it.
            var deletes = new HashSet<string>(_pendingDeletes, StringComparer.OrdinalIgnoreCase);
            // For each renamed file whose original index is in the snapshot, the original path is
            // deleted unless a current file still uses that path.
            foreach (var resource in ResFiles.Where(resource => !string.IsNullOrEmpty(resource.OriginalIndex) &&
                                                                _resFilesOriginal.Contains(resource.OriginalIndex)))
            {
                var originalPath = _resFilesOriginal[resource.OriginalIndex].FilePath;
                if (!ResFiles.Any(current => string.Equals(current.FilePath, originalPath,
                                                           StringComparison.OrdinalIgnoreCase)))
                    deletes.Add(originalPath);
            }

            foreach (var path in deletes)
                transaction.StageDelete(path);

            // The definition is staged last. Commit then publishes every staged write and delete
            // together, honouring the cancellation token.
            transaction.Stage(Path.Combine(_resourcePath, DefFileName),
                path => File.WriteAllBytes(path, definition), unique: false);
            transaction.Commit(ae.Ct);

            // Runs only after a successful commit: rename markers and change flags are reset and
            // the index is rebuilt for the new names.
            _savedDefinition = definition;
            foreach (var resource in ResFiles)
            {
                resource.OriginalIndex = null;
                resource.IsChanged = false;
            }

            ResFiles.UpdateIndex();
            _pendingDeletes.Clear();
            _resFilesOriginal = null;

            // Re-resolved by index, so the selection points at the entry now held in ResFiles.
            if (SelectedResourceFile != null)
                SelectedResourceFile = GetResourceFile(SelectedResourceFile.Index);

            return true;
        }
        catch (Exception e)
        {
            var failure = ResourceFailure.FromException(
                _resourcePath,
                ResourceOperation.Modify,
                e);
            failure.Report(ae);
            // On failure the snapshot and queued deletes are kept, so the session stays open for a
            // retry or a cancel.
            ResourceAccess.Shared.Invalidate();
            return false;
        }
    }

    public static void CancelResourceFileChanges()
    {
        if (_resFilesOriginal is null)
            return;

        // Kept by index because the collection is swapped below.
        var selectedIndex = SelectedResourceFile != null ? SelectedResourceFile.Index : "";

        // Reload loaded files after the tables may have been altered.
        foreach (var key in _resFilesOriginal.ToList())
        {
            if (key.IsLoaded)
                LoadResourceFile(key.Index);
            key.IsChanged = false;
        }

        // The snapshot becomes the live collection. The selection is looked up again and falls
        // back to the standard file if its index is gone.
        ResFiles = _resFilesOriginal;

        SelectedResourceFile = GetResourceFile(selectedIndex);
        _resFilesOriginal = null;
        _pendingDeletes.Clear();
    }

    public static void SaveTableChangesToResourceFileObject(ResourceFile resFile, AvaDataGridView dgv,
        string colKey, string colValue)
    {
        // Without an open session the grid contents are not copied into the file object.
        if (_resFilesOriginal is null)
            return;

        foreach (DataRow dr in dgv.DataTable.AsEnumerable())
        {
            var key = dr[colKey].ToString();
            var value = dr[colValue].ToString();

            // Each grid row overwrites the item with its key and takes its output types from the
            // standard file's item with the same key.
            resFile.Content[key] = new PrintTranslationItem(key, value, ResFiles[""].Content[key].OutTypes);
        }

        // A renamed file is compared under its original index. For example, renamed from "A" to
        // "B", it is checked against snapshot entry "A".
        var index = string.IsNullOrEmpty(resFile.OriginalIndex) ? resFile.Index : resFile.OriginalIndex;
        // Once set, the flag stays true until commit or cancel clears it.
        resFile.IsChanged = resFile.IsChanged ||
                            !_resFilesOriginal.Contains(index) ||
                            !_resFilesOriginal[index].IsEqual(resFile);
    }

    public static void LoadTableFromResourceFile(ResourceFile resFile, AvaDataGridView dgv,
        FilterControl filterControl, string colKey, string colStandard, string colValue,
        PrintOutputType filter, bool showCommon, bool showEinheit, AvaError ae)
    {
        // Rows are cleared before the error check, so the grid is left empty when an earlier step
        // failed.
        dgv.DataTable.Rows.Clear();
        if (!ae.IsSuccessful(true))
            return;

        // BeginLoadData and EndLoadData suspend notifications, index upkeep and constraints while
        // the rows are added.
        dgv.DataTable.BeginLoadData();
        foreach (var item in from PrintTranslationItem item in resFile.Content
                             where FitsFilter(filter, filterControl, item, showCommon, showEinheit)
                             select item)
        {
            var dataRow = dgv.DataTable.NewRow();
            dataRow[colKey] = item.Key;
            dataRow[colStandard] = ResFiles[""].Content[item.Key].Value;
            dataRow[colValue] = item.Value;
            dgv.DataTable.Rows.Add(dataRow);
        }
        dgv.DataTable.EndLoadData();
    }

    private static bool FitsFilter(PrintOutputType filter, FilterControl filterControl, PrintTranslationItem item,
                                   bool showCommon, bool showEinheit)
    {
        // An item passes when the filter is All, its types contain the filter, or it is Common
        // with showCommon or Einheit with showEinheit set. For example, with types {Common} and
        // showCommon true, it passes any filter.
        if (filter != PrintOutputType.All && !item.OutTypes.Contains(filter) &&
            !(item.OutTypes.Contains(PrintOutputType.Common) && showCommon) &&
            !(item.OutTypes.Contains(PrintOutputType.Einheit) && showEinheit))
        {
            return false;
        }

        if (filterControl is null)
            return true;

        if (string.IsNullOrEmpty(filterControl.Text))
            return true;

        // The text matches, ignoring case, anywhere in the key or in the standard file's value for
        // that key.
        if (CultureInfo.CurrentCulture.CompareInfo.IndexOf(item.Key,
            filterControl.Text, CompareOptions.OrdinalIgnoreCase) >= 0 ||
            CultureInfo.CurrentCulture.CompareInfo.IndexOf(ResFiles[""].Content[item.Key].Value,
            filterControl.Text, CompareOptions.OrdinalIgnoreCase) >= 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    ///     Persist the shared resource definition consistently with file modifications.
    /// </summary>
    public static void SaveLocalizationManager(AvaError ae)
    {
        var path = Path.Combine(_resourcePath, DefFileName);
        // Saving is refused while no complete definition has been loaded, to avoid overwriting the
        // shared file with partial data.
        if (_savedDefinition is null)
        {
            ae.OnError(path, ErrorType.Fatal,
                "Die Ressourcendefinition wurde nicht vollständig geladen. " +
                "Änderungen wurden nicht gespeichert. Bitte die Datei prüfen und das Programm neu starten.");
            return;
        }

        var operation = "Ressourcendefinition serialisieren";
        try
        {
            var definition = LocalizationSaver.SerializeLocalizationDefinition();
            // An unchanged definition returns before any lock is taken.
            if (_savedDefinition.SequenceEqual(definition))
                return;

            // The step name is updated before each stage, so the error message names the step that
            // failed.
            operation = "Ressourcendefinition sperren";
            using var resourceLock = ResourceLockLease.Acquire(Path.Combine(_resourcePath, ".resources.lock"));
            operation = "Ressourcendefinition speichern";
            SharedFileTransaction.Write(path,
                staged => File.WriteAllBytes(staged, definition),
                RecoveryRetention.SharedData, ae.Ct);
            // Updated only after the write succeeds, so a failed save is retried on the next call.
            _savedDefinition = definition;
        }
        catch (Exception e)
        {
            // SharedPersistenceException messages are shown as they are. Other exceptions get the
            // step name and the HResult as eight hex digits.
            var message = e is SharedPersistenceException ? e.Message :
                $"Vorgang: {operation}\r\nFehlercode: 0x{e.HResult:X8}\r\n{e.Message}";
            ae.OnError(path, ErrorType.Fatal, message);
            ResourceAccess.Shared.Invalidate();
        }
    }



    public static Language GetLangById(string sprachId)
    {
        // Unknown ids fall back to the entry with id "", which initialization seeds.
        return Languages.Contains(sprachId) ? Languages[sprachId] : Languages[""];
    }

    public static Currency GetCurrencyById(string curId)
    {
        // Created on demand, so currency lookups also work before initialization.
        Currencies ??= CurrencyCollection.CreateStandardCurrencies();

        // Null, empty or unknown ids fall back to "EUR".
        return !string.IsNullOrEmpty(curId) && Currencies.Contains(curId) ? Currencies[curId] : Currencies["EUR"];
    }

    public static void AddLanguage(string sprachId)
    {
        if (string.IsNullOrEmpty(sprachId))
            return;

        // Duplicates are ignored, and new languages get an empty name.
        if (!Languages.Contains(sprachId))
            Languages.Add(new Language(sprachId, ""));
    }

    public static ResourceFile GetResourceFile(string resFile)
    {
        // Before initialization an empty file is returned instead of failing.
        if (ResFiles is null)
            return new ResourceFile();

        // Unknown names fall back to the standard file.
        if (!ResFiles.Contains(resFile))
            resFile = "";

        // A file not yet loaded is read on first request and stored back, so later calls reuse it.
        if (!ResFiles[resFile].IsLoaded)
            ResFiles[resFile] = LoadResourceFile(resFile);

        return ResFiles[resFile];
    }
}

/// <summary>
/// GetCollectionConstructor returns this type, and Copy builds each copy with the ResourceFile copy
/// constructor; the cast in BeginEditResources expects the copy to be a ResourceFileCollection.
/// </summary>
public class ResourceFileCollection : AvaCollection<ResourceFile>
{
    public ResourceFileCollection() : base(true)
    {
    }

    protected override AvaCollection<ResourceFile> GetCollectionConstructor()
    {
        return new ResourceFileCollection();
    }

    protected override ResourceFile Copy(ResourceFile item)
    {
        return new ResourceFile(item);
    }
}
