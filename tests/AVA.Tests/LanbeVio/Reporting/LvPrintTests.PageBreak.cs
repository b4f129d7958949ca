using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using Xunit;

namespace AVA.Tests.LanbeVio.Reporting
{
    /// <summary>Page breaks that the print parameters ask for between groups.</summary>
    public partial class LvPrintTests
    {
        /// <summary>
        /// A page for each Og: main group 01 has one, main group 02 has its groups directly under
        /// it, so nothing in 02 breaks a page (the band of that level printed the Og of 01 first).
        /// </summary>
        [Fact]
        public void OgPageBreakLeavesAMainGroupWithoutOgUnbroken()
        {
            _dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            foreach (var (hg, og, ulg, pos) in new[] { ("01", "01", "01", "09"), ("02", null, "01", "01"), ("02", null, "01", "02"), ("02", null, "02", "01") })
            {
                if (!_dc.Project.Hauptgruppen.Contains(hg)) _dc.Project.Hauptgruppen.Add(new Hauptgruppe(hg, "HG " + hg, true));
                var pt = new Positionstext(lb, "01", ulg, null, null, null, pos, null, true);
                pt.SetKurztext($"Text {hg}.{ulg}.{pos}");
                pt.SetEinheit(new EinheitClass("m2"));
                _dc.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt)) { Hauptgruppe = _dc.Project.Hauptgruppen[hg] };
                if (og != null)
                {
                    lp.Obergruppe = new Obergruppe(og, "OG " + og, lb, lp.Hauptgruppe);
                    _dc.Project.Obergruppen.Add(lp.Obergruppe);
                }
                lp.UpdatePositionPerPositionstext(pt, 0);
                var ae0 = new AvaError("LV");
                new LogicPos.PosInserter(_dc, _dc.Project, ae0, null).InsertPositionByPosition(_dc.Project, lp, true);
                Assert.True(ae0.IsSuccessful(false), ae0.PrintToString());
            }
            var dp = (DruckParamsPositionLvAusschreibung)_dc.Config.DpAusschreibung.Copy();
            dp.PageBreakOg = true;
            dp.PageBreakLg = false;
            dp.PageBreakUlg = false;
            var clv = Calculate(dp);
            var h = new Handler(_dc);
            var ae = new AvaError("Druck");

            h.PrintAusschreibungsLv(_dc.Project, _dc.Config, clv, _dc.Project.CurrentVariantengruppe, dp, ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var pages = ExportText(h.Report).Split('\f');
            // 01's Og stands under its main group's heading, the page breaking after it; 02's Lg row stands on the page of its positions
            Assert.Contains(pages, p => p.Contains("01\tHG 01") && p.Contains("01.\t01\tOG 01") && !p.Contains("HG 02"));
            Assert.Contains(pages, p => p.Contains("02.\t01\tZ\tLG 01") && p.Contains("Text 02.01.01") && p.Contains("Text 02.02.01"));
        }
    }
}
