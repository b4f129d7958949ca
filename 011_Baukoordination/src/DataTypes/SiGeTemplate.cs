using System;
using System.IO;
using Baukoordination.FileOperations;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Access;

namespace Baukoordination.DataTypes
{
    /// <summary>
    /// Editable template file kept as the loaded positions plus stashes of added and removed ones;
    /// only a save folds the stashes into the loaded set.
    /// </summary>
    public class SiGeTemplate
    {
        public bool IsProtected;
        public string FilePath;
        private readonly SiGeItemCollection _newPositionsStash;
        private readonly SiGeItemCollection _removedPositionsStash;
        private SiGeItemCollection _positions;
        private string? _cleanHash;

        public SiGeTemplate()
        {
            _newPositionsStash = new SiGeItemCollection();
            _removedPositionsStash = new SiGeItemCollection();
            _positions = new SiGeItemCollection();
            FilePath = "";
        }

        /// <summary>
        /// Check if the user can write to this template (file exists, not read-only).
        /// </summary>
        public bool CanEdit =>
            !IsProtected &&
            !string.IsNullOrEmpty(FilePath) &&
            ResourceAccess.Shared.Check(Path.ChangeExtension(FilePath, ".sgx"), ResourceOperation.Modify).CanAttempt;

        public bool IsLoaded => _positions.Count > 0;

        /// <summary>
        /// The current content of the Template, i.e. the stash of new Positions
        /// PLUS the unmodified positions of the loaded Template.
        /// </summary>
        public SiGeItemCollection Positions
        {
            get
            {
                // Stashed new positions win over loaded ones with the same item; removed ones are
                // hidden.
                var col = (_newPositionsStash.ItemCopy() as SiGeItemCollection)!;
                foreach (SiGeItem item in _positions.GetListBySortId())
                {
                    if (!_removedPositionsStash.Contains(item) && !col.Contains(item))
                        col.Add(item);
                }
                col.ReNumberList();
                return col;
            }
        }

        public bool IsDirty
        {
            get
            {
                // not initialized (no file opened) => stay silent
                if (string.IsNullOrEmpty(_cleanHash))
                    return false;
                string curHash = GetHash();
                return _cleanHash != curHash;
            }
            // Setting true stores a marker no real hash equals, so the template stays dirty until
            // saved or reset.
            set => _cleanHash = value ? "dirty" : GetHash();
        }

        /// <summary>
        /// Hashes the current content by saving it to a work file; any failure yields "dirty", so
        /// an unhashable state counts as changed.
        /// </summary>
        private string GetHash()
        {
            string retVal = "dirty";
            try
            {
                string tempHs = Path.Combine(Globals.PathWork, "sigehash.hs");
                using var saver = new SiGeSaver(null, this.Positions.GetListBySortId(), null, null, tempHs);
                saver.Run(FileHandlerSiGe.SiGeSaveMode.TemplateProject);
                retVal = saver.Md5Hash;
            }
            catch
            {
            }
            return retVal;
        }

        public void InitTemplate(string filePath, SiGeItemCollection positions, bool isProtected)
        {
            _newPositionsStash.Clear();
            _removedPositionsStash.Clear();
            _positions = positions;
            FilePath = filePath;
            IsProtected = isProtected;
            // Records the hash of the freshly loaded content as the clean baseline.
            IsDirty = false;
        }

        public void UnloadTemplate()
        {
            _newPositionsStash.Clear();
            _removedPositionsStash.Clear();
            _positions.Clear();
            FilePath = "";
            _cleanHash = null;
        }

        public void AddPosition(SiGeItemProjekt item, SiGeItem.DataType dt)
        {
            if (!CanEdit)
                throw new UnauthorizedAccessException("Die SiGe-Vorlage kann nicht geändert werden: " + FilePath);

            // remove it from the template if it exists
            if (_positions.Contains(item.IndexTemplate))
                _removedPositionsStash[item.IndexTemplate] = new SiGeItem(_positions[item.IndexTemplate]);

            // link the existing position
            SiGeItem? tempSi = item.Template;

            // create a new position
            if (item.Template == null)
            {
                tempSi = new SiGeItem(item);
                // A new template entry is placed by the inserter relative to the current merged
                // content.
                tempSi.Id = SiGePosInserter.GetTemplateInsertPos(Positions, tempSi, dt);
                tempSi.LineExtender = 1;
            }

            // provide new info to link
            item.Template = tempSi;
            tempSi!.UpdateFromProjekt(item);

            _newPositionsStash[item.IndexTemplate] = tempSi;
            Positions.ReNumberList();
        }

