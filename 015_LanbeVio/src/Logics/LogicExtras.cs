/*
 * Installs bundled extras by unpacking .azf zip archives, located through
 * SystemConfig.GetResSourcePath, into configured folders. The caller is expected to run
 * ValidateExtraInstall for an Action first. Its checks and dialogs may set the one-shot
 * _nextZipExtractOverwrite flag, which the next ExtractZip call reads and then resets. The two Lb
 * installs unpack into the work folder and then import the first archive entry through
 * LbImportA2063 and PosTextManager. Errors are reported into the passed AvaError instead of being
 * thrown, so callers check ae.IsSuccessful.
 */
using System.IO.Compression;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.Properties;
using LanbeVio.UiControls;
using AvaMessageBox = LanbeVio.UiControls.AvaMessageBox;

namespace LanbeVio.Logics;

public class LogicExtras
{
    #region Fields/Properties

    /// <summary>
    /// Supplies Ptm and ConfigSys in the constructor and is handed on to the LbImportA2063
    /// importer.
    /// </summary>
    private DataControl bdz;
    private readonly PosTextManager _ptm;
    readonly SystemConfig         _cSys;
    public const string           HtNumber = "14";
    public const string           HbNumber = "23";
    public const string           MusterProjektName = "SYDANIX-Musterprojekt";
    /// <summary>
    /// Each name here becomes one recent-project entry under MusterProjektName after the sample
    /// projects are installed.
    /// </summary>
    readonly List<string> _lvNamesMusterProjekt = ["Baumeister"];

    /// <summary>
    /// Archive file names, resolved to full paths by SystemConfig.GetResSourcePath before they are
    /// opened.
    /// </summary>
    public const string SourceTemplates = "templates.azf"; //Vorlagen
    const        string SourceKgs       = "kg.azf";        //Kostengruppen
    const        string SourceSampleProject   = "sampleProjects.azf";   //Musterprojekt
    const        string SourceHt              = "lbHt.azf";             //Haustechnik
    const        string SourceHb              = "lbHb.azf";             //Hochbau    
    public  const        string SourceSige      = "sige.azf";             //SiGe-Plan

    #endregion

    #region Con-/Destructors

    public LogicExtras(DataControl dc)
    {
        bdz = dc;
        _ptm  = bdz.Ptm;
        _cSys = bdz.ConfigSys;
    }

    #endregion

    #region Methods

    #region actions

    /// <summary>
    /// Sets the overwrite flag itself, so the extracted file replaces an earlier copy in the work
    /// folder. An empty archive throws at Entries[0], and that exception is reported under the
    /// house-technic resource text.
    /// </summary>
    public async Task InstallLbHt(AvaError ae)
    {
        try
        {
            string src = SystemConfig.GetResSourcePath(SourceHt);
            string fileName = ZipFile.OpenRead(src).Entries[0].FullName;
            _nextZipExtractOverwrite = true;
            ExtractZip(src, Globals.PathWork, ae);
            await InstallLb(Path.Combine(Globals.PathWork, fileName), HtNumber, ae);
        }
        catch (Exception innerEx)
        {
            ae.OnError(Resources.LogixExtras_LbHouseTechnic, ErrorType.Error, innerEx.Message);
        }
    }

    public async Task InstallLbHb(AvaError ae)
    {
        try
        {
            string src = SystemConfig.GetResSourcePath(SourceHb);
            string fileName = ZipFile.OpenRead(src).Entries[0].FullName;
            _nextZipExtractOverwrite = true;
            ExtractZip(src, Globals.PathWork, ae);
            await InstallLb(Path.Combine(Globals.PathWork, fileName), HbNumber, ae);
        }
        catch (Exception innerEx)
        {
            ae.OnError(Resources.LogicExtras_LbBuildingConstruction, ErrorType.Error, innerEx.Message);
        }
    }

    /// <summary>
    /// Whether existing templates are replaced depends on the flag left by ValidateExtraInstall. If
    /// it is unset, only missing files are written.
    /// </summary>
    public void CopyTemplates(AvaError ae)
    {
        try
        {
            string src = SystemConfig.GetResSourcePath(SourceTemplates);
            ExtractZip(src, _cSys.PathTemplates, ae);
        }
        catch (Exception innerEx)
        {
            ae.OnError(Resources.LogicExtras_CopyTemplates, ErrorType.Error, innerEx.Message);
        }
    }

