/*
 * Builds the cost and quantity evaluation the way its dialog does: all quantity sheets of the
 * billing are merged per group, KmDataCollection.InitFromAmBr turns the merged set into priced
 * lines under the KmaSettings, and ReportHandlerExtend.PrintKma prints them for a text export.
 * Both tests measure 5 m3 of 01 and 2 m3 of 02 in March and 3 m3 of 01 in April, at unit prices 20
 * and 50. The one AvaError is shared by merge, evaluation and print, and is checked after the
 * evaluation and again after the print.
 */
using AVA.Tests.LanbeVio.Core;
using AVAAbrechnung.KostenMengen;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Reporting;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using Xunit;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>The cost and quantity evaluation over all sheets, as its dialog merges and prints it.</summary>
    [Collection(CoreFixture.Collection)]
    public class KostenMengenTests : IDisposable
    {
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        [Fact]
        public void EvaluationPricesTheMeasuredQuantitiesOfEveryPeriodAndPrintsThem()
        {
            var p = new BilledProject(_f);
            p.Measure(p.Az, "1", ("01", "5"), ("02", "2"));
            var april = p.NextAz(new AvaDateTime(2024, 4, 1));
            p.Measure(april, "2", ("01", "3"));
            var ae = new AvaError("Kosten-Mengen");
            var rr = new RechnungRestriction();
            // LastAz is the April period, and the expected 260 shows both periods count.
            var ks = new KmaSettings(new DruckParamsAusmassblatt()) { LastAz = april.Id };

            // The evaluation reads only the merged set's AmBr.
            var merged = LogicAmBl.MergeAllPosition(p.Abre.GetAmBlCollectionFull(false, false, false, rr), AusmassblattMengenMode.PerGroup, ae, false, true);
            var km = KmDataCollection.InitFromAmBr(p.Dc, merged.AmBr, ks, rr, ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            // 8 m3 at 20 and 2 m3 at 50
            Assert.Equal(260m, km.GetGesamtpreis());

            // Print texts must be loaded before the report is built.
            p.LoadPrintTexts(_f);
            var report = ReportHandlerExtend.PrintKma(p.Dc, km, ks, p.Dc.Config.DpKostenmengenAuswertung, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var path = Path.Combine(_f.Root, "kma.txt");
            report.ExportToText(path);
            var text = File.ReadAllText(path);
            // per position, period and month: quantity and price
            Assert.Contains("001\t2024-03\tPosition 01\t5,00\tm³\t100,00", text);
            Assert.Contains("002\t2024-04\tPosition 01\t3,00\tm³\t60,00", text);
            Assert.Contains("001\t2024-03\tPosition 02\t2,00\tm³\t100,00", text);
            // the title once in the page header, the grand total in the report footer
            Assert.DoesNotContain("MENGENAUSWERTUNG\tKOSTEN", text);
            Assert.Contains("Gesamtpreis\t260,00", text);
        }

        [Fact]
        public void EvaluationByPeriodCountsAPeriodWithASingleLineInTheTotal()
        {
            var p = new BilledProject(_f);
            p.Measure(p.Az, "1", ("01", "5"), ("02", "2"));
            var april = p.NextAz(new AvaDateTime(2024, 4, 1));
            p.Measure(april, "2", ("01", "3"));
            var ae = new AvaError("Kosten-Mengen");
            var rr = new RechnungRestriction();
            var ks = new KmaSettings(new DruckParamsAusmassblatt())
            {
                LastAz = april.Id,
                SortRanks = new List<KmSortRank> { KmSortRank.Az, KmSortRank.PosNumber, KmSortRank.Lz, KmSortRank.Akz }
            };

            var merged = LogicAmBl.MergeAllPosition(p.Abre.GetAmBlCollectionFull(false, false, false, rr), AusmassblattMengenMode.PerGroup, ae, false, true);
            var km = KmDataCollection.InitFromAmBr(p.Dc, merged.AmBr, ks, rr, ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            // March 5 m3 at 20 and 2 m3 at 50, April only 3 m3 at 20 (one line, so no subtotal)
            Assert.Equal(260m, km.GetGesamtpreis());
        }
    }
}
