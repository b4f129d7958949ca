/*
 * Invoice totals are checked against sums worked out by hand. Projects from the fixture get
 * measured sheets in one or more periods, and Calculate returns the sums to compare. WithRetention
 * sets every invoice's retention to 5 % of net. TwoPartialInvoices builds the shared scenario and
 * leaves the second invoice uncalculated, so each test that uses it calls Calculate itself. Other
 * tests enter quantities or cash discount through the real dialogs, or render the printout as text
 * with PrintText and look for its lines.
 */
using AVA.Tests.AVAUI.Mb;
using AVA.Tests.LanbeVio.Core;
using AVAAbrechnung;
using AVAAbrechnung.Logics;
using AVAAbrechnung.UiControls;
using AVALibrary.PreisUi;
using LanbeVio.UiControls;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Preis.Discount;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>
    /// Invoices over measured quantities: the LV has a discount of 10 % and 20 % tax, every invoice
    /// keeps a retention of 5 % of the net amount.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class InvoiceTests : IDisposable
    {
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        /// <summary>
        /// Returns the same object it was given, so it can wrap a constructor inline. Example: 180
        /// net gives a retention of 9.
        /// </summary>
        private static T WithRetention<T>(T r) where T : Rechnung
        {
            r.Settings.Ruecklass = RuecklassCalculation.VonNetto;
            r.Settings.RuecklassValue = 5m;
            return r;
        }

        /// <summary>Two partial invoices: 01 5 m3 and 02 2 m3 in March, 01 3 m3 more in April.</summary>
        private static BilledProject TwoPartialInvoices(CoreFixture f, out Abschlagsrechnung ar1, out Abschlagsrechnung ar2)
        {
            var p = new BilledProject(f);
            // The factor -0.1 takes 10 % off: 200 becomes 180.
            p.Abre.Discounts.Add(new Nachlass(null, -0.1m));
            p.Measure(p.Az, "1", ("01", "5"), ("02", "2*1"));
            // Passing the previous partial invoice chains them, so the April invoice deducts the
            // 205.20 already billed.
            ar1 = p.Add(WithRetention(new Abschlagsrechnung(p.Az, p.Dc.Config.Srs, p.Abre.PreviousAbschlagsrechnung)));
            p.Calculate(ar1);

            var april = p.NextAz(new AvaDateTime(2024, 4, 1));
            p.Measure(april, "2", ("01", "3"));
            // Left uncalculated; callers call Calculate on it.
            ar2 = p.Add(WithRetention(new Abschlagsrechnung(april, p.Dc.Config.Srs, p.Abre.PreviousAbschlagsrechnung)));
            return p;
        }

        [Fact]
        public void PartialInvoiceBillsTheSumSoFarLessDiscountRetentionAndWhatWasPaid()
        {
            var p = TwoPartialInvoices(_f, out var ar1, out var ar2);

            // March: 5 x 20 + 2 x 50 = 200, less 10 % = 180; retention 9; 171 net, 205.20 gross
            Assert.Equal(205.20m, ar1.Rechnungsbetrag);

            var s = p.Calculate(ar2).Summen;
            // up to April: 8 x 20 + 2 x 50 = 260, less 10 % = 234
            Assert.Equal(234.00m, s.RechnungGesamtanspruchNetto.Gesamtpreis);
            // 5 % of 234 is 11.70; 222.30 plus 20 % tax is 266.76, and after the 205.20 already
            // paid 61.56 gross remains, which is 51.30 net.
            Assert.Equal(-11.70m, s.Ruecklass.Gesamtpreis);
            Assert.Equal(266.76m, s.RechnungssummeDirektanspruchBrutto.Gesamtpreis);
            Assert.Equal(-205.20m, s.RechnungssummeBereitsAngewiesen.Gesamtpreis);
            Assert.Equal(61.56m, s.RechnungsbetragBrutto.Gesamtpreis);
            Assert.Equal(51.30m, s.RechnungsbetragNetto.Gesamtpreis);
        }

        [Fact]
        public void FinalInvoiceDeductsEveryPartialInvoice()
        {
            var p = TwoPartialInvoices(_f, out _, out var ar2);
            p.Calculate(ar2);
            var may = p.NextAz(new AvaDateTime(2024, 5, 1));
            p.Measure(may, "3", ("02", "2"));
            // The May sheet adds 2 to position 02, giving 4 in total.
            var sr = p.Add(WithRetention((Abschlagsrechnung)LogicRechnung.CreateSchlussrechnung(may, p.Dc.Config.Srs, p.Abre.PreviousAbschlagsrechnung)));

            var s = p.Calculate(sr).Summen;

            // everything: 8 x 20 + 4 x 50 = 360, less 10 % = 324; retention 16.20; 369.36 gross
            Assert.Equal(324.00m, s.RechnungGesamtanspruchNetto.Gesamtpreis);
            Assert.Equal(369.36m, s.RechnungssummeDirektanspruchBrutto.Gesamtpreis);
            // both partial invoices: 205.20 + 61.56
            Assert.Equal(-266.76m, s.RechnungssummeBereitsAngewiesen.Gesamtpreis);
            // 369.36 less 266.76 is 102.60.
            Assert.Equal(102.60m, s.RechnungsbetragBrutto.Gesamtpreis);
        }

        [Fact]
        public void InvoiceBillsTheQuantitiesOfTheQuantityDialogBesideThoseOfASheet()
        {
            var p = new BilledProject(_f);
            // Bearbeiten → Abrechnungsmengen: 6 m3 of 01 and 3 m3 of 02
            using (var dialog = new FormAbrechnungsmengen(p.Dc, p.Az, p.Abre.AmBlCol))
            {
                dialog.Show();
                var grid = dialog.Controls.OfType<DataGridView>().Single();
                // Rows 0 and 1 are positions 01 and 02; their quantities are typed into the
                // IstMenge cells and confirmed with the panel's OK button.
                foreach (var (row, menge) in new[] { (0, "6"), (1, "3") })
                    grid.Rows[row].Cells["IstMenge"].Value = menge;
                dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            // a sheet of its own: 13 m3 more of 01
            p.Measure(p.Az, "002", ("01", "13"));
            var ar = p.Add(new Abschlagsrechnung(p.Az, p.Dc.Config.Srs, null));

            var s = p.Calculate(ar).Summen;

            // 19 x 20 + 3 x 50 = 530
            Assert.Equal(530.00m, s.RechnungGesamtanspruchNetto.Gesamtpreis);
        }

        [Fact]
        public void CashDiscountOnTheTotalIsTakenOnTheTotalClaimOfAFinalInvoiceWithRetention()
        {
            var p = new BilledProject(_f);
            p.Measure(p.Az, "1", ("01", "5"), ("02", "2*1"));
            // invoice settings: the final invoice gets 3 % cash discount, on "Gesamtsumme"
            using (var driver = new FormDriver())
            {
                // The action opens the settings modally, and the handler fills it in; a nested
                // Answer handles the cash-discount dialog opened by its edit button.
                driver.Answer<FormRechnungSettings>(() =>
                {
                    using var settings = new FormRechnungSettings(p.Dc);
                    settings.ShowDialog();
                }, settings =>
                {
                    var skonto = FormDriver.Find<SkontoControl>(settings, "skontoControlSr");
                    FormDriver.Find<CheckBox>(skonto, "checkBoxSkonto").Checked = true;
                    driver.Answer<FormSkonto>(() => FormDriver.Find<Button>(skonto, "buttonEdit").PerformClick(), d =>
                    {
                        FormDriver.Find<SydanixPercentTextBox>(d, "textBoxSkontoValue").DecimalValue = 3;
                        FormDriver.Find<ComboBoxSkontoRef>(d, "comboBoxSkontoReference").SelectedItem = "Gesamtsumme";
                        FormDriver.Find<Button>(d, "buttonOkay").PerformClick();
                    });
                    FormDriver.Find<Button>(settings, "buttonOkay").PerformClick();
                });
            }
            // Null as the previous invoice: there is nothing billed before to deduct.
            var sr = p.Add(WithRetention((Abschlagsrechnung)LogicRechnung.CreateSchlussrechnung(p.Az, p.Dc.Config.Srs, null)));

            var s = p.Calculate(sr).Summen;

            // 5 x 20 + 2 x 50 = 200, 240 gross; after the retention of 10 net only 228 gross
            Assert.Equal(240.00m, s.RechnungGesamtanspruchBrutto.Gesamtpreis);
            // 200 net less the retention of 10 is 190, which is 228 with 20 % tax.
            Assert.Equal(228.00m, s.RechnungssummeDirektanspruchBrutto.Gesamtpreis);
            // 3 % of the total claim of 240
            Assert.Equal(-7.20m, s.RechnungsbetragSkonto.Gesamtpreis);
        }

        /// <summary>The invoice printed with the print settings as they come, as text.</summary>
        private string PrintText(BilledProject p, Abschlagsrechnung r)
        {
            // Print texts are loaded first; the tuple from RechnungPrintCalculation feeds
            // PrintRechnung, and ExportText returns the rendered text.
            p.LoadPrintTexts(_f);
            var ae = new AvaError("Rechnung drucken");
            var dp = p.Dc.Config.DpAbreAbschlagsrechnung;
            var (lv, invoice, convert) = RechnungPrintCalculation.Calculate(p.Abre, p.Dc.Config, r, dp, null, false, ae);
            var handler = new PrintHandler(p.Dc);
            handler.PrintRechnung(p.Abre, p.Dc.Config, r, lv, invoice, convert, PrintOutputType.Abschlagsrechnung, dp, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            return handler.ExportText(Path.Combine(_f.Root, "rechnung.txt"));
        }

        [Fact]
        public void InvoicePrintoutListsTheBilledPositionsOnceAndTheSummarySheetItsAmount()
        {
            var p = TwoPartialInvoices(_f, out _, out var ar2);
            p.Calculate(ar2);

            var text = PrintText(p, ar2);
            // each position once, with its unit price and the quantity billed so far
            Assert.Single(Regex.Matches(text, "Position 01"));
            // Line ends are normalised to "\n" so the expected text matches either line-end style.
            Assert.Contains("20,00\nPP 000\t8,00 m³\t160,00", text.Replace("\r\n", "\n"));
            Assert.Contains("50,00\nPP 000\t2,00 m³\t100,00", text.Replace("\r\n", "\n"));
            // the summary sheet after the positions
            Assert.Contains("Summe inkl. Nachlass\tEUR\t234,00", text);
            // retention on net: 234 less 11.70 is 222.30, with 20 % tax 266.76
            Assert.Contains("Netto-Summe abzüglich Rücklass\tEUR\t222,30", text);
            Assert.Contains("Umsatzsteuer\tEUR\t44,46", text);
            Assert.Contains("Brutto-Summe\tEUR\t266,76", text);
            Assert.Contains("abzüglich bisher angewiesen\tEUR\t-205,20", text);
            Assert.Contains("Brutto-Summe  neu anweisbar\tEUR\t61,56", text);
        }

        [Fact]
        public void InvoicePrintoutPrintsTheGroupHeadingsOnThePageOfTheirPositions()
        {
            // Only sheet "1" is measured, so a single invoice covers everything.
            var p = new BilledProject(_f, true);
            p.Measure(p.Az, "1", ("01", "5"), ("02", "2"));
            var ar = p.Add(new Abschlagsrechnung(p.Az, p.Dc.Config.Srs, null));
            p.Calculate(ar);

            // the page breaks at main, upper and LV groups (on by default) come after each group
            var first = PrintText(p, ar).Split('\f')[0];
            // All group headings and both positions must appear on the first page.
            foreach (var line in new[] { "Haus", "Erdgeschoss", "LG 01", "Position 01", "Position 02" })
                Assert.Contains(line, first);
        }
    }
}
