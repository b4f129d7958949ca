/*
 * Finds, downloads and installs program updates by launching an external updater executable and
 * reading version manifests, update files and settings from a private profile (INI) file. At
 * program start, TestUpdate_ProgStart looks for an update file already stored in the update
 * folder, checks it against the stable channel, and then either offers to install it or starts a
 * background version check. TestUpdate_Manuell probes the beta channel (when allowed) and then the
 * stable channel, prompts the user, and downloads, installs or rolls back. The updater's exit code
 * is the shared status language, compared against the status constants below. MUseBetaChannel is
 * shared state that changes ApplicationKey and therefore every file name and updater argument, so
 * each public entry point resets it to false in a finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoUpdate;

namespace AutoUpdate
{
    public abstract class AutoUpdate
    {
        /// <summary>
        /// Message and prompt ids passed to Message and Prompt; GetDefaultMessages maps them to
        /// default German texts with {0}/{1} placeholders.
        /// </summary>
        protected const int AutoupdPromptInstall = 1;
        protected const int AutoupdPromptDownload = 2;
        protected const int AutoupdMessageReadytoinstall = 3;
        protected const int AutoupdMessageAlreadyinstalled = 4;
        protected const int AutoupdMessageNonewerversion = 5;
        protected const int AutoupdMessagePromptInstallOld = 6;
        protected const int AutoupdPromptNewMajor = 7;
        protected const int AutoupdPromptInstallRollback = 8;
        protected const int AutoupdErrorCallInstaller = 10;
        protected const int AutoupdErrorCallUpdater = 11;
        protected const int AutoupdErrorDetails = 16;
        protected const int AutoupdErrorTestversion = 12;
        protected const int AutoupdErrorDownloadCancelled = 13;
        protected const int AutoupdErrorAlreadyrunning = 14;
        protected const int AutoupdErrorUpdater = 15;
        /// <summary>
        /// Status codes: the non-negative ones are compared with the updater's exit code, while the
        /// two negative ones are produced only by CallAutoUpdate when the updater cannot be found
        /// or started.
        /// </summary>
        protected const int AutoupdStatusDownloader = -1;
        protected const int AutoupdStatusDownloaderError = -2;
        protected const int AutoupdStatusNop = 0;
        protected const int AutoupdStatusAlreadyrunning = 1;
        protected const int AutoupdStatusErrorParameter = 2;
        protected const int AutoupdStatusNointernet = 3;
        protected const int AutoupdStatusAlreadyinstalled = 4;
        protected const int AutoupdStatusNewerversioninstalled = 5;
        protected const int AutoupdStatusNewversion = 6;
        protected const int AutoupdStatusAlreadydownloaded = 7;
        protected const int AutoupdStatusNewdownloaded = 8;
        protected const int AutoupdStatusNoentry = 9;
        protected const int AutoupdStatusEntryerror = 10;
        protected const int AutoupdStatusErrorDownloadVersion = 11;
        protected const int AutoupdStatusErrorCancelledVersion = 12;
        protected const int AutoupdStatusErrorDownloadUpdate = 13;
        protected const int AutoupdStatusErrorCancelledUpdate = 14;
        protected const int AutoupdStatusErrorRename = 15;
        protected const int AutoupdStatusErrorCreatedir = 16;
        /// <summary>
        /// One shared client for all manifest downloads; a request running longer than 5 seconds
        /// ends in a TaskCanceledException, which DownloadManifestVersion reports as a timeout.
        /// </summary>
        private static readonly HttpClient ManifestHttpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        /// <summary>
        /// The update folder on the update server (setting "UpdateServerAddress" of the program's
        /// .config file); by default the stand-in server on this machine (stubs/Servers).
        /// </summary>
        public static string UpdateServerAddress { get; set; } =
            System.Configuration.ConfigurationManager.AppSettings["UpdateServerAddress"] ??
            "http://localhost:8765/support/AutoUpdate/";

        /// <summary>
        /// Filled lazily by GetUpdateApplication; assigning a value beforehand overrides the
        /// default path for every instance.
        /// </summary>
        public static string MCsAutoUpdApplication;
        /// <summary>
        /// Filled lazily by GetUpdateDir with the user's Documents folder unless it was set
        /// beforehand.
        /// </summary>
        public static string MCsUpdateDir;
        protected string MCsBetaSuffix = "_beta";
        /// <summary>
        /// Base key sent to the updater and built into update file names; ApplicationKey appends
        /// MCsBetaSuffix to it while the beta channel is active.
        /// </summary>
        protected string MCsApplicationKeyBase;
        protected string MCsUrlVersionFile;
        protected string MCsUsername;
        protected string MCsPassword;
        /// <summary>
        /// Together with MCsSection, this must be non-empty for any flag, check time or notice
        /// state to be read or written; otherwise those methods fall back to defaults.
        /// </summary>
        protected string MCsIniFile;
        protected string MCsSection;
        /// <summary>
        /// Check mode read from the INI flag: the error value disables checks, the start value
        /// checks on every start, and any other value is a day interval used by DoVersionCheck.
        /// </summary>
        public int MnCheck;
        /// <summary>
        /// Time of the last online check; the default DateTime makes DoVersionCheck treat the check
        /// as overdue.
        /// </summary>
        protected DateTime MLastChecked;
        protected string MCsWorkDir;
        public string MCsProgDir;
        protected string MCsExecProg;
        private const string SzAutoUpdateFlag = "AutoUpdateFlag";
        private const string SzAutoUpdateTime = "AutoUpdateTime";
        private const string SzMajorNoticeShownFor = "MajorNoticeShownFor";
        private const string SzMajorNoticeLastShown = "MajorNoticeLastShown";
        /// <summary>
        /// Set by DownloadManifestVersion and cleared by ProbeChannel, so ReportManifestError shows
        /// the most specific failure from the latest probe.
        /// </summary>
        private string _manifestFailureMessage;
        private int _manifestFailureCode;
        /// <summary>
        /// Filled by TestUpdate_ProgStart(true) and consumed exactly once by
        /// CompleteStartupChecksAsync.
        /// </summary>
        private Version _deferredStartupVersion;
        private bool _deferredVersionProbe;

        public event EventHandler ExitApp;
        public bool AllowBetaVersions { get; set; }
        /// <summary>
        /// Marks that a manual rollback to an older stable version was started; while it is set,
        /// stored stable update files older than the installed version are kept instead of being
        /// deleted.
        /// </summary>
        public bool PendingRollback { get; set; }
        public event EventHandler PendingRollbackChanged;
        protected bool MUseBetaChannel { get; private set; }

        /// <summary>
        /// Depends on the current channel, so file names and updater arguments built right after a
        /// channel switch use the beta key.
        /// </summary>
        protected string ApplicationKey =>
            MUseBetaChannel ? MCsApplicationKeyBase + MCsBetaSuffix : MCsApplicationKeyBase;
        public abstract void Message(uint id, params object[] list);

        public abstract bool Prompt(bool janein, int id, params object[] list);

        public abstract int NumberOfInstances();

        public abstract bool IsUpdateAllowed();

        /// <summary>
        /// Unknown ids give an empty string; the beta flag changes only the download prompt text.
        /// </summary>
        protected static string GetDefaultMessages(int id, bool beta = false)
        {
            return id switch
            {
                AutoupdErrorCallInstaller => "Fehler beim Aufruf des Updaters {0}\nStatus: {1}",
                AutoupdErrorCallUpdater => "Fehler beim Aufruf des Downloaders {0}\nStatus: {1}",
                AutoupdErrorDetails => "{0}",
                AutoupdErrorTestversion => "Fehler beim Überprüfen auf neue Version!",
                AutoupdErrorDownloadCancelled => "Download abgebrochen!",
                AutoupdErrorAlreadyrunning => "Download läuft bereits!",
                AutoupdErrorUpdater => "Programm {0} nicht installiert!",
                AutoupdMessageReadytoinstall => "Neue Version wird beim nächsten Aufruf installiert ({0})!",
                AutoupdMessageAlreadyinstalled => "Installierte Version ist aktuell!",
                AutoupdMessageNonewerversion => "Keine neuere Version gefunden!",
                AutoupdPromptInstall => "Neue Version {0} gefunden!\r\nJetzt installieren?",
                AutoupdPromptInstallRollback =>
                    "Die bereits heruntergeladene Version ({1}) ist älter als\r\ndie installierte Version ({0}).\r\nJetzt die heruntergeladene Version installieren und darauf zurücksetzen?",
                AutoupdPromptNewMajor =>
                    "Es gibt eine neue Majorversion {0}. Wollen Sie die Website für weitere Informationen besuchen?",
                AutoupdMessagePromptInstallOld =>
                    "Version ({1}) am Server ist älter als\r\ninstallierte Version ({0})!\r\nJetzt herunterladen und darauf zurücksetzen?",
                AutoupdPromptDownload => beta
                    ? "Neues Beta-Update {0} gefunden!\r\nJetzt herunterladen?"
                    : "Neue Version {0} gefunden!\r\nJetzt herunterladen?",
                _ => ""
            };
        }

        /// <summary>
        /// Raises PendingRollbackChanged only on a real change, so setting the same value twice
        /// raises no event.
        /// </summary>
        private void UpdatePendingRollback(bool pending)
        {
            if (PendingRollback == pending) return;
            PendingRollback = pending;
            PendingRollbackChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hook for derived classes; the base implementation does nothing, so the major-version
        /// checks below have no effect unless overridden.
        /// </summary>
        protected virtual void CheckAndPromptNewerMajor(Version installedVersion, bool enforceCooldown)
        {
        }

        /// <summary>
        /// The message text is not used here; the prompt is built from the id and the major number
        /// alone.
        /// </summary>
        protected virtual bool PromptNewerMajor(string message, int latestMajor)
        {
            return Prompt(true, AutoupdPromptNewMajor, latestMajor);
        }

        /// <summary>
        /// Returning an empty suffix ends the walk through older INI sections in
        /// UebernahmeUpdateFlag after its first step.
        /// </summary>
        public virtual string PreviousVersionSuffix(string szSuffix)
        {
            return string.Empty;
        }

        /// <summary>
        /// Carries the update flag over from an older INI section when the current section has
        /// none. -111 is the sentinel default that means the key is missing. The section name must
        /// begin with MCsApplicationKeyBase, because its remainder is taken as the version suffix;
        /// a shorter name makes Substring throw.
        /// </summary>
        protected void UebernahmeUpdateFlag()
        {
            if (!string.IsNullOrEmpty(MCsIniFile) && !string.IsNullOrEmpty(MCsSection))
            {
                var updateFlag = (int)Util.GetPrivateProfileInt(MCsSection, SzAutoUpdateFlag, -111, MCsIniFile);
                if (updateFlag == -111)
                {
                    var n = MCsApplicationKeyBase.Length;
                    var cs = MCsSection;
                    // The first pass rebuilds the current section name itself, so a current
                    // section with only a check time gets flag 1 written.
                    cs = cs.Substring(n);
                    while (!string.IsNullOrEmpty(cs))
                    {
                        var csName = MCsApplicationKeyBase;
                        csName += cs;
                        updateFlag = (int)Util.GetPrivateProfileInt(csName, SzAutoUpdateFlag, -111, MCsIniFile);
                        if (updateFlag == -111)
                        {
                            // An older section with a check time but no flag counts as flag 1, as
                            // if checks had been on.
                            var szAutoUpdateVal = new StringBuilder();
                            if (Util.GetPrivateProfileString(csName, SzAutoUpdateTime, "", szAutoUpdateVal, 256,
                                    MCsIniFile) != 0)
                                updateFlag = 1;
                        }

                        if (updateFlag == -111)
                        {
                            // Steps back one version suffix; an empty result from
                            // PreviousVersionSuffix ends the loop.
                            cs = PreviousVersionSuffix(cs);
                        }
                        else
                        {
                            // Writes the inherited flag into the current section and stops at the
                            // first section that had a value.
                            SetUpdateFlag(updateFlag);
                            cs = string.Empty;
                        }
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Appends one argument with a leading space and an optional dash tag, skipping null or
        /// empty values entirely. Example: tag 'a' and value "App" append  -a"App" (no space
        /// between the tag and the quote), and tag '\0' with "x.exe" appends  "x.exe".
        /// </summary>
        private static void AddParam(ref string csParams, char tag, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                csParams += " ";
                if (tag != '\0')
                {
                    csParams += "-";
                    csParams += tag;
                }

                csParams += "\"";
                csParams += value;
                csParams += "\"";
            }
        }

        /// <summary>
        /// Checks stay disabled until LoadIniValues reads a flag from a configured INI file.
        /// </summary>
        protected AutoUpdate()
        {
            MnCheck = (int)AutoUpdCheckFlag.UpdCheckError;
            MLastChecked = new DateTime();
        }

        /// <summary>
        /// Must run before DoVersionCheck, since it sets both MnCheck and MLastChecked. The flag
        /// defaults to 1 when the key is missing.
        /// </summary>
        public void LoadIniValues()
        {
            UebernahmeUpdateFlag();
            if (!string.IsNullOrEmpty(MCsIniFile) && !string.IsNullOrEmpty(MCsSection))
            {
                GetUpdateFlag(ref MnCheck);
                var csChecktime = new StringBuilder();
                Util.GetPrivateProfileString(MCsSection, SzAutoUpdateTime, "", csChecktime, 256, MCsIniFile);
                try
                {
                    // Exactly eight dot-separated fields are required; with any other count, or if
                    // a conversion or the DateTime constructor throws, MLastChecked keeps its
                    // previous value.
                    var cs = csChecktime.ToString().Split('.');
                    if (cs.Length == 8)
                        MLastChecked = new DateTime(Convert.ToInt32(cs[0]), Convert.ToInt32(cs[1]), Convert.ToInt32(cs[3]),
                            Convert.ToInt32(cs[4]), Convert.ToInt32(cs[5]), Convert.ToInt32(cs[6]), Convert.ToInt32(cs[7]));
                }
                catch
                {
                }
            }
            else
            {
                MnCheck = (int)AutoUpdCheckFlag.UpdCheckError;
            }
        }

        public static bool DoUpdateCheck()
        {
            return true;
        }

        /// <summary>
        /// With a day interval, the check is due once the whole days since MLastChecked reach
        /// MnCheck. Example: MnCheck 7 and a last check 8.5 days ago give 8 - 7 = 1, so the result
        /// is true; after 6.9 days, Days is 6 and the result is false.
        /// </summary>
        public bool DoVersionCheck()
        {
            var bResult = false;
            switch (MnCheck)
            {
                case (int)AutoUpdCheckFlag.UpdCheckError:
                    break;

                case (int)AutoUpdCheckFlag.UpdCheckStart:
                    bResult = true;
                    break;

                default:
                    if (DateTime.UtcNow.Subtract(MLastChecked).Days - MnCheck >= 0)
                        bResult = true;
                    break;
            }

            return bResult;
        }

        /// <summary>
        /// Compares a downloaded update file with the running version. It returns 1 when the user
        /// agrees to install a newer file or a pending stable rollback, and -1 when such a file
        /// exists but the prompt is declined or more than one instance runs. It returns 0 when
        /// there is no file, or when the file is equal or older and not part of a stable rollback,
        /// in which case the file is deleted.
        /// </summary>
        public int TestUpdateVorhanden(string csUpdateFile, Version aktversion)
        {
            var dwResult = 0;
            if (UpdateFileExists(csUpdateFile))
            {
                var updversion = ReadUpdateFileVersion(csUpdateFile);
                if (aktversion.CompareTo(updversion) < 0)
                {
                    var cs = updversion.ToString();
                    dwResult = -1;
                    if (NumberOfInstances() <= 1 && Prompt(true, AutoupdPromptInstall, cs))
                        dwResult = 1;
                }
                else if (aktversion.CompareTo(updversion) > 0)
                {
                    // An older file is kept only as a stable rollback target; on the beta channel,
                    // or with no rollback pending, it is stale.
                    if (MUseBetaChannel || !PendingRollback)
                    {
                        DeleteUpdateFile(csUpdateFile);
                        return 0;
                    }

                    var szAkt = aktversion.ToString();
                    var szUpd = updversion.ToString();
                    dwResult = -1;
                    if (NumberOfInstances() <= 1 && Prompt(true, AutoupdPromptInstallRollback, szAkt, szUpd))
                        dwResult = 1;
                }
                else
                {
                    DeleteUpdateFile(csUpdateFile);
                    dwResult = 0;
                }
            }

            return dwResult;
        }

        /// <summary>
        /// Runs the updater in download mode and waits for it, returning its exit code as a status.
        /// Without the updater executable the result stays -1, which ReportError shows as "updater
        /// not installed". Errors are always reported.
        /// </summary>
        public int DownloadUpdate(Version aktversion)
        {
            var dwResult = -1;
            uint dwError = 0;
            if (File.Exists(GetUpdateApplication()))
            {
                var csAkt = aktversion.ToString();
                var csParams = "";
                AddParam(ref csParams, 'i', "2");
                AddParam(ref csParams, 'a', ApplicationKey);
                AddParam(ref csParams, 'd', csAkt);
                AddParam(ref csParams, 'v', MCsUrlVersionFile);
                AddParam(ref csParams, 'f', MCsIniFile);
                AddParam(ref csParams, 's', MCsSection);
                AddParam(ref csParams, 'n', MCsUsername);
                AddParam(ref csParams, 'p', MCsPassword);
                dwResult = CallAutoUpdate(true, csParams, out dwError);
            }

            Console.WriteLine(@"AutoUpdate-Download({0})", dwResult);
            ReportError(true, dwResult, dwError);
            return dwResult;
        }

        public int TestNewVersion(bool bWait, Version aktversion)
        {
            return TestNewVersion(bWait, aktversion, true);
        }

        /// <summary>
        /// The bWait flag chooses between two updater modes ("11" waits for the result, "12" is
        /// started in the background). reportErrors is false when probes need to decide on their
        /// own whether a failure matters. silent hides the updater window even while waiting.
        /// </summary>
        private int TestNewVersion(bool bWait, Version aktversion, bool reportErrors, bool silent = false)
        {
            var dwResult = -1;
            uint dwError = 0;
            if (File.Exists(GetUpdateApplication()))
            {
                var csAkt = aktversion.ToString();
                var csParams = "";
                AddParam(ref csParams, 'i', bWait ? "11" : "12");
                AddParam(ref csParams, 'a', ApplicationKey);
                AddParam(ref csParams, 'd', csAkt);
                AddParam(ref csParams, 'v', MCsUrlVersionFile);
                AddParam(ref csParams, 'f', MCsIniFile);
                AddParam(ref csParams, 's', MCsSection);
                AddParam(ref csParams, 'n', MCsUsername);
                AddParam(ref csParams, 'p', MCsPassword);
                dwResult = CallAutoUpdate(bWait, csParams, out dwError, silent: silent);
            }

            Console.WriteLine(@"AutoUpdate-Check{0}", dwResult);
            if (reportErrors)
                ReportError(bWait, dwResult, dwError);
            return dwResult;
        }

        /// <summary>
        /// Starts the updater without waiting, passing the current process id in hex (for example
        /// 4660 becomes "1234"), "/silent" and the untagged update file path. Only a failure to
        /// start the process counts as an error here.
        /// </summary>
        public bool InstallUpdate(string csUpdateFile)
        {
            var nId = Process.GetCurrentProcess().Id;
            var szParameters = "";
            var szProcessId = nId.ToString("X");
            AddParam(ref szParameters, 'e', szProcessId);
            AddParam(ref szParameters, 'o', "/silent");
            AddParam(ref szParameters, '\0', csUpdateFile);
            StartInstallerThroughAutoUpdate(szParameters, out var error);
            if (error != 0)
            {
                Message(AutoupdErrorCallInstaller, csUpdateFile, error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Virtual so that derived classes can start the installer differently; the base call does
        /// not wait, so error holds only start failures.
        /// </summary>
        protected virtual void StartInstallerThroughAutoUpdate(string parameters, out uint error)
        {
            CallAutoUpdate(false, parameters, out error);
        }

        public string GetUpdateFileName(Version version)
        {
            var szVersion = $"{version.Major}_{version.Minor}";
            return GetUpdateDir() + "\\Sydanix-Software\\Upd" + szVersion + ApplicationKey + ".exe";
        }

        /// <summary>
        /// Reads the version from the .txt file that sits next to the update file and deletes that
        /// .txt afterwards, whether or not reading or parsing worked. Read errors yield null.
        /// </summary>
        public static Version GetUpdateVersion(string csUpdateFile, string applicationKey = null)
        {
            Version result = null;
            var txtFile = Path.ChangeExtension(csUpdateFile, "txt");

            try
            {
                result = ExtractUpdateVersion(File.ReadAllText(txtFile), applicationKey);
            }
            catch
            {
            }

            Util.DeleteFile(txtFile);

            return result;
        }

        /// <summary>
        /// Tries the sources in order: the .txt next to the update file, then a manifest copy in
        /// the update folder, then the manifest over HTTP; the first non-null version wins.
        /// </summary>
        protected virtual Version ResolveServerVersion(string csUpdateFile)
        {
            return GetUpdateVersion(csUpdateFile, ApplicationKey) ??
                   ReadManifestVersionFromUpdateDir() ??
                   DownloadManifestVersion();
        }

        /// <summary>
        /// The local copy is looked up by the file name taken from the manifest URL. A missing
        /// file, a read error or an unparsable file gives null.
        /// </summary>
        protected Version ReadManifestVersionFromUpdateDir()
        {
            var manifestFile = GetManifestFileName();
            if (string.IsNullOrEmpty(manifestFile))
                return null;

            try
            {
                var path = Path.Combine(GetUpdateDir(), "Sydanix-Software", manifestFile);
                return File.Exists(path) ? ExtractUpdateVersion(File.ReadAllText(path), ApplicationKey) : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Blocks the calling thread until the download finishes or the 5-second client timeout
        /// cancels it.
        /// </summary>
        protected virtual string DownloadManifestText()
        {
            return ManifestHttpClient.GetStringAsync(MCsUrlVersionFile).GetAwaiter().GetResult();
        }

        /// <summary>
        /// If the network state cannot be queried, the network is assumed to be present, so the
        /// more general error text stays.
        /// </summary>
        protected virtual bool IsNetworkAvailable()
        {
            try
            {
                return NetworkInterface.GetIsNetworkAvailable();
            }
            catch (NetworkInformationException)
            {
                return true;
            }
        }

        /// <summary>
        /// Returns null on any failure and leaves a user-facing reason in _manifestFailureMessage,
        /// plus the exception's HResult in _manifestFailureCode when an exception caused it. Both
        /// fields are reset first, so a success clears an earlier failure.
        /// </summary>
        protected virtual Version DownloadManifestVersion()
        {
            _manifestFailureMessage = null;
            _manifestFailureCode = 0;

            if (string.IsNullOrEmpty(MCsUrlVersionFile))
            {
                _manifestFailureMessage =
                    "Die Adresse des Update-Manifests ist nicht konfiguriert.";
                return null;
            }

            try
            {
                var contents = DownloadManifestText();
                var version = ExtractUpdateVersion(contents, ApplicationKey);
                if (version == null)
                {
                    _manifestFailureMessage = string.IsNullOrWhiteSpace(contents)
                        ? "Das geladene Update-Manifest ist leer."
                        : "Das Update-Manifest enthält keinen gültigen Versionseintrag für dieses Programm.";
                }

                return version;
            }
            catch (Exception ex)
            {
                _manifestFailureCode = ex.HResult;
                _manifestFailureMessage = ex is TaskCanceledException
                    ? "Zeitüberschreitung beim Laden des Update-Manifests. Bitte versuchen Sie es erneut."
                    : "Fehler beim Laden des Update-Manifests. Bitte prüfen Sie die Verbindung zum Update-Server.";

                // Only HTTP and timeout failures are re-checked against network availability, so a
                // missing connection replaces the generic text with a clearer one.
                if ((ex is HttpRequestException || ex is TaskCanceledException) && !IsNetworkAvailable())
                    _manifestFailureMessage = "Keine Internetverbindung erkannt. Bitte prüfen Sie Ihre Netzwerkverbindung.";

                return null;
            }
        }

        protected void ReportManifestError()
        {
            ReportUpdateError(_manifestFailureMessage ??
                              "Das Update-Manifest konnte nicht gelesen werden oder enthält keinen gültigen Versionseintrag.",
                _manifestFailureCode);
        }

        /// <summary>
        /// Appends the manifest URL and a status to the message. A negative status is shown as
        /// unsigned hex (HResult -2147467259 becomes 0x80004005), a positive one in decimal, and
        /// zero is left out.
        /// </summary>
        private void ReportUpdateError(string message, long status = 0)
        {
            var details = message;
            if (!string.IsNullOrEmpty(MCsUrlVersionFile))
                details += "\n\nUpdate-Adresse: " + MCsUrlVersionFile;

            if (status != 0)
                details += status < 0 ? $"\nTechnischer Fehler: 0x{(uint)status:X8}" : $"\nStatus: {status}";

            Message(AutoupdErrorDetails, details);
        }

        /// <summary>
        /// Takes the part after the last slash or backslash; for example "dir/sub/list.txt" gives
        /// "list.txt", and a value with no separator is returned as is.
        /// </summary>
        private string GetManifestFileName()
        {
            if (string.IsNullOrEmpty(MCsUrlVersionFile))
                return string.Empty;

            var separator = MCsUrlVersionFile.LastIndexOfAny(new[] { '/', '\\' });
            return separator < 0 ? MCsUrlVersionFile : MCsUrlVersionFile.Substring(separator + 1);
        }

        protected static Version ExtractUpdateVersion(string contents, string applicationKey)
        {
            if (string.IsNullOrEmpty(contents))
                return null;

            foreach (var rawLine in contents.Split('\n'))
            {
                var line = rawLine.Trim();
                if (line.Length == 0)
                    continue;

                var fields = line.Split(';');
                if (Version.TryParse(fields[0].Trim(), out var version))
                    return version;

                if (fields.Length > 1 && !string.IsNullOrEmpty(applicationKey) &&
                    string.Equals(fields[0].Trim(), applicationKey, StringComparison.OrdinalIgnoreCase) &&
                    Version.TryParse(fields[1].Trim(), out version))
                    return version;
            }

            return null;
        }

        public bool TestUpdate_ProgStart()
        {
            return TestUpdate_ProgStart(false);
        }

        /// <summary>
        /// Returns true only when a stored update was handed to the installer successfully, so the
        /// caller can shut down. With deferOnlineChecks, the online version and major checks are
        /// not run here but saved for CompleteStartupChecksAsync.
        /// </summary>
        public bool TestUpdate_ProgStart(bool deferOnlineChecks)
        {
            _deferredStartupVersion = null;
            _deferredVersionProbe = false;
            if (!IsUpdateAllowed())
                return false;

            PrepareStartupUpdateCheck();
            // DoUpdateCheck currently always returns true.
            if (!DoUpdateCheck())
                return false;

            try
            {
                var version = GetInstalledVersion();
                var storedUpdate = GetNewestStoredUpdate(version);
                if (storedUpdate != null)
                {
                    // The stored file may be replaced by a freshly downloaded stable update or
                    // rejected entirely (null), in which case startup goes on without any online
                    // check.
                    var validatedUpdate = ValidateStoredUpdateAgainstStable(storedUpdate, version);
                    if (validatedUpdate == null)
                        return false;

                    MUseBetaChannel = validatedUpdate.Beta;
                    var check = TestUpdateVorhanden(validatedUpdate.File, version);
                    if (check == 1)
                    {
                        var result = InstallUpdate(validatedUpdate.File);
                        if (result)
                            UpdatePendingRollback(false);
                        return result;
                    }

                    // -1 means a newer or rollback file exists but was not installed, so the
                    // online check is skipped for this start.
                    if (check != 0)
                        return false;
                }

                // The channel and the rollback mark are reset before the online check, so it
                // always targets the stable key.
                MUseBetaChannel = false;
                UpdatePendingRollback(false);
                if (DoVersionCheck())
                {
                    if (deferOnlineChecks)
                    {
                        _deferredStartupVersion = version;
                        _deferredVersionProbe = true;
                    }
                    else
                    {
                        TestNewVersion(false, version);
                        CheckAndPromptNewerMajor(version, true);
                    }
                }

                return false;
            }
            finally
            {
                MUseBetaChannel = false;
            }
        }

        /// <summary>
        /// Takes the deferred version and clears the fields first, so a second call does nothing.
        /// Cancellation is checked before each step, and the major-version check still runs when no
        /// version probe was scheduled.
        /// </summary>
        public async Task CompleteStartupChecksAsync(CancellationToken cancellationToken)
        {
            var version = _deferredStartupVersion;
            var versionProbe = _deferredVersionProbe;
            _deferredStartupVersion = null;
            _deferredVersionProbe = false;

            if (version == null || cancellationToken.IsCancellationRequested)
                return;

            if (versionProbe)
                StartStartupVersionProbe(version);
            if (cancellationToken.IsCancellationRequested)
                return;

            await CheckAndPromptNewerMajorAsync(version, cancellationToken);
        }

        protected virtual void StartStartupVersionProbe(Version version)
        {
            TestNewVersion(false, version);
        }

        /// <summary>
        /// The base version runs synchronously and returns a completed task; derived classes can
        /// override it with real async work.
        /// </summary>
        protected virtual Task CheckAndPromptNewerMajorAsync(Version version, CancellationToken cancellationToken)
        {
            if (!cancellationToken.IsCancellationRequested)
                CheckAndPromptNewerMajor(version, true);
            return Task.CompletedTask;
        }

        protected virtual void PrepareStartupUpdateCheck()
        {
            LoadIniValues();
        }

        protected virtual Version GetInstalledVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// Side effect: switches MUseBetaChannel so that the returned name, and any later use of
        /// ApplicationKey, matches the requested channel.
        /// </summary>
        protected virtual string GetChannelUpdateFileName(Version version, bool beta)
        {
            MUseBetaChannel = beta;
            return GetUpdateFileName(version);
        }

        protected virtual bool UpdateFileExists(string updateFile)
        {
            return File.Exists(updateFile);
        }

        protected virtual Version ReadUpdateFileVersion(string updateFile)
        {
            return Util.FromFileVersionInfo(FileVersionInfo.GetVersionInfo(updateFile));
        }

        protected virtual void DeleteUpdateFile(string updateFile)
        {
            Util.DeleteFile(updateFile);
        }

        protected virtual StableChannelProbe ProbeStableChannel(Version installedVersion)
        {
            MUseBetaChannel = false;
            var manifestVersion = DownloadManifestVersion() ?? ReadManifestVersionFromUpdateDir();
            if (manifestVersion != null)
                return new StableChannelProbe(AutoupdStatusNewversion, manifestVersion);

            var comparisonVersion = new Version(installedVersion.Major, installedVersion.Minor, 0, 1);
            var probe = ProbeChannel(false, comparisonVersion, false, true);
            return new StableChannelProbe(probe.Status, probe.ServerVersion);
        }

        protected virtual int DownloadStableUpdate(Version comparisonVersion)
        {
            MUseBetaChannel = false;
            return DownloadUpdate(comparisonVersion);
        }

        /// <summary>
        /// The stable file wins only when it is strictly newer than the beta one; on equal
        /// versions, or when there is no stable file, the beta file (or null) is returned. The beta
        /// file is looked up only when AllowBetaVersions is set.
        /// </summary>
        private StoredUpdate GetNewestStoredUpdate(Version installedVersion)
        {
            StoredUpdate newestBeta = null;
            if (AllowBetaVersions)
                newestBeta = GetStoredUpdate(installedVersion, true);

            var stable = GetStoredUpdate(installedVersion, false);
            if (stable != null && (newestBeta == null || stable.Version > newestBeta.Version))
                return stable;

            return newestBeta;
        }

        private StoredUpdate GetStoredUpdate(Version installedVersion, bool beta)
        {
            var updateFile = GetChannelUpdateFileName(installedVersion, beta);
            if (!UpdateFileExists(updateFile))
                return null;

            return new StoredUpdate(updateFile, ReadUpdateFileVersion(updateFile), beta);
        }

        private StoredUpdate ValidateStoredUpdateAgainstStable(StoredUpdate storedUpdate, Version installedVersion)
        {
            var stableProbe = ProbeStableChannel(installedVersion);
            if (stableProbe.ServerVersion == null)
                return storedUpdate;

            if (storedUpdate.Version >= stableProbe.ServerVersion)
                return storedUpdate;

            DeleteStoredUpdatesOlderThan(installedVersion, stableProbe.ServerVersion);
            UpdatePendingRollback(false);

            // A stable server version that is not newer than the installed one means nothing needs
            // installing after the cleanup.
            if (stableProbe.ServerVersion <= installedVersion)
                return null;

            var comparisonVersion = new Version(installedVersion.Major, installedVersion.Minor, 0, 1);
            var result = DownloadStableUpdate(comparisonVersion);
            if (result != AutoupdStatusNewdownloaded &&
                result != AutoupdStatusAlreadydownloaded)
                return null;

            var downloadedFile = GetChannelUpdateFileName(installedVersion, false);
            if (!UpdateFileExists(downloadedFile))
                return null;

            var downloadedVersion = ReadUpdateFileVersion(downloadedFile);
            if (downloadedVersion == null || downloadedVersion < stableProbe.ServerVersion)
                return null;

            return new StoredUpdate(downloadedFile, downloadedVersion, false);
        }

        private void DeleteStoredUpdatesOlderThan(Version installedVersion, Version minimumVersion)
        {
            DeleteStoredUpdateIfOlder(installedVersion, false, minimumVersion);
            if (AllowBetaVersions)
                DeleteStoredUpdateIfOlder(installedVersion, true, minimumVersion);
        }

        private void DeleteStoredUpdateIfOlder(Version installedVersion, bool beta, Version minimumVersion)
        {
            var updateFile = GetChannelUpdateFileName(installedVersion, beta);
            if (UpdateFileExists(updateFile) && ReadUpdateFileVersion(updateFile) < minimumVersion)
                DeleteUpdateFile(updateFile);
        }

        /// <summary>
        /// The finally block resets the channel that probing and downloading switched, so later
        /// callers see the stable key.
        /// </summary>
        public bool TestUpdate_Manuell()
        {
            try
            {
                return TestUpdateManuellCore();
            }
            finally
            {
                MUseBetaChannel = false;
            }
        }

        /// <summary>
        /// Returns true when an update is downloaded and ready for the next start, or when a
        /// rollback was started. Declining a prompt or any error status returns false.
        /// </summary>
        private bool TestUpdateManuellCore()
        {
            var bOk = false;

            if (IsUpdateAllowed())
            {
                var aktversion = Assembly.GetExecutingAssembly().GetName().Version;
                // Removes stored files of both channels that are not newer than the running
                // version; CleanupStaleUpdateFile keeps the stable file while a rollback is
                // pending.
                CleanupStaleUpdateFile(aktversion, false);
                CleanupStaleUpdateFile(aktversion, true);
                if (aktversion != null)
                {
                    var comparisonVersion = new Version(aktversion.Major, aktversion.Minor, 0, 1);
                    ChannelProbe probe = null;
                    // The beta result is used only when it offers a version above the running one;
                    // otherwise the stable channel is probed, this time with error reporting.
                    if (AllowBetaVersions)
                    {
                        var betaProbe = ProbeChannel(true, comparisonVersion, false);
                        if (betaProbe.ServerVersion != null && betaProbe.ServerVersion > aktversion)
                            probe = betaProbe;
                    }
                    probe ??= ProbeChannel(false, comparisonVersion, true);
                    // Keeps the chosen channel active so that DownloadUpdate below sends the
                    // matching application key.
                    MUseBetaChannel = probe.Beta;
                    var szUpdateFile = probe.UpdateFile;
                    var dwResult = probe.Status;
                    switch (dwResult)
                    {
                        case AutoupdStatusAlreadyinstalled:
                            Message(AutoupdMessageAlreadyinstalled);
                            CheckAndPromptNewerMajor(aktversion, false);
                            break;

                        case AutoupdStatusNewerversioninstalled:
                            Message(AutoupdMessageNonewerversion);
                            CheckAndPromptNewerMajor(aktversion, false);
                            break;

                        case AutoupdStatusNewversion:
                            var serverVersion = probe.ServerVersion;
                            if (serverVersion == null)
                            {
                                ReportManifestError();
                                break;
                            }

                            // A reported new version that equals the running one is treated as
                            // already installed.
                            if (serverVersion == aktversion)
                            {
                                Message(AutoupdMessageAlreadyinstalled);
                                CheckAndPromptNewerMajor(aktversion, false);
                                break;
                            }

                            if (serverVersion > aktversion)
                            {
                                if (Prompt(true, AutoupdPromptDownload, serverVersion.ToString()))
                                    dwResult = DownloadUpdate(comparisonVersion);
                            }
                            else if (Prompt(true, AutoupdMessagePromptInstallOld, aktversion.ToString(), serverVersion.ToString()))
                            {
                                dwResult = DownloadUpdate(comparisonVersion);
                                if (dwResult == AutoupdStatusNewdownloaded ||
                                    dwResult == AutoupdStatusAlreadydownloaded)
                                {
                                    if (!MUseBetaChannel)
                                        UpdatePendingRollback(true);
                                    InstallUpdate(szUpdateFile);
                                    ExitApp?.Invoke(this, EventArgs.Empty);
                                }

                                // Returns true once the rollback was accepted, even when the
                                // download failed.
                                return true;
                            }

                            break;

                        case AutoupdStatusAlreadydownloaded:
                            // Do nothing
                            break;

                        case AutoupdStatusNewdownloaded:
                            // Do nothing
                            break;

                        case AutoupdStatusNoentry:
                            // Do nothing
                            break;

                        case AutoupdStatusEntryerror:
                            // Do nothing
                            break;
                    }

                    // A download status from the probe or from DownloadUpdate shows the version of
                    // the stored file, which must exist because FileVersionInfo reads it.
                    if (dwResult == AutoupdStatusNewdownloaded ||
                        dwResult == AutoupdStatusAlreadydownloaded)
                    {
                        var cs = Util.FromFileVersionInfo(FileVersionInfo.GetVersionInfo(szUpdateFile)).ToString();
                        Message(AutoupdMessageReadytoinstall, cs);
                        bOk = true;
                    }
                }
            }

            return bOk;
        }

        /// <summary>
        /// Switches the channel first, because both the file name and the updater key depend on it.
        /// The server version is resolved only for statuses that mean the manifest was read. The
        /// failure fields are cleared after the updater run, so only a failure in
        /// ResolveServerVersion can set them again.
        /// </summary>
        private ChannelProbe ProbeChannel(bool beta, Version versionForProbe, bool reportErrors, bool silent = false)
        {
            MUseBetaChannel = beta;
            var updateFile = GetUpdateFileName(versionForProbe);
            var status = TestNewVersion(true, versionForProbe, reportErrors, silent);
            _manifestFailureMessage = null;
            _manifestFailureCode = 0;

            var serverVersion = status is AutoupdStatusAlreadyinstalled or
                AutoupdStatusNewerversioninstalled or
                AutoupdStatusNewversion or
                AutoupdStatusNewdownloaded or
                AutoupdStatusAlreadydownloaded
                ? ResolveServerVersion(updateFile)
                : null;

            return new ChannelProbe(status, serverVersion, updateFile, beta);
        }

        /// <summary>
        /// Deletes a stored file of the given channel when its version is not above the installed
        /// one. The stable file is left alone while a rollback is pending, because it may be the
        /// older rollback target.
        /// </summary>
        private void CleanupStaleUpdateFile(Version installedVersion, bool beta)
        {
            if (!beta && PendingRollback)
                return;

            MUseBetaChannel = beta;
            var updateFile = GetUpdateFileName(installedVersion);
            if (!File.Exists(updateFile))
                return;

            var updateVersion = Util.FromFileVersionInfo(FileVersionInfo.GetVersionInfo(updateFile));
            if (installedVersion >= updateVersion)
                Util.DeleteFile(updateFile);
        }

        /// <summary>
        /// A missing key reads as 1. Returns false without touching flag when the INI file or
        /// section is not configured.
        /// </summary>
        public bool GetUpdateFlag(ref int flag)
        {
            if (!string.IsNullOrEmpty(MCsIniFile) && !string.IsNullOrEmpty(MCsSection))
            {
                flag = (int)Util.GetPrivateProfileInt(MCsSection, SzAutoUpdateFlag,
                    1, MCsIniFile);
                return true;
            }

            return false;
        }

        public bool SetUpdateFlag(int flag)
        {
            if (!string.IsNullOrEmpty(MCsIniFile) && !string.IsNullOrEmpty(MCsSection))
            {
                return Util.WritePrivateProfileString(MCsSection, SzAutoUpdateFlag, flag.ToString(), MCsIniFile) != 0;
            }

            return false;
        }

        /// <summary>
        /// Without INI configuration, or with missing keys, the result is major 0 and no timestamp;
        /// an unparsable timestamp also gives null.
        /// </summary>
        protected void GetMajorNoticeState(out int shownForMajor, out DateTime? lastShownUtc)
        {
            shownForMajor = 0;
            lastShownUtc = null;
            if (string.IsNullOrEmpty(MCsIniFile) || string.IsNullOrEmpty(MCsSection))
                return;

            shownForMajor = (int)Util.GetPrivateProfileInt(MCsSection, SzMajorNoticeShownFor, 0, MCsIniFile);
            var value = new StringBuilder();
            Util.GetPrivateProfileString(MCsSection, SzMajorNoticeLastShown, "", value, 256, MCsIniFile);
            if (MajorVersionNotice.TryParseTimestamp(value.ToString(), out var lastShown))
                lastShownUtc = lastShown;
        }

        /// <summary>
        /// Writes the timestamp before the major number; it does nothing when the INI file or
        /// section is not configured.
        /// </summary>
        protected void SetMajorNoticeState(int shownForMajor, DateTime shownAtUtc)
        {
            if (string.IsNullOrEmpty(MCsIniFile) || string.IsNullOrEmpty(MCsSection))
                return;

            Util.WritePrivateProfileString(MCsSection, SzMajorNoticeLastShown, MajorVersionNotice.FormatTimestamp(shownAtUtc), MCsIniFile);
            Util.WritePrivateProfileString(MCsSection, SzMajorNoticeShownFor, shownForMajor.ToString(), MCsIniFile);
        }

        /// <summary>
        /// Defaults to AutoUpd.exe in a vendor folder under Common Program Files; the result is
        /// cached in the static field.
        /// </summary>
        public static string GetUpdateApplication()
        {
            if (string.IsNullOrEmpty(MCsAutoUpdApplication))
                MCsAutoUpdApplication = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), "SYDANIX-Software", "AutoUpd.exe");
            return MCsAutoUpdApplication;
        }

        public static string GetUpdateDir()
        {
            if (string.IsNullOrEmpty(MCsUpdateDir))
                MCsUpdateDir = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            return MCsUpdateDir;
        }

        protected sealed record StableChannelProbe(int Status, Version ServerVersion);

        private sealed record StoredUpdate(string File, Version Version, bool Beta);

        private sealed record ChannelProbe(int Status, Version ServerVersion, string UpdateFile, bool Beta);

        /// <summary>
        /// Reports only when the caller waited for the result, because a background start returns 0
        /// rather than an updater status. Statuses not listed here, such as the new-version or
        /// download statuses, stay silent.
        /// </summary>
        public void ReportError(bool bWait, long result, uint dwError)
        {
            if (bWait)
                switch (result)
                {
                    case AutoupdStatusDownloader:
                        Message(AutoupdErrorUpdater, GetUpdateApplication());
                        break;

                    case AutoupdStatusDownloaderError:
                        Message(AutoupdErrorCallUpdater, GetUpdateApplication(), dwError);
                        break;

                    case AutoupdStatusNointernet:
                        ReportUpdateError("Keine Internetverbindung erkannt. Bitte prüfen Sie Ihre Netzwerkverbindung.");
                        break;

                    case AutoupdStatusErrorDownloadVersion:
                        ReportUpdateError(
                            "Fehler beim Laden des Update-Manifests. Bitte prüfen Sie die Verbindung zum Update-Server.");
                        break;

                    case AutoupdStatusNoentry:
                        ReportUpdateError("Das Update-Manifest enthält keinen Eintrag für dieses Programm.");
                        break;

                    case AutoupdStatusEntryerror:
                        ReportUpdateError("Der Versionseintrag im Update-Manifest ist ungültig.");
                        break;

                    case AutoupdStatusErrorDownloadUpdate:
                        ReportUpdateError(
                            "Fehler beim Herunterladen des Updates. Bitte prüfen Sie die Verbindung zum Update-Server.");
                        break;

                    case AutoupdStatusErrorParameter:
                    case AutoupdStatusErrorRename:
                    case AutoupdStatusErrorCreatedir:
                        Message(AutoupdErrorTestversion, result);
                        break;

                    case AutoupdStatusErrorCancelledVersion:
                    case AutoupdStatusErrorCancelledUpdate:
                        Message(AutoupdErrorDownloadCancelled);
                        break;

                    case AutoupdStatusAlreadyrunning:
                        Message(AutoupdErrorAlreadyrunning);
                        break;
                }
        }

        /// <summary>
        /// When bWait is set, the updater's exit code is returned as the status; otherwise a
        /// successful start returns 0. Start failures turn into the negative status codes, with a
        /// nonzero error detail in dwError. The window is shown only when waiting without silent.
        /// </summary>
        public static int CallAutoUpdate(bool bWait, string parameter, out uint dwError, string file = null, bool silent = false)
        {
            var dwResult = 0;
            dwError = 0;
            var startInfo = new ProcessStartInfo(file ?? GetUpdateApplication())
            {
                UseShellExecute = true,
                ErrorDialog = false,
                WindowStyle = bWait && !silent ? ProcessWindowStyle.Normal : ProcessWindowStyle.Hidden,
                Arguments = parameter
            };

            try
            {
                using var process = Process.Start(startInfo);
                if (process == null)
                {
                    // A null process counts as a start error with a fixed error detail.
                    dwError = 31;
                    return AutoupdStatusDownloaderError;
                }

                if (bWait)
                {
                    process.WaitForExit();
                    dwResult = process.ExitCode;
                }
            }
            catch (FileNotFoundException)
            {
                dwResult = AutoupdStatusDownloader;
                dwError = 2;
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                dwResult = AutoupdStatusDownloaderError;
                // The native error code is used when it is set, otherwise the same fixed fallback
                // code.
                dwError = (uint)(ex.NativeErrorCode != 0 ? ex.NativeErrorCode : 31);
            }
            catch (Exception ex)
            {
                dwResult = AutoupdStatusDownloaderError;
                dwError = (uint)(ex.HResult != 0 ? ex.HResult : 31);
            }

            return dwResult;
        }
    }
}
