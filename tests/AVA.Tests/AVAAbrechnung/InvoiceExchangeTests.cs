/*
 * Invoices are exported to ÖNORM A2063 files and read back into a fresh billing of the same
 * project, which is then compared with what was written. Some tests call the export steps directly
 * in a fixed order: arrange the project data, validate it, calculate the invoice, write the file.
 * Others open the export or import dialog and click through it, with FormDriver answering each
 * modal dialog that opens during a click. Private controls of the forms are reached by name
 * through the reflection helper Field. The remaining tests cover a cancelled export, a sheet
 * comment line in the written XML, and an empty file in the import log.
 */
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using AVA.Tests.AVAUI;
using AVA.Tests.AVAUI.Mb;
using AVA.Tests.LanbeVio.Core;
using AVAAbrechnung.FileOperations;
using AVAAbrechnung.ImportExport;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Logics.Validation;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr;
using Xunit;
using Schema = LanbeVio.FileOperations.Dtr.A2063.Def.Schema;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>
    /// An invoice written as ÖNORM A2063 invoice file (OnRe) and read into another billing of the
    /// same LV, as the export and import dialogs run them.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class InvoiceExchangeTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// fixture, which Dispose releases again.
        /// </summary>
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        /// <summary>A new billing of the same LV takes the file into its first period.</summary>
        private BilledProject ReadBack(string path)
        {
            // A second BilledProject on the same fixture is the target of the import; the
            // assertion message prints the error log, so a failed import shows its reasons.
            var q = new BilledProject(_f);
            var aeImport = new AvaError("OnRe lesen");
            var ip = new ImportParamsRechnung(q.Dc, DataExchangeFileFormat.A2063) { FilePath = path, SelectedAz = q.Az };
            // The last argument is a callback that returns true for every argument it gets.
            Assert.True(FormReImport.Import(q.Dc, q.Abre, ip, aeImport, _ => true), aeImport.PrintToString());
            return q;
        }

        [Fact]
        public void ExportedInvoiceReadsBackWithItsSheetAndAmount()
        {
            var p = new BilledProject(_f);
            // Key data is filled in before exporting, unlike the dialog test below, which starts
            // without it.
            GiveProjectData(p);
            // With two price shares the file has to carry a price-share model; the DoesNotContain
            // check after the export depends on this setting.
            p.Dc.Config.Preisanteile = PreisanteileMode.ZweiPreisanteile;
            // The second line is a formula: 2*1 evaluates to 2, and after reading back its result
            // is compared as 2.
            p.Measure(p.Az, "1", ("01", "5"), ("02", "2*1"));
            var ar = p.Add(new Abschlagsrechnung(p.Az, p.Dc.Config.Srs, null));
            p.Calculate(ar);
            var path = Path.Combine(_f.Root, "rechnung.onre");
            var ep = new ExportParamsAbrechnung(p.Abre, p.Dc.ConfigPrg, p.Dc.Config)
            {
                RechnungsTyp = ar.RechnungsTyp,
                FilePath = path,
                UsedVariables = p.Abre.AmBlCol.GetNamedVariables()
            };
            var ae = new AvaError("OnRe");

            // The order matters: the arranged export data is first validated and then written;
            // ExportOnRe is expected to return 0, and any error collected on the way fails the
            // earlier assertion.
            var exportData = LogicAbreProject.ArrangeProjectForExport(p.Dc.AccessControl.ProgramMode, p.Abre, p.Az, p.Abre.AmBlCol, p.Dc.Config, ep, ae);
            FileHandlerOnRe.ValidateExportRechnung(new A2063ValidatorAbre(), exportData, ep, ae, false);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var co = new SettingsCalculationRechnung(p.Dc.Config.Taxes, p.Dc.Config.Currency);
            var cre = LogicAbreProject.CalculateAbreRechnung(p.Abre, ar, co, ae, null);
            Assert.True(FileHandlerOnRe.ExportOnRe(p.Dc, exportData, ar, cre, ep, ae) == 0, ae.PrintToString());
            // the LV's two price shares stand in the file's price-share model
            Assert.DoesNotContain("keinepreisanteile", File.ReadAllText(path));

            var q = ReadBack(path);

            // Exactly one sheet must arrive, with the same number and the line results 5 and 2.
            var amBl = Assert.Single(q.Abre.AmBlCol);
            Assert.Equal("1", amBl.AmBlNumber);
            Assert.Equal(new[] { 5m, 2m }, amBl.AmBr.OfType<MblAbrePosition>().Select(l => l.GetResult()));
            Assert.NotNull(q.Az.Abschlagsrechnung);
            // 5 x 20 + 2 x 50 = 200 net, 240 gross, less the standard retention
            Assert.Equal(ar.Rechnungsbetrag, q.Az.Abschlagsrechnung.Rechnungsbetrag);
        }

        [Fact]
        public void ExportDialogCorrectsMissingProjectDataAndWritesTheFile()
        {
            // no LV code, order code, client or contractor: the export offers to correct them
            var p = new BilledProject(_f);
            // a billing saved in its project folder
            p.Abre.Id.AvaProjectPath = _f.Root;
            p.Abre.Id.Name = "Schule";
            p.Abre.Id.LeistungsverzeichnisName = "Rohbau";
            Directory.CreateDirectory(p.Abre.ProjektDirectoryPath);
            // Sheet "1" with quantities 5 and 2, kept so its sub-total can be compared with the
            // imported one at the end.
            var sheet = p.Measure(p.Az, "1", ("01", "5"), ("02", "2"));
            // positions typed into the LV with no Leistungsteil chosen, and the sheet ends in a sub-total
            foreach (var pos in p.Abre.Positions.OfType<AbrePosition>()) pos.Leistungsteil = "";
            // Index Count + 1 appends the sub-total after the last line; ReAssembleCalculate then
            // gives it a result to compare.
            sheet.AmBr.AddLine(new MblAbreZwischensumme { Title = "Summe" }, sheet.AmBr.Count + 1);
            sheet.ReAssembleCalculate(MbType.Abrechnung, new AvaError("Aufmaßblatt"));
            var ar = p.Add(new Abschlagsrechnung(p.Az, p.Dc.Config.Srs, null));
            p.Calculate(ar);
            var path = Path.Combine(_f.Root, "rechnung.onlv");
            // The form is shown without blocking, so its buttons exist and the test can click them
            // while FormDriver handles dialogs that open modally.
            using var driver = new FormDriver();
            using var form = new FormReExport(p.Dc, ar);
            form.Show();

            // Set only inside the correction dialog's handler; the wait below needs it as well as
            // the re-enabled export button.
            var corrected = false;
            var export = FormDriver.Find<Button>(form, "buttonOkay");
            // Two nested Answer calls: the inner one clicks export and fills in the save dialog,
            // and the outer one expects the correction dialog that opens afterwards.
            driver.Answer<FormExportAutoCorrection>(() =>
            {
                driver.Answer<Form>(export.PerformClick, dialog =>
                {
                    // Mono's save dialog: the file name box and its save button
                    var save = Field<SaveFileDialog>(form, "saveFileDialog");
                    // The dialog that opened must be the form held by the save dialog's private
                    // field, which FileDialog declares.
                    Assert.Same(Field<Form>(save, "form", typeof(FileDialog)), dialog);
                    // The path goes into the file-name box and the dialog's save button is
                    // clicked, in place of user input.
                    Field<ComboBox>(save, "fileNameComboBox", typeof(FileDialog)).Text = path;
                    Field<Button>(save, "openSaveButton", typeof(FileDialog)).PerformClick();
                });
                // Waits until the correction was answered and the export button is enabled again,
                // or stops with the given message.
                MainWindow.WaitFor(() => corrected && export.Enabled, 120, "for the export");
            }, dialog =>
            {
                corrected = true;
                // "Korrigieren"
                FormDriver.Find<Button>(dialog, "buttonOk").PerformClick();
            });

            // the corrections are notes; the file is written and the dialog says so
            Assert.Equal("Datei rechnung.onlv gespeichert.", Field<ToolStripItem>(form, "toolStripStatusLabel").Text);
            // The protocol shows that the missing order code was set to "-", so the correction
            // really ran.
            Assert.Contains("Information: RE 2063: Auftragscode wurde auf - gesetzt", FormDriver.Find<TextBox>(form, "textBoxErrorProtocol").Text);
            var q = ReadBack(path);
            Assert.Equal(ar.Rechnungsbetrag, q.Az.Abschlagsrechnung.Rechnungsbetrag);
            // The sub-total survives the round trip with the same result.
            Assert.Equal(sheet.AmBr.OfType<MblAbreZwischensumme>().Single().GetResult(), Assert.Single(Assert.Single(q.Abre.AmBlCol).AmBr.OfType<MblAbreZwischensumme>()).GetResult());
        }

        [Fact]
        public void ExportCancelledDuringTheCheckIsNotReportedAsSaved()
        {
            var p = new BilledProject(_f);
            GiveProjectData(p);
            p.Abre.Id.AvaProjectPath = _f.Root;
            p.Abre.Id.Name = "Schule";
            p.Abre.Id.LeistungsverzeichnisName = "Rohbau";
            Directory.CreateDirectory(p.Abre.ProjektDirectoryPath);
            p.Measure(p.Az, "1", ("01", "5"));
            var ar = p.Add(new Abschlagsrechnung(p.Az, p.Dc.Config.Srs, null));
            p.Calculate(ar);
            var path = Path.Combine(_f.Root, "rechnung.onre");
            using var driver = new FormDriver();
            using var form = new FormReExport(p.Dc, ar);
            form.Show();
            var export = FormDriver.Find<Button>(form, "buttonOkay");
            var protocol = FormDriver.Find<TextBox>(form, "textBoxErrorProtocol");
            // the user presses Abbrechen while the check runs
            var cancelled = false;
            // The first time the protocol text contains "Prüfung läuft" the handler presses
            // Cancel; the flag stops it from pressing again on later text changes.
            protocol.TextChanged += (_, _) =>
            {
                if (!cancelled && protocol.Text.Contains("Prüfung läuft"))
                {
                    cancelled = true;
                    FormDriver.Find<Button>(form, "buttonCancel").PerformClick();
                }
            };

            // Only the save dialog is answered here; no correction dialog is expected, because
            // GiveProjectData filled in the key data.
            driver.Answer<Form>(export.PerformClick, dialog =>
            {
                var save = Field<SaveFileDialog>(form, "saveFileDialog");
                Field<ComboBox>(save, "fileNameComboBox", typeof(FileDialog)).Text = path;
                Field<Button>(save, "openSaveButton", typeof(FileDialog)).PerformClick();
            });
            MainWindow.WaitFor(() => cancelled && export.Enabled, 120, "for the export");

            // After the cancel no file exists, a message with "abgebrochen" was recorded, the
            // status line reports an error, and the protocol is coloured MistyRose.
            Assert.False(File.Exists(path));
            Assert.Contains(driver.Messages, m => m.Contains("abgebrochen"));
            Assert.Equal("Fehler beim Export von " + ar.Title + "!", Field<ToolStripItem>(form, "toolStripStatusLabel").Text);
            Assert.Equal(System.Drawing.Color.MistyRose, protocol.BackColor);
        }

        [Fact]
        public void CommentLineOfTheSheetIsExportedWithoutACorrectionMark()
        {
            var p = new BilledProject(_f);
            GiveProjectData(p);
            var sheet = p.Measure(p.Az, "1", ("01", "5"));
            // a comment line under the formula, never corrected
            sheet.AmBr.AddLine(new MblAbreKommentar { Comment = "Kellerwand" }, sheet.AmBr.Count + 1);
            sheet.ReAssembleCalculate(MbType.Abrechnung, new AvaError("Aufmaßblatt"));
            var ar = p.Add(new Abschlagsrechnung(p.Az, p.Dc.Config.Srs, null));
            p.Calculate(ar);
            var path = Path.Combine(_f.Root, "rechnung.onre");
            // the export options with the schema forced to the 2021 version
            var ep = new ExportParamsAbrechnung(p.Abre, p.Dc.ConfigPrg, p.Dc.Config)
            {
                RechnungsTyp = ar.RechnungsTyp,
                FilePath = path,
                UsedVariables = p.Abre.AmBlCol.GetNamedVariables(),
                ForceSchema = true,
                A2063Version = Schema.Version.E20210301
            };
            var ae = new AvaError("OnRe");

            var exportData = LogicAbreProject.ArrangeProjectForExport(p.Dc.AccessControl.ProgramMode, p.Abre, p.Az, p.Abre.AmBlCol, p.Dc.Config, ep, ae);
            var cre = LogicAbreProject.CalculateAbreRechnung(p.Abre, ar, new SettingsCalculationRechnung(p.Dc.Config.Taxes, p.Dc.Config.Currency), ae, null);
            Assert.True(FileHandlerOnRe.ExportOnRe(p.Dc, exportData, ar, cre, ep, ae) == 0, ae.PrintToString());

            // Elements are matched by local name, so the file's namespace does not matter; exactly
            // one "zeile" with a "k" child must exist, and it must lack the korrekturart
            // attribute.
            var comment = Assert.Single(XDocument.Load(path).Descendants().Where(e => e.Name.LocalName == "zeile" && e.Elements().Any(c => c.Name.LocalName == "k")));
            Assert.Contains("Kellerwand", comment.Value);
            Assert.Null(comment.Attribute("korrekturart"));
        }

        [Fact]
        public void AnEmptyInvoiceFileIsReportedInTheImportLog()
        {
            var p = new BilledProject(_f);
            var path = Path.Combine(_f.Root, "leer.onre");
            // A zero-byte file, which the import has to reject.
            File.WriteAllText(path, "");
            using var form = new FormReImport(p.Dc);
            form.Show();

            Field<TextBox>(form, "_textBoxFile").Text = path;
            // The import button is found by its text; Single also requires that exactly one such
            // button exists.
            FormDriver.All(form).OfType<Button>().Single(b => b.Text == "Importieren").PerformClick();

            // The protocol must name the rejected file.
            Assert.Contains("leer.onre", Field<TextBox>(form, "_textBoxProtocol").Text);
        }

        /// <summary>The project data the invoice file needs.</summary>
        private static void GiveProjectData(BilledProject p)
        {
            // Fills in the order and LV codes, the project, the LV title and the names of both
            // companies.
            p.Abre.Kenndaten.AuftragCode = "AC2024";
            p.Abre.Kenndaten.LvCode = "LV1";
            p.Abre.Kenndaten.Vorhaben = "Neubau";
            p.Abre.Kenndaten.AuftragsKenndaten.LvBezeichnung = "Baumeisterarbeiten";
            p.Abre.Kenndaten.AuftraggeberFirma.FirmenName = "Gemeinde";
            p.Abre.Kenndaten.AuftragnehmerFirma.FirmenName = "Bau GmbH";
        }

        /// <summary>
        /// Type.GetField does not return private fields that a base class declares, so callers pass
        /// that class as type, as with FileDialog; a missing field throws when GetValue is called
        /// on null.
        /// </summary>
        private static T Field<T>(object o, string name, Type type = null) =>
            (T)(type ?? o.GetType()).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(o);
    }
}
