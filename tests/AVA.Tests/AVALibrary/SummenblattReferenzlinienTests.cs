using AVA.Tests.LanbeVio.Core;
using AVALibrary.PrintUi;
using DevExpress.XtraPrinting;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting;
using LanbeVio.UiControls.ChartControl;
using Xunit;

namespace AVA.Tests.AVALibrary
{
    /// <summary>
    /// The reference lines of the price comparison's sum sheet, set in their dialog (opened from the
    /// sum sheet options of the print dialog) and printed as the print dialog prints: the chart of
    /// the bidders' overview draws the lines shown and leaves out a line switched off.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class SummenblattReferenzlinienTests : IDisposable
    {
        private readonly CoreFixture _f = new();

        /// <summary>The print job keeps its report to itself until the preview shows it.</summary>
        private sealed class Handler(DataControl dc) : ReportHandler(dc)
        {
            public AvaReport Report => CurrentReport;
        }

        public void Dispose() => _f.Dispose();

        /// <summary>A bidder's offer with the unit prices of the two positions, inserted into the price comparison as the import inserts it.</summary>
        private void AddBidder(int number, string name, decimal ep1, decimal ep2)
        {
            var p = _f.Dc.Project;
            var b = new BieterClass { DisplayName = name };
            var positions = p.Positions.Cast<Position>().OfType<LeistungsPosition>().Where(lp => EinheitClass.IsSet(lp.Einheit)).ToList();
            var values = new[] { ep1, ep2 };
            for (var i = 0; i < positions.Count; i++)
            {
                var pp = new PositionPreis(positions[i]);
                pp.SetPreisanteil(1, values[i]);
                b.ProjectPreise.Add(pp);
            }
            p.Spiegel ??= new PreisSpiegel(p);
            LogicProject.InsertBieter(p.Spiegel, new BieterSpiegel(b, number, p.Positions, true), new ErrorDataCollection());
        }

        /// <summary>The overview chart's picture on the first page, as the price comparison prints it with these settings.</summary>
        private Bitmap PrintChart(DruckParamsPositionSpiegel dp)
        {
            var dc = _f.Dc;
            var ae = new AvaError("Preisspiegel drucken");
            var vg = dc.Project.CurrentVariantengruppe;
            var cs = new CalculatedSpiegel(dc.Project.Varianten);
            cs.CalculateSpiegel(dc, dc.Project, new SettingsCalculation(dp, dc.Config), ae);
            ColorAssigner.SetChartColorsToBieters(dc.Project.Spiegel.BieterDictionary.Values.Where(bs => bs.IsActive && !bs.IsVirtualBieter).ToList(), dp, cs, vg);
            var h = new Handler(dc);
            h.PrintSpiegelPosition(dc.Project, dc.Config, vg, cs, dp, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            return (Bitmap)BrickSelector.GetBricks(h.Report.Pages[0]).OfType<ImageBrick>().First().Image;
        }

        /// <summary>The vertical lines drawn across the lower half of the picture (the bars' part): runs of columns mostly black.</summary>
        private static int VerticalLines(Bitmap chart)
        {
            int lines = 0, from = chart.Height / 2;
            var previous = false;
            for (var x = 0; x < chart.Width; x++)
            {
                var dark = Enumerable.Range(from, chart.Height - from).Count(y => chart.GetPixel(x, y) is var c && c.R < 100 && c.G < 100 && c.B < 100);
                var line = dark > (chart.Height - from) * 2 / 5;
                if (line && !previous) lines++;
                previous = line;
            }
            return lines;
        }

        [Fact]
        public void TheOverviewChartDrawsTheReferenceLinesShown()
        {
            var dc = _f.Dc;
            var ae = new AvaError("Programmstart");
            dc.ConfigSys.PathResources = Path.Combine(_f.Root, "Resources");
            Directory.CreateDirectory(dc.ConfigSys.PathResources);
            LocalizationManager.InitLocalizationManager(dc, ae);
            CalculationTests.MakeLv(_f);                      // 10 m3 and 4 m3
            AddBidder(1, "Bau GmbH", 60m, 100m);              // 1,000.00
            AddBidder(2, "Hoch AG", 120m, 200m);              // 2,000.00
            AddBidder(3, "Tief KG", 240m, 400m);              // 4,000.00
            var dp = new DruckParamsPositionSpiegel(dc.Config.DpPosSpiegel);
            Assert.Equal(3, VerticalLines(PrintChart(dp)));  // minimum, mean, maximum

            using (var form = new FormSpiegelSummenblattReferenzlinien(dc, dp))
            {
                form.Show();
                var table = form.Controls.OfType<TableLayoutPanel>().Single();
                ((CheckBox)table.GetControlFromPosition(1, 2)).Checked = false;   // the mean's "Anzeigen"
                form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            }

            Assert.Equal(2, VerticalLines(PrintChart(dp)));
        }
    }
}
