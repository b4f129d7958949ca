/*
 * Opens, restores, loads and saves safety-planning projects and templates, and prepares the shared
 * program environment for them. Projects are worked on as a copy in the work folder: loading an
 * .sgx project copies its file and its SiGe and Dokumente folders there. A manual save writes back
 * into the work folder first and then moves everything to the chosen target and copies it back.
 * Autosaves stay in the work folder, which is where RestoreProject later looks for .sgx files. Old
 * .sg/.sgt/.sgz files are read through a separate path that rebuilds per-Bauteil items, and
 * templates are written straight to their target through a locked, staged transaction.
 */
using LanbeVio.AvaText.Documents;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;

namespace Baukoordination.FileOperations;

/// <summary>
/// The primary constructor captures the data control and the project data for the instance methods;
/// the static helpers take the data control as a parameter instead.
/// </summary>
public class FileHandlerSiGe(LanbeVio.DataControl dc, DataTypes.SiGeClass data)
{
    /// <summary>
    /// Holds the hash reported by the saver after a Project or AutosaveProject save; it stays null
    /// until the first such save.
    /// </summary>
    public string Md5Hash = null!;

    /// <summary>
    /// Initializes the environment in a fixed order and reports progress (60, 65, 91, 99) through
    /// the loader. A fresh SiGe data object is assigned after localization is ready and before
    /// contacts are initialized.
    /// </summary>
    public static void OpenEnvironmentSiGe(LanbeVio.DataControl dc, AvaError ae)
    {
        var ld = new FileLoader(dc, ae);
        dc.Ptm.InitPosTextManager(ld, ae);

        ld.SendProgress(60, Properties.Resources.OpenEnvironmentSiGe_LoadedTextLibrary);
        LocalizationManager.InitLocalizationManager(dc, ae);
        ld.SendProgress(65, Properties.Resources.OpenEnvironmentSiGe_ResourceFileLoaded);
        dc.SiGe = new DataTypes.SiGeClass();

        dc.ContactMgr.InitContactManager(ae);
        ld.SendProgress(91, Properties.Resources.OpenEnvironmentSiGe_CompanyDbLoaded);

        ld.SendProgress(99, Properties.Resources.OpenEnvironmentSiGe_SpellcheckInitialized);
        FileHandler.WarnLowDiskSpace(ae);
    }

    /// <summary>
    /// Writes the three configuration files and the localization state, then copies any errors
    /// collected by the contact manager into the caller's error object so one object reports
    /// everything.
    /// </summary>
    public static void SaveRuntimeEnvironmentSiGe(LanbeVio.DataControl dc, AvaError ae)
    {
        FileSaver fs = new(dc, ae);

        fs.WriteSysConfig();
        fs.WritePrgConfig();
        fs.WriteMchConfig();
        LocalizationManager.SaveLocalizationManager(ae);

        ae.InsertErrorsFromAe(dc.ContactMgr.Ae);
    }

