/*
 * Loads the program's runtime environment at start-up and opens, restores, saves, renames and
 * moves LV projects, using file, folder and lock helpers in the same class. Saving runs from the
 * work folder to the project folder. SaveProject snapshots position texts and image sources, takes
 * a save lease, optionally writes legacy files, and moves or copies work files to the current LV
 * name. It then writes the XML project, cost-control and backup files and copies everything to the
 * target, either through a ProjectSaveTransaction or through SharedFileTransaction writes. Every
 * step shares the DataControl (Config, Project, ProjectFileLock, AbreData) and one AvaError whose
 * IsSuccessful state decides whether later steps still run. SaveProjectAs, RenameProject and
 * CloseDirtyProject change the project identity or prompt the user around that call, and restore
 * the previous identity when it fails.
 */
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.External;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Backup;
using LanbeVio.FileOperations.Internal;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.FileOperations.Internal.Project;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Validator;
using LanbeVio.Properties;
using LanbeVio.UiControls;
using DevExpress.XtraSpellChecker;
using System.Security.Cryptography;
using AccessControlClass = LanbeVio.Licensing.AccessControlClass;
using Attributes = LanbeVio.DataTypes.Pos.Attributes;

namespace LanbeVio.FileOperations
{
    /// <summary>
    /// Stateless static helpers. Callers pass the shared DataControl and an AvaError, and most
    /// failures are reported into that AvaError instead of being thrown, so callers check
    /// IsSuccessful between steps.
    /// </summary>
    public static class FileHandler
    {
        /// <summary>Project files the main program opens by their extension.</summary>
        public enum FileFormat
        {
            ATX,
            OnlvDataZip
        }

        /// <summary>Extensions of the project files as the file dialogs give them.</summary>
        public static class FileTypes
        {
            /// <summary>
            /// Gives the lower-case extension with its dot, e.g. OnlvDataZip gives ".onlv". Any
            /// enum value not listed gives an empty string.
            /// </summary>
            public static string GetFileDialogExtension(FileFormat format) => format switch
            {
                FileFormat.ATX => ".atx",
                FileFormat.OnlvDataZip => ".onlv",
                _ => ""
            };
        }

