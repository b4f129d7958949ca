/*
 * Tests a copier that reads a two-line instruction file from the user's application-data folder,
 * with the source folder on the first line and the target on the second, and copies the source's
 * files into the target. Each test writes that file and its folders under a fresh temporary
 * directory, runs the copier and checks the target, the leftover .bak files, the deleted
 * instruction file and the logged lines. Dispose removes both the directory and the instruction
 * file.
 */
using global::ProgramFilesCopy.ProgramFilesCopy;
using Xunit;

namespace AVA.Tests.ProgramFilesCopy
{
    /// <summary>
    /// Every test of this collection uses the same instruction file, so they must not run at the
    /// same time.
    /// </summary>
    [Collection("info.pfc")]
    public class ProgramFilesCopierTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pfc-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The copier reads this fixed path, so the test writes its instructions here rather than
        /// in its own directory.
        /// </summary>
        private static readonly string PfcPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sydanix-Software", "info.pfc");

        /// <summary>
        /// Runs after each test, even a failing one, so no instruction file is left behind for the
        /// next copier run.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
            File.Delete(PfcPath);
        }

        /// <summary>
        /// Creates missing parent folders first; a given time sets the write time as UTC.
        /// </summary>
        private string Write(string relative, string text, DateTime? time = null)
        {
            var path = Path.Combine(_dir, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            if (time != null) File.SetLastWriteTimeUtc(path, time.Value);
            return path;
        }

        [Fact]
        public void AppliesTheInstructionFileAndKeepsReplacedBinariesAsBak()
        {
            // The target copies get this early write time, while the source files keep the time
            // they are written.
            var old = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            Write("quelle/a.dll", "neu");
            Write("quelle/unter/b.exe", "neu unten");
            Write("quelle/c.txt", "text neu");
            Write("quelle/gleich.dll", "gleich");
            Write("quelle/alt.bak", "weg");
            Write("ziel/a.dll", "alt", old);
            Write("ziel/unter/b.exe", "alt unten", old);
            Write("ziel/c.txt", "text alt", old);
            // Same content as the source: no .bak is expected for this file.
            Write("ziel/gleich.dll", "gleich", old);
            Directory.CreateDirectory(Path.GetDirectoryName(PfcPath));
            File.WriteAllLines(PfcPath, new[] { Path.Combine(_dir, "quelle"), Path.Combine(_dir, "ziel") });
            var log = new List<string>();

            new ProgramFilesCopier().Run(true, log.Add);

            Assert.Equal("neu", File.ReadAllText(Path.Combine(_dir, "ziel/a.dll")));
            Assert.Equal("alt", File.ReadAllText(Path.Combine(_dir, "ziel/a.dll.bak")));
            Assert.Equal("neu unten", File.ReadAllText(Path.Combine(_dir, "ziel/unter/b.exe")));
            Assert.Equal("alt unten", File.ReadAllText(Path.Combine(_dir, "ziel/unter/b.exe.bak")));
            Assert.Equal("text neu", File.ReadAllText(Path.Combine(_dir, "ziel/c.txt")));
            Assert.False(File.Exists(Path.Combine(_dir, "ziel/c.txt.bak")));
            Assert.False(File.Exists(Path.Combine(_dir, "ziel/gleich.dll.bak")));
            Assert.False(File.Exists(Path.Combine(_dir, "quelle/alt.bak")));
            Assert.False(File.Exists(PfcPath));
            Assert.Contains("Bitte starten Sie nun Sydanix - Baukoordination neu!", log);
        }

        [Fact]
        public void SourceLineWithTrailingSeparatorCopiesIntoTheSameSubfolders()
        {
            Write("quelle/unter/b.exe", "neu unten");
            Directory.CreateDirectory(Path.Combine(_dir, "ziel"));
            Directory.CreateDirectory(Path.GetDirectoryName(PfcPath));
            // The separator at the end of the source path must not change which subfolder in the
            // target a file lands in.
            var lines = new[] { Path.Combine(_dir, "quelle") + Path.DirectorySeparatorChar, Path.Combine(_dir, "ziel") };
            File.WriteAllLines(PfcPath, lines);

            new ProgramFilesCopier().Run(false, _ => { });
            // The first run deletes the instruction file, as the first test checks, so it is
            // written again.
            File.WriteAllLines(PfcPath, lines);
            var again = new List<string>();
            new ProgramFilesCopier().Run(false, again.Add);

            Assert.Equal("neu unten", File.ReadAllText(Path.Combine(_dir, "ziel/unter/b.exe")));
            // the copied file is found in the target, so the second run copies nothing
            Assert.DoesNotContain(again, l => l.StartsWith("Kopiere"));
        }

        [Fact]
        public void WithoutInstructionFileNothingIsCopied()
        {
            // Removed here as well, in case an earlier run left one behind.
            File.Delete(PfcPath);
            var log = new List<string>();

            new ProgramFilesCopier().Run(false, log.Add);

            Assert.Equal(new[] { "Kommando-Datei nicht gefunden" }, log);
        }
    }
}
