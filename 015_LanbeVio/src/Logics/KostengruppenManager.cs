/*
 * Keeps the cost-group files listed in KG.DEF under the configured price path, plus the currently
 * selected file and cost group, as static state shared by every caller. InitKostengruppenManager
 * must run first, because it creates the reader, the writer and the dictionaries that every other
 * member uses. Edits work on a copy: BeginEdit installs a copy made by ItemCopy and remembers the
 * original, CancelEdit puts the original back, and a successful TrySaveKgDefFile drops it.
 * ChangeFiles re-resolves the selection by index whenever the collection is swapped. Renumberings
 * collected during an edit are only applied to project positions in CommitChanges.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.UiControls;
using DalneTra;
using RecoveryRetention = LanbeVio.FileOperations.Access.RecoveryRetention;
using ResourceFailure = LanbeVio.FileOperations.Access.ResourceFailure;
using ResourceOperation = LanbeVio.FileOperations.Access.ResourceOperation;

namespace LanbeVio.Logics
{
    public static class KostengruppenManager
    {
        /// <summary>
        /// Name of the definition file listing all cost-group files; it is always looked up inside
        /// the configured price directory.
        /// </summary>
        public const string KgDefFileName = "KG.DEF";

        /// <summary>
        /// Reader and writer for the definition and cost-group files, created in
        /// InitKostengruppenManager; any member that reads or writes files needs that call first.
        /// </summary>
        private static ReadOldSaves _ros;
        private static WriteOldSaves _wos;

        private static string _pricePath;
        /// <summary>
        /// Collection in effect before BeginEdit; non-null means an edit is open. CancelEdit
        /// restores it and a successful TrySaveKgDefFile forgets it.
        /// </summary>
        private static KostengruppenFileCollection _editOriginal;
        /// <summary>
        /// Old number to new number for groups renumbered during an edit; filled by
        /// UpdateKostengruppeNumber, read by ValidateRemoveKg and CommitChanges, cleared on commit
        /// or cancel.
        /// </summary>
        private static Dictionary<string, string> _kgOldToNewDictionary;
        /// <summary>
        /// Placeholders for names missing from the selected file, cached so repeated lookups of one
        /// name return the same instance; nothing in this class clears it.
        /// </summary>
        private static Dictionary<string, Kostengruppe> _unknownKgs;

        public static KostengruppenFileCollection KgFiles { get; private set; }
        public static Kostengruppe SelectedKg { get; private set; }
        public static KostengruppenFile SelectedKgFile { get; private set; }

        /// <summary>
        /// Resets all state, then fills KgFiles from KG.DEF; a missing KG.DEF leaves an empty
        /// collection and reports no error.
        /// </summary>
        public static void InitKostengruppenManager(DataControl dc, AvaError ae)
        {
            KgFiles = new KostengruppenFileCollection();
            _kgOldToNewDictionary = new Dictionary<string, string>();
            _unknownKgs = new Dictionary<string, Kostengruppe>();
            _ros = new ReadOldSaves(dc, ae);
            _wos = new WriteOldSaves(dc, dc.Project, ae);
            _pricePath = dc.ConfigSys.PathPrices;

            var kgDefFilePath = Path.Combine(_pricePath, KgDefFileName);
            if (!File.Exists(kgDefFilePath))
            {
                return;
            }

            // A listed file that is missing on disk is reported but still added. For an entry
            // whose index is already present, only its Gliederung is copied onto the existing
            // entry.
            foreach (var kgFile in _ros.ReadKgdef(kgDefFilePath))
            {
                var filePath = "";
                try
                {
                    // The path is the price directory plus Bezeichnung with the cost-group
                    // extension; if Bezeichnung contains a dot, the text after the last dot is
                    // replaced rather than appended to.
                    filePath = Path.ChangeExtension(Path.Combine(_pricePath, kgFile.Bezeichnung), KostengruppenFile.FileExtension);
                    if (!File.Exists(filePath))
                    {
                        ae.OnError(KgDefFileName, ErrorType.Error, "Nicht auffindbare Kostengruppendatei {0} angegeben", filePath);
                    }
                    if (KgFiles.Contains(kgFile.Index))
                    {
                        KgFiles[kgFile.Index].Gliederung = kgFile.Gliederung;
                    }
                    else
                    {
                        KgFiles.Add(kgFile);
                    }
                }
                catch (Exception)
                {
                    // filePath is still empty here if building the path itself threw.
                    ae.OnError(KgDefFileName, ErrorType.Error, "Ungültige Kostengruppendatei {0} angegeben", filePath);
                }
            }
        }

        /// <summary>
        /// A second call while an edit is open is ignored, so the saved original is never
        /// overwritten with the working copy.
        /// </summary>
        public static void BeginEdit()
        {
            if (_editOriginal != null)
            {
                return;
            }
            _editOriginal = KgFiles;
            // Goes through ChangeFiles so that the selection points at objects in the copy, not in
            // the original.
            ChangeFiles((KostengruppenFileCollection)KgFiles.ItemCopy());
        }

        public static void CancelEdit()
        {
            if (_editOriginal != null)
            {
                ChangeFiles(_editOriginal);
            }
            _editOriginal = null;
            _kgOldToNewDictionary.Clear();
        }

        /// <summary>
        /// The selection survives by index: if the new collection lacks the selected file, both
        /// file and group are cleared; if only the group is missing, only the group is cleared.
        /// </summary>
        public static void ChangeFiles(KostengruppenFileCollection kgFilesNew)
        {
            KgFiles = kgFilesNew;
            if (SelectedKgFile != null && KgFiles.Contains(SelectedKgFile.Index))
            {
                SelectedKgFile = KgFiles[SelectedKgFile.Index];
                if (SelectedKg != null)
                {
                    SelectedKg = SelectedKgFile.KgDictionary.Contains(SelectedKg.Index) ? SelectedKgFile.KgDictionary[SelectedKg.Index] : null;
                }
            }
            else
            {
                SelectedKgFile = null;
                SelectedKg = null;
            }
        }

        /// <summary>
        /// Writes an empty file through SharedFileTransaction, then loads it, which also selects it
        /// in kgFiles; any exception is reported as fatal.
        /// </summary>
        public static void CreateFile(KostengruppenFile kfg, KostengruppenFileCollection kgFiles, AvaError ae)
        {
            try
            {
                SharedFileTransaction.Write(
                    kfg.FilePath,
                    path => File.WriteAllText(path, ""),
                    RecoveryRetention.SharedData,
                    ae.Ct);
                LoadFile(kfg.Bezeichnung, kgFiles, false, ae);
            }
            catch (Exception e)
            {
                ae.OnError(kfg.FilePath, ErrorType.Fatal, e.Message);
            }
        }

        /// <summary>
        /// The imported file takes the source's name without extension and is placed in the price
        /// directory. The user is asked to confirm only when that target exists and is not the
        /// source itself. KG.DEF is written from a copy before any in-memory collection changes, so
        /// a failed write leaves everything as it was.
        /// </summary>
        public static void ImportFile(string path, KostengruppenFileCollection kgFiles, AvaError ae)
        {
            var kgOperation = ae.CreateOperation();
            try
            {
                var kgName = Path.GetFileNameWithoutExtension(path);
                var filePath = Path.ChangeExtension(Path.Combine(_pricePath, kgName), KostengruppenFile.FileExtension);
                if (File.Exists(filePath) && !string.Equals(Path.GetFullPath(path), Path.GetFullPath(filePath), StringComparison.OrdinalIgnoreCase) &&
                    AvaMessageBox.Show(
                        Properties.Resources.KostengruppenManager_QOverrideExisting, 
                        ProductConfig.Instance.ProgramName, 
                        MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }

                var kostengruppen = _ros.ReadKgFileContent(path);
                var kgNew = new KostengruppenFile(kostengruppen, _pricePath, kgName)
                {
                    GotUpdated = true
                };
                var kgFilesNew = (KostengruppenFileCollection)(kgFiles ?? KgFiles).ItemCopy();
                kgFilesNew[kgNew.Index] = kgNew;
                kgFilesNew.UpdateIndex();
                // Stops if reading the source already reported errors to this operation, and also
                // if writing KG.DEF fails.
                if (!kgOperation.IsSuccessful() || !_wos.TryWriteKgDefFile(kgFilesNew, kgOperation))
                {
                    return;
                }
                // The live collection is swapped through ChangeFiles; a separate caller-owned
                // collection is patched in place instead.
                if (kgFiles == null || kgFiles == KgFiles)
                {
                    ChangeFiles(kgFilesNew);
                }
                else
                {
                    kgFiles[kgNew.Index] = kgNew;
                    kgFiles.UpdateIndex();
                }
                SelectedKgFile = kgNew;
            }
            catch (Exception e)
            {
                ResourceFailure.FromException(path, ResourceOperation.Modify, e).Report(kgOperation);
            }
            finally
            {
                // Runs on every exit, including early returns, so errors collected in the
                // operation always reach ae.
                foreach (var errorData in kgOperation.ErrorList)
                {
                    ae.OnError(errorData);
                }
            }
        }

        public static bool LoadFile(string path, AvaError ae)
        {
            return LoadFile(path, null, false, ae);
        }

        /// <summary>
        /// Re-reads one file from disk and selects the matching entry of kgFiles, or of KgFiles
        /// when null. Parsed groups replace the entry's dictionary only if there are any, so an
        /// empty file keeps the groups already held. The result is ae's overall state, so errors
        /// reported earlier also make it false.
        /// </summary>
        private static bool LoadFile(string bezeichnung, KostengruppenFileCollection kgFiles, bool setGliederungFromContent, AvaError ae)
        {
            try
            {
                if (kgFiles == null)
                {
                    kgFiles = KgFiles;
                }
                var kFile = new KostengruppenFile(_pricePath, bezeichnung);
                var kostengruppen = _ros.ReadKgFileContent(kFile.FilePath);
                // The selection changes before the content is applied, so it stays changed even if
                // a later step throws.
                SelectedKgFile = kgFiles[kFile.Index];

                // Unless setGliederungFromContent is set, parsing uses the Gliederung already
                // stored for the entry.
                var content = new KostengruppenFile(kostengruppen, _pricePath, bezeichnung, setGliederungFromContent ? null : SelectedKgFile.Gliederung);
                if (content.KgDictionary.Count > 0)
                {
                    SelectedKgFile.KgDictionary = content.KgDictionary;
                }
                if (setGliederungFromContent)
                {
                    SelectedKgFile.Gliederung = content.Gliederung;
                }
            }
            catch (Exception e)
            {
                ae.OnError(_pricePath, ErrorType.Error, e.Message);
            }
            return ae.IsSuccessful();
        }

        /// <summary>
        /// KG.DEF is written with the file's path passed as a deletion before the in-memory swap;
        /// on failure nothing changes.
        /// </summary>
        public static void RemoveFile(string name, AvaError ae)
        {
            if (!KgFiles.Contains(name))
            {
                return;
            }

            var kgFile = KgFiles[name];
            var kgFilesNew = (KostengruppenFileCollection)KgFiles.ItemCopy();
            kgFilesNew.Remove(kgFile.Index);
            if (!_wos.TryWriteKgDefFile(kgFilesNew, ae, deletions: new[] { kgFile.FilePath }))
            {
                return;
            }
            ChangeFiles(kgFilesNew);
            if (SelectedKgFile == kgFile)
            {
                SelectedKgFile = null;
            }
        }

        /// <summary>
        /// Returns null without a selected file or name; an unknown name yields a cached
        /// placeholder described as "Unbekannt" using the selected file's Gliederung.
        /// </summary>
        public static Kostengruppe GetKostengruppe(string name)
        {
            if (SelectedKgFile == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (!SelectedKgFile.KgDictionary.Contains(name))
            {
                if (!_unknownKgs.ContainsKey(name))
                {
                    _unknownKgs.Add(name, new Kostengruppe(name, "Unbekannt", SelectedKgFile.Gliederung));
                }
                return _unknownKgs[name];
            }
            return SelectedKgFile.KgDictionary[name];
        }

        /// <summary>
        /// Returns false for a null or unknown name; otherwise reloads that file from disk and
        /// selects it.
        /// </summary>
        public static bool SetKostengruppenFile(string name, AvaError ae)
        {
            if (KgFiles == null || name == null || !KgFiles.Contains(name))
            {
                return false;
            }

            return LoadFile(KgFiles[name].Bezeichnung, ae);
        }

        /// <summary>
        /// Carries the selected group number across the file switch; if the new file has no group
        /// with that number, the group selection is cleared.
        /// </summary>
        public static void RestoreKostengruppenFileSelection(KostengruppenFile file)
        {
            if (SelectedKgFile == file)
            {
                return;
            }
            var kgNumber = SelectedKg?.Nummer;
            SelectedKgFile = file;
            SetKostengruppe(kgNumber);
        }

        public static void SetKostengruppe(string nummer)
        {
            if (SelectedKgFile == null || nummer == null || !SelectedKgFile.KgDictionary.Contains(nummer))
            {
                SelectedKg = null;
                return;
            }
            SelectedKg = SelectedKgFile.KgDictionary[nummer];
        }

        /// <summary>
        /// Writes only when at least one file is flagged GotUpdated; this method does not reset
        /// those flags.
        /// </summary>
        public static void SaveKgDefFile(AvaError ae)
        {
            if(KgFiles != null && KgFiles.Any(file => file.GotUpdated))
            {
                TrySaveKgDefFile(ae);
            }
        }

        /// <summary>
        /// Defaults to the live collection. Success ends any open edit, so a later CancelEdit no
        /// longer reverts.
        /// </summary>
        public static bool TrySaveKgDefFile(AvaError ae, KostengruppenFileCollection files = null, Dictionary<string,string> renames = null, IEnumerable<string> deletions = null)
        {
            if (files == null)
            {
                files = KgFiles;
            }
            var result = _wos.TryWriteKgDefFile(files, ae, renames, deletions);
            if (result)
            {
                _editOriginal = null;
            }
            return result;
        }

        public static void CommitChanges(PositionCollection positions)
        {
            LogicProject.ApplyKgChangesToProject(positions,_kgOldToNewDictionary);
            _kgOldToNewDictionary.Clear();
        }

        /// <summary>
        /// No-op without a selected file; the GotUpdated flag makes SaveKgDefFile write later.
        /// </summary>
        public static void AddKostengruppe(Kostengruppe kg)
        {
            if (SelectedKgFile == null)
            {
                return;
            }
            SelectedKgFile.KgDictionary.Add(kg);
            SelectedKgFile.GotUpdated = true;
        }

        /// <summary>
        /// Returns an empty string when removal is allowed, otherwise the message to show.
        /// FirstOrDefault on a dictionary yields a default pair with a null Key when nothing
        /// matches. Example: with 310 mapped to 320, removing 320 counts positions still using 310.
        /// </summary>
        public static string ValidateRemoveKg(PositionCollection positions, string kg)
        {
            // If a group was renumbered during the edit, its usage in the positions is checked
            // under the old number, which the positions still hold until the commit.
            var oldKgNumber = _kgOldToNewDictionary.FirstOrDefault(pair => pair.Value == kg).Key;
            if (oldKgNumber != null)
            {
                kg = oldKgNumber;
            }
            if (LogicProject.GetCountOfKgUsage(positions, kg) > 0)
            {
                return "Die Kostengruppe kann nicht gelöscht werden, da sie verwendet wird!";
            }
            return "";
        }

        /// <summary>
        /// No-op without a selected file; marks the file updated for SaveKgDefFile.
        /// </summary>
        public static void RemoveKostengruppe(string kgNumber)
        {
            if (SelectedKgFile == null)
            {
                return;
            }
            SelectedKgFile.KgDictionary.Remove(kgNumber);
            SelectedKgFile.GotUpdated = true;
        }

        /// <summary>
        /// Same numbers are ignored, and a later change of the same old number overwrites the
        /// earlier target. Chains are not collapsed: 310→320 then 320→330 stores two entries.
        /// </summary>
        public static void UpdateKostengruppeNumber(string kgOld, string kgNew)
        {
            if (kgOld == kgNew)
            {
                return;
            }
            _kgOldToNewDictionary[kgOld] = kgNew;
        }
    }
}
