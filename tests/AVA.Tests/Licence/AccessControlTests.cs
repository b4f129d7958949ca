/*
 * Checks licence handling after a refused start check. The program runs as the demo with no
 * modules, and the refusal dialog lists the check. Seat files of several users are counted, and a
 * release removes only our own. A project encrypted in demo mode decrypts again and opens. Each
 * test gets a temp home folder and a serial number before AccessControlClass is built; its
 * constructor runs the check at once and writes the result into the shared AvaError.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal.Project;
using LanbeVio.Licensing;
using LanbeVio.Reporting;
using System.Reflection;
using Xunit;

namespace AVA.Tests.Licence
{
    /// <summary>
    /// The licence check at the start refuses, and the modes the program gives an unlicensed state
    /// follow from it. Seats of other clients are built here as files, as those clients leave them.
    /// </summary>
    public class AccessControlTests : IDisposable
    {
        private readonly string _home = Path.Combine(Path.GetTempPath(), "licence-" + Guid.NewGuid().ToString("N"));
        private readonly DataControl _dc = new();
        private readonly AvaError _ae = new("Programmstart");

        public AccessControlTests()
        {
            Directory.CreateDirectory(_home);
            _dc.ConfigSys.PathHome = _home;
            _dc.ConfigSys.Seriennummer = "AV3900-1234-5678";
        }

        public void Dispose() => Directory.Delete(_home, true);

        /// <summary>
        /// Seat files lie in this folder under the home folder, one file per machine and user.
        /// </summary>
        private string SeatFolder => Path.Combine(_home, "Lizenzen");

        [Fact]
        public void StartCheckRefusesAndLeavesDemoWithoutModules()
        {
            var ac = new AccessControlClass(_dc, _ae);

            // IsSuccessful(true) is false because the fatal Lizenzprüfung entry is present.
            Assert.False(_ae.IsSuccessful(true));
            Assert.Contains(_ae.ErrorList, e => e.Prefix == "Lizenzprüfung" && e.Type == ErrorType.Fatal);
            Assert.Equal(AccessControlClass.LizenzMode.Demo, ac.ProgramMode);
            Assert.False(ac.IsAnyModuleOwned(ProgramModule.Ausschreibung, ProgramModule.Abrechnung, ProgramModule.Kostenkontrolle, ProgramModule.Baukoordination));
            Assert.False(ac.OnlyBaukoordinationOwned());
            Assert.Equal(ProgramModule.Undefined, ac.SetStartModule());
            // Reserving a module fails in demo mode and creates no seat folder, so an unlicensed
            // start leaves no seat behind.
            Assert.False(ac.ReserveLicForModule(ProgramModule.Ausschreibung));
            Assert.False(Directory.Exists(SeatFolder));
        }

        [Fact]
        public void RefusalDialogListsTheReason()
        {
            new AccessControlClass(_dc, _ae);

            // the protocol the start shows on a refusal (AvaError.ShowReportWhenError)
            using var form = new FormErrorProtocol(_dc, "", "Fehler bei der Lizenzprüfung", _ae, true);
            form.Show();
            // The grid is a private field, so it is read by reflection. The Ort column is expected
            // to show the entry's prefix.
            var grid = (DataGridView)typeof(FormErrorProtocol).GetField("dataGridViewError", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(form);
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["Ort"].Value == "Lizenzprüfung");
        }

        [Fact]
        public void SeatsOfAllClientsAreCountedAndReleaseGivesUpOnlyOurs()
        {
            Directory.CreateDirectory(SeatFolder);
            // A seat file holds the module number on its first line and the shown user on its
            // second. Its name joins machine and user with an underscore.
            File.WriteAllLines(Path.Combine(SeatFolder, "ANDERER-PC_anna.seat"), new[] { ((int)ProgramModule.Ausschreibung).ToString(), "anna (ANDERER-PC)" });
            // Our own seat file is named after this machine and user, and that name is what the
            // release is expected to find.
            var own = Path.Combine(SeatFolder, $"{Environment.MachineName}_{Environment.UserName}.seat");
            File.WriteAllLines(own, new[] { ((int)ProgramModule.Ausschreibung).ToString(), "ich" });
            var ac = new AccessControlClass(_dc, _ae);

            // With no licence, licCount is 0 while both seat files count as active for
            // Ausschreibung. With 0 licences for 2 users, the module is not available.
            Assert.False(ac.IsModuleAvailable(ProgramModule.Ausschreibung, out var licCount, out var activLics));
            Assert.Equal(0, licCount);
            Assert.Equal(2, activLics);
            Assert.Equal(new[] { "anna (ANDERER-PC)", "ich" }, ac.GetUsersOfCurrentModule(ProgramModule.Ausschreibung).OrderBy(u => u));
            // Seats are counted per module, and no file names Abrechnung, so its user list is
            // empty.
            Assert.Empty(ac.GetUsersOfCurrentModule(ProgramModule.Abrechnung));

            // Reserving Undefined gives up the current seat. It succeeds and deletes only the file
            // of this machine and user, while the other client's seat stays.
            Assert.True(ac.ReserveLicForModule(ProgramModule.Undefined));
            Assert.False(File.Exists(own));
            Assert.Equal(new[] { "anna (ANDERER-PC)" }, ac.GetUsersOfCurrentModule(ProgramModule.Ausschreibung));
        }

        [Fact]
        public void ProjectSavedUnlicensedIsEncryptedAsDemoAndOpensWithoutQuestion()
        {
            _dc.AccessControl = new AccessControlClass(_dc, _ae);
            var ae = new AvaError("Projekt");
            var file = Path.Combine(_home, "P.ATX");
            // The project is written as plain XML. After encryption the project name must no
            // longer be readable in the file.
            File.WriteAllText(file, "<SYDANIX-AVA-Projekt><Name>Schule Nord</Name></SYDANIX-AVA-Projekt>");

            Encryption.EncryptAvaFile(_dc.AccessControl.ProgramMode, file, ae);
            Assert.DoesNotContain("Schule Nord", File.ReadAllText(file));

            // Decryption returns both the XML and the mode the file was encrypted with, here Demo.
            Encryption.DecryptProjectFile(out var doc, out var mode, file, ae);
            Assert.Equal(AccessControlClass.LizenzMode.Demo, mode);
            Assert.Contains("Schule Nord", doc.OuterXml);

            // Only a full version asks before opening a project of another mode.
            Assert.True(FileHandler.TestProjectLicense(_dc, new ProjectName(), false, ae));
        }
    }
}