        public bool RemovePositon(string index)
        {
            if (!CanEdit)
                return false;

            // check if position is in the loaded template
            bool posInLoadedTemplate = _positions.Contains(index);
            bool removed = false;
            // check if its in the stash
            if (posInLoadedTemplate)
            {
                // remove position from stash
                if (_newPositionsStash.Contains(_positions[index]))
                {
                    _newPositionsStash.Remove(_positions[index]);
                    removed = true;
                }

                // add it to remove stash to consider it in merge
                if (_positions.Contains(_positions[index]))
                {
                    _removedPositionsStash[index] = _positions[index];
                    removed = true;
                }
            }
            else if (_newPositionsStash.Contains(index))
            {
                _newPositionsStash.Remove(_newPositionsStash[index]);
                removed = true;
            }
            return removed;
        }

        public SiGeItem? GetPosition(string index)
        {
            // Lookup order matches Positions: new stash first, then removed, then loaded.
            if (_newPositionsStash.Contains(index))
                return _newPositionsStash[index];
            if (_removedPositionsStash.Contains(index))
                return null;
            if (_positions.Contains(index))
                return _positions[index];
            return null;
        }

        /// <summary>
        /// Persist the template to disk with a pessimistic <c>.lock</c> held across the whole
        /// Read-Merge-Write cycle. Other processes (and other "Open" instances running inside
        /// the same process) block on <see cref="ResourceLockLease.Acquire"/> until this
        /// transaction releases the lock. The body is wrapped in
        /// <see cref="SharedFileTransaction.Write"/> so a partially-written file can never
        /// be observed via rename-shadow.
        /// </summary>
        public bool TrySaveFile(AvaError ae)
        {
            string sigeFile = Path.ChangeExtension(FilePath, ".sgx");
            try
            {
                if (IsProtected)
                    throw new UnauthorizedAccessException("Diese SiGe-Vorlage ist geschützt: " + sigeFile);
                // The lock is held across the whole write so concurrent saves of the same file
                // wait for each other.
                using var _ = ResourceLockLease.Acquire(sigeFile + ".lock");
                string? savedHash = null;
                SharedFileTransaction.Write(sigeFile, path =>
                {
                    using var saver = new SiGeSaver(null, this.Positions.GetListBySortId(), null, null, path);
                    saver.Run(FileHandlerSiGe.SiGeSaveMode.TemplateProject);
                    savedHash = saver.Md5Hash;
                }, ae.Ct);
                // After a successful write the merged content becomes the loaded set and the
                // stashes are emptied, so Positions stays the same.
                _positions = this.Positions;
                _positions.UpdateIndex();
                _newPositionsStash.Clear();
                _removedPositionsStash.Clear();
                // The hash from the real save becomes the clean baseline, so IsDirty is false
                // right after saving.
                _cleanHash = savedHash;
                return true;
            }
            catch (Exception ex)
            {
                // Every failure, including the protected case, is reported into ae and returns
                // false; in-memory state stays unchanged.
                ResourceFailure.FromException(sigeFile, ResourceOperation.Modify, ex).Report(ae);
                return false;
            }
        }

        /// <summary>
        /// Backward-compatible wrapper around <see cref="TrySaveFile"/> for callers that
        /// still expect a void call without explicit error handling. New code should
        /// prefer the bool variant and surface AvaError diagnostics.
        /// </summary>
        public void SaveFile()
        {
            var ae = new AvaError("SiGe-Vorlage speichern");
            if (!TrySaveFile(ae))
                LanbeVio.UiControls.FormUtils.ShowMessageBoxError(ae.PrintToString(false, false));
        }
    }
}
