using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace LanbeVio.FileOperations.Backup.BackupRestoreLogic;

/// <summary>
/// Collects the places to search: for folder-based types every subfolder starting with "#", for the
/// others the type's backup folder itself.
/// </summary>
public class BackupScanner
{
    public List<BackupFileJunk> BackupFileJunks;

    public void Run(BackupType bt)
    {
        BackupFileJunks = [];
        if (bt == BackupType.ProjectFiles || bt == BackupType.ProjectFilesSiGe || bt == BackupType.AvaAltImport ||
            bt == BackupType.Lbs)
        {
            for (var i = 0; i < bt.DirNames.Length; i++)
            {
                var dirName = bt.DirNames[i];

                foreach (var dir in Directory.GetDirectories(Path.Combine(Globals.PathBackup, dirName), "#*", SearchOption.TopDirectoryOnly))
                {
                    // The index records which of the type's directory names the folder came from.
                    BackupFileJunks.Add(new BackupFileJunk(dir, i));
                }
            }
        }
        else
        {
            for (var i = 0; i < bt.DirNames.Length; i++)
            {
                var dirName = bt.DirNames[i];

                BackupFileJunks.Add(new BackupFileJunk(Path.Combine(Globals.PathBackup, dirName), i));
            }
        }
    }
}

/// <summary>
///     The results of the search.
/// </summary>
public class SearchResults
{
    public BackupFileCollection BackupFiles;
    private readonly BackupFile _backupFile;
    private readonly BackupScanner _backupScanner;

    public SearchResults(BackupFile backupFile, BackupScanner backupScanner)
    {
        _backupFile = backupFile;
        _backupScanner = backupScanner;
    }

    /// <summary>
    ///     Determines if any backup files were found.
    /// </summary>
    public bool Found => BackupFiles?.Count > 0;

    /// <summary>
    ///     Gets the number of matches
    /// </summary>
    public int ResultCount => BackupFiles?.Count ?? 0;

    /// <summary>
    ///     This functions return the searched FileName.
    /// </summary>
    /// <param name="dir">The path to the file that needs to be searched.</param>
    /// <returns>
    ///     The name of the first file with the backup's extension, without path and extension,
    ///     or "*" if there is none.
    /// </returns>
    public string FindFile(string dir)
    {
        // Filter search to only files of correct extension
        var ext = _backupFile.GetFileExt();

        var title = "*";

        // With the title "*" this matches any file that has the backup's extension.
        var files = Directory.GetFiles(dir, Path.ChangeExtension(title, ext));

        if (files.Length != 0)
        {
            title = Path.GetFileNameWithoutExtension(files[0]);
        }

        return title;
    }