    public void InstallKostengruppen(AvaError ae)
    {
        try
        {
            string src = SystemConfig.GetResSourcePath(SourceKgs);
            ExtractZip(src, _cSys.PathPrices, ae);
        }
        catch (Exception innerEx)
        {
            ae.OnError(Resources.LogicExtras_CostGroupTemplates, ErrorType.Error, innerEx.Message);
        }
    }

    public void InstallSampleProjects(AvaError ae)
    {
        try
        {
            string src = SystemConfig.GetResSourcePath(SourceSampleProject);
            ExtractZip(src, _cSys.PathProjects, ae);
            // Stops when extraction reported an error, so the index is not rebuilt over a partial
            // install.
            if (!ae.IsSuccessful()) return;
            //ProjectIndex neu bilden
            const bool forceAll = true;
            // Rebuilds the project index for the whole projects folder with forceAll set, so the
            // new sample project is picked up.
            LogicProjectIndex lpi = new LogicProjectIndex(_cSys.PathProjects, forceAll, ae);
            lpi.Run();

            foreach (string lvName in _lvNamesMusterProjekt)
            {
                //in den aktuellen User-Profil als Recent-Projekt eintragen
                ProjectName pn = new ProjectName
                {
                    AvaProjectPath          = _cSys.PathProjects, 
                    LeistungsverzeichnisName = lvName, 
                    Name                    = MusterProjektName
                };
                // Adds one entry per name in _lvNamesMusterProjekt, all pointing at PathProjects
                // and MusterProjektName, to the current user's recent projects.
                _cSys.GetCurrentUserPathProfile().RecentProjects.Add(pn);
            }
        }
        catch (Exception innerEx)
        {
            ae.OnError(Resources.LogicExtras_SampleProject, ErrorType.Error, innerEx.Message);
        }
    }

    public void InstallSiGePlan(AvaError ae)
    {
        try
        {
            var src = SystemConfig.GetResSourcePath(SourceSige);
            ExtractZip(src, _cSys.PathSiGe, ae);
        }
        catch (Exception innerEx)
        {
            ae.OnError(Resources.LogicExtras_SiGePlanTemplates, ErrorType.Error, innerEx.Message);
        }
    }
    #endregion
    
