// Stand-in for the updater program AutoUpd.exe, which the update search (008_AutoUpdate) starts
// from the common program-files folder (SYDANIX-Software). It is not part of this code; this one
// does what its callers expect of it, with the arguments they pass:
//   -i 11|12 (check, waiting or in the background): loads the manifest (-v), looks up the module
//            key (-a), compares its version with -d, keeps the manifest text beside the installer
//            (<Documents>/Sydanix-Software/Upd<major>_<minor><key>.txt) and stores the check time
//            in the INI file (-f, section -s);
//   -i 2     (download): loads the installer of that name from the manifest's folder;
//   -e <process id, hex> -o <options> <installer>: waits for that process and starts the installer.
// The exit code is the status the update search reads (AutoupdStatus* in AutoUpdate.cs).
using System.Diagnostics;
using System.Net;
using Stubs.Kernel32;

namespace AutoUpd
{
    public static class Program
    {
        private const int StatusErrorParameter = 2;
        private const int StatusAlreadyInstalled = 4;
        private const int StatusNewerVersionInstalled = 5;
        private const int StatusNewVersion = 6;
        private const int StatusAlreadyDownloaded = 7;
        private const int StatusNewDownloaded = 8;
        private const int StatusNoEntry = 9;
        private const int StatusEntryError = 10;
        private const int StatusErrorDownloadVersion = 11;
        private const int StatusErrorDownloadUpdate = 13;

        public static int Main(string[] args)
        {
            var options = new Dictionary<char, string>();
            string file = null;
            foreach (var arg in args)
            {
                if (arg.Length >= 2 && arg[0] == '-')
                    options[arg[1]] = arg.Substring(2);
                else
                    file = arg;
            }

            if (options.TryGetValue('e', out var processId))
                return Install(processId, options.TryGetValue('o', out var o) ? o : "", file);

            options.TryGetValue('i', out var mode);
            if (mode != "11" && mode != "12" && mode != "2")
                return StatusErrorParameter;
            if (!options.TryGetValue('a', out var key) || !options.TryGetValue('d', out var d) ||
                !Version.TryParse(d, out var installed) || !options.TryGetValue('v', out var url))
                return StatusErrorParameter;

            string manifest;
            try
            {
                using var client = new WebClient();
                manifest = client.DownloadString(url);
            }
            catch (WebException)
            {
                return StatusErrorDownloadVersion;
            }

            var installer = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Sydanix-Software",
                $"Upd{installed.Major}_{installed.Minor}{key}.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(installer));
            File.WriteAllText(Path.ChangeExtension(installer, "txt"), manifest);
            if (options.TryGetValue('f', out var ini) && options.TryGetValue('s', out var section))
            {
                var now = DateTime.UtcNow;
                PrivateProfile.WritePrivateProfileString(section, "AutoUpdateTime",
                    $"{now.Year}.{now.Month}.{(int)now.DayOfWeek}.{now.Day}.{now.Hour}.{now.Minute}.{now.Second}.{now.Millisecond}", ini);
            }

            var line = manifest.Split('\n').Select(l => l.Trim().Split(';'))
                .FirstOrDefault(f => f.Length > 1 && string.Equals(f[0].Trim(), key, StringComparison.OrdinalIgnoreCase));
            if (line == null)
                return StatusNoEntry;
            if (!Version.TryParse(line[1].Trim(), out var server))
                return StatusEntryError;

            if (mode == "2")
                return Download(new Uri(new Uri(url), Path.GetFileName(installer)), installer, server);
            if (server == installed)
                return StatusAlreadyInstalled;
            if (server < installed)
                return StatusNewerVersionInstalled;
            return Stored(installer) >= server ? StatusAlreadyDownloaded : StatusNewVersion;
        }

        /// <summary>The file version of a downloaded installer; null when there is none.</summary>
        private static Version Stored(string installer)
        {
            if (!File.Exists(installer))
                return null;
            var info = FileVersionInfo.GetVersionInfo(installer);
            return new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
        }

        private static int Download(Uri source, string installer, Version server)
        {
            if (Stored(installer) >= server)
                return StatusAlreadyDownloaded;
            try
            {
                using var client = new WebClient();
                client.DownloadFile(source, installer + ".part");
                File.Delete(installer);
                File.Move(installer + ".part", installer);
                return StatusNewDownloaded;
            }
            catch (WebException)
            {
                File.Delete(installer + ".part");
                return StatusErrorDownloadUpdate;
            }
        }

        private static int Install(string processId, string options, string installer)
        {
            if (string.IsNullOrEmpty(installer) || !int.TryParse(processId, System.Globalization.NumberStyles.HexNumber, null, out var id))
                return StatusErrorParameter;
            try
            {
                Process.GetProcessById(id).WaitForExit();
            }
            catch (ArgumentException)
            {
                // the program has ended already
            }

            Process.Start(new ProcessStartInfo(installer, options) { UseShellExecute = true });
            return 0;
        }
    }
}
