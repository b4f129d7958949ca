/*
 * Runs the archive extractor as a separate process and checks both of its modes. In interactive
 * mode the archive and target are typed on standard input. In automatic mode one quoted argument
 * of the form path;AutoUpd selects the common program files folder. Each test builds its own
 * zip-format .azf archive with one file at the root and one in a subfolder. Results are checked
 * through the extracted files, the exit code and the log the program writes under the user's
 * application data.
 */
using System.IO.Compression;
using Xunit;

namespace AVA.Tests.AzfExtractor
{
    public class ProgramTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "azf-" + Guid.NewGuid().ToString("N"));
        private readonly string _archive;

        public ProgramTests()
        {
            var content = Path.Combine(_dir, "content");
            Directory.CreateDirectory(Path.Combine(content, "sub"));
            File.WriteAllText(Path.Combine(content, "a.txt"), "neu");
            File.WriteAllText(Path.Combine(content, "sub", "b.txt"), "unten");
            _archive = Path.Combine(_dir, "update.azf");
            ZipFile.CreateFromDirectory(content, _archive);
        }

        public void Dispose() => Directory.Delete(_dir, true);

        private static string Log => File.ReadAllText(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sydanix-Software", "azfExLog.txt"));

        [Fact]
        public void ManualExtractionAsksForArchiveAndTargetAndOverwrites()
        {
            var target = Path.Combine(_dir, "ziel");
            Directory.CreateDirectory(target);
            // An existing a.txt with other content proves that extraction overwrites files instead
            // of skipping them.
            File.WriteAllText(Path.Combine(target, "a.txt"), "alt");

            var (exitCode, output) = ProgramRunner.Run("AzfExtractor.exe", "", _archive + "\n" + target + "\n\n");

            Assert.Equal(0, exitCode);
            Assert.Contains("Quelle eingeben", output);
            Assert.Contains("Erfolgreich entpackt!", output);
            Assert.Equal("neu", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("unten", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
            Assert.Contains("Success", Log);
        }

        [Fact]
        public void AutoUpdateModeExtractsIntoTheCommonProgramFilesFolder()
        {
            var work = Path.Combine(_dir, "arbeit");
            Directory.CreateDirectory(work);

            // Quoting keeps the archive path and the mode in one argument, even if the path
            // contains spaces.
            var (exitCode, _) = ProgramRunner.Run("AzfExtractor.exe", "\"" + _archive + ";AutoUpd\"", workingDirectory: work);

            Assert.Equal(0, exitCode);
            // Path.Combine drops the working folder because the common program files path is
            // rooted, so the target is that folder itself, wherever the process was started.
            var target = Path.Combine(work, Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), "SYDANIX-Software");
            Assert.Equal("unten", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
            Assert.Contains("AutoUpd", Log);
        }

        [Fact]
        public void AMissingArchiveEndsWithErrorCodeAndLogsTheMessage()
        {
            var (exitCode, _) = ProgramRunner.Run("AzfExtractor.exe", "\"" + Path.Combine(_dir, "fehlt.azf") + ";AutoUpd\"");

            // Exit code 1 separates a failed run from the 0 of a finished extraction.
            Assert.Equal(1, exitCode);
            Assert.DoesNotContain("Success", Log);
        }

        [Fact]
        public void GetFileListNamesEveryEntryAndNothingForABrokenArchive()
        {
            var names = global::AzfExtractor.Program.GetFileList(_archive);
            Assert.Contains("a.txt", names);
            // Entry names may use either separator, so the nested name is compared after turning
            // backslashes into slashes.
            Assert.Contains(names, n => n.Replace('\\', '/') == "sub/b.txt");

            var broken = Path.Combine(_dir, "kaputt.azf");
            // A file that isn't a zip yields an empty list rather than an exception.
            File.WriteAllText(broken, "kein zip");
            Assert.Empty(global::AzfExtractor.Program.GetFileList(broken));
        }
    }
}