    #region Validation
    /// <summary>
    /// Returns true when the install may proceed. With silent set, no dialog is shown: Lb actions
    /// return false when their number is taken, the sample project returns false when its folder
    /// exists, and archive actions return false only when every file already exists. Without
    /// silent, the dialogs may set the overwrite flag for the following install.
    /// </summary>
    public bool ValidateExtraInstall(Action a, bool silent)
    {
        switch (a)
        {
            case Action.InstallLbHt:

                // A spot counts as taken when the text folder for the number holds at least one
                // file.
                if (!IsLbSpotAvailable(HtNumber))
                {
                    if (silent)
                        return false;

                    FormUtils.ShowMessageBoxWarning(Resources.LogicExtras_LbForThisNumberIsExisting);
                    return false;
                }
                break;
            case Action.InstallLbHb:

                if (!IsLbSpotAvailable(HbNumber))
                {
                    if (silent)
                        return false;

                    FormUtils.ShowMessageBoxWarning(Resources.LogicExtras_LbForThisNumberIsExisting);
                    return false;
                }
                break;
            case Action.InstallKgs:
                ContentExistsResult kgsResult = CheckContentExists(SystemConfig.GetResSourcePath(SourceKgs), _cSys.PathPrices);
                // Example: with 2 of 3 files present the result is Partly and this returns true;
                // the later extraction then skips the 2 existing files because the flag stays
                // unset.
                if (silent)
                    return kgsResult != ContentExistsResult.All;

                if (!HandleExistingContent(kgsResult))
                    return false;
                break;
            case Action.InstallSampleProjects:
                if (!IsProjectAvailable(MusterProjektName))
                {
                    if (silent)
                    {
                        return false;
                    }
                    // Answering Yes sets the overwrite flag, so the sample archive replaces files
                    // in the existing project folder.
                    DialogResult result = AvaMessageBox.Show(string.Format(Resources.LogicExtras_QOverwriteExistingProject, MusterProjektName), ProductConfig.Instance.ProgramName,
                                                             MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if(result == DialogResult.No)
                        return false;
                    _nextZipExtractOverwrite = true;
                }
                break;
                
            case Action.InstallTemplates:
                ContentExistsResult templResult = CheckContentExists(SystemConfig.GetResSourcePath(SourceTemplates), _cSys.PathTemplates);
                if (silent)
                    return templResult != ContentExistsResult.All;

                if (!HandleExistingContent(templResult))
                    return false;
                break;
            case Action.InstallSigeTemplates:
                ContentExistsResult sigeResult = CheckContentExists(SystemConfig.GetResSourcePath(SourceSige), _cSys.PathSiGe);
                if (silent)
                    return sigeResult != ContentExistsResult.All;

                if (!HandleExistingContent(sigeResult))
                    return false;
                break;
        }
        return true;
    }

    /// <summary>
    /// None proceeds without touching the flag. All asks one overwrite question; Yes sets the flag.
    /// Partly first asks whether to complement the content, and No cancels. A second question then
    /// sets the flag; answering No there still proceeds but adds only missing files.
    /// </summary>
    private bool HandleExistingContent(ContentExistsResult mode)
    {
        if (mode == ContentExistsResult.None)
            return true;

        if (mode == ContentExistsResult.All)
        {
            if (AvaMessageBox.Show(Resources.LogicExtras_QOverwriteTargetFiles, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return false;
            _nextZipExtractOverwrite = true;
        }

        if (mode == ContentExistsResult.Partly)
        {
            if (AvaMessageBox.Show(Resources.LogicExtras_QComplementPartlyExisting, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return false;
            _nextZipExtractOverwrite = AvaMessageBox.Show(Resources.LogicEdxtras_QOverwritePartlyExisting, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes;
        }
        return true;
    }

    private bool IsLbSpotAvailable(string lbNumber)
    {
        try
        {
            string cHbPath = Path.Combine(_cSys.PathTexts, lbNumber);
            // Only top-level files count, so a folder that holds only subfolders is still
            // available. Any exception is treated as not available.
            return !Directory.Exists(cHbPath) || Directory.GetFiles(cHbPath).Length == 0; 
        }
        catch (Exception)
        {
            return false;
        }
    }

    private bool IsProjectAvailable(string projectName)
    {
        try
        {
            string path = Path.Combine(_cSys.PathProjects, projectName);
            // Only the folder's existence is checked, not its contents.
            return !Directory.Exists(path);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// allExist is tested first. An archive holding only folder entries leaves allExist true and
    /// anyExists false, so it yields All. With 1 of 3 files present, the result is Partly.
    /// </summary>
    private static ContentExistsResult CheckContentExists(string source, string target)
    {
        bool anyExists = ArchiveOpenCheckIfAnyExists(source, target, out bool allExist);
        if (allExist)
            return ContentExistsResult.All;
        if (!anyExists)
            return ContentExistsResult.None;
        return ContentExistsResult.Partly;
    }
    #endregion

    #region intern

    /// <summary>
    /// Creates a new Leistungsbuch under PathTexts with the given number and imports the file into
    /// it. Every imported text is stashed in PosTextManager, and the book is committed to disk at
    /// 90% progress. The method ends by pumping UI events until the PosTextManager sync is no
    /// longer busy, so it returns only after that sync.
    /// </summary>
    private async Task InstallLb(string filePath, string number, AvaError ae)
    {
        //Erstelle LV
        Leistungsbuch newLb = new Leistungsbuch(_cSys.PathTexts) { Nummer = number };
        var paramsImport = new ImportParamsLb { FilePath = filePath, IsNewLb = true };
        LbImportA2063 ldt = new LbImportA2063(this.bdz, newLb, paramsImport, ae);
        ldt.Run();
        //copy AVA-Texte
        foreach (Positionstext p in ldt.LbTexte)
            _ptm.AddPosToStash(p);

        ae.Report(90, Resources.LogicExtras_CreateLbOnHardDisk);
        await _ptm.CommitNewLb(newLb, ae);

        // After a failed commit the global dictionary is left unchanged.
        if(!ae.IsSuccessful())
            return;

        // Indexing by number replaces any existing book with the same number, and the index is
        // rebuilt afterwards.
        Globals.LbDictionary[newLb.Nummer] = newLb;
        Globals.LbDictionary.UpdateIndex();

        //wait for the sync, to finish
        while (_ptm.SyncIsBusy)
            Application.DoEvents();
    }

    /// <summary>
    /// One-shot flag: set by validation or an Lb install and read by the next ExtractZip. It is
    /// cleared in that call's finally block whether extraction succeeds or fails.
    /// </summary>
    private bool _nextZipExtractOverwrite;

    /// <summary>
    /// Holds a lease on a .install.lock file in the destination while every file entry is staged
    /// into a SharedFileTransaction. The transaction is committed with the cancellation token from
    /// ae.
    /// </summary>
    private void ExtractZip(string archivePath, string destinationFolder, AvaError ae)
    {
        try
        {
            using ZipArchive archive = ZipFile.OpenRead(archivePath);
            Directory.CreateDirectory(destinationFolder);

            using (ResourceLockLease.Acquire(Path.Combine(destinationFolder, ".install.lock")))
            using (var txn = new SharedFileTransaction(destinationFolder))
            {
                // Zip-Slip guard: resolve each entry against the destination BEFORE extracting, so a hostile entry can never
                // write outside it. All entries are validated and staged first; only then is the whole set committed.
                string normalizedBase = Path.GetFullPath(destinationFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                foreach (ZipArchiveEntry file in archive.Entries)
                {
                    if (file.Name == "")
                        continue; // skip folders

                    string resolvedPath = Path.GetFullPath(Path.Combine(destinationFolder, file.FullName));
                    // The base ends with a separator, so sibling folders do not match. Example:
                    // destination C:\x\t with entry ../t2/a.txt resolves to C:\x\t2\a.txt, which
                    // does not start with C:\x\t\ and throws. The comparison ignores case.
                    if (!resolvedPath.StartsWith(normalizedBase, StringComparison.OrdinalIgnoreCase))
                        throw new IOException($"Ungültiger Dateipfad im Archiv: {file.FullName}");

                    // Without the overwrite flag, files already on disk are skipped and only
                    // missing ones are staged.
                    if (_nextZipExtractOverwrite || !File.Exists(resolvedPath))
                    {
                        // closure per iteration (foreach variable capture) — must NOT hoist outside this loop.
                        txn.Stage(resolvedPath, staged => file.ExtractToFile(staged));
                    }
                    
                }
                txn.Commit(ae.Ct);
            }
        }
        catch (Exception ex)
        {
            // Every failure, including a rejected entry path, is reported as a Modify failure on
            // the destination folder and is not rethrown.
            ResourceFailure.FromException(destinationFolder, ResourceOperation.Modify, ex).Report(ae);
        }
        finally
        {
            _nextZipExtractOverwrite = false;
        }
    }

    /// <summary>
    /// Returns whether any file entry already exists; allExist stays true only if none is missing.
    /// Paths are combined here without normalisation, and folder entries are ignored.
    /// </summary>
    private static bool ArchiveOpenCheckIfAnyExists(string archivePath, string destinationFolder, out bool allExist)
    {
        bool anyExists = false;
        allExist = true;
        using ZipArchive archive = ZipFile.OpenRead(archivePath);
        foreach (ZipArchiveEntry file in archive.Entries)
        {
            string fullPath = Path.Combine(destinationFolder, file.FullName);
            if (file.Name != "")
            {
                if (File.Exists(fullPath))
                    anyExists = true;
                else
                    allExist = false;
            }
        }
        return anyExists;
    }

    #endregion

    #endregion

    #region SubClasses


    /// <summary>
    /// Selects which check ValidateExtraInstall runs; each value matches one install method.
    /// </summary>
    public enum Action
    {
        InstallLbHt,
        InstallLbHb,
        InstallKgs,
        InstallSampleProjects,
        InstallTemplates,
        InstallSigeTemplates
    }

    /// <summary>
    /// Tells how many of an archive's file entries already exist in the target folder.
    /// </summary>
    public enum ContentExistsResult
    {
        None,
        Partly,
        All
    }
    #endregion
}