    /// <summary>
    /// Returns null when the user answers Yes, meaning the caller must save first. It returns false
    /// on Cancel. Otherwise, on No or when nothing changed, it returns whether the error object is
    /// still successful. Changes count when the data is dirty or the tracked document info differs.
    /// </summary>
    public bool? ConfirmProjectSave(AvaError ae)
    {
        if (data.IsDirty || !data.DocumentTrack.DocInfoEqual(ae))
        {
            var qSave = LanbeVio.UiControls.AvaMessageBox.Show(Properties.Resources.QSaveChanges,
                LanbeVio.ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (qSave == DialogResult.Yes) return null;
            if (qSave == DialogResult.Cancel) return false;
        }

        return ae.IsSuccessful();
    }

    /// <summary>
    /// Only a true confirmation continues to release the project lock and delete the work-folder
    /// copy; null (save wanted) and false (cancel or error) are handed back unchanged.
    /// </summary>
    public bool? CloseDirtyProject(AvaError ae)
    {
        var confirm = ConfirmProjectSave(ae);

        if (confirm != true) return confirm;

        if (dc.SiGeFileLock != null)
        {
            dc.SiGeFileLock.Close();
            dc.SiGeFileLock = null;
        }
        ClearRestoreFiles(data.GetProjectFilePath(true), ae);
        return true;
    }

    /// <summary>
    /// Thin wrapper that runs the save dialog and save logic in Project mode.
    /// </summary>
    public async Task<bool> SaveProject(ISaveOperation sop, AvaError ae)
        => await SaveSiGeFile(sop, SiGeSaveMode.Project, ae);

    public bool LoadSiGeFile(LanbeVio.FileOperations.ILoadOperationSiGe lOp, DataTypes.SiGeTemplate template,
        AvaError ae)
    {
        // A dialog result other than OK aborts without touching the loaded data.
        if (lOp.ShowDialog() != DialogResult.OK) return false;
        try
        {
            lOp.StatusLabel.Text = (template != null)
                ? Properties.Resources.FormSiGe_DoFileOperation_SiGePlanTemplateLoading
                : Properties.Resources.FormSiGe_DoFileOperationProjectLoading;
            lOp.ProgressBar.Visible = true;

            // The load runs on a worker thread while the UI thread keeps pumping messages, so the
            // status label and progress bar stay responsive; the result is read only after the
            // task has completed.
            var task = Task.Run(() => LoadFileTask(lOp, template, ae));
            while (!task.IsCompleted)
            {
                Application.DoEvents();
            }
            lOp.ProgressBar.Visible = false;

            return task.GetAwaiter().GetResult();
        }
        catch (Exception ex)
        {
            ae.OnError(ex);
        }

        return false;
    }

    /// <summary>
    /// Chooses the template path or the project path; only the project path takes the project lock
    /// and clears the current content before loading.
    /// </summary>
    private bool LoadFileTask(LanbeVio.FileOperations.ILoadOperationSiGe lOp, DataTypes.SiGeTemplate template,
        AvaError ae)
    {
        var filePath = Path.Combine(lOp.DirectoryPath, lOp.FileName);

        if (template != null) LoadSiGeTemplate(dc, filePath, template, lOp.DefaultLbForOldFormat, ae);
        else
        {
            data.FromRestore = false;

            // If the lock on the project folder cannot be taken, the current project content is
            // left untouched.
            if (!dc.SetProjectLock(Path.GetDirectoryName(filePath)!, ProjectType.SiGe_Risikoanalyse, true, ae))
                return false;

            data.ResetContent(ae);
            LoadSiGeProjekt(dc, filePath, data, lOp.DefaultLbForOldFormat, ae);
        }

        return ae.IsSuccessful();
    }

    /// <summary>
    /// Splits a path below the projects root into project name and LV name. Example: root "R" and
    /// file "R\Alpha\LV1\x.sgx" give the partial "Alpha\LV1", so lvName is "LV1" and name is
    /// "Alpha". For "R\Alpha\x.sgx" the partial is "Alpha", the parent is empty, so name becomes
    /// "Alpha" and lvName "".
    /// </summary>
    private static void GetNamesFromFilePath(string lOpFilePath, string projectPath, out string name,
        out string lvName, AvaError ae)
    {
        lvName = "";
        name = "";

        try
        {
            // The containment test uses the normalized path, but the substring is cut from the raw
            // path at the root's length plus one separator.
            if (ConvertUtils.NormalizeFilepath(lOpFilePath).Contains(projectPath))
            {
                var strPartial = Path.GetDirectoryName(lOpFilePath[(projectPath.Length + 1)..])!;
                lvName = Path.GetFileNameWithoutExtension(strPartial);
                if (!string.IsNullOrEmpty(lvName)) name = Path.GetDirectoryName(strPartial)!;

                if (string.IsNullOrEmpty(name))
                {
                    name = lvName;
                    lvName = "";
                }
            }
        }
        catch (Exception e)
        {
            ae.OnErrorFile(lOpFilePath, ErrorType.Error, e.Message);
        }
    }

    /// <summary>
    /// Scans the work folder for autosaved .sgx files, oldest first, and offers each loadable one
    /// to the user. It returns true only when the user accepts one, which then stays loaded.
    /// </summary>
    public bool RestoreProject(AvaError ae)
    {
        var exit = false;

        try
        {
            var files = new DirectoryInfo(LanbeVio.Globals.PathWork).GetFiles("*.sgx")
                .OrderBy(f => f.LastWriteTime).ToList();

            if (files.Count > 0)
                foreach (var fi in files)
                {
                    // Marking the load as a restore stops LoadSiGeProjekt from overwriting the
                    // work folder, which already holds this autosave's files.
                    data.FromRestore = true;
                    LoadSiGeProjekt(dc, fi.FullName, data, null, ae);
                    // A file that fails to load is discarded from memory, its errors are cleared,
                    // and the next file is tried.
                    if (!ae.IsSuccessful())
                    {
                        data.ResetContent(ae);
                        ae.Clear();
                        continue;
                    }

                    var ret = LanbeVio.UiControls.AvaMessageBox.Show(
                        string.Format(Properties.Resources.FileHandlerSiGe_QRestoreProjectX, fi.Name),
                        LanbeVio.ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Rejecting a restore resets the data and deletes that autosave with its
                    // folders, so it is not offered again.
                    if (ret == DialogResult.No)
                    {
                        data.ResetContent(ae);
                        ClearRestoreFiles(fi.FullName, ae);
                        ae.Clear();
                    }
                    else
                    {
                        exit = true;
                        break;
                    }

                    ClearRestoreFiles(fi.FullName, ae);
                }
        }
        catch (Exception ex)
        {
            ae.OnError(Properties.Resources.FileHandlerSiGe_RestoreProjectTitle, ErrorType.Error, ex.Message);
        }

        return exit;
    }

    /// <summary>
    /// Deletes the project file and the SiGe and Dokumente folders next to it. A path without a
    /// directory makes the folder paths relative, just "SiGe" and "Dokumente".
    /// </summary>
    internal static void ClearRestoreFiles(string filePath, AvaError ae)
    {
        FileHandler.DeleteFile(filePath, ae);
        FileHandler.FullFolderDelete(Path.Combine(Path.GetDirectoryName(filePath) ?? "", "SiGe"), ["*"], ["*"], [], ae);
        FileHandler.FullFolderDelete(Path.Combine(Path.GetDirectoryName(filePath) ?? "", "Dokumente"), ["*"], ["*"], [], ae);
    }

    private static void LoadSiGeTemplate(LanbeVio.DataControl dc, string filePath, DataTypes.SiGeTemplate template,
        Leistungsbuch defLb,
        AvaError ae)
    {
        var posSiGe = new DataTypes.SiGeItemCollection();

        // .sgx templates go through the current loader first.
        if (filePath.EndsWith(".sgx"))
        {
            var sgLoader = new SiGeLoader(dc, filePath, ae);
            posSiGe = sgLoader.RunTemplate();
        }

        // Old .sg/.sgz files use the legacy reader, and so does an .sgx whose load left the error
        // object unsuccessful.
        if (filePath.EndsWith(".sg") ||
            filePath.EndsWith(".sgz") || !ae.IsSuccessful(true))
            posSiGe = LoadOldSiGeFile(dc, filePath, true, defLb, out _, ae);

        if (!ae.IsSuccessful()) return;

        // A dirty template already loaded must be saved successfully before it is replaced; if
        // that save fails, the old template stays.
        if (template.IsLoaded && template.IsDirty && !template.TrySaveFile(ae))
            return;

        // The protection flag for the path is passed to the template, so protected standard
        // templates are marked as such.
        template.InitTemplate(filePath, posSiGe, dc.IsFilePathProtected(filePath));
    }

    /// <summary>
    /// Fills the project data from an .sgx through the loader, or from the legacy .sg family. It
    /// then renumbers the items, fills in missing names from the path, refreshes the work folder,
    /// loads the project config, resets dirty flags and binds the templates.
    /// </summary>
    private static void LoadSiGeProjekt(LanbeVio.DataControl dc, string filePath, DataTypes.SiGeClass data,
        Leistungsbuch defLb,
        AvaError ae)
    {
        if (filePath.EndsWith(".sgx"))
        {
            var sigeLoader = new SiGeLoader(dc, filePath, ae);
            sigeLoader.Run(data);
        }

        if (filePath.EndsWith(".sg"))
        {
            // Legacy Bauteile come from the sibling .sgt file; the legacy reader also returns
            // per-Bauteil construction-time data keyed by Bauteil position and template index.
            data.Bauteile = LoadOldSiGeBauteile(filePath, ae);
            data.ProjectItems = LoadOldSiGeFile(dc, filePath, false, defLb, out var btBzData, ae).ToProjectCollection();

            // With Bauteile present, the loaded items belong to the first Bauteil, and copies are
            // made for every further Bauteil starting at position 1.
            if (data.Bauteile is { Count: > 0 })
            {
                data.SelectedBauteil = data.Bauteile[0];
                data.BauteileUnited = true;

                foreach (var item in data.ProjectItems)
                {
                    item.Bauteil = data.SelectedBauteil;

                    foreach (var bauzeit in ((DataTypes.SiGeItemProjektMain)item).Bauzeit)
                        bauzeit.Parent = item;
                }

                data.ProjectItems.UpdateIndex();
                var listProjectItems = data.ProjectItems.GetListBySortId();
                var idCounter = data.ProjectItems.GetLastSortId() + 1;
                // Yes copies every item into each further Bauteil. No copies only items that have
                // construction-time data for that Bauteil, together with their parent entries.
                var bInsertAll = DialogResult.Yes == LanbeVio.UiControls.AvaMessageBox.Show(
                    Properties.Resources.FileHandlerSiGe_LoadedOldSiGeProjectWithBauteileQShouldInsertAllPositionsInAllBauteile,
                    LanbeVio.ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                for (var i = 1; i < data.Bauteile.Count; i++)
                {
                    var bauteil = data.Bauteile[i];

                    foreach (var item in listProjectItems)
                    {
                        var itemNew = (DataTypes.SiGeItemProjektMain)DataTypes.SiGeItemProjekt.Copy(item);
                        itemNew.Bauteil = bauteil;
                        itemNew.Bauzeit.Clear();

                        // Construction-time data is looked up by Bauteil position i and the item's
                        // template index. Without a match the copy keeps an empty Bauzeit.
                        if (btBzData.TryGetValue(i, out var bzData) && bzData.TryGetValue(item.IndexTemplate, out var bzItem))
                        {
                            bzItem.Parent = itemNew;
                            itemNew.Bauzeit.Add(bzItem);
                        }

                        if (bInsertAll) data.ProjectItems.Add(itemNew);
                        else if (itemNew.Bauzeit.Count > 0)
                        {
                            // Looks up the Leistung-level parent in the first Bauteil and copies
                            // it to this Bauteil under a new id, unless an entry with that index
                            // already exists there.
                            var index = DataTypes.SiGeItemProjekt.GetIndexProject(data.Bauteile[0],
                                item.Leistung.Stichwort, "", "", "");
                            if (data.ProjectItems.Contains(index))
                            {
                                var parentCopy = DataTypes.SiGeItemProjekt.Copy(data.ProjectItems[index]);
                                parentCopy.Id = idCounter;
                                parentCopy.Bauteil = bauteil;
                                if (!data.ProjectItems.Contains(parentCopy.Index))
                                {
                                    data.ProjectItems.Add(parentCopy);
                                    idCounter++;
                                }
                            }

                            // Same as above for the Leistung-plus-Gefaehrdung parent, so the
                            // copied item has both hierarchy levels above it.
                            index = DataTypes.SiGeItemProjekt.GetIndexProject(data.Bauteile[0], item.Leistung.Stichwort,
                                item.Gefaehrdung.Stichwort, "", "");
                            if (data.ProjectItems.Contains(index))
                            {
                                var parentCopy = DataTypes.SiGeItemProjekt.Copy(data.ProjectItems[index]);
                                parentCopy.Id = idCounter;
                                parentCopy.Bauteil = bauteil;
                                if (!data.ProjectItems.Contains(parentCopy.Index))
                                {
                                    data.ProjectItems.Add(parentCopy);
                                    idCounter++;
                                }
                            }

                            itemNew.Id = idCounter;
                            data.ProjectItems.Add(itemNew);
                        }

                        foreach (var bz in itemNew.Bauzeit)
                            bz.BauteilIndex = bauteil.Index;

                        itemNew.Bauzeit.UpdateIndex();
                        // The counter advances for every processed item, including copies that
                        // were not added, so ids stay unique but may have gaps.
                        idCounter++;
                    }
                }
            }

            // The future plan is read from the sibling .sgz file; a missing file yields an empty
            // list without an error.
            var filePathFuture = Path.ChangeExtension(filePath, ".sgz");
            data.ProjectItemsFuture = LoadOldSiGeFile(dc, filePathFuture, false, defLb, out _, ae).ToProjectCollection();
        }

        if (!ae.IsSuccessful()) return;

        data.ProjectItems.ReNumberList();
        data.ProjectItemsFuture.ReNumberList();

        if (string.IsNullOrEmpty(data.Id.Name))
            GetNamesFromFilePath(filePath, LanbeVio.Globals.PathProjects, out data.Id.Name, out data.Id.LeistungsverzeichnisName,
                ae);

        // Only a regular .sgx load copies the project files into the work folder; restores and
        // legacy files skip this.
        if (Path.GetExtension(filePath) == ".sgx" && !data.FromRestore)
            CopyFilesToTemp(data, ae, true);

        var configPath = Path.Combine(DataTypes.SiGeClass.SiGePathWork, LanbeVio.ProductConfig.Instance.SiGeProjectCfgFileName);
        // The config is replaced only when the work folder holds a project config file; it is then
        // marked clean in either case.
        if (File.Exists(configPath)) dc.Config = LoadProjectConfig(configPath, ae);
        dc.Config.IsDirty = false;

        data.SetSiGeContactReferences(dc);
        data.IsDirty = false;
        data.DocumentTrack.Init(DataTypes.SiGeClass.SiGePathWork, ae);

        if (data.TemplateSiGe.IsLoaded) data.ProjectItems.InitTemplate(data.TemplateSiGe.Positions);
        if (data.TemplateSiGeZukunft.IsLoaded) data.ProjectItemsFuture.InitTemplate(data.TemplateSiGeZukunft.Positions);
    }

    /// <summary>
    /// Numbers legacy Bauteile by their order in the .sgt file with two digits: the first becomes
    /// "01", the twelfth "12". A missing file gives an empty collection.
    /// </summary>
    private static DataTypes.SiGeBauteilCollection LoadOldSiGeBauteile(string filePath, AvaError ae)
    {
        var bauteile = new DataTypes.SiGeBauteilCollection();
        var filePathBauteil = Path.ChangeExtension(filePath, ".sgt");
        if (!File.Exists(filePathBauteil)) return bauteile;

        var i = 1;
        foreach (var s in ReadOldSiGe.ReadSiGeBauteil(filePathBauteil, ae))
        {
            bauteile.Add(new DataTypes.SiGeBauteil(i.ToString("00"), s));
            i++;
        }

        return bauteile;
    }

    /// <summary>
    /// A missing file yields an empty, renumbered list and no error. A file that reads as empty
    /// reports an error, with the future-plan message when the extension is .sgz, compared
    /// case-insensitively.
    /// </summary>
    private static DataTypes.SiGeItemCollection LoadOldSiGeFile(LanbeVio.DataControl dc, string filePath, bool template,
        Leistungsbuch defaultLb, out SortedDictionary<int, SortedDictionary<string, DataTypes.SiGeBauzeitItem>>? btBzData, AvaError ae)
    {
        DataTypes.SiGeItemCollection list = [];
        btBzData = null;

        if (File.Exists(filePath))
        {
            list = ReadOldSiGe.ReadSiGeFile(dc, filePath, template, defaultLb, out btBzData, ae);
            if (list.Count == 0)
                ae.OnErrorFile(filePath, ErrorType.Error, string.Equals(Path.GetExtension(filePath), ".sgz", StringComparison.CurrentCultureIgnoreCase)
                        ? Properties.Resources.FileHandlerSiGe_NoFutureSiGeFound
                        : Properties.Resources.FileHandlerSiGe_NoSiGeContentFound);
        }

        list.ReNumberList();
        return list;
    }

    public async Task<bool> SaveSiGeFile(ISaveOperation sOp, SiGeSaveMode ssm, AvaError ae)
    {
        if (sOp.ShowDialog() != DialogResult.OK) return false;

        // The chosen file name is always forced to the .sgx extension.
        var fns = Path.ChangeExtension(sOp.FileName, ".sgx");
        var saveTargetPath = Path.Combine(sOp.DirectoryPath, fns ?? "");
        var saveTargetSiGeFolder = Path.Combine(sOp.DirectoryPath, "SiGe");
        var saveTargetDocumentFolder = Path.Combine(sOp.DirectoryPath, "Dokumente");

        try
        {
            if (!Directory.Exists(sOp.DirectoryPath)) Directory.CreateDirectory(sOp.DirectoryPath);

            // Template modes write straight to the chosen target; project modes write the
            // work-folder copy of the project file.
            var savePath = ssm is SiGeSaveMode.TemplateProject or SiGeSaveMode.TemplateFuture
                ? saveTargetPath
                : data.GetProjectFilePath(true);

            // Protected paths are rejected by throwing, which the catch below turns into an error
            // entry and a false result.
            if (dc.IsFilePathProtected(savePath))
                throw new InvalidOperationException(Properties.Resources.FileHandlerSiGe_StandardTemplateCantBeOverriden);

            if (ssm is SiGeSaveMode.TemplateProject or SiGeSaveMode.TemplateFuture)
            {
                // Template saves hold a lock lease on a ".lock" file beside the target and write
                // through a staged transaction, so the saver only writes the staged path. Success
                // returns true without consulting the error object.
                using var _ = ResourceLockLease.Acquire(savePath + ".lock");
                SharedFileTransaction.Write(savePath,
                    staged =>
                    {
                        using var sgSaver = new SiGeSaver(
                            data,
                            [.. data.ProjectItems.GetListBySortId()],
                            [.. data.ProjectItemsFuture.GetListBySortId()],
                            [.. data.Bauteile],
                            staged);

                        sgSaver.Run(ssm);
                    },
                    ae.Ct,
                    SharedFileSession.ForDocument(data));

                return true;
            }

            // The saver gets copies of the items in sort order, so the save works on a snapshot of
            // the current order.
            using (var sgSaver = new SiGeSaver(
                data,
                [.. data.ProjectItems.GetListBySortId()],
                [.. data.ProjectItemsFuture.GetListBySortId()],
                [.. data.Bauteile],
                savePath))
            {
                await Task.Run(() => sgSaver.Run(ssm));
                if (ssm is SiGeSaveMode.Project or SiGeSaveMode.AutosaveProject)
                    Md5Hash = sgSaver.Md5Hash;
            }

            // Both project modes write the project config into the work folder. Only a manual save
            // goes on to publish the files to the target; autosaves stay in the work folder for
            // RestoreProject.
            if (ssm is SiGeSaveMode.Project or SiGeSaveMode.AutosaveProject)
            {
                var configPath = Path.Combine(DataTypes.SiGeClass.SiGePathWork, LanbeVio.ProductConfig.Instance.SiGeProjectCfgFileName);
                await Task.Run(() => FileSaver.WriteProjectConfig(configPath, dc.Config, ae));
                if (ssm == SiGeSaveMode.Project)
                {
                    dc.Config.IsDirty = false;
                    data.FromRestore = false;
                    BackupHandlerSiGe bh = new(ae);
                    bh.InitHandler();

                    // Updating the file index, taking the backup and clearing the target SiGe
                    // folder run concurrently, and all must finish before the move, so the old
                    // target folder is gone first.
                    var tAufTrads = Task.Run(() =>
                        UpdateFileIndexSiGe(data.Id.Name, data.Id.LeistungsverzeichnisName, sOp.RootDirectory, ae));

                    var tBackup = bh.BackupManualSaveSiGe(LanbeVio.Globals.PathWork, Path.GetFileName(data.GetProjectFilePath(true))!, null);

                    var tDoc = FileHandler.FullFolderDeleteAsync(saveTargetSiGeFolder, ["*"], ["*"], [], ae);

                    await Task.WhenAll(
                        [
                            tAufTrads, tBackup, tDoc
                        ]);

                    // Move all files to their final destination
                    FileHandler.MoveFile(savePath, saveTargetPath, ae, true);
                    // The work-folder SiGe and document folders are moved into place next to the
                    // saved file.
                    FileHandler.MoveFolder(DataTypes.SiGeClass.SiGePathWork, saveTargetSiGeFolder, ["*"], ae);
                    FileHandler.MoveFolder(DataTypes.SiGeClass.DocumentPathWork, saveTargetDocumentFolder, ["*"], ae);

                    // Copy back to have the current files in the work path
                    CopyFilesToTemp(data, ae, true);
                }
            }
        }
        catch (Exception e)
        {
            ae.OnError(saveTargetPath, ErrorType.Error, e.Message);
            return false;
        }

        return ae.IsSuccessful();
    }

    /// <summary>
    /// Builds the project index for the root, runs it, and adds this project and LV as a SiGe file
    /// entry.
    /// </summary>
    public static void UpdateFileIndexSiGe(string projectName, string lvName, string projectPath, AvaError ae)
    {
        var fileIndex = new LogicProjectIndex(projectPath, false, ae);
        fileIndex.Run();

        fileIndex.UpdateProjectFileIndex(projectName, lvName, projectPath, LogicProjectIndex.Mode.Add,
            LogicProjectIndex.FileType.SigeFile);
    }

    /// <summary>
    /// Optionally copies the project file to its work-folder name first. It then empties the work
    /// SiGe folder before copying, so files from a previous project cannot remain, and copies the
    /// project's documents into the work Dokumente folder.
    /// </summary>
    private static void CopyFilesToTemp(DataTypes.SiGeClass siGe, AvaError ae, bool projectFile = false)
    {
        if (projectFile) FileHandler.CopyFile(siGe.GetProjectFilePath(false), siGe.GetProjectFilePath(true), ae);
        FileHandler.FullFolderDelete(DataTypes.SiGeClass.SiGePathWork, ["*"], ["*"], [], ae);
        FileHandler.FullFolderCopy(siGe.SiGePath, DataTypes.SiGeClass.SiGePathWork, ["*"], ["*"], [], ae);
        FileHandler.FullFolderCopy(Path.Combine(siGe.Path, "Dokumente"), Path.Combine(LanbeVio.Globals.PathWork, "Dokumente"), ["*"],
            ["*"], [], ae);

        ConvertOldDocFilesToNewNames(siGe, ae);
    }

    /// <summary>
    /// When the project folder holds a legacy "Deckblatt.docx", copies it into the work folder
    /// under the cover-sheet names of all three plan targets.
    /// </summary>
    private static void ConvertOldDocFilesToNewNames(DataTypes.SiGeClass sIGe, AvaError ae)
    {
        var cachedFile = Path.Combine(sIGe.SiGePath, "Deckblatt.docx");
        if (!File.Exists(cachedFile)) return;

        FileHandler.CopyFile(cachedFile, Path.Combine(DataTypes.SiGeClass.SiGePathWork, RichTextDocumentHandler.GetFileName(RichTextDocumentTarget.SiGeMassnahmenplan, RichTextDocumentType.Deckblatt)), ae);
        FileHandler.CopyFile(cachedFile, Path.Combine(DataTypes.SiGeClass.SiGePathWork, RichTextDocumentHandler.GetFileName(RichTextDocumentTarget.SiGeMassnahmenGemeinsam, RichTextDocumentType.Deckblatt)), ae);
        FileHandler.CopyFile(cachedFile, Path.Combine(DataTypes.SiGeClass.SiGePathWork, RichTextDocumentHandler.GetFileName(RichTextDocumentTarget.SiGeMassnahmenZukunft, RichTextDocumentType.Deckblatt)), ae);
    }

    /// <summary>
    /// The legacy config is always read. A path ending in .cpt that exists is loaded in the current
    /// format, and on failure the error is recorded and a default config is returned. Any other
    /// path is initialized from the legacy data.
    /// </summary>
    public static LanbeVio.Config.ProjectConfig LoadProjectConfig(string filePath, AvaError ae)
    {
        var deprecatedConfig = LanbeVio.Config.ProjectConfigSiGe.ReadOldSiGeConfig(filePath, ae);

        var cp = new LanbeVio.Config.ProjectConfig();
        if (Path.GetExtension(filePath) == ".cpt" && File.Exists(filePath))
            try
            {
                cp = new LanbeVio.Config.ProjectConfigLoader(filePath, ae).Run();
                cp.InitRemainingValues();
            }
            catch (Exception ex)
            {
                ae.OnErrorFile(filePath, ErrorType.Error, ex.Message);
            }
        else LanbeVio.Config.ProjectConfigSiGe.InitializeFromOldSiGeConfig(cp, deprecatedConfig);

        return cp;
    }

    /// <summary>
    /// Loads the program config and then overlays values from the deprecated file when one was
    /// found.
    /// </summary>
    public static LanbeVio.Config.ProgramConfig LoadProgramConfig(string path, AvaError ae)
    {
        var deprecatedConfig = LanbeVio.Config.ProgramConfigSiGe.ReadDeprecatedFile(path, ae);
        var programConfig = FileLoader.LoadProgramConfig(path, ae);

        if (deprecatedConfig != null)
            LanbeVio.Config.ProgramConfigSiGe.InitConfigFromDeprecated(programConfig, deprecatedConfig);

        return programConfig;
    }

    /// <summary>
    /// Project and AutosaveProject save the work-folder project; TemplateProject and TemplateFuture
    /// write the chosen target directly.
    /// </summary>
    public enum SiGeSaveMode { Project, AutosaveProject, TemplateProject, TemplateFuture }
}
