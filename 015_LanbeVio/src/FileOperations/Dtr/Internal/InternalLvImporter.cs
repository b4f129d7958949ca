/*
 * Imports a project stored in the program's native file set. Run copies the source project file,
 * its companion files, the letter documents, the project folders and an optional price-comparison
 * folder into a fresh temporary staging directory. It then loads configuration, project and price
 * comparison from the staged copies, and the loader collects some actions for later.
 * PublishWorkingFiles replaces the project files in the work directory with the staged set inside
 * one locked file transaction. CompleteImport runs the deferred actions, may switch to read-only
 * mode and finally calls Done, which deletes the staging directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static LanbeVio.Licensing.AccessControlClass;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Internal;

namespace LanbeVio.FileOperations.Dtr.Internal
{
    public class InternalLvImporter : LvImporter
    {
        #region Properties

        /// <summary>
        /// True only when an ABX path was given and that file exists.
        /// </summary>
        public bool AbrechnungAvailable;

        private DataTypes.Project.Kenndaten.ProjectName _projectId;
        private readonly ImportParamsInternal _ip;
        /// <summary>
        /// Filled by OpenXmlProject during Run, executed in CompleteImport and cleared by Done.
        /// </summary>
        private readonly List<Action> _deferredActions;
        private DirectoryInfo _staging;
        private LizenzMode _licenseMode;

        #endregion

        public InternalLvImporter(DataControl dc, DataTypes.Project.LvProjectData project,
            ProjectName piId, ImportParams importParams, AvaError ae)
            : base(dc, project, importParams, ae)
        {
            _projectId = piId;
            // The cast gives null for other parameter types, and Run reads _ip without checking
            // it.
            _ip = importParams as ImportParamsInternal;
            _deferredActions = new List<Action>();
        }

        public override void RunPreImport()
        {
        }

        public override void Run()
        {
            try
            {
                // Clears any staging directory and deferred actions left from an earlier run
                // before starting.
                Done();
                _staging = Directory.CreateTempSubdirectory("SydanixLvImport-");
                // With an empty FilePath, the ABX file becomes the source. For example,
                // "C:\p\Bau1.ABX" gives the base name "Bau1", and every staged file is named Bau1
                // plus its suffix.
                var source = string.IsNullOrEmpty(ImportParams.FilePath)
                    ? _ip.AbrePath : ImportParams.FilePath;
                var sourceDirectory = Path.GetDirectoryName(source);
                if (string.IsNullOrEmpty(sourceDirectory))
                    throw new IOException("Kein Importverzeichnis angegeben.");
                var sourceBaseName = Path.GetFileNameWithoutExtension(source);
                var letterFiles = new[]
                {
                    sourceBaseName + "_Schlusstext.docx",
                    sourceBaseName + "_Angebotsbestimmungen.docx",
                    sourceBaseName + "_Deckblatt.docx"
                };
                // Copies the project folders, except Spiegel, and the three letter files from the
                // source directory. The price-comparison folder comes from SpiegelPath instead.
                FileHandler.FullFolderCopy(
                    sourceDirectory,
                    _staging.FullName,
                    [],
                    DataTypes.Project.LvProjectData.Folders.Where(folder => folder != "Spiegel").ToArray(),
                    letterFiles,
                    Ae);
                // The ATX copy is only needed when the source is not the ABX file itself.
                if (source != _ip.AbrePath)
                    Copy(source, sourceBaseName + ".ATX");
                // Copy skips empty paths, so a missing MB or config path just leaves that file out
                // of staging.
                Copy(_ip.MbPath, sourceBaseName + ".MBX");
                Copy(_ip.AbrePath, sourceBaseName + ".ABX");
                Copy(_ip.ConfigPath, sourceBaseName + ".cpt");
                AbrechnungAvailable = !string.IsNullOrEmpty(_ip.AbrePath) && File.Exists(_ip.AbrePath);
                if (!string.IsNullOrEmpty(_ip.SpiegelPath) && Directory.Exists(_ip.SpiegelPath))
                {
                    // An empty comparison folder reports an error, but the folder is still copied.
                    if (Directory.GetFiles(_ip.SpiegelPath, "*.bieter").Length == 0)
                        Ae.OnError(_ip.SpiegelPath, DataTypes.Error.ErrorType.Error,
                            "Gewählter Preisspiegelordner enthält keine Bieterdaten!");
                    FileHandler.FullFolderCopy(_ip.SpiegelPath, Path.Combine(_staging.FullName,"Spiegel"),
                        ["*"], ["*"],
                        [], Ae);
                }
                PrjConfig = FileLoader.LoadProjectConfig(
                    Path.Combine(_staging.FullName, sourceBaseName + ".cpt"), Ae);
                // Clearing AvaProjectPath keeps the imported project from pointing at a saved
                // location.
                Project.Id = new ProjectName(_projectId) { AvaProjectPath = "" };
                var loader = new FileLoader(Dc, Ae);
                // For an ABX-only import no ATX is loaded; only the LV name is set from the base
                // name.
                if (source != _ip.AbrePath)
                    loader.OpenXmlProject(Project, PrjConfig,
                        Path.Combine(_staging.FullName, sourceBaseName + ".ATX"),
                        out _licenseMode, _deferredActions);
                else Project.Id.LeistungsverzeichnisName = sourceBaseName;
                loader.LoadSpiegel(Project, Path.Combine(_staging.FullName, "Spiegel"), true);
                Ae.Ct.ThrowIfCancellationRequested();
            }
            catch (Exception e)
            {
                // Every failure, including cancellation, is reported as Fatal instead of
                // propagating. The staging directory stays until Done runs.
                Ae.OnError(ImportParams.FilePath, DataTypes.Error.ErrorType.Fatal, e.Message);
            }
        }

        private void Copy(string source, string name)
        {
            if (string.IsNullOrEmpty(source)) return;
            // Cancellation is checked before each file copy.
            Ae.Ct.ThrowIfCancellationRequested();
            File.Copy(source, Path.Combine(_staging.FullName, name));
        }

        public void PublishWorkingFiles(DataTypes.Project.LvProjectData previousProject)
        {
            if (ImportParams.InsertInProject || ImportParams.ImportBieter)
                throw new InvalidOperationException(
                    "Native Projektdateien können nur als neues Projekt übernommen werden.");
            if (_staging == null || !Ae.IsSuccessful(false))
                throw new InvalidOperationException("Der native Import wurde nicht vollständig vorbereitet.");
            // Maps each staged file to its target under PathWork by keeping its relative path,
            // e.g. staging\Spiegel\a.bieter to PathWork\Spiegel\a.bieter. Keys are full paths
            // compared case-insensitively.
            var incoming = _staging.GetFiles("*", SearchOption.AllDirectories)
                .ToDictionary(
                    file => Path.GetFullPath(Path.Combine(Globals.PathWork,
                        Path.GetRelativePath(_staging.FullName, file.FullName))),
                    file => file.FullName, StringComparer.OrdinalIgnoreCase);
            // The import lock and the transaction stay held until the method returns.
            using var import = ResourceLockLease.Acquire(Path.Combine(Globals.PathWork, ".import.lock"));
            using var transaction = new SharedFileTransaction(Globals.PathWork);
            // Collects the existing files of the current project: everything in the project
            // folders plus the previous project's main files named by its file name and these
            // suffixes.
            var current = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var folder in DataTypes.Project.LvProjectData.Folders)
            {
                var path = Path.Combine(Globals.PathWork, folder);
                if (Directory.Exists(path))
                    current.UnionWith(Directory.GetFiles(path, "*", SearchOption.AllDirectories));
            }
            foreach (var extension in new[]
                     {
                         ".ATX", ".MBX", ".cpt",
                         ".ABX", "_Schlusstext.docx",
                         "_Angebotsbestimmungen.docx", "_Deckblatt.docx"
                     })
            {
                var existing = Path.Combine(Globals.PathWork, previousProject.Id.ProjektFileName + extension);
                if (File.Exists(existing)) current.Add(existing);
            }
            // Existing files not overwritten by incoming ones are deleted. For example, an old
            // Alt.ATX is removed when the new project brings Neu.ATX. Nothing changes on disk
            // until Commit.
            foreach (var path in current.Where(path => !incoming.ContainsKey(Path.GetFullPath(path))))
                transaction.StageDelete(path);
            foreach (var pair in incoming)
                transaction.Stage(pair.Key, staged => File.Copy(pair.Value, staged));
            transaction.Commit(Ae.Ct);
        }

        public void CompleteImport()
        {
            // Read-only mode applies only in the full version, when the license mode from loading
            // is not Ok and a FilePath was given.
            if (Dc.AccessControl.ProgramMode == LizenzMode.Vollversion &&
                _licenseMode != LizenzMode.Ok &&
                !string.IsNullOrEmpty(ImportParams.FilePath))
                Dc.ReadOnlyMode = true;
            // A failing deferred action is reported, and the remaining actions still run.
            foreach (Action action in _deferredActions)
            {
                try { action(); }
                catch (Exception e) { Ae.OnError(e); }
            }
            // Deletes the staging directory, so PublishWorkingFiles must run before this point.
            Done();
        }

        public override void Done()
        {
            _deferredActions.Clear();
            // Can be called repeatedly: a null staging directory is skipped, deletion failures are
            // only warnings, and the field is reset either way.
            try { _staging?.Delete(true); }
            catch (IOException e)
            { Ae.OnError("Temporäre Importdateien", DataTypes.Error.ErrorType.Warning, e.Message); }
            catch (UnauthorizedAccessException e)
            { Ae.OnError("Temporäre Importdateien", DataTypes.Error.ErrorType.Warning, e.Message); }
            _staging = null;
        }
    }
}
