using System.Diagnostics;
using LanbeVio;
using LanbeVio.UiControls;

namespace AVALibrary.Launcher
{
    /// <summary>
    /// The update search of the AVA programs: the module key ("AVA", "SIGE") is the application
    /// key and, with the version suffix, the INI section; messages go through the program's own
    /// message box; a newer major version on the update server is announced once per major and
    /// at most every <see cref="MajorNoticeCooldownDays"/> days at program start.
    /// </summary>
    public class AvaAutoUpdate : AutoUpdate.AutoUpdate
    {
        private const string VersionFileName = "AVA_370";
        private const string VersionFileExt = ".txt";
        private const string VersionFileSuffix = "_37";
        private const int MajorNoticeCooldownDays = 7;

        private readonly string[] _versionSuffix =
        {
            VersionFileSuffix, "_36", "_35", "_34"
        };

        public AvaAutoUpdate(string iniPath, string programDir, string homeDir, bool allowBetaVersions, string moduleKey)
        {
            MCsApplicationKeyBase = moduleKey;
            MCsUrlVersionFile = UpdateServerAddress + VersionFileName + VersionFileExt;
            MCsIniFile = iniPath;
            MCsSection = MCsApplicationKeyBase + VersionFileSuffix;
            MCsProgDir = programDir;
            MCsWorkDir = homeDir;
            MCsExecProg = AutoUpdate.Util.GetModuleFileName();
            AllowBetaVersions = allowBetaVersions;
        }

        public override void Message(uint id, params object[] list)
        {
            AvaMessageBox.Show(string.Format(GetDefaultMessages((int)id, MUseBetaChannel), list),
                ProductConfig.Instance.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public override bool Prompt(bool janein, int id, params object[] list)
        {
            var buttons = janein ? MessageBoxButtons.YesNo : MessageBoxButtons.OKCancel;
            var result = AvaMessageBox.Show(string.Format(GetDefaultMessages(id, MUseBetaChannel), list),
                ProductConfig.Instance.ProgramName, buttons, MessageBoxIcon.Question);
            return result == DialogResult.Yes || result == DialogResult.OK;
        }

        /// <summary>
        /// The running processes of this program, this one included.
        /// </summary>
        public override int NumberOfInstances()
        {
            var current = Process.GetCurrentProcess();
            return Process.GetProcessesByName(current.ProcessName).Length;
        }

        public override bool IsUpdateAllowed()
        {
            return true;
        }

        /// <summary>
        /// The suffix of the version before the given one; empty for the oldest or an unknown one.
        /// </summary>
        public override string PreviousVersionSuffix(string szSuffix)
        {
            for (var i = 0; i < _versionSuffix.Length - 1; i++)
                if (szSuffix.Equals(_versionSuffix[i]))
                    return _versionSuffix[i + 1];
            return string.Empty;
        }

        /// <summary>
        /// Reads the server version from the manifest; a higher major than the installed one is
        /// offered once for that major, and at program start (enforceCooldown) not again within
        /// the cool-down. Confirming opens the update server's page.
        /// </summary>
        protected override void CheckAndPromptNewerMajor(Version installedVersion, bool enforceCooldown)
        {
            if (installedVersion == null)
                return;

            var serverVersion = DownloadManifestVersion() ?? ReadManifestVersionFromUpdateDir();
            if (serverVersion == null || serverVersion.Major <= installedVersion.Major)
                return;

            GetMajorNoticeState(out var shownForMajor, out var lastShownUtc);
            if (enforceCooldown && shownForMajor >= serverVersion.Major)
                return;
            if (enforceCooldown && lastShownUtc.HasValue &&
                DateTime.UtcNow - lastShownUtc.Value < TimeSpan.FromDays(MajorNoticeCooldownDays))
                return;

            SetMajorNoticeState(serverVersion.Major, DateTime.UtcNow);
            if (PromptNewerMajor(GetDefaultMessages(AutoupdPromptNewMajor), serverVersion.Major))
            {
                try
                {
                    Process.Start(new ProcessStartInfo(UpdateServerAddress) { UseShellExecute = true });
                }
                catch (Exception)
                {
                    // no browser: the notice has been shown
                }
            }
        }
    }
}
