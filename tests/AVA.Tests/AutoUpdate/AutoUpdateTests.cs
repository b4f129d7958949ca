/*
 * Tests the update job's stored settings and its version decisions against a temporary INI file.
 * TestUpdate derives from the job and overrides prompts, messages and the installer-file hooks.
 * Each decision therefore shows up as recorded prompt ids, a returned code and the Deleted flag,
 * instead of a dialog or a file change. The settings tests write through the job and read back
 * with the profile helpers in Util. The check tests seed the INI first and call LoadIniValues
 * before DoVersionCheck. The manual search test points the job's static server address and updater
 * path at a local server and restores both afterwards.
 */
using System.Text;
using AutoUpdate;
using Xunit;

namespace AVA.Tests.AutoUpdate
{
    /// <summary>
    /// The update settings in the INI file and the version comparison of the update search.
    /// </summary>
    public class AutoUpdateTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own empty folder under
        /// the temp path and no INI values leak between tests.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ava-autoupdate-" + Guid.NewGuid().ToString("N"));
        private readonly string _ini;

        public AutoUpdateTests()
        {
            Directory.CreateDirectory(_dir);
            _ini = Path.Combine(_dir, "SYDANIX.ini");
        }

        /// <summary>
        /// The recursive delete removes the INI and, in the manual search test, the server folder
        /// as well.
        /// </summary>
        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// The update job without the updater program and without dialogs: the stored installer
        /// is faked and the prompts are answered by the test.
        /// </summary>
        private class TestUpdate : BaukoordinationAutoUpdate
        {
            /// <summary>
            /// Null means no stored installer exists; any other value is reported as that
            /// installer's version.
            /// </summary>
            public Version StoredVersion;
            /// <summary>
            /// Every prompt returns this, so true accepts an offered install or download and false
            /// declines it.
            /// </summary>
            public bool Answer = true;
            /// <summary>
            /// Prompt ids and their arguments are kept in call order, so a test can check which
            /// question was asked and with which version text.
            /// </summary>
            public readonly List<int> Prompts = new();
            public readonly List<object[]> PromptTexts = new();
            public bool Deleted;

            public TestUpdate(string ini) : base(ini, "", "") { }

            public override bool Prompt(bool janein, int id, params object[] list)
            {
                Prompts.Add(id);
                PromptTexts.Add(list);
                return Answer;
            }

            public override void Message(uint id, params object[] list) { }

            protected override bool UpdateFileExists(string updateFile) => StoredVersion != null;

            protected override Version ReadUpdateFileVersion(string updateFile) => StoredVersion;

            protected override void DeleteUpdateFile(string updateFile) => Deleted = true;

            /// <summary>
            /// Exposes the protected static manifest parser to the theory at the end of the class.
            /// </summary>
            public static Version Extract(string contents, string key) => ExtractUpdateVersion(contents, key);
        }

        /// <summary>
        /// Writes a time in the form the INI holds it: year, month, weekday number, day, hour,
        /// minute, second and millisecond, dot-separated and unpadded. For example, a Sunday, day 9
        /// of month 3 at 14:05 gives year.3.0.9.14.5.0.0.
        /// </summary>
        private static string StoredTime(DateTime t) =>
            $"{t.Year}.{t.Month}.{(int)t.DayOfWeek}.{t.Day}.{t.Hour}.{t.Minute}.{t.Second}.{t.Millisecond}";

        [Fact]
        public void UpdateFlagIsStoredInTheIniSectionOfTheModule()
        {
            var au = new TestUpdate(_ini);
            Assert.True(au.SetUpdateFlag(5));

            var flag = 0;
            // The flag is read back through a second instance, so the value must come from the
            // file and not from the first object's fields.
            Assert.True(new TestUpdate(_ini).GetUpdateFlag(ref flag));
            Assert.Equal(5, flag);
            // The flag lands in the module's own section SIGE_37, not in a shared one.
            Assert.Contains("[SIGE_37]", File.ReadAllLines(_ini));
            Assert.Contains("AutoUpdateFlag=5", File.ReadAllLines(_ini));
        }