    /// <summary>
    ///     Calculates the milliseconds between file with searched name and selecteDate.
    /// </summary>
    /// <param name="dir">The path to the file that needs to be searched.</param>
    /// <param name="title">The searched Title.</param>
    /// <param name="selectedDate">The selected Date in th tableview.</param>
    /// <returns>
    ///     The time difference in milliseconds, or null if no file was found.
    /// </returns>
    private double? GetTimeDifferenceAndDate(string dir, string title, DateTime? selectedDate)
    {
        // Filter search to only files of correct extension
        var ext = _backupFile.GetFileExt();

        // A missing file makes searchResult[0] throw; this is caught and turned into null, meaning
        // no match.
        var searchResult = Directory.GetFiles(dir, Path.ChangeExtension(title, ext));

        double dif = 0;
        try
        {
            DateTime date = File.GetLastWriteTime(searchResult[0]);
            // Without a selected date the difference stays 0, so all matches rank equally.
            if (selectedDate != null)
            {
                var difference = date.Subtract((DateTime)selectedDate).Duration();
                dif = difference.TotalMilliseconds;
            }

            return dif;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    ///     Sorts the BackupDictionary after its TimeDifferences.
    /// </summary>
    public void SortDictionaryByTimeDifferences()
    {
        int index = 1;
        // Ids start at 1 and follow the order of closeness to the selected date; null entries get
        // no id.
        foreach (BackupFile file in BackupFiles.Where(x => x != null).OrderBy(x => x.TimeDiff))
        {
            file.Id = index++;
        }
    }

    /// <summary>
    ///     Sorts the BackupDictionary after its Date.
    /// </summary>
    public void SortDictionaryByDates()
    {
        int index = 1;
        foreach (var file in BackupFiles.OrderByDescending(x => x.Date))
        {
            file.Id = index++;
        }
    }

    /// <summary>
    ///     Determines the time difference of the searched file in the directory to the selected date.
    /// </summary>
    /// <param name="dir">Directory for LeistungsbuchBackup.</param>
    /// <param name="title">The searched Title. Will be looked up, if this value is "*".</param>
    /// <param name="selectedDate">The selected date.</param>
    /// <returns>TimeDifferences of FileName to selectedDate.</returns>
    private double? FileMatched(string dir, string title, DateTime selectedDate)
    {
        if (title == "*")
        {
            title = FindFile(dir);
        }

        return GetTimeDifferenceAndDate(dir, title, selectedDate);
    }

    /// <summary>
    ///     Gets the Subdirectories of the given FilePath.
    /// </summary>
    /// <param name="dir">The current directory that need to be searched.</param>
    /// <param name="title">The searched Title.</param>
    /// <returns>
    ///     An array of strings which contains the fileNames of the backups files which will be displayed in the table.
    /// </returns>
    public string[] GetSubDirectories(string dir, string title)
    {
        var ext = _backupFile.GetFileExt();
        return Directory.GetFiles(dir, Path.ChangeExtension(title, ext));
    }

    public ConcurrentDictionary<string, AvaError> GenerateSearchResults(DataControl dc, string searchText,
        DateTime? filterDate, DateTime selectedDate, AvaError ae)
    {
        ConcurrentDictionary<string, AvaError> errorDic = new();

        BackupFiles = [];

        // The scan runs on a worker thread but is waited for, so the call still blocks; a
        // cancellation surfaces as an AggregateException around OperationCanceledException.
        Task.Run(() =>
        {
            foreach (var dir in _backupScanner.BackupFileJunks)
            {
                GetFilesAndFolders(dc, dir, searchText, filterDate,
                    selectedDate, errorDic);

                if (ae.Ct.IsCancellationRequested)
                {
                    throw new OperationCanceledException("Abbruch durch Benutzer!");
                }
            }
        }).Wait();

        return errorDic;
    }

    // Filter search to only files of correct extension and if not LBS,
    // LV Dir or Preistabelle find the file we were looking for.
    private void GetFilesAndFolders(DataControl dc, BackupFileJunk dir, string searchText, DateTime? filterDate,
        DateTime selectedDate, ConcurrentDictionary<string, AvaError> errorDic)
    {
        var title = searchText != "*"
            ? "*" + searchText + "*"
            : "*";

        if (_backupFile.Type == BackupType.TextFiles || _backupFile.Type == BackupType.PriceTablesCalc || _backupFile.Type == BackupType.PriceTablesEst)
        {
            // These types are filtered by name after loading, so the file pattern must match
            // everything.
            title = "*";
        }

        var foders = GetSubDirectories(dir.FilePath, title);

        // Are there any files of the chosen type in the directory?
        if (foders.Length == 0)
        {
            return;
        }

        // Is current Backup a project or project sige backup?
        if (_backupFile.Type == BackupType.ProjectFiles || _backupFile.Type == BackupType.ProjectFilesSiGe ||
            _backupFile.Type == BackupType.AvaAltImport ||
            _backupFile.Type == BackupType.Lbs)
        {
            // A folder backup is dated by its first matching file and produces at most one entry
            // per folder.
            DateTime date = File.GetLastWriteTime(foders[0]);

            if (filterDate != null && date.Date != ((DateTime)filterDate).Date)
            {
                return;
            }

            double? match = FileMatched(dir.FilePath, title, selectedDate);

            if (match != null)
            {
                BackupFile bf = _backupFile.NewInstance(dir.FilePath, date, match);
                BackupFiles.Add(bf);

                // Add backupfile info from file
                AvaError localAe = new(bf.FilePath);
                // The error object is named after the folder, but the entry then points at the
                // file itself, which is also the key in errorDic.
                bf.FilePath = foders[0];
                bf.InitAdditionalInfoFromFile(dc, localAe);
                errorDic.TryAdd(bf.FilePath, localAe);
            }

            return;
        }

        foreach (var folder in foders)
        {
            DateTime date = File.GetLastWriteTime(folder);

            if (filterDate != null && date.Date != ((DateTime)filterDate).Date)
            {
                continue;
            }

            var span = date.Subtract((DateTime)selectedDate).Duration();
            var match = span.TotalMilliseconds;

            BackupFile bf = _backupFile.NewInstance(folder, date, match);

            // Add backupfile info from file and control and add to list if project is not empty for sige backup
            var localAe = new AvaError(folder);
            bf.InitAdditionalInfoFromFile(dc, localAe);
            // SiGe backups without any entries are not listed.
            if (_backupFile.Type == BackupType.ProjectFilesSiGe && ((BackupFileProject)bf).Count == 0)
            {
                continue;
            }

            if (bf.Type == BackupType.TextFiles && searchText != "*")
            {
                if (bf is not BackupFileTextFile tf)
                {
                    continue;
                }

                // A search of the form "Lb|Lg" filters on both parts; e.g. "12|Mauer" gives the
                // area "12" and the title "Mauer", while a search without "|" only matches Lg.
                var bereich = searchText.Contains('|') && searchText.Length > 2 ? searchText[..2] : "";
                var titel = searchText.Contains('|') ? searchText[(searchText.IndexOf("|", StringComparison.Ordinal) + 1)..] : searchText;

                if (!string.IsNullOrEmpty(bereich) && tf.Lb != bereich || !string.IsNullOrEmpty(titel) && tf.Lg != titel)
                {
                    continue;
                }
            }

            if (bf.Type == BackupType.PriceTablesCalc || bf.Type == BackupType.PriceTablesEst)
            {
                // The price table name is matched as a case-insensitive substring.
                if (searchText != "*" && (bf is not BackupFilePriceTable pt || !pt.Name.ToLower().Contains(searchText.ToLower())))
                {
                    continue;
                }
            }
            
            BackupFiles.Add(bf);
            errorDic.TryAdd(bf.FilePath, localAe);
        }
    }
}
