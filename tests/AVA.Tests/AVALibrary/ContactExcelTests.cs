/*
 * Exports a contact manager holding one company with an address, one person and one trade to an
 * Excel file, imports that file again and checks the imported company field by field. The user's
 * settings folder is redirected to a temporary directory for the run. The finally block deletes
 * the file and that directory and restores the environment variable even when an assertion fails.
 */
using LanbeVio;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal.Contact.Excel;
using Xunit;

namespace AVA.Tests.AVALibrary
{
    /// <summary>
    /// Excel export and import of the contact database, as the contact database dialog runs them:
    /// what is exported comes back with its companies, persons and trades.
    /// </summary>
    public class ContactExcelTests
    {
        [Fact]
        public async Task ExportedContactsAreImportedAgain()
        {
            var path = Path.Combine(Path.GetTempPath(), "ava-contacts-" + Guid.NewGuid().ToString("N") + ".xlsx");
            // the import keeps a backup in the user's settings folder: here one of the test's own
            var xdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            var root = Path.Combine(Path.GetTempPath(), "ava-contacts-" + Guid.NewGuid().ToString("N"));
            // Set before Globals.PathBackup is read on the next line, so the backup folder is
            // created under the temporary root.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            Directory.CreateDirectory(Globals.PathBackup);
            var dc = new DataControl();
            dc.ContactMgr.InitContactManager(new AvaError("Kontakte"));
            var bau = new Gewerk("1", "Baumeister");
            dc.ContactMgr.AddGewerk(bau);
            var firma = new ContactInfoDb { FirmenName = "Bau Huber GmbH", Adressdaten = new Address { Ort = "Linz", Strasse = "Hauptstraße 1" } };
            firma.Personen.Add(new ContactInfoPersonDb { Vorname = "Anna", Nachname = "Huber", Adressdaten = new Address { EmailAdresse = "a.huber@bau.example" } });
            firma.Gewerke.Add(bau);
            dc.ContactMgr.AddContact(firma);
            try
            {
                // Export and import each get their own error object, so a failure message names
                // the step it came from.
                var aeExport = new AvaError("Export");
                await new ContactDbExcelExport(dc, path, aeExport).Run(CancellationToken.None);
                Assert.True(aeExport.IsSuccessful(), aeExport.PrintToString());

                var aeImport = new AvaError("Import");
                var import = new ContactDbExcelImport(dc, path, aeImport);
                await import.Run(CancellationToken.None);
                Assert.True(aeImport.IsSuccessful(), aeImport.PrintToString());

                // Assert.Single fails if the import yields no company or several.
                var imported = Assert.Single(import.GetImported);
                Assert.Equal("Bau Huber GmbH", imported.FirmenName);
                Assert.Equal("Linz", imported.Adressdaten.Ort);
                Assert.Equal("Huber", imported.Personen[0].Nachname);
                Assert.Equal("a.huber@bau.example", imported.Personen[0].Adressdaten.EmailAdresse);
                // The trade comes back identified by its index, not compared as the same object.
                Assert.Contains("1", imported.Gewerke.Select(g => g.Index));
            }
            finally
            {
                File.Delete(path);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdg);
                Directory.Delete(root, true);
            }
        }
    }
}