        //environment and projects
        public static void OpenEnvironmentMain(DataControl dc, AvaError ae)
        {
            // Any exception from one loading step skips all later steps and becomes a single Fatal
            // "Programmstart" error. The steps therefore run in a fixed order, and an earlier
            // failure leaves later managers uninitialised.
            try
            {
                // Here the FileLoader only reports progress percentages and is handed to the
                // position text manager; it loads no project.
                var fl = new FileLoader(dc, ae);
                fl.SendProgress(60, @"Lade LB-Informationen ...");

                //load parameter-list
                dc.Pvm.InitParameterVariableManager(dc.ConfigSys.Path3dMassen, new AvaError("Parameterlistenverwaltung"));
                // The parameter manager collects errors in its own AvaError, so they are copied
                // into the caller's ae here; otherwise they would be lost.
                ae.InsertErrorsFromAe(dc.Pvm.Ae);

                // Receives the caller's ae directly, so its errors need no copying step.
                dc.Ptm.InitPosTextManager(fl, ae);

                //Languages
                fl.SendProgress(65, @"Lade Sprach-Ressourcen ...");
                // Loads the language resources through the static LocalizationManager.
                LocalizationManager.InitLocalizationManager(dc, ae);

                //Price-tables
                fl.SendProgress(70, @"Lade Preistabellen ...");
                // Same pattern as the parameter list: price-table errors first go into a separate
                // AvaError and are merged into ae on the next line.
                dc.Prt.InitPreistabellenManager(dc, new AvaError("Preistabellenverwaltung"), ae);
                ae.InsertErrorsFromAe(dc.Prt.Ae);

                //KG-Tabellen
                fl.SendProgress(85, @"Lade Kostengruppen ...");
                // KostengruppenManager is static, so the selected KG file and group it holds are
                // read again by SaveProject.
                KostengruppenManager.InitKostengruppenManager(dc, ae);

                //Firmendatenbank
                fl.SendProgress(91, @"Lade Firmendatenbank ...");
                // The contact manager is initialised at the same progress value as the element and
                // spell-check steps that follow.
                dc.ContactMgr.InitContactManager(ae);

                //Elements
                fl.SendProgress(91, @"Lade Elemente ...");
                // InitElementManager must run before LoadElements, which fills the manager it sets
                // up.
                dc.Em.InitElementManager(dc, ae);
                dc.Em.LoadElements(ae);

                //Rechtschreibprüfung
                fl.SendProgress(91, @"Lade Rechtschreibprüfung ...");
                // Runs after the element step and before the BIM components.
                InitSpellChecker(dc);

                //M3D-Cad-Handler
                fl.SendProgress(98, @"Lade BIM-Komponenten ...");
                // ??= keeps an existing mail-slot instance and creates one only when none is set
                // yet.
                dc.M3dCadCom ??= new External.CadAvaMailSlot();

                // Always replaces the IFC enum extensions with a fresh instance built with ae.
                dc.M3dEnumExt = new IfcEnumExtensions(ae);

                // Runs last, so a low-space warning appears after all load errors.
                WarnLowDiskSpace(ae);
            }
            catch (Exception e)
            {
                // The exception message is appended to the fixed start-up text after a line break.
                ae.OnError("Programmstart", ErrorType.Fatal,
                           "Fehler beim Laden der Laufzeitumgebung\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Uses the current thread culture for checking. The German dictionary is always added, and
        /// the Austrian one only when ConfigSys.GaebVersion is false. The user dictionary, which
        /// uses the same culture, is added after both. Checking runs only on demand, not as the
        /// user types.
        /// </summary>
        private static void InitSpellChecker(DataControl dc)
        {
            dc.SpellChecker.Culture = System.Globalization.CultureInfo.CurrentCulture;
            dc.SpellChecker.Dictionaries.Add(
                new SpellCheckerOpenOfficeDictionary
                {
                    DictionaryPath = Globals.PathDictionaryDe,
                    GrammarPath = Globals.PathDictionaryDeGrammar
                });
            if (!dc.ConfigSys.GaebVersion)
                dc.SpellChecker.Dictionaries.Add(
                    new SpellCheckerOpenOfficeDictionary
                    {
                        DictionaryPath = Globals.PathDictionaryAt,
                        GrammarPath = Globals.PathDictionaryAtGrammar
                    });
            dc.SpellChecker.Dictionaries.Add(
                new Access.SharedSpellCheckerDictionary(dc.ConfigSys.PathUserDictionary) { Culture = System.Globalization.CultureInfo.CurrentCulture });
            dc.SpellChecker.SpellCheckMode = SpellCheckMode.OnDemand;
        }

        /// <summary>
        /// Warns when the drive of the projects or backup folder has 500 MB or less free.
        /// GetTotalFreeSpaceMb returns -1 when the drive can't be read, and that case gives no
        /// warning. Example: 499.5 warns, 500.0 warns, 500.1 and -1 do not.
        /// </summary>
        public static void WarnLowDiskSpace(AvaError ae)
        {
            var projects = GetTotalFreeSpaceMb(Globals.PathProjects);
            var backup = GetTotalFreeSpaceMb(Globals.PathBackup);
            if (projects <= 500 && projects != -1)
                ae.OnError("", ErrorType.Warning, "Verfügbarer Speicher für Projekt-Verzeichnis ist niedrig: {0}MB", projects);
            if (backup <= 500 && backup != -1)
                ae.OnError("", ErrorType.Warning, "Verfügbarer Speicher für Backup-Verzeichnis ist niedrig: {0}MB", backup);
        }

        /// <summary>
        /// Loads into a fresh LvProjectData and replaces the caller's project only when reading
        /// succeeds, so a failed load leaves the ref argument as it was. For imports the caller's
        /// own object is read into; it keeps its data and only its Id is replaced.
        /// </summary>
        public static bool LoadLvData(DataControl dc, ref LvProjectData project,
                                      ProjectName piName, AvaError ae,
                                      bool fromRestoreOrImport,
                                      bool newFormat, out ProjectConfig prjConfig,
                                      ProjectType type = ProjectType.ProjectMain)
        {
            //Open-file-mechanism
            var tempProject = new LvProjectData(null) { Id = new ProjectName(piName) };
            // For an import the caller's object becomes the read target, carrying the Id built
            // from piName.
            if (type == ProjectType.ProjectImport)
            {
                project.Id = tempProject.Id;
                tempProject = project;
            }

            var fl = new FileLoader(dc, ae);
            // On restore only, not on import, a licence is reserved for the start module before
            // the project is read.
            if (fromRestoreOrImport && type != ProjectType.ProjectImport)
            {
                dc.AccessControl.ReserveLicForModule(dc.AccessControl.SetStartModule());
            }

            // Starts from the current configuration; OpenProject may replace it through the ref
            // argument, and the caller receives the result via the out parameter.
            prjConfig = dc.Config;
            // Restores read from the work path, normal opens from the project path. Either way the
            // extension is swapped to ".ATX" for the new format or ".AT0" for the old one, e.g.
            // "...\LV1.xyz" becomes "...\LV1.ATX".
            var restorePath = System.IO.Path.ChangeExtension(fromRestoreOrImport ? tempProject.ProjektFilePathWork : tempProject.ProjektFilePath, newFormat ? ".ATX" : ".AT0");
            // Returns whether the project could be read; errors go into ae.
            var readResult = fl.OpenProject(tempProject, ref prjConfig, ae, fromRestoreOrImport, restorePath, type);
            if (readResult)
            {
                project = tempProject;
                // A restored project was read from the work folder, so its Id is pointed at the
                // projects folder, and the next save writes there and not back into the work
                // folder.
                if (fromRestoreOrImport) project.Id.AvaProjectPath = Globals.PathProjects;
            }

            return readResult;
        }

        /// <summary>
        /// Reads the licence mode a project was last saved with and compares it to the running
        /// program. Outside full mode, or with readonlyIgnore, any file may be opened and nothing
        /// is read. A mismatch asks the user whether to continue, and No returns false. The result
        /// is otherwise ae.IsSuccessful(true).
        /// </summary>
        public static bool TestProjectLicense(DataControl dc, ProjectName id, bool old, AvaError ae, bool readonlyIgnore = false)
        {
            //When starting program in read-only-mode all Files can be opened!
            if (dc.AccessControl.ProgramMode != AccessControlClass.LizenzMode.Full || readonlyIgnore)
                return true;

            AccessControlClass.LizenzMode lic;
            // Old-format projects keep the licence mode in the AT1 file, read through ReadOldSaves
            // into a throw-away project.
            if (old)
            {
                var projektFileNameAtT1 = System.IO.Path.ChangeExtension(id.ProjektFilePath, "AT1");
                var aros = new ReadOldSaves(dc, ae);
                aros.ReadAt1(new LvProjectData((LanbeVio.DataTypes.Lb.LeistungsbuchCollection)null, false), projektFileNameAtT1, out lic);
            }
            else
            {
                // New-format projects take the mode from decrypting the ATX file. The ABX file is
                // decrypted too only when it exists and the ATX said Full, so a non-full ABX mode
                // overrides a full ATX.
                var projektFileNameAtX = System.IO.Path.ChangeExtension(id.ProjektFilePath, ".ATX");
                var projektFileNameAbX = System.IO.Path.ChangeExtension(id.ProjektFilePath, ".ABX");
                Encryption.DecryptProjectFile(out _, out lic, projektFileNameAtX, ae);
                if (File.Exists(projektFileNameAbX) && lic == AccessControlClass.LizenzMode.Full)
                    Encryption.DecryptProjectFile(out _, out lic, projektFileNameAbX, ae);
            }

            // Asks only when the file's mode is neither Full nor the program's own mode and no
            // error has been recorded; answering No aborts the open.
            if (lic != AccessControlClass.LizenzMode.Full && lic != dc.AccessControl.ProgramMode &&
                 ae.IsSuccessful(true) &&
                 AvaMessageBox.Show(String.Format(Resources.FileHandler_WarningNotSavedInFullversion, lic),
                         ProductConfig.Instance.ProgramName,
                         MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return false;
            // Any decryption or read error recorded above makes the test fail.
            return ae.IsSuccessful(true);
        }

        /// <summary>
        /// Copy-constructs a new ProjectConfig from the current one, so existing settings carry
        /// over into the new project.
        /// </summary>
        public static void InitializeProjectConfiguration(DataControl dc, bool resetHeaders)
        {
            //set default configuration for new project
            dc.Config = new ProjectConfig(dc.Config);

            // Clears all header lines only when asked; NewProjectAsync always asks.
            if (resetHeaders)
                dc.Config.ResetAllKopfzeile();

            //init price-tables
            dc.Prt.LoadCurrentKalkpreistabelle();
            // The current calculation and estimate price tables are loaded for the new
            // configuration.
            dc.Prt.LoadCurrentSchaetzpreistabelle();
        }

        /// <summary>
        /// Blocks until NewProjectAsync finishes; NewProjectAsync awaits with
        /// ConfigureAwait(false).
        /// </summary>
        public static bool NewProject(DataControl dc, AvaError ae)
        {
            // The result is always true, because NewProjectAsync has no path that returns false.
            return NewProjectAsync(dc, ae).GetAwaiter().GetResult();
        }

        public static async Task<bool> NewProjectAsync(DataControl dc, AvaError ae)
        {
            // The open project is closed first, before dc.Config and dc.Project are replaced.
            await LogicProject.CloseProjectAsync(dc, ae).ConfigureAwait(false);

            // Empty project: its configuration comes from the local config file read on the next
            // line.
            var prj = new LvProjectData(null);

            //get config
            dc.Config = FileLoader.LoadProjectConfig(System.IO.Path.Combine(Globals.PathLocal, ProductConfig.Instance.AvaProjectCfgFileName), ae);

            // Headers are reset and price tables loaded for the freshly read configuration.
            InitializeProjectConfiguration(dc, true);

            dc.Project = prj;
            // Document tracking starts on the work documents folder, giving later dirty checks
            // their baseline.
            dc.Project.DocumentTrack.Init(Globals.PathWorkDocuments, ae);
            // Marked clean so that closing an untouched new project raises no save prompt.
            dc.Project.IsDirty = false;
            // Abrechnung data also starts empty.
            dc.AbreData = new AbreProjectData();
            return true;
        }

        /// <summary>
        /// Writes the system, program and machine configuration, then the KG definitions and
        /// localisation data. All of them report into the same ae, and none is skipped when an
        /// earlier one fails.
        /// </summary>
        public static void SaveRuntimeEnvironmentMain(DataControl dc, AvaError ae)
        {
            var fso = new FileSaver(dc, ae);
            fso.WriteSysConfig();
            fso.WritePrgConfig();
            fso.WriteMchConfig();
            KostengruppenManager.SaveKgDefFile(ae);
            LocalizationManager.SaveLocalizationManager(ae);
        }

        //project
        public static void SaveXmlProject(DataControl dc, LvProjectData p, AvaError ae, bool updateMd5, IAbrechnungCommands abre)
        {
            // Writes the project itself; updateMd5 is passed on unchanged.
            var fso = new FileSaver(dc, ae);
            fso.WriteProject(p, updateMd5);
            // The project configuration goes beside the work project file with the ".cpt"
            // extension.
            FileSaver.WriteProjectConfig(System.IO.Path.ChangeExtension(p.ProjektFilePathWork, ".cpt"), dc.Config, ae);
            // The measurement part is written only when MbCol exists and has at least one entry.
            if (p.MbCol is { Count: > 0 })
            {
                // Records each measurement image together with its current Source, so the exact
                // previous paths can be put back afterwards.
                var originalImagePaths = ImageAttributeHandler.GetAllGrafikPathsFromMb(p.GetMb())
                    .Select(image => (image, image.Source))
                    .ToArray();
                try
                {
                    // Image paths are pointed at the project's graphic folder only while the
                    // measurement file is written.
                    ImageAttributeHandler.UpdateGrafikPath(p.GetMb(), p.GrafikPath, "Mengenberechnung", ae);
                    FileSaver.WriteMengenberechnung(p, updateMd5);
                }
                finally
                {
                    // With an active ProjectSaveTransaction the recorded paths are restored one by
                    // one. Otherwise every image is pointed at the work graphic folder, where the
                    // editor keeps its copies. This runs even when writing throws.
                    if (ProjectSaveTransaction.Current != null)
                        foreach (var original in originalImagePaths)
                            original.image.Source = original.Source;
                    else
                        ImageAttributeHandler.UpdateGrafikPath(p.GetMb(), Globals.PathWorkGrafik, "Mengenberechnung", ae);
                }
            }
            // Only saves that update the checksums mark the configuration clean; SaveProject
            // passes false and clears the flag itself at the end.
            if (updateMd5)
                dc.Config.IsDirty = false;
            // Abrechnung data is saved only when a command object is given, AbreData exists and
            // the Abrechnung is not empty.
            if (abre != null && dc.AbreData != null && !abre.IsEmpty())
                abre.SaveAbre(updateMd5, ae);

            // The Spiegel file is written only when the project has one.
            if (p.Spiegel != null)
                fso.WriteSpiegel(p, updateMd5);
        }

        /// <summary>
        /// Saves the open project under another project or LV name. The identity and headers are
        /// changed in place, a full SaveProject runs with replaceTarget, and the lock moves to the
        /// target folder. If anything fails, the finally block puts back the original identity,
        /// Kenndaten, configuration and Abrechnung Id. The method does nothing when ae already
        /// holds errors.
        /// </summary>
        public static async Task<bool> SaveProjectAs(DataControl dc, ProjectName target, IAbrechnungCommands abre, AvaError ae)
        {
            if (!ae.IsSuccessful()) return false;

            // Everything needed for rollback is captured before any change, including Kenndaten
            // that SaveProject fills in.
            var project = dc.Project;
            var original = new ProjectName(project.Id);
            var originalConfig = dc.Config;
            var originalAbreProject = dc.AbreData?.Id;
            var originalName = project.Kenndaten.Vorhaben;
            var originalLvName = project.Kenndaten.LvBezeichnung;
            FileStream temporaryLock = null;
            var lockTransferred = false;

            try
            {
                // A new lock is needed when no lock is held or when the target folder differs from
                // the current one, compared by full path and ignoring case. Saving under a new LV
                // name in the same folder, with a lock already held, keeps the existing lock.
                if (dc.ProjectFileLock == null ||
                    !string.Equals(System.IO.Path.GetFullPath(original.ProjektDirectoryPath), System.IO.Path.GetFullPath(target.ProjektDirectoryPath), StringComparison.OrdinalIgnoreCase))
                {
                    // The lock file "ava.lock" is created in the target folder. A non-empty result
                    // means another holder or an access failure, and the save aborts.
                    var lockError = TryCreateLockFile(System.IO.Path.Combine(target.ProjektDirectoryPath, "ava.lock"), out temporaryLock);
                    if (!string.IsNullOrEmpty(lockError))
                    {
                        ae.OnError("Projektsperre", ErrorType.Fatal, lockError);
                        return false;
                    }
                }

                // The Id object is changed in place, so everything holding dc.Project sees the new
                // name during the save.
                project.Id.AvaProjectPath = target.AvaProjectPath;
                project.Id.Name = target.Name;
                project.Id.LeistungsverzeichnisName = target.LeistungsverzeichnisName;
                // Preserve every project configuration setting; only the header identity changes.
                dc.Config = new ProjectConfig(originalConfig);
                // Header example: Name "Haus" with LV "Rohbau" gives "Haus - Rohbau", while the
                // default LV name gives just "Haus".
                var lvPart = target.LeistungsverzeichnisName != VersionSpecific.DefaultLvName
                    ? $" - {target.LeistungsverzeichnisName}" : "";
                dc.Config.SetAllKopfzeile1($"{target.Name}{lvPart}");

                // Runs on the thread pool. The original LV name lets SaveProject find work files
                // still named after it. replaceTarget makes it copy rather than move work files
                // and commit through a transaction.
                await Task.Run(() => SaveProject(
                    dc, project, abre, ae, original.LeistungsverzeichnisName, replaceTarget: true));

                // A save that reported errors but did not throw still rolls back the identity
                // through the finally block.
                if (!ae.IsSuccessful())
                    return false;

                // Set before the lock swap, so the finally block no longer rolls back once the
                // save has succeeded.
                lockTransferred = true;
                // temporaryLock is null when the same-folder lock was kept, and then nothing is
                // swapped.
                if (temporaryLock != null)
                {
                    // The previously held lock (stored in newLock) is released only after the
                    // target lock has become dc.ProjectFileLock. temporaryLock is cleared so the
                    // finally block doesn't dispose the lock now in use.
                    var newLock = dc.ProjectFileLock;
                    dc.ProjectFileLock = temporaryLock;
                    temporaryLock = null;
                    newLock?.Dispose();
                }
                return true;
            }
            catch (Exception e)
            {
                ae.OnError("Projekt speichern unter", ErrorType.Fatal, e.Message);
                return false;
            }
            finally
            {
                // Disposes the target lock only when it was not handed over, e.g. after a failed
                // save.
                temporaryLock?.Dispose();
                // Restores every captured value, including Kenndaten that SaveProject may have
                // filled from the new name and the previous configuration object.
                if (!lockTransferred)
                {
                    project.Id.AvaProjectPath = original.AvaProjectPath;
                    project.Id.Name = original.Name;
                    project.Id.LeistungsverzeichnisName = original.LeistungsverzeichnisName;
                    project.Kenndaten.Vorhaben = originalName;
                    project.Kenndaten.LvBezeichnung = originalLvName;
                    dc.Config = originalConfig;
                    if (dc.AbreData != null)
                        dc.AbreData.Id = originalAbreProject;
                }
            }
        }

        /// <summary>
        /// Writes the project from the work folder into the project folder, including backup and legacy-format copies.
        /// </summary>
        public static async Task SaveProject(DataControl dc, LvProjectData project, IAbrechnungCommands abre,
            AvaError ae, string previousLvName = null, ProjectType projectType = ProjectType.ProjectMain, bool backup = true,
            bool replaceTarget = false)
        {
            // Stays false until every save step has succeeded; the finally block uses it to decide
            // whether to put the snapshots back.
            var completed = false;
            // Set only when the image cleanup asks for a verified backup, and handed to its
            // Complete call.
            string backupVerification = null;
            // Takes the Langtext of every content object of the extra positions and their trash
            // bin: the first content plus all alternatives. The image path rewriting below changes
            // these texts, and the snapshot is used to undo that on failure or after a
            // transactional commit.
            var positionstextSnapshot = project.Zusatzpositionen
                .Concat(project.ZusatzpositionenTrashBin)
                .SelectMany(pt => pt.GetContentAlternatives().Prepend(pt.GetContentObject(0)))
                .Select(content => (content, content.Langtext)).ToArray();
            // Records the measurement image comments and their Source. The array is null when the
            // project has no MbCol.
            var measurementImageSnapshot = project.MbCol?.Values
                .SelectMany(mb => mb).OfType<MblKommentar>()
                .Where(comment => comment.KType == MblKommentar.KommentarType.Image && comment.Ia != null)
                .Select(comment => (comment.Ia, comment.Ia.Source)).ToArray();
            // Abrechnung content is snapshotted only for replaceTarget saves with a non-empty
            // Abrechnung; otherwise both Abrechnung snapshots stay null and are skipped.
            var abreProject = replaceTarget && abre?.IsEmpty() == false ? dc.AbreData : null;
            var abrePositionstextSnapshot = abreProject?.Zusatzpositionen.Concat(abreProject.ZusatzpositionenTrashBin)
                .SelectMany(pt => pt.GetContentAlternatives().Prepend(pt.GetContentObject(0)))
                .Select(content => (content, content.Langtext)).ToArray();
            // Collects image comments from the Abrechnung sheets and from the sheets of each
            // Einzelrechnung among the additional invoices, taking both AmBr and Hilfsberechnung
            // and skipping null ones.
            var abreImageSnapshot = abreProject?.AmBlCol.Concat(abreProject.AzCol.SelectMany(az => az.AdditionalRechnungen)
                .OfType<Einzelrechnung>().SelectMany(invoice => invoice.AmBlEzCollection))
                .SelectMany(sheet => new[] { sheet.AmBr, sheet.Hilfsberechnung }).Where(mb => mb != null)
                .SelectMany(mb => mb.OfType<MblKommentar>())
                .Where(comment => comment.KType == MblKommentar.KommentarType.Image && comment.Ia != null)
                .Select(comment => (comment.Ia, comment.Ia.Source)).ToArray();
            try
            {
                // A project whose path still points at the work folder, such as a restored one, is
                // redirected to the configured projects folder.
                if (project.Id.AvaProjectPath == Globals.PathWork)
                    project.Id.AvaProjectPath = dc.ConfigSys.PathProjects;

                // sourceBase is the work project file without its extension, e.g. "W\A\LV1.x"
                // becomes "W\A\LV1"; the work files for each format are built from it.
                var sourceBase = System.IO.Path.Combine(
                    System.IO.Path.GetDirectoryName(project.ProjektFilePathWork) ?? "",
                    System.IO.Path.GetFileNameWithoutExtension(project.ProjektFilePathWork) ?? "");
                var sourceAvaPath = Globals.PathWork;
                // After a rename or save-as the work files still carry the previous LV name, so
                // that name is used to locate them.
                var sourceLvName = previousLvName ?? project.Id.LeistungsverzeichnisName;
                var sourceElementFolder = System.IO.Path.Combine(sourceAvaPath, sourceLvName);
                // The directory that holds the work project file, used as the source of ELEMENTE,
                // prjinfo.bin and kunde.txt.
                var targetElementFolder = System.IO.Path.GetDirectoryName(sourceBase);
                // target is the project file path without extension; every file in the project
                // folder is named from it.
                var target = System.IO.Path.Combine(
                    System.IO.Path.GetDirectoryName(project.ProjektFilePath) ?? "",
                    System.IO.Path.GetFileNameWithoutExtension(project.ProjektFilePath) ?? "");
                // Creates the project folder if it is missing and stops on failure, which ProofDir
                // reports as Fatal.
                if (!ProofDir(project.ProjektDirectoryPath, ae)) return;
                var targetParent = System.IO.Path.GetDirectoryName(target);
                if (!string.IsNullOrEmpty(targetParent) && !System.IO.Directory.Exists(targetParent))
                    System.IO.Directory.CreateDirectory(targetParent);

                ResourceLockLease saveLease;
                // Takes the save lease on the project folder, honouring ae.Ct. I/O, access and
                // cancellation failures are reported as errors and end the save before any file is
                // touched.
                try { saveLease = await ProjectImageCleanup.AcquireSaveLeaseAsync(project.ProjektDirectoryPath, ae.Ct); }
                catch (Exception e) when (e is IOException or UnauthorizedAccessException or OperationCanceledException)
                {
                    ae.OnError("Projekt sperren", ErrorType.Error, e.Message); return;
                }

                // The lease is held until every copy, the commit and the index update are done.
                using (saveLease)
                {
                    var sharedSession = SharedFileSession.ForDocument(project);
                    // replaceTarget saves go through a ProjectSaveTransaction that is committed
                    // near the end. Other saves use ProjectImageCleanup instead, so exactly one of
                    // the two is non-null.
                    using var rebuildTransaction = replaceTarget ? new ProjectSaveTransaction(project.ProjektDirectoryPath, sharedSession) : null;
                    using var imageCleanup = replaceTarget ? null : new ProjectImageCleanup(project.ProjektDirectoryPath, ae);

                    // Only main projects fill in default identity data and remember the last
                    // selections.
                    if (projectType == ProjectType.ProjectMain)
                    {
                        // Vorhaben defaults to the project name, and LvBezeichnung to the LV name
                        // unless that is the default name.
                        if (string.IsNullOrEmpty(project.Kenndaten.Vorhaben))
                            project.Kenndaten.Vorhaben = project.Id.Name;
                        if (string.IsNullOrEmpty(project.Kenndaten.LvBezeichnung) && project.Id.LeistungsverzeichnisName != VersionSpecific.DefaultLvName)
                            project.Kenndaten.LvBezeichnung = project.Id.LeistungsverzeichnisName;
                        project.LastSelectedHg = project.SelectedHg != null ? project.SelectedHg.Nummer : "";
                        project.LastSelectedOg = project.SelectedOg != null ? project.SelectedOg.Nummer : "";
                        project.LastSelectedLb = project.SelectedLb != null ? project.SelectedLb.Nummer : "";
                        dc.Config.LastSelectedKgFile = KostengruppenManager.SelectedKgFile != null ? KostengruppenManager.SelectedKgFile.Bezeichnung : "";
                        project.LastSelectedKg = KostengruppenManager.SelectedKg != null ? KostengruppenManager.SelectedKg.Nummer : "";
                        project.LastSelectedLt = project.SelectedLt?.Index ?? "";
                        dc.Config.LastSelectedTaxId = dc.SelectedTaxId;
                        // Mengenberechnung and Baukoordination are never stored as the module to
                        // reopen with.
                        if (dc.CurrentModule != ProgramModule.Mengenberechnung && dc.CurrentModule != ProgramModule.Baukoordination)
                            dc.Config.LastSelectedModul = dc.CurrentModule;
                    }

                    //update local image locations in positions
                    foreach (var pt in project.Zusatzpositionen)
                    {
                        // Image references in each extra position are pointed at the project
                        // graphic folder; the first error ends the save.
                        ImageAttributeHandler.UpdateGrafikPath(pt, project.GrafikPath, pt.PrintPrefix(false, "Z"), true, ae);
                        if (!ae.IsSuccessful()) return;
                    }
                    // Errors for trash-bin positions go into a throw-away AvaError and never stop
                    // the save.
                    foreach (var pt in project.ZusatzpositionenTrashBin)
                        ImageAttributeHandler.UpdateGrafikPath(pt, project.GrafikPath, pt.PrintPrefix(false, "Z"), true, new AvaError("silent"));

                    dc.Em.SaveAssociatedIfcFiles();

                    //0. AT0-file (minimum is empty localLB-list)
                    if (dc.ConfigPrg.SaveProjectsInOldFormat)
                    {
                        // A project with any local LB can't be written in the old format. That
                        // only warns: the legacy files are skipped and the rest of the save
                        // continues.
                        if (project.LocalLBs.Count > 0)
                            ae.OnError("Speichern SYDANIX-AVA - Alt", ErrorType.Warning,
                                "Projekt kann nicht im alten Format gespeichert werden, da es ein unbekanntes lokales Leistungsbuch verwendet!");
                        else
                        {
                            // The legacy files are written first and then copied file by file.
                            // CopyProjectFile skips any source that doesn't exist.
                            await new FileSaver(dc, ae).WriteOemProject(project, replaceTarget);

                            if (ae.IsSuccessful(true))
                            {
                                CopyProjectFile($"{sourceBase}.AT0", $"{target}.AT0", ae, sharedSession);
                                CopyProjectFile($"{sourceBase}.AT1", $"{target}.AT1", ae, sharedSession);
                                CopyProjectFile($"{sourceBase}.AT2", $"{target}.AT2", ae, sharedSession);
                                CopyProjectFile($"{sourceBase}.akz", $"{target}.akz", ae, sharedSession);
                                CopyProjectFile($"{sourceBase}.HG", $"{target}.HG", ae, sharedSession);
                                CopyProjectFile($"{sourceBase}.OG", $"{target}.OG", ae, sharedSession);
                                CopyProjectFile($"{sourceBase}.asvz", $"{target}.asvz", ae, sharedSession);
                                CopyProjectFile($"{sourceBase}.ate", $"{target}.ate", ae, sharedSession);
                                CopyProjectFile($"{sourceBase}.anpr", $"{target}.anpr", ae, sharedSession);
                                CopyProjectFile($"{sourceBase}.pr1", $"{target}.pr1", ae, sharedSession);
                                CopyProjectFile($"{sourceBase}.ATT", $"{target}.ATT", ae, sharedSession);
                                CopyProjectFile($"{sourceBase}.U", $"{target}.U", ae, sharedSession);
                                // These shared files come from the work directory and go to the
                                // target's parent folder, and only when both paths are known.
                                if (!string.IsNullOrEmpty(targetElementFolder) && !string.IsNullOrEmpty(targetParent))
                                {
                                    CopyProjectFile(System.IO.Path.Combine(targetElementFolder, "ELEMENTE"),
                                                    System.IO.Path.Combine(targetParent, "ELEMENTE"), ae, sharedSession);
                                    CopyProjectFile(System.IO.Path.Combine(targetElementFolder, "prjinfo.bin"),
                                                    System.IO.Path.Combine(targetParent, "prjinfo.bin"), ae, sharedSession);
                                    CopyProjectFile(System.IO.Path.Combine(targetElementFolder, "kunde.txt"),
                                                    System.IO.Path.Combine(targetParent, "kunde.txt"), ae, sharedSession);
                                }
                                if (!ae.IsSuccessful()) return;
                                // A stale ELEMENTE.2 in the target's parent folder is removed.
                                DeleteProjectFile(System.IO.Path.Combine(targetParent, "ELEMENTE.2"), ae);
                                // The INI file is copied only when replacing the target.
                                if (replaceTarget)
                                    CopyProjectFile($"{sourceBase}.INI", $"{target}.INI", ae, sharedSession);
                                // The target's IDX file is deleted.
                                DeleteProjectFile($"{target}.IDX", ae);
                            }
                        }
                    }

                    //1. move work files to source-folder and to new name
                    if (sourceElementFolder != sourceBase)
                    {
                        CopyOrMoveWorkFile(sourceElementFolder + ".ATX", sourceBase + ".ATX", ae, replaceTarget);
                        CopyOrMoveWorkFile(sourceElementFolder + ".cpt", sourceBase + ".cpt", ae, replaceTarget);
                        CopyOrMoveWorkFile(sourceElementFolder + ".KKX", sourceBase + ".KKX", ae, replaceTarget);
                        CopyOrMoveWorkFile(sourceElementFolder + ".MBX", sourceBase + ".MBX", ae, replaceTarget);
                        CopyOrMoveWorkFile(sourceElementFolder + ".ABX", sourceBase + ".ABX", ae, replaceTarget);
                        CopyFile(sourceElementFolder + ".ACD", sourceBase + ".ACD", ae);
                    }

                    if (!ae.IsSuccessful()) return;

                    // Writes the XML project, configuration, measurement, Abrechnung and Spiegel
                    // files into the work folder without updating checksums.
                    SaveXmlProject(dc, project, ae, false, abre);
                    if (!ae.IsSuccessful()) return;

                    //2. KKx-file (Kostenkontrollisten) if necessary
                    if (dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kostenschaetzung) &&
                        dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kostenkontrolle))
                    {
                        // The target KKX is deleted first, so when no new KKX is written no stale
                        // one remains in the project folder.
                        DeleteProjectFile(target + ".KKX", ae);
                        //write KKX file only if prices exists
                        if (dc.Project.Positions.Any(pos => Attributes.EinheitClass.IsSet(pos.Einheit)))
                            if (dc.Prt.SelectedPreistabelleEst != null || project.ProjektSchaetzpreise.Count > 0)
                                KostenkontrolleHandler.WriteKkXFile(dc, project, ae);
                    }

                    if (!ae.IsSuccessful()) return;

                    //4. Backup
                    var bh = new BackupHandler(ae);
                    bh.InitHandler();
                    if (backup)
                    {
                        await bh.BackupManualSave(project.ProjektDirectoryPath);
                        // Only a cleanup that needs backup verification gets the verified manual
                        // save recorded here.
                        if (imageCleanup?.NeedsBackupVerification == true)
                            backupVerification = bh.GetVerifiedManualSave(project.ProjektDirectoryPath);
                    }

                    if (!ae.IsSuccessful()) return;
                    // When an existing target file would be replaced, a verified manual backup of
                    // it is required. Without one the save stops as Fatal and nothing in the
                    // target is changed.
                    if (replaceTarget && System.IO.File.Exists(project.ProjektFilePath) && !bh.HasVerifiedManualSave(project.ProjektDirectoryPath))
                    {
                        ae.OnError("Projekt sichern", ErrorType.Fatal,
                            "Die Sicherung des vorhandenen Zielprojekts konnte nicht geprüft werden. Das Ziel bleibt unverändert.");
                        return;
                    }

                    //3. ATX-file
                    CopyProjectFile(sourceBase + ".ATX", target + ".ATX", ae, sharedSession);
                    CopyProjectFile(sourceBase + ".KKX", target + ".KKX", ae, sharedSession);
                    CopyProjectFile(sourceBase + ".cpt", target + ".cpt", ae, sharedSession);
                    CopyProjectFile(sourceBase + ".MBX", target + ".MBX", ae, sharedSession);
                    CopyProjectFile(sourceBase + ".ABX", target + ".ABX", ae, sharedSession);
                    CopyProjectFile(sourceBase + ".ACD", target + ".ACD", ae, sharedSession);

                    //5. document, Spiegel and M3D folders
                    if (Directory.Exists(Globals.PathWorkDocuments))
                        CopyProjectFolder(Globals.PathWorkDocuments, project.DocumentPath, ["*"], ae, sharedSession);

                    // Spiegel files are mirrored when the project has a Spiegel or the work
                    // Spiegel folder holds files. With an empty or missing work folder this clears
                    // the target folder.
                    if (project.Spiegel != null ||
                        (Directory.Exists(Globals.PathWorkSpiegel) &&
                         Directory.GetFiles(Globals.PathWorkSpiegel).Length != 0))
                        CopyProjectFolder(Globals.PathWorkSpiegel, project.SpiegelPath, ["*"], ae, sharedSession);

                    // M3D files are mirrored only when the work M3D folder holds files.
                    if (Directory.Exists(Globals.PathWorkM3d) && Directory.GetFiles(Globals.PathWorkM3d).Length != 0)
                        CopyProjectFolder(Globals.PathWorkM3d, project.M3DPath, ["*"], ae, sharedSession);

                    if (!ae.IsSuccessful()) return;

                    // Removes these Word documents, if present, next to the project file.
                    foreach (var fi in new[]
                             {
                                 project.Id.ProjektFilePath + "_Schlusstext.docx",
                                 project.Id.ProjektFilePath + "_Angebotsbestimmungen.docx",
                                 project.Id.ProjektFilePath + "_Deckblatt.docx"
                             })
                        DeleteProjectFile(fi, ae);

                    if (!ae.IsSuccessful()) return;

                    // The transaction is committed first. Then the texts and measurement images,
                    // which still refer to project paths, get their work-folder values back from
                    // the snapshots. Without a transaction the extra positions are instead pointed
                    // back at the work graphic folder.
                    if (rebuildTransaction != null)
                    {
                        rebuildTransaction.Commit(ae.Ct);

                        foreach (var original in positionstextSnapshot)
                            original.content.Langtext = original.Langtext;
                        if (measurementImageSnapshot != null)
                            foreach (var image in measurementImageSnapshot)
                                image.Ia.Source = image.Source;
                    }
                    else
                    {
                        foreach (var pt in project.Zusatzpositionen)
                            ImageAttributeHandler.UpdateGrafikPath(pt, Globals.PathWorkGrafik, pt.PrintPrefix(false, "Z"), false, ae);
                        foreach (var pt in project.ZusatzpositionenTrashBin)
                            ImageAttributeHandler.UpdateGrafikPath(pt, Globals.PathWorkGrafik, pt.PrintPrefix(false, "Z"), false, new AvaError("silent"));
                        if (!ae.IsSuccessful())
                            return;
                    }
                    // Clearing the dirty flags and re-reading the document state makes the saved
                    // state the new baseline for CloseDirtyProject.
                    project.IsDirty = false;
                    project.DocumentTrack.Init(Globals.PathWorkDocuments, ae);
                    // A fresh copy of the configuration, marked clean, replaces the current one.
                    dc.Config = new ProjectConfig(dc.Config) { IsDirty = false };
                    if (abre != null && dc.AbreData != null && !abre.IsEmpty()) dc.AbreData.IsDirty = false;

                    // Set before cleanup and indexing, so a failure there no longer restores the
                    // snapshots.
                    completed = true;
                    // The backup verification is passed only for main projects not saved in the
                    // old format; every other save passes null.
                    imageCleanup?.Complete(
                        projectType == ProjectType.ProjectMain && !dc.ConfigPrg.SaveProjectsInOldFormat ? backupVerification : null, ae.Ct);
                    // the saved LV joins the project index that the open dialog lists, as a SiGe save does
                    var index = new LogicProjectIndex(project.Id.AvaProjectPath, false, ae);
                    // The index is rebuilt first and then gets this project file added.
                    index.Run();
                    index.UpdateProjectFileIndex(project.Id.Name, project.Id.LeistungsverzeichnisName, project.Id.AvaProjectPath, LogicProjectIndex.Mode.Add, LogicProjectIndex.FileType.ProjectFile);
                }
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException or OperationCanceledException)
            {
                // Only I/O, access and cancellation failures are caught here. Other exceptions
                // propagate, though the finally block still restores the snapshots.
                ae.OnError("Projektdateien speichern", ErrorType.Fatal, e.Message);
            }
            finally
            {
                // Any exit before completion, whether an early return or an exception, puts back
                // the Abrechnung and project position texts and image sources captured at the
                // start.
                if (!completed)
                {
                    if (abrePositionstextSnapshot != null)
                        foreach (var original in abrePositionstextSnapshot)
                            original.content.Langtext = original.Langtext;
                    if (abreImageSnapshot != null)
                        foreach (var image in abreImageSnapshot)
                            image.Ia.Source = image.Source;

                    foreach (var original in positionstextSnapshot)
                        original.content.Langtext = original.Langtext;
                    if (measurementImageSnapshot != null)
                        foreach (var image in measurementImageSnapshot)
                            image.Ia.Source = image.Source;
                }
            }
        }

        /// <summary>
        /// keepOriginal copies and leaves the source in place; otherwise the file is moved with MD5
        /// validation.
        /// </summary>
        static void CopyOrMoveWorkFile(string source, string target, AvaError ae, bool keepOriginal)
        {
            if (keepOriginal) CopyFile(source, target, ae);
            else MoveFile(source, target, ae);
        }

        /// <summary>
        /// A target covered by the active save transaction has its deletion staged there; any other
        /// target is deleted at once.
        /// </summary>
        static void DeleteProjectFile(string target, AvaError ae)
        {
            var transaction = ProjectSaveTransaction.Current;
            if (transaction?.Contains(target) == true)
                transaction.Delete(target);
            else
                DeleteFile(target, ae);
        }

        /// <summary>
        /// Does nothing once ae holds an error or when the source is missing, so a chain of calls
        /// stops after the first failure. A target covered by the active transaction is staged
        /// there. A byte-identical existing target is left untouched. Otherwise the copy is staged
        /// and written through SharedFileTransaction.Write. Any exception becomes a Fatal error for
        /// the target.
        /// </summary>
        static void CopyProjectFile(string source, string target, AvaError ae, SharedFileSession session = null)
        {
            if (!ae.IsSuccessful() || !File.Exists(source)) return;
            try
            {
                var transaction = ProjectSaveTransaction.Current;
                if (transaction?.Contains(target) == true)
                {
                    transaction.Copy(source, target);
                    return;
                }

                if (File.Exists(target) && FileCompare(source, target))
                    return;

                SharedFileTransaction.Write(target, staged => File.Copy(source, staged), ae.Ct, session);
            }
            catch (Exception e)
            {
                ae.OnErrorFile(target, ErrorType.Fatal, e.Message);
            }
        }

        /// <summary>
        /// Makes the target's top-level files match the source's filtered files. It also runs when
        /// only the target exists; with no source files, every target file is then deleted. A dummy
        /// file name inside the target checks whether the active transaction covers the folder.
        /// </summary>
        static void CopyProjectFolder(string source, string target, string[] extensions, AvaError ae, SharedFileSession session = null)
        {
            if (!ae.IsSuccessful() || (!Directory.Exists(source) && !Directory.Exists(target))) return;
            try
            {
                var transaction = ProjectSaveTransaction.Current;
                if (transaction?.Contains(System.IO.Path.Combine(target, "_")) == true)
                {
                    transaction.CopyFolder(source, target);
                    return;
                }

                // Publication artifacts are excluded from both sides. A "*" in extensions accepts
                // every file; otherwise the extension is compared ignoring case.
                var sources = Directory.Exists(source)
                    ? Directory.GetFiles(source).Where(file => !RecoveryWorkspace.IsPublicationArtifact(file))
                        .Where(file => extensions.Contains("*") || extensions.Contains(Path.GetExtension(file), StringComparer.OrdinalIgnoreCase)).ToArray()
                    : [];
                var names = sources.Select(Path.GetFileName).ToHashSet(StringComparer.OrdinalIgnoreCase);
                // Example: source {a, b} and target {b identical, c} give deletes {c} and updates
                // {a}, and b is left alone.
                var deletes = Directory.Exists(target)
                    ? Directory.GetFiles(target).Where(file => !RecoveryWorkspace.IsPublicationArtifact(file))
                        .Where(file => !names.Contains(Path.GetFileName(file))).ToArray()
                    : [];
                var updates = sources.Where(file =>
                    !File.Exists(System.IO.Path.Combine(target, System.IO.Path.GetFileName(file))) ||
                    !FileCompare(file, System.IO.Path.Combine(target, System.IO.Path.GetFileName(file)))).ToArray();
                // Nothing differs, so no transaction is opened.
                if (deletes.Length == 0 && updates.Length == 0) return;

                // Deletions and copies are staged in one folder transaction and applied together
                // by Commit, which honours ae.Ct.
                using var folderTransaction = new SharedFileTransaction(target, session);
                foreach (var file in deletes)
                    folderTransaction.StageDelete(file);
                foreach (var file in updates)
                {
                    var destination = System.IO.Path.Combine(target, Path.GetFileName(file));
                    folderTransaction.Stage(destination, staged => File.Copy(file, staged), false);
                }
                folderTransaction.Commit(ae.Ct);
            }
            catch (Exception e)
            {
                ae.OnError(target, ErrorType.Fatal, e.Message);
            }
        }

        public static void SaveLeistungsbuchInfo(DataControl dc, Leistungsbuch newLb, AvaError ae)
        {
            var fso = new FileSaver(dc, ae);
            fso.WriteLbInfo(newLb);
        }

        /// <summary>
        /// Default overload: asks with a Yes/No/Cancel message box. The internal overload takes the
        /// prompt as a delegate, so it can run without a dialog.
        /// </summary>
        public static bool? CloseDirtyProject(DataControl dc, LvProjectData project, IAbrechnungCommands abre, AvaError ae)
            => CloseDirtyProject(dc, project, abre, ae,
                message => AvaMessageBox.Show(
                    message,
                    ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question));

        /// <summary>
        /// Returns true when the project may be closed: nothing dirty, saved, or the user chose No.
        /// It returns false when the user chose Yes but the project has the default LV name or
        /// comes from a restore, so it isn't saved here. It returns null on Cancel, a read-only
        /// program, or a failed save.
        /// </summary>
        internal static bool? CloseDirtyProject(DataControl dc, LvProjectData project,
            IAbrechnungCommands abre, AvaError ae, Func<string, DialogResult> confirmSave)
        {
            var abreData = abre?.IsDirty ?? false;
            var projectData = project.IsDirty;
            var confData = dc.Config.IsDirty;
            var docData = !project.DocumentTrack.DocInfoEqual(ae);
            // Configuration changes count only when the project has positions, because && binds
            // tighter than ||. Project, document or Abrechnung changes always prompt.
            if ((projectData || confData && project.Positions.Count > 0) || docData || abreData)
            {
                var result = confirmSave(GetProjectSaveQuestion(projectData, confData, docData, abreData));

                if (result == DialogResult.Yes && project.Id.LeistungsverzeichnisName != VersionSpecific.DefaultLvName && !project.FromRestore)
                {
                    // A read-only program can't save, so closing is refused with null.
                    if (dc.ReadOnlyMode)
                    {
                        ae.OnError("Lizenzüberprüfung", ErrorType.Fatal, "Projekt kann nicht gespeichert werden!");
                        return null;
                    }

                    // Blocks the caller until the thread-pool save has finished.
                    Task.Run(() => SaveProject(dc, project, abre, ae)).Wait();

                    if (!ae.IsSuccessful())
                        return null;
                }
                else if (result.Equals(DialogResult.Yes))
                {
                    return false;
                }
                else if (result.Equals(DialogResult.Cancel))
                {
                    return null;
                }
            }

            // A project without a file name falls back to the default LV name.
            if (string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(project.ProjektFileName)))
                project.Id.LeistungsverzeichnisName = VersionSpecific.DefaultLvName;

            // Deletes the work files of this project, its documents and its work subfolders (all =
            // false), so they aren't offered for restore on the next start.
            ClearRestoreFiles(Path.Combine(Path.GetDirectoryName(project.ProjektFilePathWork) ?? string.Empty, Path.GetFileNameWithoutExtension(project.ProjektFilePathWork) ?? ""), ae, false);

            return true;
        }

        /// <summary>
        /// An Abrechnung or project change, or configuration and documents changed together, gives
        /// the general question. Only configuration changes give the configuration question, and
        /// only document changes give the documents question. Example: config true and documents
        /// false gives the configuration question.
        /// </summary>
        static string GetProjectSaveQuestion(bool projectDirty, bool configDirty, bool documentsDirty, bool abreDirty)
        {
            if (abreDirty || projectDirty || configDirty && documentsDirty)
                return Resources.QSaveChangesToProject;
            else if (configDirty)
                return Resources.QSaveChangesConfigToProject;
            return Resources.QSaveChangesDocsToProject;
        }

        // restore project from work-folder
        public static bool RestoreProject(DataControl dc, out LvProjectData project,
                                          bool loadNewFormat, AvaError ae)
        {
            // Filled by LoadLvData for the candidate last loaded, and applied to dc.Config only
            // when a restore is accepted.
            ProjectConfig restoredConfig = null;
            var restored = RestoreProject(out project, Globals.PathWork,
                path =>
                {
                    // Each ATX in the work folder becomes a candidate whose LV name is the file
                    // name, e.g. "LV1.ATX" gives LV "LV1".
                    var candidate = new LvProjectData(null)
                    {
                        Id =
                        {
                            AvaProjectPath = Globals.PathWork,
                            LeistungsverzeichnisName = Path.GetFileNameWithoutExtension(path)
                        }
                    };
                    // Loads in restore mode. A failed load gives null, so the file is skipped
                    // without a question.
                    return LoadLvData(dc, ref candidate, candidate.Id, ae, true,
                                      loadNewFormat, out restoredConfig) ? candidate : null;
                },
                ConfirmRecovery, ae);

            // The file name is shown in the question, and Yes accepts the restore.
            bool ConfirmRecovery(string path)
            {
                return AvaMessageBox.Show(
                    string.Format(Resources.FileHandler_RestoreProjectYesNo, Path.GetFileName(path)),
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes;
            }

            if (restored)
                dc.Config = restoredConfig;
            return restored;
        }

        /// <summary>
        /// Goes through the ATX files in the restore folder, oldest write time first. Files that
        /// don't load are skipped. A declined file has its errors cleared and its restore files
        /// deleted, and the next file is tried. The first accepted one becomes the project, marked
        /// FromRestore. Exceptions for one file are reported and the loop goes on.
        /// </summary>
        internal static bool RestoreProject(out LvProjectData project, string restorePath,
            Func<string, LvProjectData> loadProject, Func<string, bool> confirmRecovery, AvaError ae)
        {
            // The out project is an empty project, not null, whenever nothing is restored.
            project = new LvProjectData(null);
            try
            {
                foreach (var differenceFile in new DirectoryInfo(restorePath).GetFiles("*.ATX").OrderBy(f => f.LastWriteTime))
                {
                    try
                    {
                        var candidate = loadProject(differenceFile.FullName);
                        if (candidate == null) continue;
                        if (!confirmRecovery(differenceFile.FullName))
                        {
                            ae.ErrorList.Clear();
                            ClearRestoreFiles(Path.Combine(restorePath, Path.GetFileNameWithoutExtension(differenceFile.Name)), ae, true);
                            continue;
                        }

                        project = candidate;
                        project.FromRestore = true;
                        return true;
                    }
                    catch (Exception e)
                    {
                        ae.OnError("Projekt wiederherstellen", ErrorType.Fatal, e.Message);
                    }
                }
            }
            catch (Exception exception)
            {
                // Catches failures outside the per-file handling, e.g. a missing or unreadable
                // restore folder.
                ae.OnError("Projekt wiederherstellen", ErrorType.Fatal, exception.Message);
            }

            return false;
        }

        // clear restore files
        public static void ClearRestoreFiles(string p, AvaError ae, bool all)
        {
            // p is a path without extension; each project file is built by appending an extension
            // to it.
            if (string.IsNullOrEmpty(p)) return;
            string path = Path.GetDirectoryName(p) ?? "";

            // Rebuilds p from its directory and file name; a bare file name gives an empty
            // directory and stays unchanged.
            p = Path.Combine(path, Path.GetFileName(p));

            if (string.IsNullOrEmpty(p)) return;

            DeleteFile(p, ".ATX", ae);
            DeleteFile(p, ".MBX", ae);
            DeleteFile(p, ".cpt", ae);
            DeleteFile(p, ".AT0", ae);
            DeleteFile(p, ".ACD", ae);
            DeleteFile(p, ".ABX", ae);
            DeleteFile(p, ".AT1", ae);
            DeleteFile(p, ".AT2", ae);
            DeleteFile(p, ".HG", ae);
            DeleteFile(p, ".OG", ae);
            DeleteFile(p, ".akz", ae);
            DeleteFile(p, ".asvz", ae);
            DeleteFile(p, ".ate", ae);
            DeleteFile(p, ".anpr", ae);
            DeleteFile(p, ".INI", ae);
            DeleteFile(p, ".ATT", ae);
            DeleteFile(p, ".U", ae);

            // all = false also removes every .docx in the folder, the ELEMENTE and kunde.txt files
            // and the work subfolders, then resets the internal image counter. all = true, used
            // when a restore is declined, removes only this project's own files.
            if (!all)
            {
                foreach (var file in Directory.GetFiles(path))
                {
                    if (Path.GetExtension(file).Equals(".docx", StringComparison.CurrentCultureIgnoreCase))
                        DeleteFile(file, "", ae);
                }

                DeleteFile(Path.Combine(path, "ELEMENTE"), "", ae);
                DeleteFile(Path.Combine(path, "kunde.txt"), "", ae);

                FullFolderDelete(Path.Combine(path, "Dokumente"), ["*"], ["*"], [], ae);
                FullFolderDelete(Path.Combine(path, VersionSpecific.DefaultLvName), ["*"], ["*"], [], ae);
                FullFolderDelete(Path.Combine(path, "Grafik"), ["*"], ["*"], [], ae);
                FullFolderDelete(Path.Combine(path, "Spiegel"), ["*"], ["*"], [], ae);
                FullFolderDelete(Path.Combine(path, "M3D"), ["*"], ["*"], [], ae);
                FullFolderDelete(Path.Combine(path, "devXImg"), ["*"], ["*"], [], ae);
                Globals.InternalImageCount = 0;
            }
        }

        //shorten path for usage in spellchecker-list
        public static string GetShortenedPath(string longPath)
        {
            // Paths up to 260 characters are returned unchanged. Longer ones are copied, when the
            // file exists, into the temp folder under the same file name, replacing any earlier
            // copy. The temp path is returned either way, so two long paths with the same file
            // name share one temp file.
            if (longPath.Length <= 260) return longPath;

            var tmpDir = Path.GetTempPath();
            var fName = Path.GetFileName(longPath);
            var shortPath = Path.Combine(tmpDir, fName);

            if (File.Exists(longPath))
            {
                File.Copy(longPath, shortPath, true);
            }

            return shortPath;
        }

        /// <summary>
        /// Does nothing when the source is missing or no destination is given. A differing
        /// destination is deleted first. An identical one is kept, the source isn't moved, and the
        /// source stays where it is. With validate, the destination must exist and match the
        /// source's MD5 taken before the move. Exceptions become errors.
        /// </summary>
        public static void MoveFile(string sourceFile, string destinationFile, AvaError ae, bool validate = true)
        {
            try
            {
                if (!File.Exists(sourceFile) || string.IsNullOrEmpty(destinationFile)) return;

                var sourceChecksum = validate ? GetFileMd5(sourceFile) : "";

                if (File.Exists(destinationFile))
                {
                    if (!FileCompare(sourceFile, destinationFile))
                        File.Delete(destinationFile);
                }
                else
                {
                    var destinationDir = Path.GetDirectoryName(destinationFile);
                    if (!string.IsNullOrEmpty(destinationDir) && !Directory.Exists(destinationDir))
                        Directory.CreateDirectory(destinationDir);
                }

                if (!File.Exists(destinationFile)) File.Move(sourceFile, destinationFile);

                if (!validate) return;

                if (!File.Exists(destinationFile))
                    ae.OnErrorFile(destinationFile, ErrorType.Error,
                                   "Datei wurde nicht korrekt verschoben. Bitte Speichern erneut ausführen.");
                else
                {
                    var destChecksum = GetFileMd5(destinationFile);
                    if (!string.Equals(sourceChecksum, destChecksum, StringComparison.OrdinalIgnoreCase))
                        ae.OnErrorFile(destinationFile, ErrorType.Error, "Datei wurde unvollständig verschoben. Bitte Speichern erneut ausführen.");
                }
            }
            catch (Exception e)
            {
                ae.OnErrorFile(sourceFile, ErrorType.Error, e.Message);
            }
        }

        /// <summary>
        /// Makes the new folder hold the filtered files of the old one, moving only missing or
        /// changed files. Top-level files in the new folder not named in the snapshot are deleted
        /// whatever their extension. Identical files stay in the old folder. The result is checked
        /// against the snapshot's names and hashes.
        /// </summary>
        public static void MoveFolder(string oldLocation, string newLocation, string[] extensions, AvaError ae)
        {
            if (oldLocation == newLocation) return;
            if (!Directory.Exists(oldLocation))
            {
                // With no old folder, the matching files and all subfolders of the new folder are
                // removed, and the new folder too once no top-level files are left.
                if (Directory.Exists(newLocation))
                    FullFolderDelete(newLocation, extensions, ["*"], [], ae);
                return;
            }

            if (!Directory.Exists(newLocation))
                Directory.CreateDirectory(newLocation);

            // Taken before anything moves, because moving removes the files it describes.
            var expectedFiles = GetFilteredFilesSnapshot(oldLocation, extensions, ae);

            foreach (var existingFile in Directory.GetFiles(newLocation, "*", SearchOption.TopDirectoryOnly))
            {
                var fileName = Path.GetFileName(existingFile);
                if (!expectedFiles.ContainsKey(fileName))
                    DeleteFile(existingFile, ae);
            }

            foreach (var file in Directory.GetFiles(oldLocation, "*", SearchOption.TopDirectoryOnly))
            {
                if (extensions.Contains("*") || extensions.Contains(Path.GetExtension(file), StringComparer.OrdinalIgnoreCase))
                {
                    var dest = Path.Combine(newLocation, Path.GetFileName(file));
                    if (!File.Exists(dest) || !FileCompare(file, dest))
                        MoveFile(file, dest, ae, validate: false);
                }
            }

            if (!ValidateFolderSync(newLocation, expectedFiles, extensions, ae))
                ae.OnError("Ordner synchronisieren", ErrorType.Error, "Synchronisierung unvollständig ({0}). Bitte speichern Sie erneut.", newLocation);
        }

        /// <summary>
        /// Maps each filtered top-level file name, ignoring case, to its MD5. A file that can't be
        /// hashed gets an empty hash, so validation only checks that it is present.
        /// </summary>
        static Dictionary<string, string> GetFilteredFilesSnapshot(string folderPath, string[] extensions, AvaError ae)
        {
            var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var file in Directory.GetFiles(folderPath, "*", SearchOption.TopDirectoryOnly))
            {
                if (extensions.Contains("*") || extensions.Contains(Path.GetExtension(file), StringComparer.OrdinalIgnoreCase))
                {
                    try
                    {
                        map[Path.GetFileName(file)] = GetFileMd5(file);
                    }
                    catch (Exception ex)
                    {
                        ae.OnError("Datei prüfen", ErrorType.DebugWarning, ex.Message);
                        map[Path.GetFileName(file)] = "";
                    }
                }
            }
            return map;
        }

        /// <summary>
        /// True only when the target has exactly as many filtered files as the snapshot, every
        /// snapshot name is present and every non-empty hash matches. Any exception gives false.
        /// </summary>
        static bool ValidateFolderSync(string targetFolder, Dictionary<string, string> expectedFiles,
                                       string[] extensions, AvaError ae)
        {
            try
            {
                var targetFiles = Directory.GetFiles(targetFolder, "*", SearchOption.TopDirectoryOnly)
                    .Where(f => extensions.Contains("*") || extensions.Contains(Path.GetExtension(f), StringComparer.OrdinalIgnoreCase))
                    .ToDictionary(f => Path.GetFileName(f), f => f, StringComparer.OrdinalIgnoreCase);

                if (targetFiles.Count != expectedFiles.Count)
                    return false;

                foreach (var kv in expectedFiles)
                {
                    if (!targetFiles.TryGetValue(kv.Key, out var fullPath))
                        return false;

                    if (!string.IsNullOrEmpty(kv.Value))
                    {
                        var actual = GetFileMd5(fullPath);
                        if (!string.Equals(kv.Value, actual, StringComparison.OrdinalIgnoreCase))
                            return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ae.OnError("Ordner synchronisieren", ErrorType.DebugWarning, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the MD5 as upper-case hex; callers compare it ignoring case.
        /// </summary>
        static string GetFileMd5(string filePath)
        {
            using var md5 = MD5.Create();
            using var stream = File.OpenRead(filePath);
            var hash = md5.ComputeHash(stream);
            return Convert.ToHexString(hash);
        }

        /// <summary>
        /// Reads both files completely into memory and compares them byte for byte.
        /// </summary>
        static bool FileCompare(string file1, string file2)
        {
            var file1Bytes = File.ReadAllBytes(file1);
            var file2Bytes = File.ReadAllBytes(file2);
            return file1Bytes.SequenceEqual(file2Bytes);
        }

        /// <summary>
        /// The extension is appended as given, e.g. "W\LV1" and ".ATX" give "W\LV1.ATX". An empty
        /// extension uses the path as it is.
        /// </summary>
        public static void DeleteFile(string path, string extension, AvaError ae) => DeleteFile($"{path}{extension}", ae);

        /// <summary>
        /// A missing file is not an error; failures to delete are reported and not thrown.
        /// </summary>
        public static void DeleteFile(string fullPath, AvaError ae)
        {
            try
            {
                if (File.Exists(fullPath))
                    File.Delete(fullPath);
            }
            catch (Exception e)
            {
                ae.OnError("Datei löschen", ErrorType.Error, e.Message);
            }
        }

        public static async Task FullFolderDeleteAsync(string path, string[] extensions, string[] folders,
            string[] specificFiles, AvaError ae)
        {
            // Runs the synchronous delete on the thread pool.
            await Task.Run(() => FullFolderDelete(path, extensions, folders, specificFiles, ae));
        }

        /// <summary>
        /// Deletes top-level files that match "*", an extension or a listed file name, clearing
        /// their attributes first so read-only files can go. Selected subfolders, or all of them
        /// with "*", are deleted recursively. The folder itself goes last, once no top-level files
        /// remain. That final delete is recursive and also removes subfolders not selected above.
        /// </summary>
        public static void FullFolderDelete(string path, string[] extensions, string[] folders,
                                            string[] specificFiles, AvaError ae)
        {
            if (!Directory.Exists(path)) return;
            try
            {
                var subDirs = Directory.GetDirectories(path);

                var folderPaths = folders.Where(x => x != "*").Select(x => Path.Combine(path, x)).ToArray();
                foreach (var file in Directory.GetFiles(path))
                {
                    if (extensions.Contains("*") || extensions.Contains(Path.GetExtension(file), StringComparer.InvariantCultureIgnoreCase) ||
                        specificFiles.Contains(Path.GetFileName(file), StringComparer.InvariantCultureIgnoreCase))
                    {
                        try
                        {
                            File.SetAttributes(file, FileAttributes.Normal);
                            File.Delete(file);
                        }
                        catch (Exception ex)
                        {
                            // An undeletable file is logged as a debug warning, and the remaining
                            // files are still processed.
                            ae.OnError("Datei löschen", ErrorType.DebugWarning, ex.Message);
                        }
                    }
                }

                foreach (var subPath in subDirs)
                {
                    if (folders.Contains("*") || folderPaths.Contains(subPath, StringComparer.InvariantCultureIgnoreCase))
                        FullFolderDelete(subPath, ["*"], ["*"], [], ae);
                }

                if (Directory.GetFiles(path).Length == 0)
                    Directory.Delete(path, true);
            }
            catch (Exception e)
            {
                ae.OnError("Ordner löschen", ErrorType.Error, e.Message);
            }
        }

        /// <summary>
        /// Tests read access by listing the subfolders; a missing folder or any exception gives
        /// false.
        /// </summary>
        public static bool TestFolderReadAccess(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                    return false;

                var dir = new DirectoryInfo(path);
                _ = dir.GetDirectories();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Probes the folder through ResourceAccess, reports any failure into ae and returns
        /// whether a write may be attempted.
        /// </summary>
        public static bool TestFolderWriteAccess(string folderPath, AvaError ae = null)
        {
            var snapshot = ResourceAccess.ProbeDirectory(folderPath, 0);
            snapshot.Failure?.Report(ae);
            return snapshot.CanAttempt;
        }

        public static bool TestFolderReadAccess(string folderPath, AvaError ae)
        {
            // Checks read access through the shared ResourceAccess, reports any failure and
            // returns whether a read may be attempted.
            var snapshot = ResourceAccess.Shared.Check(folderPath, ResourceOperation.Read, true, true);
            snapshot.Failure?.Report(ae);
            return snapshot.CanAttempt;
        }

        public static async Task FullFolderCopyAsync(string sourcePath, string destinationPath, string[] extensions,
                                                     string[] folders, string[] specificFiles, AvaError ae)
        {
            // Runs the synchronous copy on the thread pool.
            await Task.Run(() => FullFolderCopy(sourcePath, destinationPath, extensions, folders, specificFiles, ae));
        }

        /// <summary>
        /// Copies matching top-level files, excluding publication artifacts and overwriting
        /// existing ones. Selected subfolders are copied recursively with all their content. A
        /// missing source or empty destination does nothing, and the destination is created when
        /// needed.
        /// </summary>
        public static void FullFolderCopy(string sourcePath, string destinationPath, string[] extensions,
                                          string[] folders, string[] specificFiles, AvaError ae)
        {
            if (!Directory.Exists(sourcePath) || string.IsNullOrEmpty(destinationPath)) return;
            if (!Directory.Exists(destinationPath))
            {
                try
                {
                    Directory.CreateDirectory(destinationPath);
                }
                catch (Exception e)
                {
                    ae.OnError("Ordner erstellen", ErrorType.Error, e.Message);
                    return;
                }
            }

            foreach (var file in Directory.GetFiles(sourcePath, "*.*", SearchOption.TopDirectoryOnly))
            {
                if (!RecoveryWorkspace.IsPublicationArtifact(file) &&
                    (extensions.Contains("*") || extensions.Contains(Path.GetExtension(file), StringComparer.InvariantCultureIgnoreCase) ||
                    specificFiles.Contains(Path.GetFileName(file), StringComparer.InvariantCultureIgnoreCase)))
                {
                    var dest = Path.Combine(destinationPath, Path.GetFileName(file));
                    CopyFile(file, dest, ae);
                }
            }

            var folderPaths = folders.Where(x => x != "*").Select(x => Path.Combine(sourcePath, x)).ToArray();
            foreach (var subPath in Directory.GetDirectories(sourcePath, "*", SearchOption.TopDirectoryOnly))
            {
                if (folders.Contains("*") || folderPaths.Contains(subPath, StringComparer.InvariantCultureIgnoreCase))
                {
                    var dest = Path.Combine(destinationPath, Path.GetFileName(subPath));
                    FullFolderCopy(subPath, dest, ["*"], ["*"], [], ae);
                }
            }
        }

        /// <summary>
        /// Same path or a missing source does nothing. An existing destination is overwritten, and
        /// failures are reported as errors.
        /// </summary>
        public static void CopyFile(string source, string dest, AvaError ae)
        {
            try
            {
                if (source == dest || !File.Exists(source))
                    return;

                File.Copy(source, dest, overwrite: true);
            }
            catch (Exception ex)
            {
                ae.OnError("Datei kopieren", ErrorType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Works like FullFolderCopy but moves files with MoveFile and its MD5 validation. Files
        /// identical at the destination stay in the source, and source folders are not removed.
        /// </summary>
        public static void FullFolderMove(string sourcePath, string destinationPath, string[] extensions,
                                          string[] folders, string[] specificFiles, AvaError ae)
        {
            if (!Directory.Exists(sourcePath) || string.IsNullOrEmpty(destinationPath)) return;
            if (!Directory.Exists(destinationPath))
            {
                try
                {
                    Directory.CreateDirectory(destinationPath);
                }
                catch (Exception e)
                {
                    ae.OnError("Ordner erstellen", ErrorType.Error, e.Message);
                    return;
                }
            }

            foreach (var file in Directory.GetFiles(sourcePath, "*.*", SearchOption.TopDirectoryOnly))
            {
                if (!RecoveryWorkspace.IsPublicationArtifact(file) &&
                    (extensions.Contains("*") || extensions.Contains(Path.GetExtension(file), StringComparer.InvariantCultureIgnoreCase) ||
                    specificFiles.Contains(Path.GetFileName(file), StringComparer.InvariantCultureIgnoreCase)))
                {
                    var dest = Path.Combine(destinationPath, Path.GetFileName(file));
                    MoveFile(file, dest, ae);
                }
            }

            var folderPaths = folders.Where(x => x != "*").Select(x => Path.Combine(sourcePath, x)).ToArray();
            foreach (var subPath in Directory.GetDirectories(sourcePath, "*", SearchOption.TopDirectoryOnly))
            {
                if (folders.Contains("*") || folderPaths.Contains(subPath, StringComparer.InvariantCultureIgnoreCase))
                {
                    var dest = Path.Combine(destinationPath, Path.GetFileName(subPath));
                    FullFolderMove(subPath, dest, ["*"], ["*"], [], ae);
                }
            }
        }

        /// <summary>
        /// Creates the folder from its full path when missing; failures are reported as Fatal and
        /// give false.
        /// </summary>
        private static bool ProofDir(string path, AvaError ae)
        {
            try
            {
                var ad = new DirectoryInfo(path: Path.GetFullPath(path));
                if (!ad.Exists) ad.Create();
            }
            catch (Exception e)
            {
                ae.OnError("Ordner erstellen", ErrorType.Fatal, e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when files were actually copied without errors; no changes or a rollback give
        /// false.
        /// </summary>
        public static bool CopyNewFiles(AvaError ae, string sourceFiles, string existingFiles,
                                        Func<string, bool> fileFilter, bool onlyNewerFiles,
                                        Action<string> processFile = null)
        {
            var result = CopyNewFilesResult(ae, sourceFiles, existingFiles, fileFilter, onlyNewerFiles, processFile);
            return result.Succeeded && result.Status != PersistenceStatus.NoChanges;
        }

        /// <summary>
        /// Uses document retention for the recovery copies.
        /// </summary>
        public static PersistenceResult CopyNewFilesResult(AvaError ae, string sourceFiles, string existingFiles,
            Func<string, bool> fileFilter, bool onlyNewerFiles, Action<string> processFile = null,
            Func<string, string> lockPath = null)
            => CopyNewFilesResult(RecoveryRetention.Document, ae, sourceFiles, existingFiles, fileFilter,
                                  onlyNewerFiles, processFile, lockPath);

        /// <summary>
        /// Copies new or changed files from sourceFiles into existingFiles as one transaction. It
        /// locks the target root and, optionally, each target's lock path, and stages every copy
        /// before committing. Errors from a child operation reach ae only in the finally block. Any
        /// exception is turned into a failed PersistenceResult instead of being thrown.
        /// </summary>
        public static PersistenceResult CopyNewFilesResult(RecoveryRetention retention, AvaError ae, string sourceFiles,
            string existingFiles, Func<string, bool> fileFilter, bool onlyNewerFiles, Action<string> processFile = null,
            Func<string, string> lockPath = null)
        {
            var operation = ae?.CreateOperation() ?? new AvaError("Dateien synchronisieren");
            var targets = Array.Empty<string>();
            var targetLocks = new List<ResourceLockLease>();
            try
            {
                operation.Report(0, "Analysiere " + sourceFiles + "...");
                var validFileInfoObjects = GetNewFiles(operation, new DirectoryInfo(sourceFiles),
                                                        new DirectoryInfo(existingFiles), fileFilter, onlyNewerFiles);
                // Errors while listing or comparing are turned into an exception so they take the
                // same rollback path as copy failures.
                if (!operation.IsSuccessful())
                    throw new IOException(operation.PrintToString(false, false));
                if (validFileInfoObjects.Count == 0)
                    return new PersistenceResult(PersistenceStatus.NoChanges, [], [], []);

                // Each target keeps the source's relative path, e.g. source "S", file "S\a\b.txt"
                // and target "T" give "T\a\b.txt".
                targets = validFileInfoObjects.Select(file => System.IO.Path.Combine(
                    existingFiles, Path.GetRelativePath(sourceFiles, file.FullName))).ToArray();
                // ".sync.lock" in the target root is held until the try block ends, blocking
                // concurrent synchronisations into the same folder.
                using var synchronizationLock = ResourceLockLease.Acquire(System.IO.Path.Combine(existingFiles, ".sync.lock"));
                if (lockPath != null)
                {
                    // Lock paths are de-duplicated ignoring case and taken in sorted order, so
                    // concurrent callers request shared locks in the same sequence.
                    foreach (var path in targets.Select(lockPath).Where(path => path != null)
                                 .Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(path => path))
                        targetLocks.Add(ResourceLockLease.Acquire(path));
                }
                using var transaction = new SharedFileTransaction(
                    existingFiles, null, null, ".ava-recovery-", null, retention, operation.Ct, false);
                for (var index = 0; index < validFileInfoObjects.Count; index++)
                {
                    operation.Ct.ThrowIfCancellationRequested();
                    var file = validFileInfoObjects[index];
                    var validFileInfo = targets[index];
                    operation.Report(0, string.Format(LanbeVio.Properties.Resources.FileHandler_CopyX, file.FullName));
                    // The callback gets the target path before the copy is staged.
                    processFile?.Invoke(validFileInfo);
                    transaction.Stage(validFileInfo, staged => file.CopyTo(staged), false);
                }
                // Nothing in the target folder changes before this commit.
                transaction.Commit(operation.Ct);
                return new PersistenceResult(PersistenceStatus.Success, targets, [], []);
            }
            catch (Exception exception)
            {
                var failure = ResourceFailure.FromException(
                    existingFiles, ResourceOperation.Modify, exception);
                failure.Report(operation);
                ResourceAccess.Shared.Invalidate();
                // Cancellation, a rollback whose recovery is incomplete, and a plain rollback get
                // separate statuses; targets are returned as rolled back.
                return new PersistenceResult(exception is OperationCanceledException ? PersistenceStatus.Cancelled
                        : exception is SharedPersistenceException { RecoveryIncomplete: true } ? PersistenceStatus.RolledBackRecoveryIncomplete
                        : PersistenceStatus.RolledBack, [], targets, [failure]);
            }
            finally
            {
                // Per-target locks are released in every outcome.
                foreach (var targetLock in targetLocks)
                    targetLock.Dispose();
                if (ae != null)
                    foreach (var error in operation.ErrorList.ToArray())
                        ae.OnError(error);
            }
        }

        /// <summary>
        /// Lists both trees recursively. A source file counts as new when no target has the same
        /// relative path. It also counts when its MD5 differs from the target's and, with
        /// onlyNewerFiles, it is newer by UTC write time. Publication artifacts and files the
        /// filter rejects are skipped. Errors for one file are recorded as Fatal and the scan
        /// continues.
        /// </summary>
        static List<FileInfo> GetNewFiles(AvaError ae, DirectoryInfo dirSource, DirectoryInfo dirTarget,
                                          Func<string, bool> fileFilter, bool onlyNewerFiles)
        {
            var sourceFiles = dirSource.GetFiles("*", SearchOption.AllDirectories);
            var targetFiles = dirTarget.GetFiles("*", SearchOption.AllDirectories);
            var diffFiles = new List<FileInfo>();
            foreach (var fi in sourceFiles)
            {
                if (RecoveryWorkspace.IsPublicationArtifact(fi.FullName) ||
                    !fileFilter.Invoke(GetRightPartOfPath(fi.FullName, dirSource.Name))) continue;
                ae?.Ct.ThrowIfCancellationRequested();

                var matchingTargetFile = targetFiles.FirstOrDefault(f =>
                    RelativePath(f.FullName, dirTarget.FullName) == RelativePath(fi.FullName, dirSource.FullName));
                try
                {
                    if (matchingTargetFile == null ||
                       ((!onlyNewerFiles || fi.LastWriteTimeUtc > matchingTargetFile.LastWriteTimeUtc) &&
                         !FilesAreEqualHash(matchingTargetFile, fi)))
                    {
                        diffFiles.Add(fi);
                    }
                }
                catch (Exception ex)
                {
                    ae?.OnError(fi.FullName, ErrorType.Fatal, ex.Message);
                }
            }

            return diffFiles;
        }

        /// <summary>
        /// Example: "C:\a\src\x\y.txt" with "src" gives "x\y.txt". The first segment matching the
        /// name is used. A name that is the last segment gives "". A name not found gives index -1
        /// + 1 = 0, so the whole path is returned.
        /// </summary>
        static string GetRightPartOfPath(string path, string startAfterPart)
        {
            var pathParts = path.Split(Path.DirectorySeparatorChar);

            var startAfterPartIndex = Array.IndexOf(pathParts, startAfterPart) + 1;

            if (startAfterPartIndex == -1 || startAfterPartIndex >= pathParts.Length)
                return "";
            return string.Join(Path.DirectorySeparatorChar.ToString(), pathParts, startAfterPartIndex,
                               pathParts.Length - startAfterPartIndex);
        }

        /// <summary>
        /// Hashes both files with MD5 and compares the two digests byte by byte.
        /// </summary>
        static bool FilesAreEqualHash(FileInfo first, FileInfo second)
        {
            using var md5 = MD5.Create();

            byte[] firstHash;
            using (var fileStream = first.OpenRead())
            {
                firstHash = md5.ComputeHash(fileStream);
            }
            byte[] secondHash;
            using (var fileStream = second.OpenRead())
            {
                secondHash = md5.ComputeHash(fileStream);
            }

            for (var i = 0; i < firstHash.Length; i++)
            {
                if (firstHash[i] != secondHash[i])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// When dir occurs in the path, that many characters plus one separator are cut from the
        /// front, e.g. "C:\T\a\b.txt" with "C:\T" gives "a\b.txt". Otherwise the full path is
        /// returned.
        /// </summary>
        static string RelativePath(string fullName, string dir)
        {
            var path = fullName;
            if (path.Contains(dir))
                path = path.Substring(dir.Length + 1);
            return path;
        }

        // returns free space of the drive in MB
        public static decimal GetTotalFreeSpaceMb(string dirPath)
        {
            try
            {
                var pathRoot = Path.GetPathRoot(dirPath)?.ToUpper();
                if (!string.IsNullOrEmpty(pathRoot))
                {
                    var d = new DriveInfo(pathRoot);
                    if (d.IsReady)
                        return Math.Round(d.TotalFreeSpace / 1024.0m / 1024.0m,
                                          1, MidpointRounding.AwayFromZero);
                }
            }
            catch { }

            return -1;
        }

        /// <summary>
        /// Runs File.Exists on a task and waits at most the timeout, 300 ms by default. A check
        /// that takes longer counts as not existing, and its task is left running.
        /// </summary>
        public static bool FileExistsWithTimeOut(string path, int millisecondsTimeout = 300)
        {
            var task = new Task<bool>(() => File.Exists(path));
            task.Start();
            return task.Wait(millisecondsTimeout) && task.Result;
        }

        /// <summary>
        /// Renames the project or LV by saving it under the new identity. An existing different
        /// target folder is first checked for a lock, confirmed by the user, backed up and cleared.
        /// The lock is moved to the new folder, and the old folder is deleted when it differs. If
        /// the save or the relock fails, the finally block restores the old names and the lock.
        /// </summary>
        public static bool RenameProject(DataControl dc, LvProjectData project, string text, string lv, AvaError ae)
        {
            text = text?.Trim();
            lv = lv?.Trim();
            var filenameError = Validator.CheckProjectName(text, "Dateiname Projekt: ");
            var lvError = Validator.CheckLvName(lv);

            // Both validation errors are reported before returning, so the user sees all problems
            // at once.
            if (!filenameError.IsEmpty())
                ae.OnError(filenameError);
            if (!lvError.IsEmpty())
                ae.OnError(lvError);

            if (!filenameError.IsEmpty() || !lvError.IsEmpty())
                return false;

            if (project.Id.Name == text && project.Id.LeistungsverzeichnisName == lv)
            {
                ae.OnError("Projekt umbenennen", ErrorType.Error, "Der Name des Projekts/LVs ist gleich wie bisher!");
                return false;
            }

            var originalProjectName = new ProjectName(project.Id);
            var target = new ProjectName(project.Id) { Name = text, LeistungsverzeichnisName = lv };

            // Folder paths are compared ignoring case; renaming only the LV within the same folder
            // skips the overwrite handling.
            var sameDirectory = string.Equals(originalProjectName.ProjektDirectoryPath, target.ProjektDirectoryPath,
                                              StringComparison.OrdinalIgnoreCase);
            if (!sameDirectory && Directory.Exists(target.ProjektDirectoryPath))
            {
                if (DataControl.IsProjectLocked(target.ProjektDirectoryPath))
                {
                    ae.OnError("Projekt umbenennen", ErrorType.Error, "Das LV im Zielordner wird gerade verwendet!");
                    return false;
                }
                if (AvaMessageBox.Show(Resources.FormProjectSaveDialog_QConfirmOverwriteExistingProject,
                                       ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return false;

                try
                {
                    // The existing target project is backed up synchronously before its files are
                    // deleted; a backup failure stops the rename.
                    new BackupHandler(ae).BackupManualSave(target.ProjektDirectoryPath).GetAwaiter().GetResult();
                }
                catch (Exception e)
                {
                    ae.OnError(e, "", true);
                }

                if (!ae.IsSuccessful())
                    return false;

                // Only the project's own file extensions and folders are removed from the target
                // folder.
                FullFolderDelete(target.ProjektDirectoryPath, LvProjectData.FileExtensions, LvProjectData.Folders, [], ae);

                if (!ae.IsSuccessful())
                    return false;
            }

            // The current lock is released before saving.
            FreeLockFile(dc.ProjectFileLock);

            project.Id.Name = text;
            project.Id.LeistungsverzeichnisName = lv;

            var renameCompleted = false;
            try
            {
                // The previous LV name lets SaveProject find the work files, which still carry it;
                // the call blocks until the save ends.
                SaveProject(dc, project, null, ae, originalProjectName.LeistungsverzeichnisName).GetAwaiter().GetResult();
                if (!ae.IsSuccessful())
                    return false;

                // The project lock moves with the renamed project folder.
                if (!dc.SetProjectLock(project.Id.ProjektDirectoryPath, ProjectType.ProjectMain, false, ae))
                    return false;
                // From here the rename counts as done; a later exception is reported but still
                // returns true.
                renameCompleted = true;
                dc.ConfigMch.AddOrUpdateRecentProject(project.Id);
                if (!sameDirectory)
                {
                    FullFolderDelete(originalProjectName.ProjektDirectoryPath, LvProjectData.FileExtensions, LvProjectData.Folders, [], ae);
                }
                // The project index of the original projects folder is rebuilt with a forced
                // reload.
                RedoProjectFileIndex(originalProjectName.AvaProjectPath, true, ae);
                return true;
            }
            catch (Exception e)
            {
                ae.OnError(e, "", true);
                return renameCompleted;
            }
            finally
            {
                // The old names are set back and the lock is taken again on the original folder.
                if (!renameCompleted)
                {
                    project.Id.Name = originalProjectName.Name;
                    project.Id.LeistungsverzeichnisName = originalProjectName.LeistungsverzeichnisName;
                    dc.SetProjectLock(originalProjectName.ProjektDirectoryPath, ProjectType.ProjectMain, false, ae);
                }
            }
        }

        /// <summary>
        /// Moves the LV folder to targetDir. An existing target must be unlocked and confirmed. It
        /// is then backed up and gets the project files merged into it with FullFolderMove. A new
        /// target gets the whole folder moved with Directory.Move. Cancelling the overwrite moves
        /// nothing but still rebuilds the index. Exceptions are reported into ae.
        /// </summary>
        public static async Task MoveLv(ProjectName projectId, string targetDir, AvaError ae)
        {
            var sourcePath = projectId.ProjektDirectoryPath;
            var targetPath = targetDir;
            try
            {
                if (!Directory.Exists(sourcePath) || string.IsNullOrEmpty(targetPath)) return;

                if (Directory.Exists(targetPath))
                {
                    if (DataControl.IsProjectLocked(targetPath))
                    {
                        ae.OnError("Projekt verschieben", ErrorType.Fatal,
                            "Relokalisierung kann nicht durchgeführt werden, da Projekt im Zielordner gerade verwendet wird!");
                        return;
                    }
                    if (DialogResult.OK == AvaMessageBox.Show(Resources.FileHandler_QConfirmOverwriteProject,
                            ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
                    {
                        var bh = new BackupHandler(ae);
                        //backup existing target project
                        await Task.Run(() => bh.BackupManualSave(targetPath));
                        if (!ae.IsSuccessful())
                            return;

                        FullFolderMove(sourcePath, targetPath, LvProjectData.FileExtensions, LvProjectData.Folders,
                                       [], ae);
                    }
                }
                else
                {
                    var parentDir = Path.GetDirectoryName(targetPath);
                    // The parent of a new target is created first, because Directory.Move needs it
                    // to exist.
                    if (!Directory.Exists(parentDir)) Directory.CreateDirectory(parentDir ?? "");
                    Directory.Move(sourcePath, targetPath);
                }

                RedoProjectFileIndex(projectId.AvaProjectPath, true, ae);
            }
            catch (Exception e)
            {
                ae.OnError(e, "", true);
            }
        }

        public static void RedoProjectFileIndex(string projectPath, bool forceReload, AvaError ae)
        {
            // Rebuilds the project index for the folder; forceReload is passed through.
            var pfi = new LogicProjectIndex(projectPath, forceReload, ae);
            pfi.Run();
        }


        /// <summary>
        /// Returns "" with the open lock stream on success. On failure it returns "lock path:
        /// message" with a null stream and invalidates the shared access cache.
        /// </summary>
        public static string TryCreateLockFile(string lockPath, out FileStream fs)
        {
            try
            {
                fs = ResourceLockLease.Open(lockPath);
                return "";
            }
            catch (Exception e)
            {
                fs = null;
                ResourceAccess.Shared.Invalidate();
                return lockPath + ": " + e.Message;
            }
        }

        public static void FreeLockFile(FileStream fs)
        {
            // A null stream is ignored.
            fs?.Dispose();
        }
    }
}
