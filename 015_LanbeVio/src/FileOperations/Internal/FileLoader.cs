/*
 * Loads project files, their configuration, price comparison (Spiegel) data and text books from
 * disk into the in-memory model held by a shared DataControl. OpenProject is the entry point for
 * projects: it picks the XML reader (OpenXmlProject) or the legacy multi-file reader
 * (OpenOldProject) by file extension, then loads the Spiegel and bidders, restores saved
 * selections, copies the project into the work folder and runs repair passes. Errors and progress
 * go through one AvaError, with SendProgress forwarding percentages to it. The static Load*Config
 * methods return default objects when files are missing or unreadable. ReadLbs fills
 * Globals.LbDictionary and converts legacy text books under a lock file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using LanbeVio.AvaText.Documents;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Backup;
using LanbeVio.FileOperations.Internal.Project;
using LanbeVio.FileOperations.Internal.Spiegel;
using LanbeVio.FileOperations.Internal.Texts;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.Properties;
using LanbeVio.UiControls;

namespace LanbeVio.FileOperations.Internal;

public class FileLoader
{
    /// <summary>
    /// Shared application state that every loading step reads from and writes into: configuration,
    /// price tables, locks, the text manager and the read-only flag.
    /// </summary>
    private DataControl _dataControl;
    /// <summary>
    /// Default error and progress sink, used for every report not sent to the ae1 passed into
    /// OpenProject.
    /// </summary>
    private AvaError _ae;

    public FileLoader(DataControl dc, AvaError ae)
    {
        _dataControl = dc;
        _ae = ae;
    }

    /// <summary>
    /// Forwards a percentage and message to the error object, which also carries progress for the
    /// caller's UI.
    /// </summary>
    public void SendProgress(int percent, string s)
    {
        _ae.Report(percent, s);
    }

    /// <summary>
    /// Returns false when locking, recovery or the load itself fails; otherwise true after the
    /// type-specific steps. For example, a ".ATX" main project takes the XML branch, loads its
    /// ".cpt" config, then the Spiegel, and is copied to the work folder unless fromWorkPath. The
    /// extension compare is case-sensitive, so ".atx" follows the legacy branch. prjConfig is
    /// passed by ref because the XML branch replaces it with the loaded config.
    /// </summary>
    public bool OpenProject(LvProjectData project, ref ProjectConfig prjConfig, AvaError ae1, bool fromWorkPath, string mainFilePath, ProjectType type = ProjectType.ProjectMain)
    {
        bool defaultWrong = Path.GetExtension(mainFilePath) == ".ATX";
        string savePath = Path.Combine(Path.GetDirectoryName(mainFilePath) ?? "", "Spiegel");
        AccessControlClass.LizenzMode lizenzMode;
        if (defaultWrong)
        {
            if (!fromWorkPath)
            {
                // The project folder is locked before anything is read; if the lock cannot be
                // taken the open stops without touching the project.
                if (!_dataControl.SetProjectLock(Path.GetDirectoryName(mainFilePath), type, false, _ae)) return false;
            }

            if (!fromWorkPath && type != ProjectType.BackupRestore)
            {
                var directoryPath = Path.GetDirectoryName(Path.GetFullPath(mainFilePath));
                try
                {
                    // Recovery of an interrupted shared save runs before reading so the loader
                    // sees a consistent file set; a failure here is fatal for this open.
                    SharedFileTransaction.RecoverBeforeRead(directoryPath, ProjectImageCleanup.GetSaveLockPath(directoryPath), null);
                }
                catch (Exception recoveryException)
                {
                    ae1.OnErrorFile(mainFilePath, ErrorType.Fatal, recoveryException.Message, []);
                    return false;
                }
            }

            // Example: "C:\P\Proj.ATX" gives "C:\P\Proj.cpt", which LoadProjectConfig accepts
            // because the extension matches exactly.
            prjConfig = LoadProjectConfig(Path.ChangeExtension(mainFilePath, ".cpt")!, _ae);
            OpenXmlProject(project, prjConfig, mainFilePath, out lizenzMode);
        }
        else
        {
            if (type != ProjectType.BackupRestore)
            {
                // Legacy project files are backed up before the legacy reader runs, except during
                // a backup restore.
                var b = new BackupHandler(_ae);
                b.InitHandler();
                b.BackupOldFiles(Path.GetDirectoryName(mainFilePath));
            }
            OpenOldProject(project, prjConfig, mainFilePath, out lizenzMode, type);
        }

        if (type != ProjectType.BackupRestore)
        {
            // A Student program may open only projects saved with a commercial license without
            // restriction; any other license mode from the file makes the session read-only and
            // warns.
            if (_dataControl.AccessControl.ProgramMode == AccessControlClass.LizenzMode.Student && lizenzMode != AccessControlClass.LizenzMode.Kommerziell)
            {
                _ae.OnErrorFile(mainFilePath, ErrorType.Warning, Resources.FileLoader_OpenProject_ProjectIsNonCommercialVersionAndCantBeEdited, new object[] { lizenzMode });
                _dataControl.ReadOnlyMode = true;
            }
        }

        if (Path.GetExtension(mainFilePath) == ".ATX" && type == ProjectType.ProjectMain)
        {
            // Only an XML main project replaces the active configuration; the legacy branch filled
            // prjConfig in place instead.
            _dataControl.Config = prjConfig;
        }

        if (type == ProjectType.ProjectMain || type == ProjectType.ProjectImport)
        {
            // Errors collected so far abort the open and release the project lock before anything
            // else is loaded.
            if (!ae1.IsSuccessful(true))
            {
                _dataControl.SetProjectLock("", type, false, ae1);
                return false;
            }
            if (defaultWrong && File.Exists(mainFilePath))
            {
                LoadSpiegel(project, savePath);
            }
            // The selection restores below need the price tables and the loaded groups; a saved
            // number that no longer exists yields null for Leistungsteile and whatever the lookup
            // returns for the groups.
            _dataControl.Prt.LoadCurrentSchaetzpreistabelle();
            _dataControl.Prt.LoadCurrentKalkpreistabelle();
            project.SelectedHg = project.Hauptgruppen.GetHauptgruppeByNumber(project.LastSelectedHg);
            project.SelectedOg = project.Obergruppen.GetObergruppeByNumber(project.LastSelectedOg, project.SelectedHg);
            KostengruppenManager.SetKostengruppenFile(_dataControl.Config.LastSelectedKgFile, ae1);
            KostengruppenManager.SetKostengruppe(project.LastSelectedKg);
            project.SelectedLt = project.Leistungsteile.Contains(project.LastSelectedLt) ? project.Leistungsteile[project.LastSelectedLt] : null;
            _dataControl.SelectedTaxId = _dataControl.Config.LastSelectedTaxId;
            // Contacts are loaded on a worker thread, but Wait blocks until they are done, so the
            // open does not return before contacts are available.
            Task.Run(() => _dataControl.ContactMgr.LoadContacts(_dataControl.Config.ContactDbFile)).Wait();
        }

        else if (type == ProjectType.BackupRestore && defaultWrong)
        {
            // A restored backup still gets its Spiegel, but skips selection restore, the work copy
            // and repairs.
            LoadSpiegel(project, savePath);
        }
        else if (type == ProjectType.ProjectTemplate)
        {
            project.LoadedFile = new CurrentlyLoadedFile(mainFilePath);
        }

        if (!fromWorkPath && type == ProjectType.ProjectMain)
        {
            // Only a main project opened from its own location is copied into the work folder; a
            // project already in the work folder is used as is.
            CopyFilesToWork(project);
        }
        if (type == ProjectType.ProjectMain)
        {
            // after the copy into the work folder, so the project's own documents count as unchanged
            project.DocumentTrack.Init(Globals.PathWorkDocuments, ae1);
        }

        if (type != ProjectType.ProjectTemplate)
        {
            foreach (Positionstext pText in project.Zusatzpositionen)
            {
                // Graphic paths of each additional position text are re-pointed at the work
                // graphics folder; trash-bin texts use a silent error object so their problems
                // never reach ae1.
                ImageAttributeHandler.UpdateGrafikPath(pText, Globals.PathWorkGrafik, pText.PrintPrefix(false, "Z"), false, ae1);
            }
            foreach (Positionstext pText in project.ZusatzpositionenTrashBin)
            {
                ImageAttributeHandler.UpdateGrafikPath(pText, Globals.PathWorkGrafik, pText.PrintPrefix(false, "Z"), false, new AvaError("silent"));
            }
        }

        if (type == ProjectType.BackupRestore)
        {
            // A backup restore returns here, before the repair passes.
            return true;
        }

        SendProgress(60, Resources.FileLoader_OpenProject_RepairPosStructure);
        // Repair passes run in this order with progress at 60, 80 and 90 percent: structure, gaps,
        // origin analysis, then cleanup of additional positions and Leistungsteile.
        LogicItemLoad.RepairPositionStructureInProject(_dataControl, project, project.Positions, ae1, false);
        SendProgress(80, Resources.FileLoader_OpenProject_RepairPositionsluecken);
        LogicItemLoad.RepairPositionsLuecken(_dataControl, project, ae1);
        SendProgress(90, Resources.FileLoader_OpenProject_RepairTextPositions);
        LogicItemLoad.ReAnalyseHerkunft(_dataControl, project, ae1);
        LogicItemLoad.CleanZusatzpositionen(_dataControl, project, ae1);
        LogicItemLoad.RepairLeistungsteile(project, ae1);
        // Cleared last so changes made by the repairs do not count as unsaved edits.
        project.IsDirty = false;
        return true;
    }

    public void CopyFilesToWork(LvProjectData project)
    {
        // Builds the file names that belong to the project, one per distinct extension; for
        // ProjektFileName "Proj" and extensions ".ATX" and ".cpt" this gives "Proj.ATX" and
        // "Proj.cpt".
        string[] fileNames = LvProjectData.FileExtensions
            .Distinct()
            .Select(extension => project.Id.ProjektFileName + extension)
            .ToArray();
        // The work folder is cleared of the same folders and file names before copying, so nothing
        // from a previously opened project remains.
        FileHandler.FullFolderDelete(Globals.PathWork, [], LvProjectData.Folders, fileNames, _ae);
        FileHandler.FullFolderCopy(project.ProjektDirectoryPath, Globals.PathWork, [], LvProjectData.Folders, fileNames, _ae);
        // Runs after the copy so the converted documents land in the freshly filled work folder.
        ConvertOldDocFilesToNewNames(project);
    }

    /// <summary>
    /// Konvertiert ältere Projektdateien, deren Umbenennung notwendig wurde (speziell die Punktebewertung Datei)
    /// </summary>
    private void ConvertOldDocFilesToNewNames(LvProjectData project)
    {
        // umbenennen und kopieren vom Ausschreibungs/Angebots/Auftrags Dokument
        foreach (var fileName in new List<string>
                 {
                     project.Id.ProjektFileName + "_Schlusstext.docx",
                     project.Id.ProjektFileName + "_Angebotsbestimmungen.docx",
                     project.Id.ProjektFileName + "_Deckblatt.docx"
                 })
        {
            // Legacy documents are read from the project folder and copied, not moved, so the
            // originals stay in place.
            var oldFilePath = Path.Combine(project.ProjektDirectoryPath, fileName);
            if (File.Exists(oldFilePath))
            {
                if (!Directory.Exists(Globals.PathWorkDocuments)) Directory.CreateDirectory(Globals.PathWorkDocuments);
                // A plain document keeps its file name; any other type is copied once per target
                // the licensed modules allow, each under the name the handler builds for that
                // target and type.
                var docType = RichTextDocumentHandler.GetDocTypeFromFilePath(oldFilePath);
                if (docType == RichTextDocumentType.Dokument)
                {
                    FileHandler.CopyFile(oldFilePath, Path.Combine(Globals.PathWorkDocuments, Path.GetFileName(oldFilePath)), _ae);
                }
                else
                {
                    // An empty target list copies nothing for this file.
                    var targets = GetTargets(oldFilePath);
                    foreach (var target in targets)
                    {
                        FileHandler.CopyFile(oldFilePath, Path.Combine(Globals.PathWorkDocuments, RichTextDocumentHandler.GetFileName(target, docType)), _ae);
                    }
                }
            }
        }
        // umbenennen von Punktebewertung Dokumenten
        foreach (var fileName in new List<string>
                 {
                     project.Id.ProjektFileName + "_Schlusstext_Punkte.docx",
                     project.Id.ProjektFileName + "_Deckblatt_Punkte.docx"
                 })
        {
            // Punktebewertung documents come from the Spiegel folder and are moved into the work
            // Spiegel folder under the Punktebewertung name for their document type.
            var oldPunktebewertungDoc = Path.Combine(project.SpiegelPath, fileName);
            if (File.Exists(oldPunktebewertungDoc))
            {
                var docTypePunkte = RichTextDocumentHandler.GetDocTypeFromFilePath(oldPunktebewertungDoc);
                FileHandler.MoveFile(oldPunktebewertungDoc, Path.Combine(Globals.PathWorkSpiegel, RichTextDocumentHandler.GetFileName(RichTextDocumentTarget.Punktebewertung, docTypePunkte)), _ae, true);
            }
        }
    }

    /// <summary>
    /// Chooses the document targets a legacy document is copied to, based on owned modules.
    /// Example: owning only Ausschreibung gives [Ausschreibung]; owning Abrechnung and
    /// Ausschreibung gives [Angebot, Auftrag, Ausschreibung]. The list may be empty.
    /// </summary>
    private List<RichTextDocumentTarget> GetTargets(string filePath)
    {
        List<RichTextDocumentTarget> result = new List<RichTextDocumentTarget>();
        if (filePath.EndsWith("Punkte.docx"))
        {
            // A name ending in "Punkte.docx" maps only to Punktebewertung and only with the
            // Angebotspruefung module.
            if (_dataControl.AccessControl.IsAnyModuleOwned(ProgramModule.Angebotspruefung)) result.Add(RichTextDocumentTarget.Punktebewertung);
        }
        else
        {
            // Owning any one of the four modules is enough for both Angebot and Auftrag.
            if (_dataControl.AccessControl.IsAnyModuleOwned(ProgramModule.Angebotspruefung, ProgramModule.Kostenschaetzung, ProgramModule.Anbotlegung, ProgramModule.Abrechnung))
            {
                result.Add(RichTextDocumentTarget.Angebot);
                result.Add(RichTextDocumentTarget.Auftrag);
            }
            if (_dataControl.AccessControl.IsAnyModuleOwned(ProgramModule.Ausschreibung))
            {
                result.Add(RichTextDocumentTarget.Ausschreibung);
            }
        }
        return result;
    }

    #region Open Old Files

    /// <summary>
    /// Opens an old project (.at0) file
    /// </summary>
    /// <param name="project">The opened project is loaded into this objet</param>
    /// <param name="prjConfig">The application settings are loaded in this objet</param>
    /// <param name="path">The path of the file to be opened</param>
    private void OpenOldProject(LvProjectData project, ProjectConfig prjConfig, string path, out AccessControlClass.LizenzMode licenseMode, ProjectType pt)
    {
        // load the old project file
        SendProgress(5, Resources.FileLoader_OpenProject_TitleOld);
        // All companion files are found by swapping the extension of the main file or by fixed
        // names in its folder; most are optional and skipped when absent.
        ReadOldSaves myOldSaves = new ReadOldSaves(_dataControl, _ae);
        string filePathProject = path;
        string filePathFile2 = Path.ChangeExtension(path, "AT1");
        string filePathFile3 = Path.ChangeExtension(path, "AT2");
        string filePathOg = Path.ChangeExtension(path, "OG");
        string filePathHg = Path.ChangeExtension(path, "HG");
        string filePathAsvz = Path.ChangeExtension(path, "asvz");
        string filePathAkz = Path.ChangeExtension(path, "akz");
        string folderPathElements = Path.Combine(Path.GetDirectoryName(path) ?? "", "ELEMENTE");
        string filePathElementCollection = Path.ChangeExtension(path, "ate");
        string filePathIni = Path.ChangeExtension(path, "INI");
        string filePathHeaderFooter = Path.ChangeExtension(path, "U");
        string filePathAtz = Path.ChangeExtension(path, ".atz");
        string filePathKunde = Path.Combine(Path.GetDirectoryName(path) ?? "", "kunde.txt");
        string filePathProjInfo = Path.Combine(Path.GetDirectoryName(path) ?? "", "prjinfo.bin");
        // AT1 is read first and is the only source of the license mode.
        myOldSaves.ReadAt1(project, filePathFile2, out licenseMode);

        if (File.Exists(filePathHg))
        {
            // Hauptgruppen are read before Obergruppen, and ReadOgFile receives the project that
            // already holds them.
            project.Hauptgruppen = myOldSaves.ReadHgFile(_dataControl, filePathHg);
        }
        if (File.Exists(filePathOg))
        {
            project.Obergruppen = myOldSaves.ReadOgFile(_dataControl, project, filePathOg);
        }
        if (File.Exists(filePathAsvz))
        {
            // Assignment signs and variants are filled before AT0 is read.
            myOldSaves.ReadAsvz(filePathAsvz, ref project.Zuordnungszeichen, ref project.Varianten);
        }
        // Reads the positions, passing project.LastSelectedLb as it stands after ReadAt1.
        myOldSaves.ReadAt0(_dataControl, project, filePathProject, project.LastSelectedLb);
        SendProgress(30, string.Format(Resources.FileLoader_OpenProject_XPositionsRead, project.Positions.Count));
        if (File.Exists(filePathFile3))
        {
            myOldSaves.ReadAt2(_dataControl, project, filePathFile3);
            SendProgress(60, string.Format(Resources.FileLoader_OpenProject_XTextpositionsRead, project.Zusatzpositionen.Count));
        }

        // Finds the project information file and loads in the object
        if (File.Exists(filePathProjInfo))
        {
            myOldSaves.ReadProjektInfo(filePathProjInfo, project.Kenndaten.B2063Data, project.Kenndaten);
        }

        // finds the attribute file and loads in the object
        if (File.Exists(filePathAtz))
        {
            myOldSaves.ReadAtz(project, filePathAtz);
        }
        // Find and load the collections of elements
        if (File.Exists(folderPathElements) && File.Exists(filePathElementCollection))
        {
            myOldSaves.ReadElemente(_dataControl, folderPathElements, project.ElementCol);
            myOldSaves.ReadAte(project, filePathElementCollection, project.ElementCol, project.InsertedElementCol);
        }

        if (File.Exists(filePathAkz))
        {
            // An existing AKZ file replaces the collection rather than merging with it.
            project.AkzCol = myOldSaves.ReadAkz(filePathAkz);
        }
        bool isOgUnitedProject = false;
        if (pt == ProjectType.ProjectMain && File.Exists(filePathIni))
        {
            // The INI is imported into the configuration only for a main project; otherwise
            // isOgUnitedProject stays false.
            prjConfig.ImportProjectIniToConfig(filePathIni, out isOgUnitedProject, _ae);
        }

        if (project.Hauptgruppen.Count > 0)
        {
            // With main groups the OG-united flag is set on each of them; without any it is kept
            // on the project instead.
            foreach (var hg in project.Hauptgruppen)
            {
                hg.IsOgUnited = isOgUnitedProject;
            }
        }
        else
        {
            project.IsOgUnitedProject = isOgUnitedProject;
        }

        // HeaderFooter and Kundentext load into XmlProject
        if (pt == ProjectType.ProjectMain)
        {
            if (File.Exists(filePathHeaderFooter))
            {
                // The U file supplies the two header lines and kunde.txt the two footer lines,
                // both written straight into prjConfig and only for a main project.
                myOldSaves.ReadHeaderFooterFile(filePathHeaderFooter, out prjConfig.HeaderFooter.Kopfzeile1, out prjConfig.HeaderFooter.Kopfzeile2);
            }
            if (File.Exists(filePathKunde))
            {
                myOldSaves.ReadHeaderFooterFile(filePathKunde, out prjConfig.HeaderFooter.Fusszeile1, out prjConfig.HeaderFooter.Fusszeile2);
            }
        }
        // A backup restore stops here, before prices and derived data are set.
        if (pt == ProjectType.BackupRestore) return;

        // update local prices
        if (_dataControl.Prt.LoadCurrentKalkpreistabelle())
        {
            // Local prices from the current calculation price table are applied to
            // _dataControl.Project, and only when that table loads; the prices saved with the
            // project are read afterwards.
            LogicPreistabelle.SetLocalPreisFromPreistabelle(_dataControl.Project, _dataControl.Config, _dataControl.Prt.SelectedPreistabelleCalc, false);
        }
        // load local prices and results
        myOldSaves.LoadLocalPreiss(project, path);
        if (project.LocalBieter.ProjectPreise.Count > 0) SendProgress(90, string.Format(Resources.FileLoader_OpenProject_XPricesRead, project.LocalBieter.ProjectPreise.Count));
        // Marks the project as coming from the legacy format, then derives undivided positions and
        // enabled states from the variants.
        project.LoadedFromOld = true;
        ConvertUtils.SetUngeteiltePositionenFromTextInput(_dataControl, project, project.Zusatzpositionen, _ae);
        ConvertUtils.SetUngeteiltePositionFromProjectInput(project, _dataControl, _ae);
        LogicProject.SetEnabledPositionsFromZzVar(project.Varianten, project.Positions);
        foreach (var position in project.Positions)
        {
            // Each position's keyword is taken from its position text; when no text is found the
            // helper is called with null.
            var txt = _dataControl.Ptm.GetPositionstext(project, position, _ae);
            if (txt != null)
            {

                position.Stichwort = txt.GetKurztext(position.ContentId, "");
            }

            position.Stichwort = LogicItemLoad.GetKurztext(position, txt);
        }
    }

    /// <summary>
    /// Opens a new project file (.atx)
    /// </summary>
    /// <param name="project">The project is loaded into this objet</param>
    /// <param name="prjConfig">The application settings are loaded in this objet</param>
    /// <param name="path">The path of the file to be opened</param>
    public void OpenXmlProject(LvProjectData project, ProjectConfig prjConfig, string path, out AccessControlClass.LizenzMode licenseMode, List<Action> deferredActions = null)
    {
        // load the new project file
        SendProgress(5, Resources.FileLoader_OpenProject_Title);
        // Open the file for reading, decrypt it and create a new XmlProject out of it.
        Encryption.DecryptProjectFile(out XmlDocument xmlDoc, out licenseMode, path, _ae);

        // Decryption runs first and reports its own errors; if the file is missing nothing more is
        // loaded.
        if (!File.Exists(path)) return;
        // deferredActions is handed on to the project loader unchanged.
        ProjectLoader pl = new ProjectLoader(_dataControl, project, prjConfig, xmlDoc, path, _ae, deferredActions);
        try
        {
            pl.Run();
            // Open additional MBX file
            var mbFilePath = Path.ChangeExtension(path, ".MBX");
            try
            {
                // The MBX file is optional; its failures are reported as Error, not Fatal, so the
                // project itself stays loaded.
                if (File.Exists(mbFilePath))
                {
                    SendProgress(20, Resources.FileLoader_OpenProject_ReadMb);
                    MbLoader mbl = new MbLoader(project, mbFilePath, _ae);
                    var mb = mbl.Run();
                    if (mb != null)
                    {
                        // The quantity calculation is stored under an empty-string key, replacing
                        // any existing collection.
                        project.MbCol = new Dictionary<string, Mengenberechnung> { { "", mb } };
                        // Example: file jump 10 and start 10 with config jump 5 and start 1
                        // resolves references using 10/10, restores 5/1 to the globals, then
                        // reassembles with 5/1. The globals are restored to the configured values
                        // before ReAssemble, so later code sees the configured numbering.
                        if (mbl.LineJump != _dataControl.ConfigPrg.MbLineJump || mbl.LineStart != _dataControl.ConfigPrg.MbLineStart)
                        {
                            // resolve references with the line numbering of the file, then assemble with the configured numbering
                            int configLineJump = _dataControl.ConfigPrg.MbLineJump;
                            int configLineStart = _dataControl.ConfigPrg.MbLineStart;
                            Globals.MbLineJump = mbl.LineJump;
                            Globals.MbLineStart = mbl.LineStart;
                            var silentAe = new AvaError("silent");
                            mb.ReReference(silentAe);
                            Globals.MbLineJump = configLineJump;
                            Globals.MbLineStart = configLineStart;
                            mb.ReAssemble(silentAe);
                        }
                    }
                    SendProgress(20, Resources.FileLoader_OpenProject_CalcMb);
                    // Recalculation runs whenever the MBX file exists, even when the loader
                    // returned nothing.
                    project.UpdateMb(null, _ae);
                }
            }
            catch (Exception e)
            {
                _ae.OnErrorFile(mbFilePath, ErrorType.Error, e.Message, []);
            }
        }
        catch (Exception exception)
        {
            // Any exception from the project loader marks the whole open as fatal.
            _ae.OnErrorFile(path, ErrorType.Fatal, exception.Message, []);
        }
    }

    /// <summary>
    /// Split up the menu item to the project path and name
    /// </summary>
    public static ProjectName ProjectPathFromMenuItem(string text, string projectPath)
    {
        if (text.Contains(Resources.IndentifierLv)) text = text.Replace(Resources.IndentifierLv, Path.DirectorySeparatorChar.ToString());
        if (string.IsNullOrEmpty(text)) return null;

        try
        {
            if (string.IsNullOrEmpty(text)) return null;
            var p = new ProjectName
            {
                AvaProjectPath = projectPath,
                Name = Path.GetFileName(Path.GetDirectoryName(text)),
                LeistungsverzeichnisName = Path.GetFileName(text)
            };
            return p.IsEmpty() ? null : p;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Returns true to load the current ".ATX" format and false to load ".AT0". Only ATX or neither
    /// present gives true, only AT0 gives false. With both present and ATX not newer, the user
    /// chooses: Yes gives false, Cancel sets cancel and gives true, anything else gives true. A
    /// newer ATX gives true without asking.
    /// </summary>
    public static bool ShouldLoadLvCurrentFormat(ProjectName pn, AvaError ae, ref bool cancel)
    {
        string atxFile = Path.ChangeExtension(pn.ProjektFilePath, ".ATX");
        string at0File = Path.ChangeExtension(pn.ProjektFilePath, ".AT0");
        string abxFile = Path.ChangeExtension(pn.ProjektFilePath, ".ABX");
        string ab0File = Path.ChangeExtension(pn.ProjektFilePath, ".AB0");
        if (at0File == null || atxFile == null)
        {
            // ChangeExtension yields null only for a null path, so this guards a missing project
            // path.
            return true;
        }
        if (!File.Exists(at0File) && !File.Exists(atxFile))
        {
            // The fatal error is raised only when no ABX or AB0 file exists either; the return
            // value is true in both cases.
            if (!File.Exists(abxFile) && !File.Exists(ab0File))
            {
                ae.OnErrorFile(atxFile, ErrorType.Fatal, Resources.FileLoader_NoProjectFileFound, []);
            }
            return true;
        }
        if (!File.Exists(at0File) && File.Exists(atxFile))
        {
            return true;
        }
        if (!File.Exists(atxFile) && File.Exists(at0File))
        {
            return false;
        }
        bool result = true;
        // Equal timestamps count as the old file being newer, so the user is asked.
        if (File.GetLastWriteTime(atxFile).CompareTo(File.GetLastWriteTime(at0File)) <= 0)
        {
            switch (AvaMessageBox.Show(Resources.FileLoader_FoundOldAndNewProjectFileOldNewer, ProductConfig.Instance.ProgramName,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Cancel: cancel = true; return true;
                case DialogResult.Yes: break;
                default: return true;
            }
            result = false;
        }
        return result;
    }

    #endregion

    #region Load

    /// <summary>
    /// Does nothing when the Spiegel folder is missing; otherwise the Spiegel is replaced, not
    /// merged. The Spiegel loader runs once before the bidder files are read and once after.
    /// </summary>
    internal void LoadSpiegel(LvProjectData project, string path, bool importing = false)
    {
        if (!Directory.Exists(path)) return;
        project.Spiegel = new PreisSpiegel(project);
        SpiegelLoader sl = new SpiegelLoader(ref project, Path.Combine(path, @"Spiegel.avs"), _ae);
        sl.Run(true);
        foreach (var filePath in Directory.GetFiles(path, @"*.bieter"))
        {
            try
            {
                // Each bidder file is loaded on its own; an exception skips only that file.
                var bieter = LoadBieter(project, filePath, importing);
                // A new bidder number is added. A repeated number from a virtual bidder only
                // copies its IsActive onto the existing entry; any other repeat is reported and
                // discarded.
                if (!project.Spiegel.BieterDictionary.ContainsKey(bieter.BieterNumber)) project.Spiegel.BieterDictionary.Add(bieter.BieterNumber, bieter);
                else if (bieter.IsVirtualBieter) project.Spiegel.BieterDictionary[bieter.BieterNumber].IsActive = bieter.IsActive;
                else _ae.OnError(Resources.FileLoader_LoadSpiegelTitle, ErrorType.Error, Resources.FileLoader_SpiegelLoadBieterXAlreadyExisting, new object[] { bieter.BieterNumber, bieter.Name });
            }
            catch (Exception ex)
            {
                _ae.OnErrorFile(filePath, ErrorType.Error, ex.Message, []);
            }
        }
        sl.Run(false);
    }

    private BieterSpiegel LoadBieter(LvProjectData p, string filePath, bool importing = false)
    {
        // Bidders start with the project's configured currency before their file is read.
        var b = new BieterSpiegel { Currency = _dataControl.Config.Currency };
        BieterLoader bl = new BieterLoader(ref b, p, _dataControl.Config, _dataControl.Pvm, filePath, _ae);
        bl.ReadBieterSpiegel();
        // change dirty flag to currently saved project file
        if (!importing) b.SetDirty(false, Globals.PathWorkSpiegel);
        return b;
    }

    /// <summary>Open the ava application configuration file</summary>
    /// <param name="filePath">Path of the file to be opened</param>
    public static SystemConfig LoadSystemConfig(string filePath, AvaError ae)
    {
        //This object is created and filled with data from the config file on hard disk
        //Needs to be here because it has to exist in both Try & catch otherwise
        SystemConfig obj = new SystemConfig();
        try
        {
            SystemConfigLoader scl = new SystemConfigLoader(filePath, ae);
            obj = scl.Run();
            obj.InitRemainingValues();
        }
        catch (Exception exception)
        {
            ae.OnErrorFile(filePath, ErrorType.Error, exception.Message, []);
        }
        return obj;
    }

    /// <summary>Open the ava application configuration file</summary>
    /// <param name="path">Path of the file to be opened</param>
    public static ServerConfig LoadServerConfig(string path, AvaError ae)
    {
        ServerConfig obj;
        try
        {
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            XmlSerializer xmlSer = new XmlSerializer(typeof(ServerConfig));
            obj = (ServerConfig)xmlSer.Deserialize(fs);
            fs.Close();
        }
        catch (Exception exception)
        {
            ae.OnErrorFile(path, ErrorType.Error, exception.Message, []);
            obj = null;
        }
        return obj;
    }

    /// <summary>Open the app configuration file for the project being currently used</summary>
    /// <param name="filePath">Path of the file to be opened</param>
    public static ProjectConfig LoadProjectConfig(string filePath, AvaError ae, bool silent = true)
    {
        //This object is created and filled with data from the config file on hard disk
        //Needs to be here because it has to exist in both Try & catch otherwise
        var prjConfig = new ProjectConfig();
        string oldConfigFilePath;
        if (Path.GetExtension(filePath) == ".cpt" && File.Exists(filePath))
        {
            try
            {
                ProjectConfigLoader pcl = new ProjectConfigLoader(filePath, ae);
                prjConfig = pcl.Run();
                prjConfig.InitRemainingValues();
            }
            catch (Exception exception)
            {
                ae.OnErrorFile(filePath, ErrorType.Error, exception.Message, []);
            }
            return prjConfig;
        }
        if (!silent)
            ae.OnErrorFile(filePath, ErrorType.Error, Resources.FileLoader_ProjectOpen_ConfigLoadError, []);

        oldConfigFilePath = Path.ChangeExtension(filePath, ".cfg");
        try
        {
            if (!File.Exists(oldConfigFilePath))
            {
                oldConfigFilePath = Path.Combine(Path.GetDirectoryName(filePath) ?? string.Empty, ProductConfig.Instance.ProCfgFileNameOld);
            }
            if (File.Exists(oldConfigFilePath))
            {
                FileStream fileStream = new FileStream(oldConfigFilePath, FileMode.Open, FileAccess.Read);
                XmlSerializer serializer = new XmlSerializer(typeof(Config.Deprecated.ProjectConfigClass));
                Config.Deprecated.ProjectConfigClass oldConfig = (Config.Deprecated.ProjectConfigClass)serializer.Deserialize(fileStream);
                if (oldConfig != null)
                {
                    // Values absent from the legacy file are filled before conversion into the new
                    // config.
                    oldConfig.InitializeRemainingValues();
                    fileStream.Close();
                    oldConfig.ToAvaProjectConfig(prjConfig);
                }
            }
            else if (!silent)
            {
                ae.OnErrorFile(oldConfigFilePath, ErrorType.Information, Resources.FileLoader_OpenProject_DefaultConfigWasSet, []);
            }
        }
        catch (Exception exception)
        {
            ae.OnErrorFile(oldConfigFilePath, ErrorType.Error, exception.Message, []);
        }
        return prjConfig;
    }

    /// <summary>
    /// Same fallback chain as LoadProjectConfig but for ".cpm" files; an absent legacy file is
    /// always reported as information, since there is no silent option.
    /// </summary>
    public static ProgramConfig LoadProgramConfig(string path, AvaError ae)
    {
        //This object is created and filled with data from the config file on hard disk
        //Needs to be here because it has to exist in both Try & catch otherwise
        ProgramConfig cfg = new ProgramConfig();
        string configFilePath;
        if (Path.GetExtension(path) == ".cpm" && File.Exists(path))
        {
            try
            {
                ProgramConfigLoader pcl = new ProgramConfigLoader(path, ae);
                cfg = pcl.Run();
                cfg.InitRemainingValues();
            }
            catch (Exception exception)
            {
                ae.OnError(exception, "", true);
            }
            return cfg;
        }
        configFilePath = Path.ChangeExtension(path, ".cfg");
        try
        {
            if (!File.Exists(configFilePath))
            {
                configFilePath = Path.Combine(Path.GetDirectoryName(path) ?? string.Empty, ProductConfig.Instance.ProCfgFileNameOld);
            }
            if (File.Exists(configFilePath))
            {
                //Open the file with low level FileStream
                FileStream fileStream = new FileStream(configFilePath, FileMode.Open, FileAccess.Read);
                //Define the required objects to convert the data into
                XmlSerializer serializer = new XmlSerializer(typeof(Config.Deprecated.ProjectConfigClass));
                Config.Deprecated.ProjectConfigClass oldConfig = (Config.Deprecated.ProjectConfigClass)serializer.Deserialize(fileStream);
                if (oldConfig != null)
                {
                    //Fill unavailable value parts with default data
                    oldConfig.InitializeRemainingValues();
                    //Close the file & stream objects
                    fileStream.Close();
                    //Convert data from old object into new object system
                    //This function was moved into the "Class itself" so no external "Converter" object/function is needed
                    oldConfig.ToProgramConfig(cfg, null);
                }
            }
            else
            {
                ae.OnErrorFile(configFilePath, ErrorType.Information, Resources.FileLoader_OpenProject_DefaultConfigWasSet, []);
            }
        }
        catch (Exception exception)
        {
            ae.OnErrorFile(configFilePath, ErrorType.Error, exception.Message, []);
        }
        return cfg;
    }

    #endregion

    #region Load LBs

    /// <summary>
    /// Registers every text book found under the texts folder in Globals.LbDictionary. New-format
    /// books are those with a "_&lt;folder&gt;.LBInfo" file. Old books listed in LB.DEF are
    /// converted only with write access to that folder. Without write access a warning is raised if
    /// any listed book is still missing.
    /// </summary>
    public void ReadLbs()
    {
        bool writeAccessOk = FileHandler.TestFolderWriteAccess(_dataControl.ConfigSys.PathTexts);
        var lbDefPath = Path.Combine(_dataControl.ConfigSys.PathTexts, "LB.DEF");
        try
        {
            var lockFilePath = Path.Combine(_dataControl.ConfigSys.PathTexts, "conv.lock");
            foreach (string directory in Directory.GetDirectories(_dataControl.ConfigSys.PathTexts))
            {
                string dirName = Path.GetFileName(directory);
                string lbInfoPath = Path.Combine(directory, "_" + dirName + ".LBInfo");
                // Load the new lb format
                if (File.Exists(lbInfoPath))
                {
                    Leistungsbuch lb = new Leistungsbuch(_dataControl.ConfigSys.PathTexts);
                    // Create the object to read the file with low level FileStream
                    try
                    {
                        LbInfoLoader lil = new LbInfoLoader(lb, lbInfoPath, _ae);
                        lil.Run();
                        // Keyed by book number, so a later folder with the same number replaces
                        // the earlier entry.
                        Globals.LbDictionary[lb.Nummer] = lb;
                    }
                    catch (Exception exception)
                    {
                        // A failing LBInfo file is only reported as a progress message; the other
                        // folders are still read.
                        SendProgress(0, exception.Message);
                    }
                }
            }
            if (File.Exists(lbDefPath))
            {
                var myOldSaves = new ReadOldSaves(_dataControl, _ae);
                // ReSharper disable once CollectionNeverUpdated.Local
                SortedDictionary<string, Leistungsbuch> lbDef = myOldSaves.ReadGeneralLBdef(lbDefPath, _dataControl.ConfigSys.PathTexts);

                // Convert and load the old lb format
                try
                {
                    // Stays true until the conversion lock has been taken, so the lock is acquired
                    // once, before the first conversion.
                    bool lockCreated = true;
                    if (!writeAccessOk)
                    {
                        if (lbDef.Values.Any(lb => !Globals.LbDictionary.Contains(lb.Nummer)))
                        {
                            _ae.OnError(_dataControl.ConfigSys.PathTexts, ErrorType.Warning,
                                "Ältere Leistungsbücher müssen vor der Verwendung von einem Administrator in das aktuelle Format konvertiert werden.");
                        }
                    }
                    // Only books with a number that are not already registered are converted.
                    foreach (var lb in lbDef.Values.Where(lb => !Globals.LbDictionary.Contains(lb.Nummer) && !string.IsNullOrEmpty(lb.Nummer)))
                    {
                        if (writeAccessOk)
                        {
                            if (writeAccessOk && lockCreated)
                            {
                                var lockCreateStatus = FileHandler.TryCreateLockFile(lockFilePath, out _dataControl.LbConvertLock);
                                // If the lock cannot be created the exception is reported against
                                // the lock path and no further books are converted.
                                if (!string.IsNullOrEmpty(lockCreateStatus)) throw new IOException(lockCreateStatus);
                                lockCreated = false;
                            }
                            try
                            {
                                // The book is registered before converting and removed again when
                                // conversion fails or throws, so the dictionary keeps only usable
                                // books.
                                if (!Globals.LbDictionary.Contains(lb.Nummer) & writeAccessOk) Globals.LbDictionary.Add(lb);
                                if (!ConvertOldLBinNewLb(lb)) Globals.LbDictionary.Remove(lb.Nummer);
                            }
                            catch (Exception exception)
                            {
                                Globals.LbDictionary.Remove(lb.Nummer);
                                _ae.OnError(Resources.FileLoader_LbConvertionTitle, ErrorType.Error, Resources.FileLoader_ConvertionOfLbXErrorY, new[] { lb.Nummer, exception.Message });
                            }
                        }
                    }

                }
                catch (Exception exception)
                {
                    _ae.OnErrorFile(lockFilePath, ErrorType.Error, exception.Message);
                }

                // Runs after the conversion attempts, whether or not one of them failed.
                FileHandler.FreeLockFile(_dataControl.LbConvertLock);
            }
        }
        catch (Exception exception)
        {
            _ae.OnErrorFile(lbDefPath, ErrorType.Error, exception.Message);
        }
    }

    /// <summary>
    /// Returns null when the source has no texts, existingLbTexte when the destination cannot be
    /// modified or the write fails, and the newly loaded texts on success. Translations from
    /// existingLbTexte are carried over first.
    /// </summary>
    public static PositionstextCollection ConvertSingleTextFile(DataControl dc, Leistungsbuch lb, string filePathSource,
        PositionstextCollection existingLbTexte, string filePathDestination, CurrentlyLoadedFiles loadedFiles, AvaError ae)
    {
        // Load texts of the source file
        PositionstextCollection lgTexte = TextLeistungsbuch.LoadSingleTextFile(dc, lb, filePathSource, ae);
        if (lgTexte == null || lgTexte.Count == 0) return null;
        if (existingLbTexte != null)
        {
            TakeNewItemsFromOlderNewFile(existingLbTexte, lgTexte);
        }
        // update members and leistungsgruppen
        foreach (Positionstext pText in lgTexte)
        {
            // Content id 0 is the main content; each alternative key is added after it, so every
            // variant is entered into the book's group collection.
            var currentContent = new List<int> { 0 };
            currentContent.AddRange(pText.GetContentAlternatives().GetKeys());
            foreach (int id in currentContent)
            {
                Leistungsbuch.InsertPosInLgGroupCollection(lb.MemberLgUlg, pText, id);
            }
        }
        if (!ResourceAccess.Shared.Check(filePathDestination, ResourceOperation.Modify, false, true).CanAttempt)
            return existingLbTexte;
        try
        {
            // The book lock is held while writing, and the write goes through a shared file
            // transaction that receives the path to write to.
            using (ResourceLockLease.Acquire(lb.LockPath))
            {
                SharedFileTransaction.Write(filePathDestination, path =>
                {
                    using (var ts = new TextSaver(path))
                    {
                        ts.WriteLeistungsgruppenFile(lgTexte, new CurrentlyLoadedFiles(), ae);
                        // An incomplete or non-XML result throws inside the transaction, so the
                        // failure is handled below and the existing texts are returned.
                        if (!ts.FileIsXml || !ae.IsSuccessful(false))
                            throw new IOException("Die konvertierte Textdatei wurde nicht vollständig erzeugt: " + filePathDestination);
                    }
                }, ae.Ct);
                loadedFiles.Add(filePathDestination, ae);
                ae.OnErrorFile(filePathDestination, ErrorType.Information, Resources.FileLoader_TextFileXIsConvertedToNewFormat, [filePathSource]);
            }
        }
        catch (Exception exception)
        {
            ResourceFailure.FromException(filePathDestination, ResourceOperation.Modify, exception).Report(ae);
            return existingLbTexte;
        }

        return lgTexte;


    }

    /// <summary>
    /// For each text present in both collections by TextIndex, translations of the main content are
    /// copied only when the old text has any. Translations of each old alternative are copied onto
    /// the same id unconditionally. Texts found only in one collection are left alone.
    /// </summary>
    private static void TakeNewItemsFromOlderNewFile(PositionstextCollection existingLbTexte, PositionstextCollection lbTexte)
    {
        foreach (var pText in existingLbTexte)
        {
            if (lbTexte.Contains(pText.TextIndex))
            {
                if (pText.GetContentObject(0).Translations.Count > 0)
                {
                    lbTexte[pText.TextIndex].GetContentObject(0).Translations = pText.GetContentObject(0).Translations;
                }

                foreach (var elementText in pText.GetContentAlternatives())
                {
                    lbTexte[pText.TextIndex].GetContentObject(elementText.Id).Translations = pText.GetContentObject(elementText.Id).Translations;
                }
            }
        }
    }

    /// <summary>Read all texts from a 'sy_lbxxx.tmp' file to "new format" Lv</summary>
    /// <param name="lb">The LB lb</param>
    private bool ConvertOldLBinNewLb(Leistungsbuch lb)
    {
// Test if lb is a A2063 or lb test
// add folder 'lb_nummer' to the texts folder and promote it to a leistungsbuch
        try
        {
            var lbPath = Path.Combine(_dataControl.ConfigSys.PathTexts, lb.Nummer);
            // A plain file with the book number as its name is deleted so the book folder can be
            // created.
            if (!Directory.Exists(lbPath))
            {
                if (File.Exists(lbPath))
                {
                    File.Delete(lbPath);
                }
                Directory.CreateDirectory(lbPath);
            }
            SendProgress(30, string.Format(Resources.FileLoader_ConvertLeistungsbuchXToNewFormat, lb.Nummer, lb.Kenndaten.Bezeichnung));
            // Legacy reading is forced only for this load; the finally block resets it even after
            // an exception.
            _dataControl.Ptm.ForceOld = true;
            var lbTexte = _dataControl.Ptm.LoadFullLeistungsbuch(lb, _ae, true);
            _dataControl.Ptm.ForceOld = false;
            if (!_ae.IsSuccessful(false)) return false;
            // The norm is chosen by the first validator that reports no errors: A2063, then B2063,
            // otherwise none with a flexible structure.
            if (IsA2063Lb(lb, lbTexte)) lb.BasedOnNorm = Norm.A2063;
            else if (IsB2063Lb(lb, lbTexte)) lb.BasedOnNorm = Norm.B2063;
            else
            {
                lb.BasedOnNorm = Norm.None;
                lb.Structure.AllowFlexibleStructure = true;
            }
            var filePathBilderLb = _dataControl.Ptm.GetTextFilePath(lb.Nummer, "__", true);
            if (File.Exists(filePathBilderLb))
            {
                var pText = TextLeistungsbuch.LoadSingleTextFile(_dataControl, lb, filePathBilderLb, _ae).FirstOrDefault();
                // The first text of the pictures file becomes the book's regulations when its long
                // text differs.
                if (pText != null && !LargeString.IsEqual(lb.LbBestimmungen, pText.GetLangtext(0), StringComparison.Ordinal)) lb.LbBestimmungen = pText.GetLangtext(0);
            }
            // Pumps UI messages until the text manager's sync finishes, so saving does not overlap
            // with it.
            while (_dataControl.Ptm.SyncIsBusy)
            {
                Application.DoEvents();
            }
            int countItems = lbTexte.Count;
            // The book counts as converted only after its info file is saved.
            if (!_dataControl.Ptm.TrySaveLbInfo(lb, _ae, true)) return false;
            SendProgress(40, string.Format(Resources.FileLoader_ConvertionOfXPositionsCompleted, countItems));
            return true;
        }
        catch (Exception exception)
        {
            _ae.OnError(Resources.FileLoader_LbConvertionTitle, ErrorType.Error, Resources.FileLoader_ConvertLbXError, new[] { lb.Nummer, exception.Message });
        }
        finally
        {
            _dataControl.Ptm.ForceOld = false;
        }
        return false;
    }

    /// <summary>
    /// Validates with a fresh error object so validation findings never reach the shared one; true
    /// only when no errors are found.
    /// </summary>
    private bool IsA2063Lb(Leistungsbuch lb, PositionstextCollection lbTexte)
    {
        var ae = new AvaError("");
        var val = new A2063Validator(_dataControl, ae);
        ae.ErrorList = val.CheckLeistungsbuch(lb, lbTexte, ValidatorMode.Validation);
        return ae.ErrorList.Count == 0;
    }

    /// <summary>
    /// Same check as IsA2063Lb, using the B2063 validator.
    /// </summary>
    private bool IsB2063Lb(Leistungsbuch lb, PositionstextCollection lbTexte)
    {
        var ae = new AvaError("");
        var val = new B2063Validator(_dataControl, ae);
        ae.ErrorList = val.CheckLeistungsbuch(lb, lbTexte, ValidatorMode.Validation);
        return ae.ErrorList.Count == 0;
    }

    #endregion
}