        [Fact]
        public void WritingAKeyKeepsTheOtherSectionsAndKeys()
        {
            // A foreign section and an existing key in the module section must both survive a
            // rewrite of the flag.
            File.WriteAllLines(_ini, new[] { "[pfade]", "projekte=C:\\Projekte", "", "[SIGE_37]", "AutoUpdateTime=0", "" });
            new TestUpdate(_ini).SetUpdateFlag(-1);

            var value = new StringBuilder();
            // The section and key are looked up in a different case than they were written, so the
            // lookups must not depend on case.
            Util.GetPrivateProfileString("PFADE", "Projekte", "", value, 256, _ini);
            Assert.Equal("C:\\Projekte", value.ToString());
            Util.GetPrivateProfileString("SIGE_37", "AutoUpdateTime", "x", value, 256, _ini);
            Assert.Equal("0", value.ToString());
            Assert.Equal(-1, (int)Util.GetPrivateProfileInt("SIGE_37", "AutoUpdateFlag", -111, _ini));
            // A missing key yields the caller's default; -111 is used because it can't be mistaken
            // for a stored flag.
            Assert.Equal(-111, (int)Util.GetPrivateProfileInt("SIGE_37", "Missing", -111, _ini));
        }

        [Fact]
        public void FlagOfThePreviousVersionIsTakenOver()
        {
            // Only the previous module section exists, and LoadIniValues must copy its flag into
            // SIGE_37 so an earlier choice carries over.
            File.WriteAllLines(_ini, new[] { "[SIGE_36]", "AutoUpdateFlag=-1", "" });
            new TestUpdate(_ini).LoadIniValues();

            Assert.Equal(-1, (int)Util.GetPrivateProfileInt("SIGE_37", "AutoUpdateFlag", -111, _ini));
        }

        /// <summary>
        /// Flag -1 turns checks off and 0 checks at every start; a positive flag is an interval in
        /// days counted from the stored AutoUpdateTime.
        /// </summary>
        [Theory]
        [InlineData(-1, 100, false)] // never
        [InlineData(0, 0, true)] // at every start
        [InlineData(7, 6, false)] // interval not yet over
        [InlineData(7, 8, true)]
        public void VersionCheckFollowsTheStoredFlagAndLastCheck(int flag, int daysAgo, bool expected)
        {
            // The extra hour keeps the elapsed time off a whole-day boundary. With flag 7, 6 days
            // and 1 hour ago is still inside the interval, while 8 days and 1 hour ago is past it.
            File.WriteAllLines(_ini, new[]
            {
                "[SIGE_37]", "AutoUpdateFlag=" + flag, "AutoUpdateTime=" + StoredTime(DateTime.UtcNow.AddDays(-daysAgo).AddHours(-1))
            });
            var au = new TestUpdate(_ini);
            au.LoadIniValues();

            Assert.Equal(expected, au.DoVersionCheck());
        }

        [Fact]
        public void WithoutIniFileNoCheckRuns()
        {
            // Without an INI path there is nowhere to read a flag or time from, and the job
            // declines to check.
            var au = new TestUpdate(null);
            au.LoadIniValues();
            Assert.False(au.DoVersionCheck());
        }

        [Fact]
        public void NewerStoredUpdateIsOfferedForInstall()
        {
            var au = new TestUpdate(_ini) { StoredVersion = new Version(3, 7, 2, 0) };

            Assert.Equal(1, au.TestUpdateVorhanden("upd.exe", new Version(3, 7, 1, 0)));
            au.Answer = false;
            Assert.Equal(-1, au.TestUpdateVorhanden("upd.exe", new Version(3, 7, 1, 0)));
            Assert.False(au.Deleted);
        }

