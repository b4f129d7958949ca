/*
 * Builds, loads, updates and saves an XML index of project folders and the kinds of project files
 * each folder holds. Run first tries to deserialize the index file in the projects root, unless a
 * reload is forced. An index with revision above 1 is used as is; otherwise the folders one and
 * two levels below the root are scanned, matching files are grouped into FileItems by their
 * relative directory, and the result is written back as revision 2. UpdateProjectFileIndex edits
 * FileIndex in place and saves again, so FileIndex must already be set by Run. Progress, errors
 * and the cancellation token all come from the shared AvaError.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Access;

using ClosedXML.Excel;

using Type = System.Type;

namespace LanbeVio.Logics;

/// <summary>
/// path is the projects root, forceReload skips loading an existing index, and ae receives progress
/// and errors and supplies the cancellation token used throughout.
/// </summary>
public class LogicProjectIndex(string path, bool forceReload, AvaError ae)
{
    private readonly string _projectsPath = path;
    private readonly bool _forceReload = forceReload;

    private readonly AvaError _ae = ae;
    /// <summary>
    /// Null until Run has either loaded or rebuilt the index.
    /// </summary>
    public ProjectFileIndex FileIndex;
    public SearchResultsList SearchResults;

    public void Run()
    {
        string indexPath = ProjectFileIndex.GetIndexFilePath(_projectsPath);

        // 0. If index file already exists - load index file
        if (!_forceReload && File.Exists(indexPath))
        {
            try
            {
                // The share flags let other processes keep writing, replacing or deleting the
                // index while it is being read here.
                using var fs = new FileStream(indexPath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete);
                var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ProjectFileIndex));
                FileIndex = (ProjectFileIndex)xmlSerializer.Deserialize(fs);
                fs.Close();
                // Revision 1 is what the constructor sets, so an index saved before revision 2
                // existed, or without a Revision element, is rebuilt instead of used.
                if (FileIndex.Revision > 1)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // An unreadable or corrupt index is only a warning; control falls through to a
                // full rescan.
                _ae.OnError(Properties.Resources.LogicProjectIndex_LoadProjectIndices, ErrorType.Warning, ex.Message);
            }
        }

        // 1. Request all files from projects path
        // 2. Check all files - only .atx, .at0, .abx, .ab0, .sgx, .sg, .sgz - and create the file items
        // 3. Save index file at the end
        FileIndex = CreateProjectFileIndex(_projectsPath);

        // Saving stamps revision 2, so the next Run without forceReload loads this file instead of
        // scanning again.
        SaveProjectFileIndex(FileIndex, _projectsPath);
    }

    /// <summary>
    /// Builds the key from the two names, e.g. "P1" and "LV1" give "P1\LV1" on Windows. Add creates
    /// the item or adds the missing type to it; Remove drops the whole item whatever fileType is.
    /// The index is saved to the projectsPath argument, not to the constructor path.
    /// </summary>
    public void UpdateProjectFileIndex(string projectName, string lvName, string projectsPath, Mode mode, FileType fileType)
    {
        string index = Path.Combine(projectName, lvName);

        // Path.Combine gives an empty string only when both names are empty, and then there is no
        // key to update.
        if (string.IsNullOrEmpty(index))
        {
            return;
        }

        if (mode == Mode.Add && !FileIndex.ProjectItems.Contains(index))
        {
            FileIndex.ProjectItems.Add(new FileItem { Name = index, Types = [fileType] });
        }

        // Reached only by Remove for an unknown key, and in that case nothing is saved.
        if (!FileIndex.ProjectItems.Contains(index))
        {
            return;
        }

        FileItem item = FileIndex.ProjectItems[index];
        if (mode == Mode.Add && !item.Types.Contains(fileType))
        {
            item.Types.Add(fileType);
        }

        if (mode == Mode.Remove)
        {
            FileIndex.ProjectItems.Remove(item);
        }

        // Saved on every call that gets this far, even when Add found the type already present.
        SaveProjectFileIndex(FileIndex, projectsPath);
    }

    // 1. Request all files from projects path
    // 2. Check all files - only .atx, .at0, .abx, .ab0, .sgx, .sg, .sgz - and create the file items
    private ProjectFileIndex CreateProjectFileIndex(string projectsPath)
    {
        // On any error, including cancellation (OperationCanceledException is caught too), the
        // items collected so far are returned after a fatal report.
        ProjectFileIndex ret = new();

        try
        {
            _ae.Report(10, Properties.Resources.LogicProjectIndex_RequestingFileList);
            List<string> allFiles = GetFileList(projectsPath);

            _ae.Report(30, string.Format(Properties.Resources.LogicProjectIndex_AnalyzingXFiles, allFiles.Count));
            foreach (string file in allFiles)
            {
                _ae.Ct.ThrowIfCancellationRequested();
                // Only these endings are indexed; ".sg" does not match ".sgx" because EndsWith
                // compares the whole suffix.
                if (file.EndsWith(".ATX", StringComparison.InvariantCultureIgnoreCase) ||
                    file.EndsWith(".AT0", StringComparison.InvariantCultureIgnoreCase) ||
                    file.EndsWith(".ABX", StringComparison.InvariantCultureIgnoreCase) ||
                    file.EndsWith(".AB0", StringComparison.InvariantCultureIgnoreCase) ||
                    file.EndsWith(".sgx", StringComparison.InvariantCultureIgnoreCase) ||
                    file.EndsWith(".sg", StringComparison.InvariantCultureIgnoreCase) ||
                    file.EndsWith(".sgz", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The item's Name is the file's relative directory, so "P1\LV1\a.ATX" and
                    // "P1\LV1\a.ABX" end up as one item "P1\LV1" with ProjectFile and AbreFile
                    // after the merge.
                    FileItem newItem = new(file);

                    if (!ret.ProjectItems.Contains(newItem))
                    {
                        ret.ProjectItems.Add(newItem);
                    }
                    else
                    {
                        ret.ProjectItems[newItem.Index].Merge(newItem);
                    }
                }
            }
        }
        catch (Exception err)
        {
            _ae.OnError(Properties.Resources.LogicProjectIndex_WriteProjectIndices, ErrorType.Fatal, err.Message);
        }

        return ret;
    }

    /// <summary>
    /// Lists files only in the direct subfolders of the root and in their subfolders, so files in
    /// the root itself, such as the index file, and files deeper than two levels are left out.
    /// </summary>
    private List<string> GetFileList(string projectsPath)
    {
        List<string> filesList = [];

        // Listing the root is outside the try, so a missing root propagates to the caller's catch.
        foreach (string directory in Directory.GetDirectories(projectsPath, "*.*", SearchOption.TopDirectoryOnly))
        {
            _ae.Ct.ThrowIfCancellationRequested();
            try
            {
                filesList.AddRange(Directory.GetFiles(directory, "*.*", SearchOption.TopDirectoryOnly));

                // Scan also for LvName Sub-directories
                foreach (string subDir in Directory.GetDirectories(directory, "*.*", SearchOption.TopDirectoryOnly))
                {
                    try
                    {
                        filesList.AddRange(Directory.GetFiles(subDir, "*.*", SearchOption.TopDirectoryOnly));
                    }
                    catch (Exception errSubDir)
                    {
                        _ae.OnErrorFile(subDir, ErrorType.Warning, errSubDir.Message);
                    }
                }
            }
            catch (Exception err)
            {
                // A failing project folder is reported against the root path, and the remaining
                // folders are still scanned.
                _ae.OnErrorFile(projectsPath, ErrorType.Warning, err.Message);
            }
        }

        // Sort the files by name
        filesList.Sort();

        // strip baseDir from the filename
        List<string> trimmedList = [];
        foreach (string file in filesList)
        {
            // With root "C:\Proj", the path "C:\Proj\P1\LV1\x.atx" becomes "P1\LV1\x.atx".
            trimmedList.Add(file.Replace(_projectsPath + Path.DirectorySeparatorChar, ""));
        }

        return trimmedList;
    }

    private void SaveProjectFileIndex(ProjectFileIndex pfi, string projectsPath)
    {
        // This check is outside the try, so a cancellation here reaches the caller instead of
        // being swallowed.
        _ae.Ct.ThrowIfCancellationRequested();
        string indexPath = ProjectFileIndex.GetIndexFilePath(projectsPath);

        try
        {
            // When shared access says the index may not be modified, the save is skipped without
            // any report.
            if (!ResourceAccess.Shared.Check(indexPath, ResourceOperation.Modify, false, false).CanAttempt)
            {
                return;
            }

            using ResourceLockLease lockLease = ResourceLockLease.Acquire(indexPath + ".lock");
            // Both callers pass FileIndex, so the in-memory index is marked revision 2 as well.
            pfi.Revision = 2;
            var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ProjectFileIndex));

            SharedFileTransaction.Write(indexPath, path =>
            {
                // CreateNew fails if the path handed in by SharedFileTransaction already exists,
                // rather than overwriting it.
                using var fs = new FileStream(path, FileMode.CreateNew, FileAccess.Write);
                xmlSerializer.Serialize(fs, pfi);
            }, RecoveryRetention.SharedData, _ae.Ct);
        }
        catch (Exception)
        {
            // Any failure, including cancellation during the write, clears the shared access state
            // and leaves the old index file as it was.
            ResourceAccess.Shared.Invalidate();
            return; // nothing to do here
        }
    }

    [Serializable]
    public class FileItemCollection : AvaCollection<FileItem>
    {
        /// <summary>
        /// Lets the base collection create new instances of this concrete type.
        /// </summary>
        protected override AvaCollection<FileItem> GetCollectionConstructor()
            => new FileItemCollection();

        protected override FileItem Copy(FileItem item)
            => new();

        public FileItemCollection() : base(true)
        {
        }
    }

    [Serializable]
    public class ProjectFileIndex
    {
        /// <summary>
        /// Public fields, so XmlSerializer writes and reads both of them.
        /// </summary>
        public FileItemCollection ProjectItems;
        public int Revision; // 1 - slash is "/" else "\", 2 - fixed

        public ProjectFileIndex()
        {
            ProjectItems = [];
            Revision = 1;
        }

        /// <summary>
        /// The index always lives directly in the projects root as "index.aapi".
        /// </summary>
        public static string GetIndexFilePath(string projectPath)
            => Path.Combine(projectPath, "index.aapi");
    }

    [Serializable]
    public class FileItem : IAvaCollectionItem
    {
        // Path containing the leistungsverzeichnis file, name of lv-file.
        // There may be more than one leistungsverzeichnis in a project.
        public string Name;

        // Every kind of file, which is in the folder above. You can see ABREs, leistungsverzeichnisse,
        // detailed positions, etc.
        public List<FileType> Types;

        /// <summary>
        /// The collection key; two items with the same directory count as the same item.
        /// </summary>
        public string Index => Name;

        // Can only be 0 (project list), 1 (list of project files) OR 2 (LB)
        public int Level =>
            // Count level for string with seperated dirs

            Name.Count(c => c == Path.DirectorySeparatorChar);

        // Return the project name, using the filename only
        public string ProjectName => Level == 1 ? Path.GetDirectoryName(Name) : Name;

        // Return the leistungsverzeichnis name, using the filename only
        public string LvName => Level > 0 ? Name.Split(Path.DirectorySeparatorChar, StringSplitOptions.None)[1] : "";

        /// <summary>
        /// Produces the same key format that UpdateProjectFileIndex builds.
        /// </summary>
        public static string IndexFromProjectLv(string project, string lv)
            => Path.Combine(project, lv);

        public FileItem() => Types = [];

        /// <summary>
        /// An extension that matches none of the cases leaves Types empty, which makes IsEmpty
        /// true.
        /// </summary>
        public FileItem(string file) : this()
        {
            Name = Path.GetDirectoryName(file);
            // Path.GetExtension returns only the last extension, so "a.b.atx" gives ".ATX".
            string fileExt = (Path.GetExtension(file) ?? "").ToUpper();

            if (string.Compare(fileExt, ".ATX", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                Types.Add(FileType.ProjectFile);
            }

            if (string.Compare(fileExt, ".AT0", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                Types.Add(FileType.OldProjectFile);
            }

            if (string.Compare(fileExt, ".ABX", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                Types.Add(FileType.AbreFile);
            }

            if (string.Compare(fileExt, ".AB0", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                Types.Add(FileType.OldAbreFile);
            }

            if (string.Compare(fileExt, DataTypes.Kalkulation.KalkulationData.FileExtension, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                Types.Add(FileType.KalkFile);
            }

            if (string.Compare(fileExt, ".sgx", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                Types.Add(FileType.SigeFile);
            }

            if (string.Compare(fileExt, ".sg", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                string.Compare(fileExt, ".sgz", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                Types.Add(FileType.OldSigeFile);
            }
        }

        public bool IsEmpty() => string.IsNullOrEmpty(Name) || Types.Count == 0;

        /// <summary>
        /// Compares Name only; type lists are ignored, which is why duplicates are merged instead
        /// of added.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not FileItem objItem)
            {
                return false;
            }

            return Name == objItem.Name;
        }

        /// <summary>
        /// Appends the last path segment to the path, e.g. "P1\LV1" becomes "P1\LV1\LV1".
        /// </summary>
        public static string KeyFormNodePath(string nodePath)
        {
            var lastDir = Path.GetFileName(nodePath);
            return Path.Combine(nodePath, lastDir ?? "");
        }

        /// <summary>
        /// Adds only the types that are not already present and keeps the existing order.
        /// </summary>
        public void Merge(FileItem newItem)
        {
            foreach (FileType ft in newItem.Types)
            {
                if (!Types.Contains(ft))
                {
                    Types.Add(ft);
                }
            }
        }
    }

    public enum Mode
    {
        Add,
        Remove
    }

    [Serializable]
    public enum FileType
    {
        All,
        OldProjectFile,
        ProjectFile,
        AbreFile,
        OldAbreFile,
        SigeFile,
        KalkFile,
        OldSigeFile
    }

    [Serializable]
    public class AdditionalProjectInfo
    {
        public int SpiegelBieterCount;

        /// <summary>
        /// Counts the *.bieter files in projectPath\project\lv\Spiegel; the count stays 0 when that
        /// folder does not exist.
        /// </summary>
        public AdditionalProjectInfo(string projectPath, string project, string leistungsverzeichnis)
        {
            var dir = Path.Combine(projectPath, project, leistungsverzeichnis, "Spiegel");
            if (Directory.Exists(dir))
            {
                SpiegelBieterCount = Directory.GetFiles(dir, "*.bieter").Length;
            }
        }
    }

    /// <summary>
    /// A list of FileItems with a cursor that wraps around. InitializeEnumerator must be called
    /// before the cursor methods, because they read the enumerator field.
    /// </summary>
    public class SearchResultsList : IList<FileItem>
    {
        private readonly List<FileItem> _srList;
        private IEnumerator<FileItem> _lastSearchResultEnumerator;

        /// <summary>
        /// Places the cursor on the first item; on an empty list Current is null.
        /// </summary>
        public void InitializeEnumerator()
        {
            _lastSearchResultEnumerator = GetEnumerator();
            _ = _lastSearchResultEnumerator.MoveNext();
        }

        /// <summary>
        /// Advances the cursor and wraps to the first item after the last one.
        /// </summary>
        public void MoveToNextSearchResult()
        {
            try
            {
                if (!_lastSearchResultEnumerator.MoveNext())
                {
                    InitializeEnumerator();
                }
            }
            catch (InvalidOperationException)
            {
                // collection has been changed, searchresult may not exist anymore
                FileItem sr = GetCurrent();
                // Restarts and walks until the previously current item is found by reference, so
                // the cursor stays on that item rather than advancing; if it is gone, the walk
                // ends with Current null.
                InitializeEnumerator();
                while (_lastSearchResultEnumerator.Current != sr)
                {
                    // search result found or end of enumerator collection
                    if (!_lastSearchResultEnumerator.MoveNext())
                    {
                        break;
                    }
                }
            }
        }

        public FileItem GetCurrent() => _lastSearchResultEnumerator.Current;

        public SearchResultsList() => _srList = [];

        public IEnumerator<FileItem> GetEnumerator() => _srList.GetEnumerator();

        public bool CheckIfEmpty()
        {
            if (Count == 0)
            {
                return true;
            }

            return false;
        }

        public void Add(FileItem item) => _srList.Add(item);

        public void Clear() => _srList.Clear();

        public bool Contains(FileItem item) => _srList.Contains(item);

        /// <summary>
        /// Skips the first arrayOffset list items and writes the rest from array index 0, e.g. 5
        /// items with offset 2 fill array[0] to array[2].
        /// </summary>
        public void CopyTo(FileItem[] array, int arrayOffset)
        {
            var ix = 0;
            foreach (FileItem item in _srList)
            {
                if (arrayOffset <= ix)
                {
                    array[ix - arrayOffset] = item;
                }

                ix++;
            }
        }

        public bool Remove(FileItem item) => _srList.Remove(item);

        public int Count => _srList.Count;
        public bool IsReadOnly => false;
        /// <summary>
        /// Index-based operations are not supported and always throw.
        /// </summary>
        public int IndexOf(FileItem item) => throw new NotSupportedException();

        public void Insert(int index, FileItem item) => throw new NotSupportedException();

        public void RemoveAt(int index) => throw new NotSupportedException();

        /// <summary>
        /// Removes every item whose Name starts with dir. Matches are collected first because
        /// removing while enumerating _srList would throw.
        /// </summary>
        public void Remove(string dir)
        {
            List<FileItem> toRemove = [];
            foreach (FileItem fi in _srList)
            {
                if (fi.Name.StartsWith(dir))
                {
                    toRemove.Add(fi);
                }
            }

            foreach (FileItem seaRes in toRemove)
            {
                if (_lastSearchResultEnumerator.Current == seaRes)
                {
                    // Moving first keeps the cursor off an item that is about to disappear; the
                    // later removals change the list, so the next MoveToNextSearchResult goes
                    // through the resync path.
                    MoveToNextSearchResult(); // pick next enumerator before it will be deleted
                }

                Remove(seaRes);
            }
        }

        public FileItem this[int index]
        {
            // ElementAt on a List uses its indexer, so out-of-range indexes throw as they would
            // with direct indexing.
            get => _srList.ElementAt(index);
            set => _srList[index] = value;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _srList.GetEnumerator();
    }
}
