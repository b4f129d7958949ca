/*
 * Records which files were loaded, together with each file's last write time, so that later calls
 * can tell whether a file on disk has changed. CurrentlyLoadedFile holds one path and its
 * timestamp and is keyed by that path. CurrentlyLoadedFiles keeps these entries in the
 * collection's Dictionary. Adding a path that is already present replaces its entry with one that
 * has a freshly read timestamp. The Check methods compare the stored timestamps against the file
 * system to decide whether the recorded state still holds.
 */
using System;
using System.IO;

using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;

namespace LanbeVio
{
    public class CurrentlyLoadedFile : IAvaCollectionItem
    {
        public string FilePath;
        public DateTime LastWriteTime;

        public CurrentlyLoadedFile() { }

        public CurrentlyLoadedFile(string filePath)
            : this()
        {
            FilePath = filePath;
            // If reading the timestamp throws, LastWriteTime keeps its default value and the entry
            // is still created.
            try
            {
                LastWriteTime = File.GetLastWriteTime(filePath);
            }
            catch { }
        }

        /// <summary>
        /// The chained constructor first reads the timestamp from disk, and this line then
        /// overwrites it, so the copy keeps the source's stored time rather than the current one.
        /// </summary>
        public CurrentlyLoadedFile(CurrentlyLoadedFile clf)
            : this(clf.FilePath)
        {
            this.LastWriteTime = clf.LastWriteTime;
        }

        /// <summary>
        /// The collection's Dictionary is keyed by this value, so two entries match only when their
        /// path strings match exactly.
        /// </summary>
        public string Index => this.FilePath;

        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not CurrentlyLoadedFile clf)
            {
                return false;
            }
            return this.FilePath == clf.FilePath && this.LastWriteTime == clf.LastWriteTime;
        }

        /// <summary>
        /// A null pathNew skips the path and existence checks, leaving only the optional date
        /// comparison. If any check throws, the method returns false.
        /// </summary>
        public bool IsFileCurrent(string? pathNew, bool checkFileDate)
        {
            try
            {
                if (pathNew != null)
                {
                    if (pathNew != this.FilePath)
                    {
                        return false;
                    }
                    if (!File.Exists(pathNew))
                    {
                        return false;
                    }
                }
                if (checkFileDate)
                {
                    if (!this.LastWriteTime.CompareTo(File.GetLastWriteTime(this.FilePath)).Equals(0))
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
    }

    public class CurrentlyLoadedFiles : AvaCollection<CurrentlyLoadedFile>
    {
        public CurrentlyLoadedFiles()
            : base(true)
        {
        }

        /// <summary>
        /// For a path that is already recorded, the old entry is replaced, so its timestamp is
        /// refreshed to the file's current write time. Failures are reported through ae instead of
        /// being thrown.
        /// </summary>
        public void Add(string path, AvaError ae)
        {
            try
            {
                CurrentlyLoadedFile clf = new CurrentlyLoadedFile(path);
                if (!this.Dictionary.ContainsKey(clf.Index))
                {
                    Add(clf);
                    return;
                }
                this.Dictionary[clf.Index] = clf;
            }
            catch (Exception e)
            {
                ae.OnError("Datei Zugriff", ErrorType.Error, e.Message);
            }
        }


        protected override AvaCollection<CurrentlyLoadedFile> GetCollectionConstructor()
        {
            return new CurrentlyLoadedFiles();
        }

        /// <summary>
        /// The base collection uses this to duplicate entries, and the copy keeps both the path and
        /// the stored timestamp.
        /// </summary>
        protected override CurrentlyLoadedFile? Copy(CurrentlyLoadedFile item)
        {
            return new CurrentlyLoadedFile(item);
        }

        /// <summary>
        /// A missing file counts as current, while an existing file that was never recorded does
        /// not. For example, if the stored time is 10:00 and the file was rewritten at 10:02, the
        /// result is false when checkFileDate is set.
        /// </summary>
        public bool CheckTextFile(string pathNew, bool checkFileDate)
        {
            if (!File.Exists(pathNew))
            {
                return true;
            }
            if (!this.Dictionary.ContainsKey(pathNew))
            {
                return false;
            }
            if (checkFileDate && !this.Dictionary[pathNew].LastWriteTime.CompareTo(File.GetLastWriteTime(pathNew)).Equals(0))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The result is false only when the new file is missing, unrecorded, or recorded as older
        /// than the old file. For example, if pathNew is stored at 10:00 and pathOld was written at
        /// 10:05, the result is false; if pathOld was written at 9:55, the result is true.
        /// </summary>
        public bool CheckOldTextFile(string pathNew, string pathOld, bool checkFileDate)
        {
            if (!checkFileDate)
            {
                return true;
            }
            if (!File.Exists(pathOld))
            {
                return true;
            }
            if (!File.Exists(pathNew))
            {
                return false;
            }
            if (!this.Dictionary.ContainsKey(pathNew))
            {
                return false;
            }
            if (this.Dictionary[pathNew].LastWriteTime.CompareTo(File.GetLastWriteTime(pathOld)) < 0)
            {
                return false;
            }
            return true;
        }
    }
}