        [Fact]
        public void OlderStoredUpdateIsDeletedUnlessARollbackIsPending()
        {
            var au = new TestUpdate(_ini) { StoredVersion = new Version(3, 6, 0, 0) };
            // An older stored installer is removed without asking, and 0 is returned.
            Assert.Equal(0, au.TestUpdateVorhanden("upd.exe", new Version(3, 7, 0, 0)));
            Assert.True(au.Deleted);
            Assert.Empty(au.Prompts);

            // With a rollback pending, the same older installer is kept and offered once instead.
            au = new TestUpdate(_ini) { StoredVersion = new Version(3, 6, 0, 0), PendingRollback = true };
            Assert.Equal(1, au.TestUpdateVorhanden("upd.exe", new Version(3, 7, 0, 0)));
            Assert.False(au.Deleted);
            Assert.Single(au.Prompts);
        }

        [Fact]
        public void EqualStoredUpdateIsDeleted()
        {
            var au = new TestUpdate(_ini) { StoredVersion = new Version(3, 7, 0, 0) };
            // An equal version counts as nothing new and is removed like an older one.
            Assert.Equal(0, au.TestUpdateVorhanden("upd.exe", new Version(3, 7, 0, 0)));
            Assert.True(au.Deleted);
        }

        [Fact]
        public void ManualSearchAsksTheUpdaterWhichFindsTheNewerVersionOnTheUpdateServer()
        {
            var root = Path.Combine(_dir, "server");
            Directory.CreateDirectory(root);
            File.WriteAllText(Path.Combine(root, "AVA_370.txt"), "AVA;1.0.0.0\nSIGE;99.1.0.0\n");
            var address = global::AutoUpdate.AutoUpdate.UpdateServerAddress;
            var updater = global::AutoUpdate.AutoUpdate.MCsAutoUpdApplication;
            using var server = new AVALibrary.LocalServer(root);
            // the updater stand-in, where the program's installation puts the updater
            global::AutoUpdate.AutoUpdate.UpdateServerAddress = server.Address;
            global::AutoUpdate.AutoUpdate.MCsAutoUpdApplication = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpd.exe");
            try
            {
                // Declining the download makes the manual search return false after it has asked.
                var au = new TestUpdate(_ini) { Answer = false };

                Assert.False(au.TestUpdate_Manuell());

                Assert.Equal(new[] { 2 }, au.Prompts); // download the new version?
                // The found version is passed as the prompt's first argument.
                Assert.Equal("99.1.0.0", au.PromptTexts[0][0]);
                // Even when the download is declined, the search stamps AutoUpdateTime, beginning
                // with the current UTC year.
                Assert.StartsWith("AutoUpdateTime=" + DateTime.UtcNow.Year + ".", File.ReadAllLines(_ini).Single(l => l.StartsWith("AutoUpdateTime")));
            }
            finally
            {
                // Both fields are static, so they are restored even when an assertion fails;
                // otherwise later tests would use this test's server and updater path.
                global::AutoUpdate.AutoUpdate.UpdateServerAddress = address;
                global::AutoUpdate.AutoUpdate.MCsAutoUpdApplication = updater;
            }
        }

        /// <summary>
        /// Keys match regardless of case, and a bare version line is taken before any keyed line. A
        /// missing key, an unparsable version or an empty manifest gives null.
        /// </summary>
        [Theory]
        [InlineData("AVA;3.7.1.0\nSIGE;3.7.2.5\n", "SIGE", "3.7.2.5")]
        [InlineData("ava;3.7.1.0", "AVA", "3.7.1.0")]
        [InlineData("3.6.0.0\r\nSIGE;3.7.2.5", "SIGE", "3.6.0.0")] // a bare version line wins
        [InlineData("AVA;3.7.1.0", "SIGE", null)]
        [InlineData("SIGE;keine", "SIGE", null)]
        [InlineData("", "SIGE", null)]
        public void ManifestLineOfTheModuleGivesTheServerVersion(string manifest, string key, string expected)
        {
            Assert.Equal(expected == null ? null : Version.Parse(expected), TestUpdate.Extract(manifest, key));
        }
    }
}
