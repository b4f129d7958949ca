/*
 * Compares planned with measured quantities: FormPrintSollIstVergleich.CalculateSollIst works out
 * the figures per position and in total, and the second test prints them through PrintHandler and
 * checks the exported text. Both tests measure 5 m3 of each position against planned 10 and 4, at
 * unit prices 20 and 50.
 */
using AVA.Tests.LanbeVio.Core;
using AVAAbrechnung.Print;
using AVAAbrechnung.Reporting;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using Xunit;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>Planned against actual quantities of the current billing period.</summary>
    [Collection(CoreFixture.Collection)]
    public class SollIstTests : IDisposable
    {
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        [Fact]
        public void ComparisonPricesTheDifferenceOfEveryPositionAgainstTheOrder()
        {
            var p = new BilledProject(_f);
            // planned 10 m3 of 01 and 4 m3 of 02
            p.Measure(p.Az, "1", ("01", "5"), ("02", "5"));
            // The invoice is added but not calculated.
            p.Add(new Abschlagsrechnung(p.Az, p.Dc.Config.Srs, null));
            var ae = new AvaError("Soll-Ist");

            var csi = FormPrintSollIstVergleich.CalculateSollIst(p.Dc, new DruckParamsPositionSollIst(), ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            // 10 × 20 + 4 × 50 = 400.
            Assert.Equal(400m, csi.Auftragssumme);
            // 5 × 20 + 5 × 50 = 350.
            Assert.Equal(350m, csi.Rechnungssumme);
            var pos01 = csi.PosInfoCol.Single(i => i.PosRef == p.Pos("01"));
            Assert.Equal(10m, pos01.SollMenge);
            Assert.Equal(5m, pos01.IstMenge);
            // 5 of 10 is 50 %.
            Assert.Equal(50m, pos01.IstPercent);
            // (5 − 10) × 20 = −100.
            Assert.Equal(-100m, pos01.DifferenzBetrag);
            // 02: one m3 over, 50
            Assert.Equal(50m, csi.Ueberschreitungen);
            Assert.Equal(-100m, csi.Unterschreitungen);
            // −100 + 50 = −50, which is −12.5 % of the 400 ordered.
            Assert.Equal(-12.5m, csi.DifferenzbetragPercent);
        }

        [Fact]
        public void ComparisonPrintoutListsEveryPositionWithItsDifference()
        {
            var p = new BilledProject(_f);
            p.Measure(p.Az, "1", ("01", "5"), ("02", "5"));
            p.Add(new Abschlagsrechnung(p.Az, p.Dc.Config.Srs, null));
            // Print texts must be loaded before printing.
            p.LoadPrintTexts(_f);
            var ae = new AvaError("Soll-Ist");
            var dp = new DruckParamsPositionSollIst();
            var csi = FormPrintSollIstVergleich.CalculateSollIst(p.Dc, dp, ae);

            var handler = new PrintHandler(p.Dc);
            handler.PrintSollIstVergleich(csi, dp, ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var text = handler.ExportText(Path.Combine(_f.Root, "siv.txt"));
            // keyword, planned and actual quantity, unit, percentage, actual amount, difference
            Assert.Contains("Position 01\t10,00\t5,00\tm³\t50,00%\t100,00\t-100,00", text);
            // 5 of 4 is 125 %, and 5 × 50 = 250.
            Assert.Contains("Position 02\t4,00\t5,00\tm³\t125,00%\t250,00\t50,00", text);
            Assert.Contains("DIFFERENZ\t-50,00\t-12,50%", text);
        }
    }
}
