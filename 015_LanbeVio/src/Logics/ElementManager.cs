/*
 * Keeps an in-memory library of element definitions that is read from, and written back to, files
 * under the configured elements folder, and keeps project-side copies of those elements together
 * with where they are inserted in the unit tree. InitElementManager must run first, because every
 * other member uses the DataControl, the elements path and the collections it sets up. Library
 * reads are lazy: the definition file is re-read only when its write time changes, and an element
 * file is read on first use, with its content hash recorded. Global writes take a lock lease and
 * work on a copied draft collection. CommitElements checks the recorded hashes, backs up files,
 * stages all writes in one SharedFileTransaction and swaps the draft in only after the commit.
 * Project-side operations change the project's inserted elements and positions and then rebuild
 * the Mengenberechnung, and the IFC region reloads referenced IFC files and pushes new element IDs
 * into project elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Backup;
using LanbeVio.FileOperations.Internal.Elements;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.FileOperations.Access;
using LanbeVio.Logics.Ifc;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.Logics.Ifc.Ids;
using LanbeVio.UiControls;
using LanbeVio.Properties;
using Menge = LanbeVio.DataTypes.Pos.Menge;
using Enums = LanbeVio.DataTypes.Pos.Enums;

namespace LanbeVio.Logics
{
    /// <summary>
    /// Shared state across calls is the Elements collection, the per-file content hashes and the
    /// definition file's last known write time; the save paths read and update these together, so
    /// they must stay in step.
    /// </summary>
    public class ElementManager
    {
        /// <summary>
        /// Name of the definition file inside the elements folder; its write time is the change
        /// marker for the whole library.
        /// </summary>
        public const string ElementDefFileName = "Element.DEF";

        /// <summary>
        /// Save paths never edit this collection in place: they build a draft copy and assign it
        /// here only after the file transaction has committed, so a failed save leaves it
        /// unchanged.
        /// </summary>
        public ElementCollection Elements { get; private set; }
        /// <summary>
        /// After InitElementManager the first entry is an unnamed default rule file, which
        /// GetAvaRuleFile falls back to for unknown names.
        /// </summary>
        public AvaRulFileCollection AvaRulFiles;
        public ElementFormulaCollection FormulaTemplates;
        public LanbeVio.DataTypes.Ifc.Ids.Ids IdsData;
        public string IdsPath;
        /// <summary>
        /// Replaced as a whole by LoadAssociatedIfcFiles and by RefreshAllIfcReferences.
        /// </summary>
        public IfcFileCollection IfcFilesLoaded = new IfcFileCollection();
        /// <summary>
        /// Snapshot of each processed IFC file; RefreshAllIfcReferences compares the freshly loaded
        /// files against it and then replaces it.
        /// </summary>
        public IfcProcessedFileCollection IfcFileProcessedCol = new IfcProcessedFileCollection();
        private DataControl _dc;
        private string _elementePath;

        /// <summary>
        /// Serialises global saves from TrySaveElement inside this process, in addition to the
        /// lease on the .elements.lock file that all library writers take; the other writing
        /// methods take only the lease.
        /// </summary>
        private readonly object _saveGate = new object();
        /// <summary>
        /// Write time of the definition file as last read or written by this manager;
        /// DateTime.MinValue means no baseline yet. LoadElementsAsync skips the reload when the
        /// file still has this time, and TrySaveElement refuses a global save when the file has a
        /// different time.
        /// </summary>
        private DateTime _elementDefLastWriteTimeUtc;
        /// <summary>
        /// Maps an element file path (case-insensitive) to the content hash seen when it was loaded
        /// or saved; CommitElements rejects a write when the file on disk no longer matches. Paths
        /// with no entry are not checked.
        /// </summary>
        private readonly Dictionary<string, string> _elementVersions =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Resolves a rule file by name, or the first (default) entry when the name is null, empty
        /// or unknown, and loads it on first use. It relies on AvaRulFiles being non-empty, which
        /// InitElementManager ensures.
        /// </summary>
        public AvaRuleFile GetAvaRuleFile(string name, AvaError ae)
        {
            AvaRuleFile arf;
            if (!string.IsNullOrEmpty(name) && AvaRulFiles.Contains(name))
                arf = AvaRulFiles[name];
            else
                arf = AvaRulFiles.First();

            // Lazy load: the rule file is read from <Path3dMassen>/<name>.avarul only the first
            // time it is requested.
            if (!arf.IsLoaded)
            {
                IfcAvaRulLoader loader = new IfcAvaRulLoader(ae);
                loader.ReadIfcImportParams(ref arf, GetFilePath(arf.Name));
            }

            return arf;
        }

        /// <summary>
        /// Loads every rule file that is not yet loaded, using the static loader with the 3D folder
        /// rather than GetFilePath. It iterates a snapshot, so the enumeration does not depend on
        /// the collection staying unchanged while loading.
        /// </summary>
        public void LoadAllAvaRulFiles(AvaError ae)
        {
            var files = AvaRulFiles.ToList();
            foreach (var arf in files)
                if (!arf.IsLoaded)
                    IfcAvaRulLoader.LoadAvaRuleFile(_dc.ConfigSys.Path3dMassen, arf, ae);
        }

        /// <summary>
        /// Builds the rule file path from its name; for example, the name "Standard" gives
        /// &lt;Path3dMassen&gt;/Standard.avarul.
        /// </summary>
        public string GetFilePath(string name)
        {
            return Path.Combine(_dc.ConfigSys.Path3dMassen, name + ".avarul");
        }

        /// <summary>
        /// initialize the class
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="ae"></param>
        public void InitElementManager(DataControl dc, AvaError ae)
        {
            // Must run before any other member, since almost every method dereferences _dc and
            // uses _elementePath.
            _dc = dc;
            _elementePath = _dc.ConfigSys.PathElements;
            Elements = new ElementCollection();

            // The default entry is added before the folder is scanned. If listing the folder
            // fails, the error is reported and the collection still holds the default, so First()
            // keeps working.
            AvaRulFiles = new AvaRulFileCollection { new AvaRuleFile() };
            try
            {
                var files = Directory.GetFiles(dc.ConfigSys.Path3dMassen, "*.avarul");
                foreach (var file in files)
                {
                    var name = Path.GetFileNameWithoutExtension(file);
                    AvaRulFiles.Add(new AvaRuleFile(name));
                }
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
            }

            FormulaTemplates = new ElementFormulaCollection();
            // DateTime.MinValue guarantees that the next LoadElementsAsync reads the definition
            // file, because no real write time equals it.
            _elementDefLastWriteTimeUtc = DateTime.MinValue;
        }

        /// <summary>
        /// load all elements
        /// </summary>
        /// <param name="ae"></param>
        public void LoadElements(AvaError ae)
        {
            // Blocking wrapper. The awaited work uses ConfigureAwait(false), so its continuation
            // does not need to come back to the thread blocked here.
            LoadElementsAsync(ae).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Re-reads the library definition only when the file's write time changed since the last
        /// read or write, and rebuilds the definition from the element files when the file is
        /// missing. Errors are reported through ae, not thrown.
        /// </summary>
        public async Task LoadElementsAsync(AvaError ae)
        {
            try
            {
                string defFilePath = Path.Combine(_elementePath, ElementDefFileName);
                if (File.Exists(defFilePath))
                {
                    // The stored time is updated before the read, so if the read fails, the same
                    // unchanged file is not read again until its write time changes.
                    var defTimestamp = File.GetLastWriteTimeUtc(defFilePath);
                    if (defTimestamp == _elementDefLastWriteTimeUtc)
                        return;
                    _elementDefLastWriteTimeUtc = defTimestamp;

                    ElementeLoader elLoader = new ElementeLoader(_dc, ae);
                    await Task.Run(() => elLoader.ReadElementDefinition(defFilePath, this)).ConfigureAwait(false);
                }

                // When the definition file is missing, the library is rebuilt from the element
                // files and a new definition is written.
                if (!File.Exists(defFilePath))
                    CreateNewElementDefinition(ae, true);
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
            }
        }

        /// <summary>
        /// Writes the definition file from the current library, or, with reloadElementFiles, first
        /// rebuilds the library from every *.el file under the elements folder plus a legacy
        /// ELEMENTE file. The rebuilt collection replaces Elements before the write-access check,
        /// so the in-memory library is refreshed even when the file is not written.
        /// </summary>
        public void CreateNewElementDefinition(AvaError ae, bool reloadElementFiles = false)
        {
            try
            {
                ElementCollection elementsToWrite = Elements;
                if (reloadElementFiles)
                {
                    elementsToWrite = new ElementCollection();
                    ElementeLoader elLoader = new ElementeLoader(_dc, ae);
                    // The recursive scan skips any path containing a directory named with the
                    // ".ava-recovery-" prefix, so files kept in those folders are not loaded a
                    // second time.
                    foreach (string path in Directory.GetFiles(_elementePath, "*.el", SearchOption.AllDirectories)
                        .Where(path => !path.Contains(Path.DirectorySeparatorChar + ".ava-recovery-", StringComparison.OrdinalIgnoreCase)))
                        elLoader.ReadElementFile(path, elementsToWrite);

                    // Wenn es alte ELEMENTE Datei gibt => auch hier laden
                    string oldElementPath = Path.Combine(_elementePath, "ELEMENTE");
                    if (File.Exists(oldElementPath))
                    {
                        ReadOldSaves ros = new ReadOldSaves(_dc, ae);
                        ros.ReadElemente(_dc, oldElementPath, elementsToWrite);
                    }

                    Elements = elementsToWrite;
                }

                // When modification is not possible, the method returns without writing and
                // without reporting an error.
                if (!ResourceAccess.Shared.Check(Path.Combine(_elementePath, ElementDefFileName), ResourceOperation.Modify).CanAttempt)
                    return;

                using (ResourceLockLease.Acquire(Path.Combine(_elementePath, ".elements.lock")))
                {
                    // A separate operation collects this write's errors, so IsSuccessful reflects
                    // only the definition write; the finally block copies them into ae on every
                    // exit path.
                    AvaError operation = ae.CreateOperation();
                    try
                    {
                        SharedFileTransaction.Write(
                            Path.Combine(_elementePath, ElementDefFileName),
                            staged =>
                            {
                                ElementsSaver.WriteElementDefinition(staged, this, operation, elementsToWrite);
                                // A partially successful write becomes an exception, which reaches
                                // the outer catch and is reported through ae, so the write time
                                // below is not recorded.
                                if (!operation.IsSuccessful())
                                    throw new IOException("Die Elementdefinition konnte nicht vollständig geschrieben werden.");
                            },
                            RecoveryRetention.SharedData,
                            operation.Ct);
                        // Records the new write time so that this manager's own write is seen
                        // neither by LoadElementsAsync as a change to reload nor by TrySaveElement
                        // as a conflicting change.
                        _elementDefLastWriteTimeUtc = File.GetLastWriteTimeUtc(Path.Combine(_elementePath, ElementDefFileName));
                    }
                    finally
                    {
                        foreach (ErrorData data in operation.ErrorList)
                            ae.OnError(data);
                    }
                }
            }
            catch (Exception e)
            {
                ae.OnError(e);
            }
        }

        /// <summary>
        /// Adds or removes category template formulas on an element when its category changes from
        /// prev to cur. The guard passes when cur is the element's category or the template belongs
        /// to prev. A template of cur is copied in when its index is missing, and a template of
        /// prev is removed by index. Example: prev Slab, cur Wall and el.Category Wall: a Wall
        /// template is added, a Slab template is removed and other templates are untouched.
        /// </summary>
        public void ApplyTemplateFormulas(Element el, ElementCategory prev, ElementCategory cur)
        {
            foreach (ElementFormula ef in FormulaTemplates)
                if (ef is ElementFormulaTemplate eft)
                {
                    if (!(cur != el.Category && prev != eft.Category))
                    {
                        if (cur == eft.Category)
                            if (!el.CustomFormulas.Contains(ef.Index))
                                el.CustomFormulas.Add(new ElementFormula((ElementFormula)eft));

                        if (prev == eft.Category)
                            if (el.CustomFormulas.Contains(ef.Index))
                                el.CustomFormulas.Remove(ef.Index);
                    }
                }
        }

        /// <summary>
        /// load element if not loaded
        /// </summary>
        /// <param name="el"></param>
        /// <param name="ae"></param>
        /// <returns></returns>
        public Element LoadElement(Element el, AvaError ae)
        {
            // Delegates through the key fields (category, folder, name, Leistungsbuch), so it
            // returns the library's instance and not el itself.
            return LoadElement(el.Category, el.Folder, el.Name, el.Leistungsbuch, ae);
        }
        
        /// <summary>
        /// Returns null when the key is not in the library. Otherwise it reads the element's file
        /// into Elements on first use and returns the library entry. When reading fails, the error
        /// is reported and the entry is still returned, so callers must check IsLoaded.
        /// </summary>
        public Element LoadElement(ElementCategory category, string folder, string name, Leistungsbuch lb, AvaError ae)
        {
            var index = Element.GetIndex(category, name, folder, lb);
            if (!Elements.Contains(index))
                return null;

            if (!Elements[index].IsLoaded)
                try
                {
                    ElementeLoader elLoader = new ElementeLoader(_dc, ae);
                    var path = Element.GetElementPath(_elementePath, Elements[index]);
                    // The file is hashed before and after reading. A different hash means the file
                    // changed while it was being read; this is reported as an error and no
                    // baseline is recorded.
                    var beforeLoad = SharedFileTransaction.Hash(path);
                    elLoader.ReadElementFile(path, Elements);
                    if (SharedFileTransaction.Hash(path) != beforeLoad)
                        throw new IOException("Das Element wurde während des Ladens geändert: " + path);
                    // The recorded hash is the baseline CommitElements later compares against
                    // before overwriting this file.
                    _elementVersions[path] = beforeLoad;
                }
                catch (Exception ex)
                {
                    ae.OnError(ex);
                }

            return Elements[index];
        }

        /// <summary>
        /// Blocking wrapper around ImportElementFileAsync.
        /// </summary>
        public void ImportElementFile(string filePath, AvaError ae)
        {
            ImportElementFileAsync(filePath, ae).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Reads an external file into a temporary collection and adds its elements to the global
        /// library through SaveNewElements. A file named exactly "ELEMENTE" (case-sensitive) goes
        /// through the legacy reader; any other name goes through the .el reader.
        /// </summary>
        public async Task ImportElementFileAsync(string filePath, AvaError ae)
        {
            ElementCollection importedElements;
            try
            {
                importedElements = new ElementCollection();
                if (Path.GetFileName(filePath) == "ELEMENTE")
                {
                    var ros = new ReadOldSaves(_dc, ae);
                    await Task.Run(() => ros.ReadElemente(_dc, filePath, importedElements)).ConfigureAwait(false);
                }
                else
                {
                    ElementeLoader elLoader = new ElementeLoader(_dc, ae);
                    await Task.Run(() => elLoader.ReadElementFile(filePath, importedElements)).ConfigureAwait(false);
                }

                // Only imported elements whose index is not already in the library are added;
                // existing entries are not overwritten.
                SaveNewElements(importedElements, ae);
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
            }
        }
        
        /// <summary>
        /// Wrapper that discards TrySaveElement's success flag.
        /// </summary>
        public void SaveElement(Element originalElement, Element currentElement, bool saveGlobally, bool saveInProject,
            AvaError ae)
        {
            TrySaveElement(originalElement, currentElement, saveGlobally, saveInProject, ae);
        }

        /// <summary>
        /// Saves an edited element to the global library, to the project, or to both. Returns false
        /// when the global part fails, and in that case the project part does not run.
        /// originalElement is the element as it was before editing, or null for a new one; because
        /// the index is built from category, name, folder and Leistungsbuch, removing the original
        /// index first handles renames and moves.
        /// </summary>
        public bool TrySaveElement(Element originalElement, Element currentElement, bool saveGlobally,
            bool saveInProject, AvaError ae)
        {
            if (saveGlobally)
            {
                AvaError operation = ae.CreateOperation();
                lock (_saveGate)
                    try
                    {
                        using (ResourceLockLease.Acquire(Path.Combine(_elementePath, ".elements.lock")))
                        {
                            string defPath = Path.Combine(_elementePath, ElementDefFileName);
                            // Concurrency check: the save is refused when the definition file
                            // exists with a write time other than the one this manager last saw.
                            // With no baseline yet (DateTime.MinValue), the check is skipped.
                            if (File.Exists(defPath)
                                && File.GetLastWriteTimeUtc(defPath) != _elementDefLastWriteTimeUtc
                                && _elementDefLastWriteTimeUtc != DateTime.MinValue)
                                throw new IOException("Die Elementbibliothek wurde zwischenzeitlich geändert. Bitte neu laden; Ihre Eingaben bleiben erhalten.");

                            // The change is prepared on a copy of the collection, so Elements
                            // stays unchanged unless CommitElements commits.
                            ElementCollection draft = (ElementCollection)Elements.ItemCopy();
                            if (originalElement != null)
                                draft.Remove(originalElement.Index);
                            Element saveElement = new Element(currentElement) { ProjectElement = false };
                            draft[saveElement.Index] = saveElement;

                            // The original is passed as well so that its old file path is also
                            // staged: CommitElements rewrites the file when entries with that name
                            // and folder remain, and deletes it otherwise.
                            if (!CommitElements(draft, new[] { saveElement, originalElement }, operation))
                                return false;
                        }
                    }
                    catch (Exception exception)
                    {
                        // Any exception, including the concurrency IOException above, is reported
                        // as a resource failure for the elements folder and the save returns
                        // false.
                        ResourceFailure.FromException(_elementePath, ResourceOperation.Modify, exception).Report(operation);
                        ResourceAccess.Shared.Invalidate();
                        return false;
                    }
                    finally
                    {
                        // Copies the operation's errors into ae on every exit, including the early
                        // return of false.
                        foreach (ErrorData data in operation.ErrorList)
                            ae.OnError(data);
                    }
            }

            if (saveInProject)
            {
                // The project copy is marked as a project element; its position texts and gap
                // templates are adjusted below before it is stored in the project.
                Element saveElement = new Element(currentElement) { ProjectElement = true };

                PositionstextCollection posTextCol = new PositionstextCollection();
                // Only position texts of origin Projektzusatz are handled here. When the project
                // already holds a different text under the same key, the element's content is
                // added as an alternative to a copy of the project's text, and the position is
                // re-pointed to that copy with the new content id, so the existing project text is
                // extended and not replaced.
                foreach (ElementPosition elPos in saveElement.Positions.Where(pos => pos.ParentPt.Herkunft == Enums.PosHerkunft.Projektzusatz))
                {
                    Positionstext posText = PosTextManager.GetPositionstextProject(_dc.Project, elPos.ParentPt);
                    if (posText != null && !posText.IsEqual(elPos.ParentPt))
                    {
                        Positionstext oldPt = new Positionstext(posText);
                        elPos.ContentId =
                            oldPt.AddAlternativeText(
                                new PositionstextContent(elPos.ParentPt.GetContentObject(elPos.ContentId)), 0);

                        elPos.ParentPt = oldPt;
                    }
                    posTextCol.Add(elPos.ParentPt);
                }

                // Gap templates are re-pointed to the position texts now held by saveElement,
                // which may be the merged copies made above, so templates and positions refer to
                // the same objects.
                foreach (LueckenTemplate lt in saveElement.LueckenTemplates)
                    if (saveElement.Positions.Contains(lt.ReferencePt?.TextIndex))
                        lt.ReferencePt = saveElement.Positions[lt.ReferencePt.TextIndex].ParentPt;
                saveElement.LueckenTemplates.UpdateIndex();

                // The collected texts overwrite the project's additional position texts by
                // TextIndex; UpdateIndex is called after the bulk assignment.
                foreach (Positionstext posText in posTextCol)
                    _dc.Project.Zusatzpositionen[posText.TextIndex] = posText;

                _dc.Project.Zusatzpositionen.UpdateIndex();

                // For an element that already exists in the project, UpdateElement first syncs the
                // positions of its inserted instances; then the original instance receives the new
                // values in place, so objects still holding a reference to it see the update.
                if (originalElement != null && _dc.Project.ElementCol.Contains(originalElement.IndexWithoutFolder))
                {
                    UpdateElement(originalElement, saveElement, ae);

                    originalElement.UpdateValues(saveElement);
                    originalElement.ProjectElement = true;

                    _dc.Project.ElementCol.UpdateIndex();
                }
                else
                {
                    // A new project element is stored under its full Index.
                    _dc.Project.ElementCol[saveElement.Index] = saveElement;
                    _dc.Project.ElementCol.UpdateIndex();
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the library files for the changed elements and the definition file in one
        /// shared-file transaction. It throws when a target file changed since its hash was
        /// recorded, returns false when staging produced errors or warnings, and otherwise swaps
        /// the draft into Elements and updates the recorded hashes and definition write time. Null
        /// entries in changed are ignored.
        /// </summary>
        private bool CommitElements(ElementCollection draft, IEnumerable<Element> changed, AvaError ae)
        {
            // Several library entries can map to one file path (RemoveElement finds all entries
            // sharing a path), so targets are collected as distinct, case-insensitive paths.
            var targetPaths = changed.Where(element => element != null).Select(element => Element.GetElementPath(_elementePath, element)).ToHashSet(StringComparer.OrdinalIgnoreCase);
            foreach (var target in targetPaths)
                if (_elementVersions.TryGetValue(target, out var expectedHash) && (!File.Exists(target) || SharedFileTransaction.Hash(target) != expectedHash))
                    throw new IOException("Das Element wurde zwischenzeitlich geändert. Ihre Eingaben bleiben erhalten. Bitte neu laden: " + target);

            // The files about to be rewritten may hold entries this manager has not loaded. Those
            // draft entries are replaced by their full content read from disk, so rewriting the
            // shared file does not drop their data.
            foreach (var existingTarget in targetPaths.Where(File.Exists))
            {
                var onDisk = new ElementCollection();
                new ElementeLoader(_dc, ae).ReadElementFile(existingTarget, onDisk);
                foreach (var element in onDisk)
                    if (draft.Contains(element.Index) && !draft[element.Index].IsLoaded)
                        draft[element.Index] = element;
            }
            // All writes below are staged first; nothing is committed before transaction.Commit,
            // and each early return leaves the staged changes uncommitted.
            using (var transaction = new SharedFileTransaction(_elementePath))
            {
                var savedVersions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var element in changed.Where(element => element != null).DistinctBy(element => Element.GetElementPath(_elementePath, element)))
                {
                    var target = Element.GetElementPath(_elementePath, element);
                    var backupHandler = new BackupHandler(ae);
                    // An existing file is backed up before its replacement or deletion is staged.
                    if (File.Exists(target))
                    {
                        backupHandler.InitHandler();
                        backupHandler.BackupElement(target);
                    }
                    // The file is rewritten when any draft entry still has this element's name and
                    // folder, and it is deleted when none does. For example, after the last entry
                    // of a file has been removed from the draft, the file is staged for deletion.
                    if (draft.Any(item => item.Name == element.Name && item.Folder == element.Folder))
                        transaction.Stage(target, path =>
                        {
                            ElementsSaver.WriteGlobalElementFile(_dc, element, ae, draft, path);
                            // The hash of the staged content becomes the file's new baseline, but
                            // only after the commit below succeeds.
                            savedVersions[target] = SharedFileTransaction.Hash(path);
                        }, allowEmptyResult: false);
                    else
                        transaction.StageDelete(target);
                }

                var savedTimestamp = DateTime.MinValue;
                transaction.Stage(Path.Combine(_elementePath, ElementDefFileName), path =>
                {
                    ElementsSaver.WriteElementDefinition(path, this, ae, draft);
                    // The definition's write time is taken from the staged file and is stored only
                    // after the commit.
                    savedTimestamp = File.GetLastWriteTimeUtc(path);
                }, allowEmptyResult: false);
                // Staging warnings are raised to a fatal error, so the success check below fails
                // and nothing is committed.
                if (ae.HasWarning())
                    ae.OnError(_elementePath, ErrorType.Fatal, "Die Elementbibliothek konnte nicht vollständig vorbereitet werden; die Änderungen wurden nicht gespeichert.");
                if (!ae.IsSuccessful(false))
                    return false;

                transaction.Commit(ae.Ct);
                // After the commit, each written path gets its new hash and each deleted path
                // loses its entry, so later commits check against the state this commit left.
                draft.UpdateIndex();
                Elements = draft;
                foreach (var target in targetPaths)
                    if (savedVersions.TryGetValue(target, out var hash))
                        _elementVersions[target] = hash;
                    else
                        _elementVersions.Remove(target);
                _elementDefLastWriteTimeUtc = savedTimestamp;
            }
            return true;
        }

        /// <summary>
        /// Adds elements to the global library under the lock lease. Entries already present by
        /// index are skipped, an empty input does nothing, and failures are reported through ae; no
        /// result is returned.
        /// </summary>
        private void SaveNewElements(ElementCollection elements, AvaError ae)
        {
            if (elements.Count == 0)
                return;

            AvaError operation = ae.CreateOperation();
            try
            {
                using (ResourceLockLease.Acquire(Path.Combine(_elementePath, ".elements.lock")))
                {
                    ElementCollection draft = (ElementCollection)Elements.ItemCopy();
                    List<Element> changed = elements.Where(element => !draft.Contains(element.Index)).ToList();
                    // The library gets a copy marked as global; the passed-in instances only
                    // determine which files are staged.
                    foreach (Element element in changed)
                        draft[element.Index] = new Element(element) { ProjectElement = false };
                    CommitElements(draft, changed, operation);
                }
            }
            catch (Exception exception)
            {
                ResourceFailure.FromException(_elementePath, ResourceOperation.Modify, exception).Report(operation);
            }
            finally
            {
                foreach (ErrorData data in operation.ErrorList)
                    ae.OnError(data);
            }
        }
        
        /// <summary>
        /// Removes an element. A project element is refused, with a warning unless silent, while an
        /// inserted element in the project still uses its index; otherwise it is dropped from the
        /// project collection and no files change. A global element needs a Yes answer unless
        /// silent, and it is removed through CommitElements under the lock lease. Returns true on
        /// success.
        /// </summary>
        public bool RemoveElement(Element el, AvaError ae, bool silent = false)
        {
            if (el == null)
                return false;

            if (el.ProjectElement)
            {
                if (_dc.Project.InsertedElementCol.Any(ie => ie.BaseElement.Index == el.Index))
                {
                    if (!silent)
                        FormUtils.ShowMessageBoxWarning(Resources.ElementManager_ElementIsUsedInProjectAndCantBeRemoved);
                    return false;
                }

                _dc.Project.ElementCol.Remove(el.Index);
            }
            else
            {
                if (!silent &&
                    AvaMessageBox.Show(Resources.QConfirmDeletionGlobalElement, ProductConfig.Instance.ProgramName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return false;

                AvaError operation = ae.CreateOperation();
                try
                {
                    using (ResourceLockLease.Acquire(Path.Combine(_elementePath, ".elements.lock")))
                    {
                        var draft = (ElementCollection)Elements.ItemCopy();
                        // Collects every library entry stored in the same file as el, el included.
                        var removedElements = draft.Where(item => Element.GetElementPath(_elementePath, item) == Element.GetElementPath(_elementePath, el)).ToList();
                        // When the file holds more entries, the user is asked about the others;
                        // the count shown excludes el. For example, 3 entries sharing the file
                        // give a count of 2. Cancel aborts, Yes removes all of them, and No
                        // removes only el, so the file is rewritten with the remaining entries. In
                        // silent mode only el is removed.
                        if (removedElements.Count > 1 && !silent)
                        {
                            var confirmOtherFolders = AvaMessageBox.Show(
                                string.Format(Resources.ElementManager_ConfirmRemovallOfXElements, removedElements.Count - 1),
                                ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
                            if (confirmOtherFolders == DialogResult.Cancel)
                                return false;
                            if (confirmOtherFolders == DialogResult.Yes)
                                foreach (var removedElement in removedElements)
                                    draft.Remove(removedElement.Index);
                        }
                        draft.Remove(el.Index);
                        if (!CommitElements(draft, [el], operation))
                            return false;
                    }
                }
                catch (Exception ex)
                {
                    ae.OnError(ex);
                    return false;
                }
                finally
                {
                    foreach (ErrorData data in operation.ErrorList)
                        ae.OnError(data);
                }
            }

            return true;
        }
        
        /// <summary>
        /// Checks in order, and reports and stops at the first failure: the element has positions,
        /// the project has a selected Leistungsbuch, the target Leistungsbuch matches the
        /// element's, the same element is not already inserted in this Obergruppe, and the user
        /// agrees to overwrite a project element of the same key. The last check shows a dialog and
        /// returns false without reporting an error.
        /// </summary>
        public bool ValidateElementInsertion(Element e, Obergruppe insertToOg, bool reinsertion, bool projectElement, AvaError ae)
        {
            if (e.Positions.Count < 1)
            {
                ae.OnError(string.Format(Resources.ElementManager_InsertingX, e.Name), ErrorType.Error,
                    "Dieses Element beinhaltet keine Positionen.");
                return false;
            }

            if (_dc.Project.SelectedLb == null)
            {
                ae.OnError(string.Format(Resources.ElementManager_InsertingX, e.Name), ErrorType.Error,
                    "Kein Ziel-Lb ausgewählt!");
                return false;
            }

            // The target Leistungsbuch is the Obergruppe's own when one is given, otherwise the
            // project's selected one.
            if ((insertToOg?.Leistungsbuch ?? _dc.Project.SelectedLb) != e.Leistungsbuch)
            {
                ae.OnError(string.Format(Resources.ElementManager_InsertingX, e.Name), ErrorType.Error,
                    "Element ist einem anderen Leistungsbuch ({0}) zugeordnet als der Zielort.", e.Leistungsbuch.Nummer);
                return false;
            }

            // With reinsertion true the predicate is false for every entry, so the duplicate check
            // is skipped.
            if (_dc.Project.InsertedElementCol.Any(ie =>
                !reinsertion
                && ie.BaseElement.IndexWithoutFolder == e.IndexWithoutFolder
                && ie.BaseElement.Folder == e.Folder
                && ie.BaseElement.IsEqual(e)
                && ie.Obergruppe == insertToOg))
            {
                ae.OnError(string.Format(Resources.ElementManager_InsertingX, e.Name), ErrorType.Error,
                    "Element ist an gewählter Stelle bereits eingefügt!");
                return false;
            }

            // Only a global element whose key (without folder) already exists among the project
            // elements triggers the overwrite question.
            if (!projectElement
                && _dc.Project.ElementCol.Contains(e.IndexWithoutFolder)
                && AvaMessageBox.Show(
                    Resources.LogicElement_QConfirmOverwriteProjectElementWithGlobalElement,
                    ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;

            return true;
        }

        /// <summary>
        /// insert element in unit-tree
        /// </summary>
        /// <param name="el">element to insert</param>
        /// <param name="lvm">unit-tree</param>
        /// <param name="og">selected obergruppe to insert</param>
        /// <param name="hg">selected hauptgruppe to insert</param>
        /// <param name="united">insert element in all obergruppe with the same numbers as the selected one. If there is a hauptgruppe, you can add it over multiple hauptgruppe</param>
        /// <param name="ae">error-reporting class</param>
        /// <returns>returns the inserted element, and the positions added</returns>
        public Tuple<InsertedElementCollection, PositionCollection> InsertElement(Element el, ILvManagement lvm, Obergruppe og,
            Hauptgruppe hg, bool united, AvaError ae)
        {
            // When neither a Leistungsbuch nor an Obergruppe is selected, the Leistungsbuch is
            // taken from the first position's text so that the insertion has a target.
            if (lvm.SelectedLb == null && el.Positions.Count > 0 && lvm.SelectedOg == null)
                lvm.SelectedLb = el.Positions.First().ParentPt.Leistungsbuch;

            // Validation runs before anything is changed; on failure null is returned, so callers
            // must handle a null result.
            if (!ValidateElementInsertion(el, og, false, el.ProjectElement, ae))
                return null;
            
            // A global element is first copied into the project (project save only), replacing a
            // project element with the same key when one exists.
            if (!el.ProjectElement)
                SaveElement(
                    _dc.Project.ElementCol.FirstOrDefault(elPro => elPro.Index == el.IndexWithoutFolder),
                    el, false, true, ae);

            var addedElements = new InsertedElementCollection();
            var newPositions = new PositionCollection();
            // In united mode the element goes into every Obergruppe under hg and og is ignored;
            // otherwise it goes only into og.
            var obergruppenForInsert = united
                ? lvm.Obergruppen.Where(pog => pog.HauptgruppeParent == hg)
                : new[] { og };
            foreach (Obergruppe obergruppe in obergruppenForInsert)
            {
                var insertedElement = InsertElement(el, obergruppe, ae);
                addedElements.Add(insertedElement.Item1);
                // The positions from several Obergruppen are merged, skipping ones already
                // collected.
                foreach (Position pos in insertedElement.Item2.Where(pos => !newPositions.Contains(pos)))
                    newPositions.Add(pos);
            }

            return new Tuple<InsertedElementCollection, PositionCollection>(addedElements, newPositions);
        }
        
        /// <summary>
        /// Turns an absolute directory into a folder name relative to the elements folder, or ""
        /// when it is not below it. The extra character skipped after the base path is the
        /// separator. Example: with a normalised base "c:\el" and selected "c:\el\walls", the base
        /// length is 5 and Substring(6) gives "walls"; the base itself gives "" because its length
        /// is not greater.
        /// </summary>
        public string FolderPathToFolderName(string selectedDir)
        {
            var normalizedElementPath = ConvertUtils.NormalizeFilepath(_elementePath);
            var normalizedSelectedDir = ConvertUtils.NormalizeString(selectedDir);
            if (normalizedSelectedDir.Length <= normalizedElementPath.Length || !normalizedSelectedDir.StartsWith(normalizedElementPath))
                return "";
            return normalizedSelectedDir.Substring(normalizedElementPath.Length + 1);
        }

        /// <summary>
        /// Insert element in project
        /// </summary>
        /// <param name="el">Element to insert</param>
        /// <param name="og">selected obergruppe to insert</param>
        /// <param name="ae">error-reporting class</param>
        /// <returns>returns the inserted element, and the positions added</returns>
        private Tuple<InsertedElement, PositionCollection> InsertElement(Element el, Obergruppe og, AvaError ae)
        {
            InsertedElement e = new InsertedElement(el, og, 1);
            _dc.Project.InsertedElementCol.Add(e);
            PositionCollection positionCol = AddPositionen(e, el.Positions, ae);

            foreach (var pos in _dc.Project.Positions)
            {
                // Gap texts are refreshed on every project position, not only the new ones.
                LogicLuecken.UpdatePositionslueckenFromElementTemplate(_dc, pos, e, true, ae);
            }

            // The Mengenberechnung is created when missing, so SetElementMenge always has a
            // target; only positions with a unit get element quantities.
            var mb = _dc.Project.GetMb() ?? _dc.Project.InitMengenberechnung();
            mb.SetElementMenge(_dc.Project.Positions.Where(p => EinheitClass.IsSet(p.Einheit)).ToList(), e, ae);

            _dc.Project.UpdateMb(null, ae);
            _dc.Project.GetMb()?.ReCalculate(ae);

            return new Tuple<InsertedElement, PositionCollection>(e, positionCol);
        }

        /// <summary>
        /// Compares old and new positions with Contains: positions only in currentElement are added
        /// and positions only in originalElement are removed across all inserted instances.
        /// originalElement then takes a copy of the new position list. With a null original nothing
        /// is added or removed, but the inserted instances are still rebased and recalculated.
        /// Returns the deleted positions first and the added positions second.
        /// </summary>
        public Tuple<PositionCollection, PositionCollection> UpdateElement(Element originalElement, Element currentElement,
            AvaError ae)
        {
            ElementPositionCollection positionenHinzu = new ElementPositionCollection();
            ElementPositionCollection positionenEntfernen = new ElementPositionCollection();

            if (originalElement != null)
            {
                // Was wurde hinzugefügt
                foreach (var newPos in currentElement.Positions)
                {
                    if (!originalElement.Positions.Contains(newPos))
                        positionenHinzu.Add(newPos);
                }

                // Was wurde entfernt
                foreach (var oldPos in originalElement.Positions)
                {
                    if (!currentElement.Positions.Contains(oldPos))
                        positionenEntfernen.Add(oldPos);
                }

                originalElement.Positions = (ElementPositionCollection)currentElement.Positions.ItemCopy();
            }

            var newListe = UpdateElement(currentElement, positionenHinzu, positionenEntfernen, ae);

            return newListe;
        }

        /// <summary>
        /// Applies the position changes to every inserted instance whose base has the same key
        /// without folder, and rebases each of them onto el. Quantities are then recalculated for
        /// the instances now using el, and the Mengenberechnung is rebuilt once at the end.
        /// </summary>
        private Tuple<PositionCollection, PositionCollection> UpdateElement(Element el,
            ElementPositionCollection elColAdd, ElementPositionCollection elColRemove, AvaError ae)
        {
            PositionCollection newPc = new PositionCollection();
            PositionCollection oldPc = new PositionCollection();

            var inserted = _dc.Project.InsertedElementCol.Where(ie => ie.BaseElement.IndexWithoutFolder == el.IndexWithoutFolder);
            // Entfernen und Hinzufügen von Positionen (nur bei Elementen, die noch in dem Projekt sind)
            foreach (var ie in inserted)
            {
                var tuplePos = RemovePositionen(ie, elColRemove, ae);

                foreach (Position p in tuplePos.Item1)
                    if (!newPc.Contains(p))
                        newPc.Add(p);

                foreach (Position p in AddPositionen(ie, elColAdd, ae))
                    if (!oldPc.Contains(p))
                        oldPc.Add(p);

                ie.BaseElement = el;
            }

            // Berechnen der Mengen (müssen für alle InsertedElements (Positionen) geupdatet werden)
            foreach (InsertedElement ie in _dc.Project.InsertedElementCol.Where(ie => ie.BaseElement == el))
            {
                foreach (var pos in _dc.Project.Positions)
                {
                    LogicLuecken.UpdatePositionslueckenFromElementTemplate(_dc, pos, ie, true, ae);
                }

                var mb = _dc.Project.GetMb() ?? _dc.Project.InitMengenberechnung();
                mb.SetElementMenge(_dc.Project.Positions.Where(p => EinheitClass.IsSet(p.Einheit)).ToList(), ie, ae);
            }

            _dc.Project.UpdateMb(null, ae);
            _dc.Project.GetMb()?.ReCalculate(ae);

            return new Tuple<PositionCollection, PositionCollection>(newPc, oldPc);
        }

        /// <summary>
        /// Recalculates gap texts and element quantities for one inserted instance, then rebuilds
        /// the Mengenberechnung.
        /// </summary>
        public void UpdateInsertedElement(InsertedElement ie, AvaError ae)
        {
            foreach (var pos in _dc.Project.Positions)
            {
                LogicLuecken.UpdatePositionslueckenFromElementTemplate(_dc, pos, ie, true, ae);
            }

            var mb = _dc.Project.GetMb() ?? _dc.Project.InitMengenberechnung();
            mb.SetElementMenge(_dc.Project.Positions.Where(p => EinheitClass.IsSet(p.Einheit)).ToList(), ie, ae);

            _dc.Project.UpdateMb(null, ae);
            _dc.Project.GetMb()?.ReCalculate(ae);
        }
        
        /// <summary>
        /// In united mode, removes every inserted instance with the same base element name in the
        /// same Hauptgruppe, the counterpart of a united insert, and concatenates the removed and
        /// changed positions. It iterates a snapshot because each removal changes the collection.
        /// </summary>
        public Tuple<PositionCollection, PositionCollection> RemoveInsertedElement(InsertedElement ie, bool ogUnited, AvaError ae)
        {
            if (ogUnited)
            {
                var pc = new Tuple<PositionCollection, PositionCollection>(new PositionCollection(), new PositionCollection());

                var combingElements = _dc.Project.InsertedElementCol.ToList().Where(ieOg =>
                    ieOg.BaseElement.Name == ie.BaseElement.Name && ieOg.Obergruppe.HauptgruppeParent == ie.Obergruppe.HauptgruppeParent).ToList();

                foreach (var ieOg in combingElements)
                {
                    var tuple = RemoveInsertedElement(ieOg, ae);
                    foreach (Position p in tuple.Item1)
                        pc.Item1.Add(p);
                    foreach (Position p in tuple.Item2)
                        pc.Item2.Add(p);
                }

                return pc;
            }

            return RemoveInsertedElement(ie, ae);
        }

        /// <summary>
        /// The instance leaves the collection before its positions are processed; the positions are
        /// handled according to all of its base element's positions.
        /// </summary>
        private Tuple<PositionCollection, PositionCollection> RemoveInsertedElement(InsertedElement ie, AvaError ae)
        {
            _dc.Project.InsertedElementCol.Remove(ie);

            return RemovePositionen(ie, ie.BaseElement.Positions, ae);
        }

        /// <summary>
        /// Inserts each element position through the position inserter and links the returned
        /// positions to the instance. A returned position that does not reference ie yet only gets
        /// the reference; it is put into the result only when it already references ie and its
        /// PosIndex is in the inserter's first list.
        /// </summary>
        private PositionCollection AddPositionen(InsertedElement ie, ElementPositionCollection elpCol, AvaError ae)
        {
            LogicPos.PosInserter pInsert = new LogicPos.PosInserter(_dc, _dc.Project, ae);
            PositionCollection posInElementAdded = new PositionCollection();

            foreach (ElementPosition elPos in elpCol)
            {
                var ret = pInsert.InsertPositionFromElement(_dc.Project, ie, elPos);

                foreach (Position p in ret.Item2)
                {
                    if (!p.ReferencedElements.Contains(ie))
                        p.ReferencedElements.Add(ie);
                    else if (!posInElementAdded.Contains(p.PosIndex) && ret.Item1.Contains(p.PosIndex))
                        posInElementAdded.Add(p);
                }
            }

            return posInElementAdded;
        }

        /// <summary>
        /// Deletes the positions that only this instance justified, then removes every
        /// element-formula line pointing to the instance's index from each Mengenberechnung. A
        /// Mengenberechnung is reassembled only when lines were removed from it, and it is iterated
        /// through a snapshot because lines are removed while looping.
        /// </summary>
        private Tuple<PositionCollection, PositionCollection> RemovePositionen(InsertedElement ie, ElementPositionCollection epCol, AvaError ae)
        {
            var tuple = GetListElementDeletion(ie, epCol);
            var posToRemove = tuple.Item1;
            if (posToRemove != null && posToRemove.Count > 0)
            {
                LogicItemDelete.DeletePositionen(tuple.Item1.ToList(), _dc.Project, ae);
            }

            foreach (var mb in _dc.Project.GetAllMb())
            {
                bool changed = false;
                foreach (MbLine mbl in mb.ToList())
                    if (mbl is MblElementFormel mblef)
                        if (mblef.RefElement?.Index == ie.Index)
                        {
                            mb.Remove(mbl);
                            changed = true;
                        }

                if (changed)
                    mb.ReAssemble(ae);
            }

            return tuple;
        }

        /// <summary>
        /// Returns the positions to delete and the positions to keep but change. A null or empty
        /// list returns an empty delete list and a null second item. Otherwise the list only
        /// decides whether anything is done: the positions examined are all project positions that
        /// reference the instance.
        /// </summary>
        private Tuple<PositionCollection, PositionCollection> GetListElementDeletion(InsertedElement etoRemove, ElementPositionCollection ePositionToRemove)
        {
            if (ePositionToRemove == null || ePositionToRemove.Count == 0)
                return new Tuple<PositionCollection, PositionCollection>(new PositionCollection(), null);

            PositionCollection posToRemove = new PositionCollection();
            PositionCollection positionenAendern = new PositionCollection();

            var positionToKeep = GetNecessaryProjectPositions(_dc.Project.Positions, etoRemove);

            foreach (Position p in _dc.Project.Positions.Where(lp => lp.ReferencedElements.Contains(etoRemove)))
            {
                // A position is deleted only when this instance is its sole reference, it is not
                // needed as a parent, and it has no unit or only element quantities. Any other
                // position stays, gets its element quantity zeroed when it has a unit, and is
                // listed as changed. Either way the reference to the instance is dropped. Example:
                // a position with a unit and a manually entered quantity stays.
                if (p.ReferencedElements.Count == 1 && !positionToKeep.Contains(p))
                {
                    // Wenn Mengen durch Element Formeln berechnet werden (und JEMAND diese manuell geändert hat) => nicht die MB löschen, sondern nur die Formeln und die Element-Mengen
                    if (!EinheitClass.IsSet(p.Einheit) || p.HasOnlyElementMenge())
                    {
                        if (!posToRemove.Contains(p))
                            posToRemove.Add(p);
                        p.ReferencedElements.Remove(etoRemove);
                        continue;
                    }
                }

                if (EinheitClass.IsSet(p.Einheit))
                    p.ResetTypeToZero(Menge.MType.Element);

                if (!positionenAendern.Contains(p))
                    positionenAendern.Add(p);

                p.ReferencedElements.Remove(etoRemove);
            }

            return new Tuple<PositionCollection, PositionCollection>(posToRemove, positionenAendern);
        }

        /// <summary>
        /// Vergleicht die Liste der zugeordneten Positionen mit jenen, die durch Element Formeln erzeugt werden und gibt jene Positionen heraus, in denen diese Formeln nicht verwendet werden, aber die Position dadurch löschen käme.
        /// Positionen, die zwar als zugeordnet geführt werden, aber tatsächlich nicht durch diese Element Formeln erzeugt werden, werden nicht aufgelistet.
        /// </summary>
        /// <param name="positions"></param>
        /// <param name="ie"></param>
        /// <returns></returns>
        public static PositionCollection GetNecessaryProjectPositions(PositionCollection positions, InsertedElement ie)
        {
            PositionCollection posCol = new PositionCollection();
            var epAtMB = positions.Where(pos => pos.Typ >= Enums.PosTyp.Lg && pos.Typ <= Enums.PosTyp.Grundposition).ToList();
            var posWhichAreMB = positions.Where(pos =>
                    (!pos.ReferencedElements.Contains(ie) || (EinheitClass.IsSet(pos.Einheit) && !pos.HasOnlyElementMenge())) && pos.Typ >= Enums.PosTyp.Grundposition)
                .Select(pos => pos.PosIndex).ToList();
            
            var cpt = new ComparePosTyp();
            epAtMB.Sort(cpt);

            foreach (Position pos in epAtMB)
            {
                string er = pos.PosIndex;
                if (posWhichAreMB.Any(lc => lc != er && lc.Contains(er)))
                    posCol.Add(pos);
            }

            return posCol;
        }

        /// <summary>
        /// Duplicates inserted elements when a group is copied. For a Hauptgruppe, each instance
        /// under it is copied into the Obergruppe with the same number under the new Hauptgruppe;
        /// for an Obergruppe, each instance is copied into the new one. It iterates a snapshot
        /// because copies are added while looping.
        /// </summary>
        public static void CopyInsertedElementsToGroup(LvProjectData p, PositionsIndexClass posSource,
            PositionsIndexClass posNew)
        {
            foreach (InsertedElement ie in p.InsertedElementCol.ToList())
                if (posSource.Typ == Enums.PosTyp.Hg && ie.Obergruppe.HauptgruppeParent == posSource.Hauptgruppe)
                {
                    InsertedElement tmpIE = new InsertedElement(ie) { Obergruppe = p.Obergruppen.GetObergruppeByNumber(ie.Obergruppe.Nummer, posNew.Hauptgruppe) };
                    p.InsertedElementCol.Add(tmpIE);
                }
                else if (posSource.Typ == Enums.PosTyp.Og && ie.Obergruppe == posSource.Obergruppe)
                {
                    InsertedElement tmpIe = new InsertedElement(ie) { Obergruppe = posNew.Obergruppe };
                    p.InsertedElementCol.Add(tmpIe);
                }
        }

        /// <summary>
        /// Aktualisiert einen Elementindex
        /// </summary>
        /// <param name="project"></param>
        /// <param name="oldPos"></param>
        /// <param name="newPos"></param>
        public static void UpdateElementIndex(LvProjectData project, PositionsIndexClass oldPos,
            PositionsIndexClass newPos)
        {
            foreach (var ie in project.InsertedElementCol)
                if (ie.Obergruppe == oldPos.Obergruppe)
                    ie.Obergruppe = newPos.Obergruppe;
        }

        #region IFC Functions

        /// <summary>
        /// Replaces the loaded IFC file list and the IDS path with the loader's result.
        /// </summary>
        public void LoadAssociatedIfcFiles(AvaError ae)
        {
            IfcFileLoader ifl = new IfcFileLoader(ae);
            var result = ifl.Run();
            IfcFilesLoaded = result.Item1;
            IdsPath = result.Item2;
        }

        /// <summary>
        /// Saves the IFC file list and IDS path. When an IDS path is set, the IDS data is also
        /// written under the same file name into the work folder.
        /// </summary>
        public void SaveAssociatedIfcFiles()
        {
            IfcFileSaver ifs = new IfcFileSaver();
            ifs.Run(IfcFilesLoaded, IdsPath);
            if (!string.IsNullOrEmpty(IdsPath))
                IdsXmlHandler.Save(Path.Combine(Globals.PathWorkM3d, Path.GetFileName(IdsPath)), IdsData);
        }

        /// <summary>
        /// Reloads every processed IFC file with forced reload and its recorded rule file, and
        /// compares the new content with the previous snapshot. The comparison results are then
        /// applied to the project elements. Manager state (processed files, loaded files) is
        /// replaced and saved only after all files loaded and the updates were applied. Returns
        /// null as soon as a load is unsuccessful, before any project update. Cancellation throws
        /// at each checkpoint.
        /// </summary>
        public IfcFileProcessedCompareResultCollection RefreshAllIfcReferences(LvProjectData project, AvaError ae)
        {
            ae.Ct.ThrowIfCancellationRequested();
            var processedCompareResultCollection = new IfcFileProcessedCompareResultCollection();
            var processedIfcCollectionOriginal = IfcFileProcessedCol;
            var processedIfcCollection = new IfcProcessedFileCollection
            {
                IdsFile = processedIfcCollectionOriginal.IdsFile // referenced
            };
            MassenberechnungContent mbContent = new MassenberechnungContent();
            IfcFileCollection tmpFilesLoaded = new IfcFileCollection();

            foreach (IfcFileProcessed ifhOriginal in processedIfcCollectionOriginal.ToList())
            {
                ae.Ct.ThrowIfCancellationRequested();
                ae.Report(0, $"IFC-Referenzen werden geladen: {ifhOriginal.FileName}");
                var ifcFile = IfcFilesLoaded.FirstOrDefault(file => file.Index == ifhOriginal.Index);

                IfcFileImportParams ifhParams = new IfcFileImportParams(ifhOriginal.FileInfo.FilePath,
                    GetAvaRuleFile(ifhOriginal.FileInfo.AvaRul, ae))
                {
                    ForceReload = true,
                    TransferInFillings = ifcFile?.TransferInFillings ?? false
                };
                IfcFile f = new IfcFile();
                IfcImportProtocol protocol;
                f.LoadFile(_dc, ifhParams, out protocol, ae);

                ae.Ct.ThrowIfCancellationRequested();
                if (!ae.IsSuccessful(false))
                    return null;

                ae.Report(0, $"IFC-Referenzen werden verglichen: {ifhOriginal.FileName}");

                // fileContent builds this file's new snapshot, while mbContent accumulates all
                // files so that ID lookups in ApplyIfcReferenceUpdates span every reloaded file.
                MassenberechnungContent fileContent = new MassenberechnungContent();
                fileContent.AddIfcFile(f, ae);
                mbContent.AddIfcFile(f, ae);
                var ifhNew = new IfcFileProcessed(fileContent.FileContent, ifhOriginal.FileInfo);
                processedIfcCollection.Add(ifhNew);

                var compareResult = new IfcFileProcessedCompareResult(ifhOriginal, ifhNew, f, ae.Ct);
                compareResult.CompareAssemblies(ifcFile, ae.Ct);
                processedCompareResultCollection.Add(compareResult);

                tmpFilesLoaded.Add(f);
            }

            ae.Ct.ThrowIfCancellationRequested();
            processedIfcCollection.UpdateIndex();
            processedCompareResultCollection.UpdateIndex();

            ApplyIfcReferenceUpdates(_dc, project, mbContent, processedCompareResultCollection, ae);

            IfcFileProcessedCol = processedIfcCollection;
            tmpFilesLoaded.UpdateIndex();
            IfcFilesLoaded = tmpFilesLoaded;
            SaveAssociatedIfcFiles();

            return processedCompareResultCollection;
        }

        /// <summary>
        /// For each project element with IFC content, new element IDs from the comparison results
        /// are merged in and its content and ratios are set from the combined IFC data. Every
        /// inserted element's quantities are recalculated. The Mengenberechnung is rebuilt in the
        /// finally block, so it also happens when the loop is cancelled or throws.
        /// </summary>
        internal static void ApplyIfcReferenceUpdates(DataControl dc, LvProjectData project,
            MassenberechnungContent mbContent, IfcFileProcessedCompareResultCollection processedCompareResultCollection,
            AvaError ae)
        {
            try
            {
                foreach (var elName in GetProjectElementsWithActiveIfcReference(project))
                {
                    ae.Ct.ThrowIfCancellationRequested();
                    ae.Report(0, $"IFC-Referenzen werden aktualisiert: {elName.Name}");

                    Element tmpSearchElement = elName;
                    // Stairs are looked up through a fresh content object built from their current
                    // content, extended by new linked IDs. The selection IDs are used when there
                    // are any, otherwise all element IDs; IDs already present are not added again.
                    if (elName.Category == ElementCategory.Stair)
                    {
                        UnitedIfcContent ifcContent = UnitedIfcContent.GetIfcContentConstructor(elName.Category);
                        ifcContent.Update(elName.IfcContent);
                        tmpSearchElement = new Element
                        {
                            Category = elName.Category,
                            IfcContent = ifcContent
                        };

                        var refIds = ifcContent.SelectionElementIds.Count > 0 ? ifcContent.SelectionElementIds : ifcContent.ElementIds;

                        // IfcID Update
                        var elLinkIndex = IfcFileLink.GetIndex(elName.Category, elName.Name);
                        foreach (var compResult in processedCompareResultCollection)
                            if (compResult.NewElementLinks.TryGetValue(elLinkIndex, out var links))
                                refIds.AddRange(links.Select(l => l.ElementId).Except(refIds));
                    }

                    var result = mbContent.SetContentFromExistingIds(tmpSearchElement, ae);
                    ae.Ct.ThrowIfCancellationRequested();
                    // Only stairs write the lookup result back into their IFC content; every
                    // element's ratios are initialised from the result.
                    if (elName.Category == ElementCategory.Stair && result != null)
                        elName.IfcContent.Update(result);
                    elName.MRatios.InitFromIfc(result);

                    ae.Report(0, $"Elementmengen werden aktualisiert: {elName.Name}");
                    // This inner loop covers every inserted element, not only instances of elName,
                    // and runs once for each project element with IFC content. Non-stair bases get
                    // the newly linked IDs added, skipping ones already present.
                    foreach (var ie in project.InsertedElementCol)
                    {
                        foreach (var compResult in processedCompareResultCollection)
                        {
                            // Update InsertElement
                            var ider = IfcFileLink.GetIndex(ie.BaseElement.Category, ie.BaseElement.Name);
                            if (ie.BaseElement.Category != ElementCategory.Stair &&
                                compResult.NewElementLinks.TryGetValue(ider, out var links))
                                ie.BaseElement.IfcContent.ElementIds.AddRange(
                                    links.Select(x => x.ElementId).Except(ie.BaseElement.IfcContent.ElementIds));
                        }

                        // Die Positionen, in denen das Element eingefügt ist, sollen neu berechnet werden
                        foreach (Position posRe in project.Positions.Where(lp => lp.ReferencedElements.Contains(ie)))
                            LogicLuecken.UpdatePositionslueckenFromElementTemplate(dc, posRe, ie, true, ae);

                        var mbRe = (dc.Project.GetMb() ?? dc.Project.InitMengenberechnung());
                        mbRe.SetElementMenge(dc.Project.Positions.Where(p => EinheitClass.IsSet(p.Einheit)).ToList(), ie, ae);
                    }
                }
            }
            finally
            {
                ae.Report(0, $"Mengenberechnung wird aktualisiert ...");
                dc.Project.UpdateMb(null, ae);
                dc.Project.GetMb()?.ReCalculate(ae);
            }

            ae.Ct.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// An element counts as IFC-referenced when its IfcContent is non-null.
        /// </summary>
        public static List<Element> GetProjectElementsWithActiveIfcReference(LvProjectData project)
        {
            return project.ElementCol.Where(el => el.IfcContent != null).ToList();
        }

        #endregion

        #region Ava-Rul files

        /// <summary>
        /// loads a avarul-file from a path
        /// </summary>
        /// <param name="arf"></param>
        /// <param name="filePath"></param>
        /// <param name="ae"></param>
        public void ImportAvaRulFile(ref AvaRuleFile arf, string filePath, AvaError ae)
        {
            IfcAvaRulLoader loader = new IfcAvaRulLoader(ae);
            loader.ReadIfcImportParams(ref arf, filePath);
            var path = GetFilePath(arf.Name);
            if (filePath != path)
            {
                IfcAvaRulSaver saver = new IfcAvaRulSaver(path);
                saver.Run(arf);
            }
        }

        #endregion

        #region Validieren von Elementen

        /// <summary>
        /// Only loaded elements are inspected; unloaded ones are never counted.
        /// </summary>
        public ElementCollection GetElementsWithInvalidElementPositions()
        {
            ElementCollection result = new ElementCollection();

            foreach (Element element in Elements)
                if (element.IsLoaded && element.FaultyPositionCount > 0)
                    result.Add(element);

            return result;
        }

        /// <summary>
        /// Elements left without positions are removed silently; with no dialogs, a shared global
        /// file loses only that entry. The others are re-saved into their own scope with the same
        /// element as original and current, so the key stays. The definition file is then rewritten
        /// from the current library without rescanning the element files.
        /// </summary>
        public void ClearInvalidElementPositions(ElementCollection faultyElements, AvaError ae)
        {
            foreach (Element element in faultyElements)
            {
                if (element.Positions.Count == 0)
                {
                    if (RemoveElement(element, ae, silent: true))
                        ae.OnInformation(element.PrintPrefix(), "Element wurde entfernt, da es nun keine Position mehr hat!");
                }
                else
                {
                    if (TrySaveElement(element, element, !element.ProjectElement, element.ProjectElement, ae))
                        ae.OnInformation(element.PrintPrefix(), "Die nicht gefundenen Positionen aus dem Element wurden entfernt!");
                }
            }
            CreateNewElementDefinition(ae, false);
        }

        #endregion
    }
}
