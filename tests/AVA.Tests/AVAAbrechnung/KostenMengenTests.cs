using AVA.Tests.LanbeVio.Core;
using AVAAbrechnung.KostenMengen;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Reporting;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using DevExpress.XtraPrinting;
using System.Drawing;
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
            var ks = new KmaSettings(new DruckParamsAusmassblatt()) { LastAz = april.Id };

            var merged = LogicAmBl.MergeAllPosition(p.Abre.GetAmBlCollectionFull(false, false, false, rr), AusmassblattMengenMode.PerGroup, ae, false, true);
            var km = KmDataCollection.InitFromAmBr(p.Dc, merged.AmBr, ks, rr, ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            // 8 m3 at 20 and 2 m3 at 50
            Assert.Equal(260m, km.GetGesamtpreis());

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

        /// <summary>The bricks of the printout's first page, as the preview shows them.</summary>
        private static List<VisualBrick> FirstPage(BilledProject p, KmDataCollection km, KmaSettings ks, AvaError ae)
        {
            var report = ReportHandlerExtend.PrintKma(p.Dc, km, ks, p.Dc.Config.DpKostenmengenAuswertung, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            return BrickSelector.GetBricks(report.Pages[0]).OfType<VisualBrick>().ToList();
        }

        [Fact]
        public void LargerSumFontGetsItsRoomOnTheSumLineAndPositionRowsKeepTheirHeight()
        {
            var p = new BilledProject(_f);
            p.Measure(p.Az, "1", ("01", "5"), ("02", "2"));
            var april = p.NextAz(new AvaDateTime(2024, 4, 1));
            p.Measure(april, "2", ("01", "3"));
            var ae = new AvaError("Kosten-Mengen");
            var rr = new RechnungRestriction();
            var ks = new KmaSettings(new DruckParamsAusmassblatt()) { LastAz = april.Id };
            var merged = LogicAmBl.MergeAllPosition(p.Abre.GetAmBlCollectionFull(false, false, false, rr), AusmassblattMengenMode.PerGroup, ae, false, true);
            var km = KmDataCollection.InitFromAmBr(p.Dc, merged.AmBr, ks, rr, ae);
            p.LoadPrintTexts(_f);
            // the two rows of position 01, March and April, one under the other
            static float RowPitch(List<VisualBrick> page)
            {
                var rows = page.Where(b => b.Text == "Position 01").Select(b => b.Rect.Top).ToList();
                return rows[1] - rows[0];
            }
            var standard = RowPitch(FirstPage(p, km, ks, ae));

            // print settings: the sum font at 20 pt, the other fonts as they are
            p.Dc.Config.DpKostenmengenAuswertung.FSumme = new PrintFormatObject("Summe", new Font("Arial", 20f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
            var page = FirstPage(p, km, ks, ae);

            // the sum of LG 01 stands between the rule lines above and below its line
            var sumTop = page.Single(b => b.Text == "LG 01").Rect.Top;
            var sum = page.Single(b => b.Text == "260,00" && b.Rect.Top == sumTop);
            var below = page.OfType<LineBrick>().Where(l => l.Rect.Top > sumTop).Min(l => l.Rect.Top);
            Assert.True(below >= sum.Rect.Bottom, $"rule line at {below}, sum text down to {sum.Rect.Bottom}");
            // the rows of the positions as tall as with the standard sum font
            Assert.Equal(standard, RowPitch(page), 1);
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
