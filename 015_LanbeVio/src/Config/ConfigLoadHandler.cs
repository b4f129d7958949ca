/*
 * Loads the system, program and machine configuration at startup and fills DataControl's
 * ConfigSys, ConfigPrg and ConfigMch. LoadConfig drives the process: Run picks one source (current
 * XML files in the roaming AppData config folder, converted legacy files, or a fresh setup from a
 * legacy ini file), and LoadConfig then sets launch timestamps, creates folders and can copy help
 * files. Failures are collected in AvaError instead of being thrown. The public FirstLaunch and
 * FolderInit flags pass results of this run to the caller. SetHomePath and SetSerialNumber
 * override the registry lookups. Two static helpers resolve print and Dtr output folders.
 */
using System.Runtime.Versioning;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations;
using LanbeVio.Properties;
using Microsoft.Win32;
using System.Collections.Generic;
using LanbeVio.FileOperations.Internal;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using System;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config {
    public class ConfigLoadHandler {
        private DataControl _dataControl;
        private AvaError _avaError;
        /// <summary>
        /// When false, LoadConfig stops after Run and InitGlobalPaths, skipping version values,
        /// timestamps, folder creation and the help copy, and Run passes true as InitializeConfig's
        /// last argument.
        /// </summary>
        private bool _main;

        public bool SerialNumberDeprecated;
        /// <summary>
        /// Set only when the stored first-launch timestamp was unset and the current user profile
        /// has no recent projects; it is passed on to CreateMissingFolders.
        /// </summary>
        public bool FirstLaunch;
        /// <summary>
        /// Becomes true when a default config had to be written after a failed conversion, when the
        /// loaded config says CreatedByLicInstaller, or when CreateMissingFolders reported an
        /// error.
        /// </summary>
        public bool FolderInit;
        public bool PrioritizeSerialNumberFromConfig;

        private string _homePath;
        private string _serialNumber;

        public ConfigLoadHandler(DataControl dc, AvaError ae, bool main = true) {
            _dataControl = dc;
            _avaError = ae;
            _main = main;
        }

        /// <summary>
        /// Checks only for the current system config file, so it is true even when legacy files
        /// exist that Run would convert.
        /// </summary>
        public static bool CreateNew => !File.Exists(Path.Combine(GetConfigPath(), ProductConfig.Instance.SystemCfgFileName));

        /// <summary>
        /// Run must come first because it replaces ConfigSys, and InitGlobalPaths must then work on
        /// the object Run loaded; the steps after it run only for the main instance and only if
        /// AvaError still reports success.
        /// </summary>
        public void LoadConfig() {
            Run();
            _dataControl.ConfigSys.InitGlobalPaths();

            if (_avaError.IsSuccessful(true) && _main) {
                if (_dataControl.ConfigSys.GaebVersion) VersionSpecific.InitGaebValues();
                else VersionSpecific.InitOenormValues();

                // DateTime.MinValue marks a timestamp that was never set; the session counts as a
                // first launch only if, in addition, no recent projects exist.
                if (_dataControl.ConfigSys.FirstLaunch == DateTime.MinValue) {
                    _dataControl.ConfigSys.FirstLaunch = DateTime.Now;
                    if (_dataControl.ConfigSys.GetCurrentUserPathProfile().RecentProjects.Count == 0) FirstLaunch = true;
                }
                // FirstLaunch32 is set once in the same way, but it has no effect on the
                // FirstLaunch flag.
                if (_dataControl.ConfigSys.FirstLaunch32 == DateTime.MinValue) 
                    _dataControl.ConfigSys.FirstLaunch32 = DateTime.Now;

                _dataControl.ConfigSys.MostRecentLaunch = DateTime.Now;
                _dataControl.ConfigSys.CreateMissingFolders(_avaError, FirstLaunch);

                // A folder-creation error is not treated as fatal: the error is cleared from
                // AvaError and FolderInit records it instead.
                if (!_avaError.IsSuccessful(true)) {
                    FolderInit = true;
                    _avaError.Clear();
                }

                if (_dataControl.ConfigSys.UseLocalHelp) CopyHelpToLocal();
            }
        }

        /// <summary>
        /// Copies a fixed list of help files from the program folder into the local help folder and
        /// then stores the current help revision. Each copy reports its own failure through
        /// AvaError, and the loop keeps going, so HelpRevision is updated unless an exception
        /// escapes.
        /// </summary>
        private void CopyHelpToLocal() {
            var helpFiles = new List<string> { "SydanixAVA.chm", "mb.chm", "abre.chm", "Baukoordination.chm" };

            try {
                if (!Directory.Exists(Globals.PathHelpLocal)) Directory.CreateDirectory(Globals.PathHelpLocal);
                foreach (string file in helpFiles)
                    FileHandler.CopyFile(Path.Combine(Globals.PathProgramAvaLink, file), Path.Combine(Globals.PathHelpLocal, file), _avaError);
                _dataControl.ConfigSys.HelpRevision = VersionSpecific.HelpRevision;
            } catch (Exception ex) {
                _avaError.OnError(Resources.ConfigLoader_LocalHelpTitle, ErrorType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Creates the config folder if needed. It returns false when a system config already
        /// exists, true when the home path or the serial number (override or registry) is empty,
        /// and false otherwise.
        /// </summary>
        public bool CheckNeedForUserInstall() {
            InitializeConfigPath();
            if (File.Exists(Path.Combine(GetConfigPath(), ProductConfig.Instance.SystemCfgFileName))) return false;
            if (string.IsNullOrEmpty(GetHomePathFromRegistry()) || string.IsNullOrEmpty(GetSeriennummerFromRegistry())) return true;
            return false;
        }

        /// <summary>
        /// Tries sources in order: first convert legacy files if the new system config is missing,
        /// then load the current files. It returns early only when the system and machine configs
        /// both load successfully; every other path falls through to InitializeConfig at the end.
        /// </summary>
        private void Run() {
            string systemCfgFilePath = Path.Combine(GetConfigPath(), ProductConfig.Instance.SystemCfgFileName);
            string programCfgFilePath = Path.Combine(GetConfigPath(), ProductConfig.Instance.ProgramCfgFileName);
            string machineCfgFilePath = Path.Combine(GetConfigPath(), ProductConfig.Instance.MachineCfgFileName);
            // The server override file sits next to the executable and not in the per-user config
            // folder.
            string serverCfgFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AvaServer.scfg");

            string prgCfgDeprecatedPath = Path.Combine(GetConfigPath(), ProductConfig.Instance.SiGeProgramCfgFileNameOld);
            string deprecatedConfigPath = Path.Combine(GetConfigPath(), ProductConfig.Instance.AvaCfgFileNameOld);
            // With true, the search skips the AppData folders and returns the Windows-folder path
            // when nothing else is found, even if no file is there, so callers must check
            // File.Exists.
            string iniFilePath = FindOldIni(true);

            // Conversion runs only when the new system config is missing and the legacy one
            // exists. If the conversion fails, a default config is built and written, and the
            // File.Exists check below then loads it if the file now exists.
            if (!File.Exists(systemCfgFilePath) && File.Exists(deprecatedConfigPath) && !ConvertOldConfigToNew()) {
                // try to create new config
                // config not properly initialized -> only pass parameter homepath
                _dataControl.ConfigSys.InitializeConfig(null, this, _avaError, false);

                var fs = new FileSaver(_dataControl, _avaError);
                fs.WriteSysConfig();
                FolderInit = true; // enforce creating user folders
            }

            if (File.Exists(systemCfgFilePath)) {
                _dataControl.ConfigSys = FileLoader.LoadSystemConfig(systemCfgFilePath, _avaError);
                _dataControl.ConfigPrg = FileLoader.LoadProgramConfig(programCfgFilePath, _avaError);

                Globals.InitGlobals(_dataControl.ConfigPrg);

                // The single & makes ReadMchConfig run even when an error was already recorded, so
                // ConfigMch is always attempted. A missing machine config file also gives false
                // and leads to the fallback below.
                bool successful = _avaError.IsSuccessful(true) & ReadMchConfig(machineCfgFilePath);

                // if AvaServer.scfg exists, load and overwrite settings
                if (File.Exists(serverCfgFilePath)) FileLoader.LoadServerConfig(serverCfgFilePath, _avaError)?.ApplyServerConfig(_dataControl.ConfigSys, _dataControl.ConfigPrg);

                if (successful) {
                    _dataControl.ConfigSys.CheckForDeprecatedSerialNumber(_dataControl, this); // attention: Serial number isn't stored in sys config anymore and is removed on next store
                    if (File.Exists(prgCfgDeprecatedPath)) {
                        var pcsDeprecated = ReadSiGePrgConfig(prgCfgDeprecatedPath);
                        if (pcsDeprecated != null)
                            ProgramConfigSiGe.InitConfigFromDeprecated(_dataControl.ConfigPrg, pcsDeprecated);
                    }

                    FolderInit = _dataControl.ConfigSys.CreatedByLicInstaller; // enforce creating user folders

                    // if an old SYDANIX.ini file exists and is newer than the system config -> use paths from that file
                    if (File.Exists(iniFilePath) && !_dataControl.ConfigSys.IgnoreOldIni && new FileInfo(iniFilePath).LastWriteTimeUtc.CompareTo(new FileInfo(systemCfgFilePath).LastWriteTimeUtc) > 0 && string.IsNullOrEmpty(_dataControl.ConfigSys.SelectedUserPathProfile)) 
                        _dataControl.ConfigSys.InitializePathsFromAbisIni(iniFilePath, _avaError);

                    // This return is reached only on a successful load; the code below runs when
                    // there was no system config, or when loading it or the machine config failed.
                    return;
                }
            }

            // With false the search also checks the AppData and LocalAppData SYDANIX folders
            // before the home and config folders.
            iniFilePath = FindOldIni(false);
            // ConfigSys may be a default object or a partly loaded one here. InitializeConfig
            // rebuilds it from whichever ini path was found, and that path may point to a file
            // that does not exist.
            _dataControl.ConfigSys.InitializeConfig(iniFilePath, this, _avaError, !_main);
            // Globals are initialized again because ConfigPrg may have changed since the call in
            // the load branch, or that call was never reached.
            Globals.InitGlobals(_dataControl.ConfigPrg);
        }

        /// <summary>
        /// Reads the legacy main config and the legacy project-config file into the three config
        /// objects, then writes all three new files. A read failure is reported per file but does
        /// not stop the writes, and the result is AvaError.IsSuccessful(false) after writing, so
        /// any reported error makes Run fall back to a default config.
        /// </summary>
        private bool ConvertOldConfigToNew() {
            var deprecatedConfigPath = Path.Combine(GetConfigPath(), ProductConfig.Instance.AvaCfgFileNameOld);
            if (File.Exists(deprecatedConfigPath)) {
                try {
                    FileStream deprecatedStream = new FileStream(deprecatedConfigPath, FileMode.Open);

                    XmlSerializer deprecatedFile = new XmlSerializer(typeof(Deprecated.AvaConfigClass));
                    var deprecatedConfig = (Deprecated.AvaConfigClass)deprecatedFile.Deserialize(deprecatedStream);
                    // Completes the deserialized object, with access to this handler, before it is
                    // mapped into the new config objects.
                    deprecatedConfig.InitializeRemainingValues(_avaError, this);
                    deprecatedStream.Close();

                    deprecatedConfig.ToNewConfig(_dataControl.ConfigSys, _dataControl.ConfigMch, _dataControl.ConfigPrg);
                } catch (Exception) { _avaError.OnErrorFile(deprecatedConfigPath, ErrorType.Error, "Konnte Konfigurationsdatei nicht laden!"); }
            }

            // This file is converted even when the main legacy file was missing or failed to read;
            // it fills ConfigPrg and ConfigMch.
            var procfgOldPath = Path.Combine(GetConfigPath(), ProductConfig.Instance.ProCfgFileNameOld);
            if (File.Exists(procfgOldPath)) {
                try {
                    FileStream deprecatedStream = new FileStream(procfgOldPath, FileMode.Open);

                    var deprecatedProcfgFile = new XmlSerializer(typeof(Deprecated.ProjectConfigClass));
                    var deprecatedProcfg = (Deprecated.ProjectConfigClass)deprecatedProcfgFile.Deserialize(deprecatedStream);
                    deprecatedProcfg.InitializeRemainingValues();
                    deprecatedProcfg.ToProgramConfig(_dataControl.ConfigPrg, _dataControl.ConfigMch);
                    deprecatedStream.Close();
                } catch (Exception) { _avaError.OnErrorFile(procfgOldPath, ErrorType.Error, "Konnte Konfigurationsdatei nicht laden!"); }
            }

            var fileSaver = new FileSaver(_dataControl, _avaError);
            fileSaver.WriteSysConfig();
            fileSaver.WritePrgConfig();
            fileSaver.WriteMchConfig();

            return _avaError.IsSuccessful(false);
        }

        /// <summary>
        /// The path is recomputed on every call and is not created here; InitializeConfigPath
        /// creates it.
        /// </summary>
        public static string GetConfigPath() => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Sydanix-Software");

        /// <summary>
        /// A value set through SetHomePath takes priority over the registry. The registry key path
        /// is built from the major program version, so each major version reads its own key.
        /// </summary>
        public string GetHomePathFromRegistry() {
            if (!string.IsNullOrEmpty(_homePath))
                return _homePath;

            return GetKeyFromRegistry(string.Format(ProductConfig.Instance.RegistryPath, DataControl.Version.Major), "Home");
        }

        public void SetHomePath(string hp) {
            _homePath = hp;
        }

        /// <summary>
        /// Follows the same override rule as the home path; the value is read from the uninstall
        /// key and value name defined in ProductConfig.
        /// </summary>
        public string GetSeriennummerFromRegistry() {
            if (!string.IsNullOrEmpty(_serialNumber)) 
                return _serialNumber;

            return GetKeyFromRegistry(ProductConfig.Instance.RegistryUninstallPath, ProductConfig.Instance.RegistrySerialNumberProperty);
        }

        public void SetSerialNumber(string s) {
            _serialNumber = s;
        }

        /// <summary>
        /// Opens the 64-bit view of HKLM, so a 32-bit process still sees 64-bit entries. A missing
        /// subkey or value gives an empty string instead of null, and the using declarations
        /// dispose both keys.
        /// </summary>
        private static string GetKeyFromRegistry(string rootNode, string value) {
            using RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            using RegistryKey adkkey = localKey.OpenSubKey(rootNode);
            return (adkkey?.GetValue(value) ?? "").ToString();
        }

        private static void InitializeConfigPath() {
            var configPath = GetConfigPath();
            if (!Directory.Exists(configPath))
                Directory.CreateDirectory(configPath);
        }

        /// <summary>
        /// Returns null when the file is missing or cannot be deserialized; only the second case is
        /// reported to AvaError. Run merges a non-null result into ConfigPrg.
        /// </summary>
        private ProgramConfigSiGe ReadSiGePrgConfig(string prgConfigPath) {
            try {
                if (File.Exists(prgConfigPath)) {
                    FileStream deprecatedStream = new FileStream(prgConfigPath, FileMode.Open);

                    var deprecatedFile = new XmlSerializer(typeof(ProgramConfigSiGe));
                    var deprecatedSiGeConf = (ProgramConfigSiGe)deprecatedFile.Deserialize(deprecatedStream);
                    deprecatedStream.Close();

                    return deprecatedSiGeConf;
                }
            } catch (Exception ex) { _avaError.OnErrorFile(prgConfigPath, ErrorType.Error, ex.Message); }

            return null;
        }

        /// <summary>
        /// Returns true only if the file exists and deserializes; a missing file gives false with
        /// no error, and a read failure is reported. The Version check uses the value read from the
        /// file, and it runs before InitializeRemainingValues.
        /// </summary>
        private bool ReadMchConfig(string mchConfigPath) {
            try {
                if (File.Exists(mchConfigPath)) {
                    FileStream deprecatedStream = new FileStream(mchConfigPath, FileMode.Open);

                    var cfgFile = new XmlSerializer(typeof(MachineConfig));
                    _dataControl.ConfigMch = (MachineConfig)cfgFile.Deserialize(deprecatedStream);
                    // If deserialization yields null, the transition and initialization are
                    // skipped, but the method still returns true.
                    if (_dataControl.ConfigMch != null) {
                        if (_dataControl.ConfigMch.Version < 3)
                            RecentProjectTransitionSysToMch();
                        _dataControl.ConfigMch.InitializeRemainingValues();
                    }
                    deprecatedStream.Close();
                    return true;
                }
            } catch (Exception ex) { _avaError.OnErrorFile(mchConfigPath, ErrorType.Error, ex.Message); }

            return false;
        }

        /// <summary>
        /// Copies each recent project of the current user profile into the machine config. Each
        /// entry is stamped with the project file's last write time, else the directory's, else
        /// DateTime.MinValue when neither exists or the lookup throws.
        /// </summary>
        private void RecentProjectTransitionSysToMch() {
            if (_dataControl.ConfigSys.GetCurrentUserPathProfile().RecentProjects.Count > 0) { // transition from sys to mch
                Globals.PathProjects = _dataControl.ConfigSys.PathProjects;
                foreach (var projectName in _dataControl.ConfigSys.GetCurrentUserPathProfile().RecentProjects) {
                    var lastModified = DateTime.MinValue;
                    try {
                        if (!string.IsNullOrEmpty(projectName.ProjektFilePath) && File.Exists(projectName.ProjektFilePath))
                            lastModified = File.GetLastWriteTime(projectName.ProjektFilePath);
                        else if (!string.IsNullOrEmpty(projectName.ProjektDirectoryPath) && Directory.Exists(projectName.ProjektDirectoryPath))
                            lastModified = Directory.GetLastWriteTime(projectName.ProjektDirectoryPath);
                    } catch { /* do nothing */ }
                    _dataControl.ConfigMch.AddOrUpdateRecentProject(projectName, lastModified);
                }
            }
        }

        /// <summary>
        /// Search order: when installIni is false, the roaming and then the local AppData
        /// subfolder; then the home path; then the config folder; finally the Windows-folder path,
        /// returned unchecked. For example, an empty home path makes the third candidate the bare
        /// file name, which is resolved against the current directory.
        /// </summary>
        private string FindOldIni(bool installIni) {
            if (!installIni) {
                var applicationDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SYDANIX", "SYDANIX.ini");
                if (File.Exists(applicationDataPath)) return applicationDataPath;

                var localApplicationDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SYDANIX", "SYDANIX.ini");
                if (File.Exists(localApplicationDataPath)) return localApplicationDataPath;
            }

            var homePath = Path.Combine(GetHomePathFromRegistry(), "SYDANIX.ini");
            if (File.Exists(homePath)) return homePath;

            var configPath = Path.Combine(GetConfigPath(), "SYDANIX.ini");
            if (File.Exists(configPath)) return configPath;

            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "SYDANIX.ini");
        }

        /// <summary>
        /// Uses project settings when OutputPathsDefinedInProjectConfig is set and program settings
        /// otherwise; the location and the custom path always come from the same source. Unknown
        /// enum values fall back to projectPath, and null becomes "", so Custom with a null custom
        /// path returns an empty string.
        /// </summary>
        public static string GetStandardPrintOutputPath(string projectPath, ProgramConfig prgConfig, ProjectConfig prjConfig) {
            StandardOutputPath standardPrintOutputLocation = (prjConfig.OutputPathsDefinedInProjectConfig ? prjConfig.StandardPrintOutputLocation : prgConfig.StandardPrintOutputLocation);
            string customPrintOutputPath = (prjConfig.OutputPathsDefinedInProjectConfig ? prjConfig.CustomPrintOutputPath : prgConfig.CustomPrintOutputPath);
            string text = standardPrintOutputLocation switch {
                StandardOutputPath.ProjectFolder => projectPath,
                StandardOutputPath.Dokumente => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                StandardOutputPath.Custom => customPrintOutputPath,
                _ => projectPath,
            };
            return text ?? "";
        }

        /// <summary>
        /// Selects the Dtr location the same way as the print path does, but a null result is
        /// returned as is instead of being turned into an empty string.
        /// </summary>
        public static string GetStandardDtrOutputPath(string projectOrLbPath, ProgramConfig prgConfig, ProjectConfig prjConfig) {
            StandardOutputPath standardPrintOutputLocation = (prjConfig.OutputPathsDefinedInProjectConfig ? prjConfig.StandardDtrOutputLocation : prgConfig.StandardDtrOutputLocation);
            string customPrintOutputPath = (prjConfig.OutputPathsDefinedInProjectConfig ? prjConfig.CustomDtrOutputPath : prgConfig.CustomDtrOutputPath);
            string result = standardPrintOutputLocation switch {
                StandardOutputPath.ProjectFolder => projectOrLbPath,
                StandardOutputPath.Dokumente => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                StandardOutputPath.Custom => customPrintOutputPath,
                _ => projectOrLbPath,
            };
            return result;
        }
    }
}
