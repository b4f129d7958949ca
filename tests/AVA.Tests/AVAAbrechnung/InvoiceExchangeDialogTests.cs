using System.Reflection;
using System.Windows.Forms;
using AVA.Tests.AVAUI;
using AVA.Tests.AVAUI.Mb;
using AVA.Tests.LanbeVio.Core;
using AVAAbrechnung.ImportExport;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using Xunit;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>The invoice export and import dialogs (ÖNORM A2063) as the billing's exchange menu opens them.</summary>
    [Collection(CoreFixture.Collection)]
    public sealed class InvoiceExchangeDialogTests : IDisposable
    {
        private readonly CoreFixture _f = new();
        private readonly FormDriver _driver = new();

        public void Dispose()
        {
            _driver.Dispose();
            _f.Dispose();
        }

        private static T Field<T>(object o, string name, Type type = null) =>
            (T)(type ?? o.GetType()).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(o);

        [Fact]
        public void InvoiceExportedInItsDialogIsImportedInTheOtherBilling()
        {
            var p = new BilledProject(_f);
            // the project data the invoice file needs
            p.Abre.Kenndaten.AuftragCode = "AC2024";
            p.Abre.Kenndaten.LvCode = "LV1";
            p.Abre.Kenndaten.Vorhaben = "Neubau";
            p.Abre.Kenndaten.AuftragsKenndaten.LvBezeichnung = "Baumeisterarbeiten";
            p.Abre.Kenndaten.AuftraggeberFirma.FirmenName = "Gemeinde";
            p.Abre.Kenndaten.AuftragnehmerFirma.FirmenName = "Bau GmbH";
            p.Measure(p.Az, "1", ("01", "5"), ("02", "2*1"));
            var ar = p.Add(new Abschlagsrechnung(p.Az, p.Dc.Config.Srs, null));
            p.Calculate(ar);
            var path = Path.Combine(_f.Root, "rechnung.onre");

            using (var export = new FormReExport(p.Dc, ar))
            {
                export.Show();
                var save = Field<SaveFileDialog>(export, "saveFileDialog");
                // the billing not saved yet: a warning that the save dialog starts in the work folder
                _driver.Answer<Form>(() => _driver.Answer<Form>(() => FormDriver.Find<Button>(export, "buttonOkay").PerformClick(),
                    dialog =>
                    {
                        Field<ComboBox>(save, "fileNameComboBox", typeof(FileDialog)).Text = path;
                        Field<Button>(save, "openSaveButton", typeof(FileDialog)).PerformClick();
                    }), warning => FormDriver.All(warning).OfType<Button>().First().PerformClick());
                MainWindow.WaitFor(() => FormDriver.Find<Button>(export, "buttonOkay").Enabled && File.Exists(path), 120, "for the export: " + string.Join(" / ", _driver.Messages));
            }

            var q = new BilledProject(_f);
            using (var import = new FormReImport(q.Dc))
            {
                import.Show();
                FormDriver.All(import).OfType<TextBox>().First().Text = path;
                FormDriver.All(import).OfType<Button>().Single(b => b.Text == "Importieren").PerformClick();
                Assert.Equal(DialogResult.OK, import.DialogResult);
            }
            Assert.Equal(new[] { 5m, 2m }, Assert.Single(q.Abre.AmBlCol).AmBr.OfType<MblAbrePosition>().Select(l => l.GetResult()));
            Assert.Equal(ar.Rechnungsbetrag, q.Az.Abschlagsrechnung.Rechnungsbetrag);
        }
    }
}
