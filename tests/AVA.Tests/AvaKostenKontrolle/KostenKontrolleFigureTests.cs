using AVA.Tests.LanbeVio.Core;
using AVAKostenKontrolle;
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.Logics;
using Xunit;

namespace AVA.Tests.AvaKostenKontrolle
{
    /// <summary>
    /// The figures of cost control for a project with one LV in billing: positions 01 (10 m3 at 20)
    /// and 02 (4 m3 at 50), one evaluation period.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class KostenKontrolleFigureTests : IDisposable
    {
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        private LvContainerKoko MakeBilledLv(params (string pos, decimal preis)[] estimates)
        {
            var dc = _f.Dc;
            Globals.PathTexts = dc.ConfigSys.PathTexts = Path.Combine(_f.Root, "Texte");
            Directory.CreateDirectory(Globals.PathTexts);
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            foreach (var (nr, menge, ep) in new[] { ("01", 10m, 20m), ("02", 4m, 50m) })
            {
                var pt = new Positionstext(lb, "01", nr, null, null, null, "01", null, true);
                pt.SetKurztext("Position " + nr);
                pt.SetEinheit(new EinheitClass("m3"));
                dc.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt));
                lp.UpdatePositionPerPositionstext(pt, 0);
                var ae = new AvaError("LV");
                new LogicPos.PosInserter(dc, dc.Project, ae, null).InsertPositionByPosition(dc.Project, lp, true);
                Assert.True(ae.IsSuccessful(false), ae.PrintToString());
                var inserted = (LeistungsPosition)dc.Project.Positions[lp.PosIndex];
                inserted.Menge.SetMenge(MType.Input, menge);
                var preis = new PositionPreis(inserted);
                preis.SetPreisanteil(1, ep);
                dc.Project.LocalBieter.ProjectPreise.Add(preis);
            }

            var abre = new AbreProjectData();
            var az = new AuswertungsZeitraum(1, new DateTime(2024, 3, 1));
            abre.AzCol.Add(az);
            abre.SetCurrentAz(az);

            var lv = new LvContainerKoko(dc.Project.Id) { ProjectData = dc.Project, AbreData = abre, Config = dc.Config };
            foreach (var (pos, preis) in estimates)
                lv.SchaetzpreiseInput[Pos(dc.Project, pos).Index] = preis;
            return lv;
        }

        private static Position Pos(LvProjectData p, string nr) =>
            p.Positions.Cast<Position>().Single(pos => pos.Index.EndsWith(nr));

        [Fact]
        public void UserEstimateOverridesAndEntersTheForecast()
        {
            var lv = MakeBilledLv(("01", 25m));
            var ae = new AvaError("Kostenkontrolle");

            Assert.True(lv.Initialize(_f.Dc, ae), ae.PrintToString());

            var pos01 = lv.Positions.Cast<Position>().Single(p => p.Index.EndsWith("01"));
            Assert.Equal(400m, lv.GetContractPreis(null, false, false, 0, 0).Gesamtpreis);
            Assert.Equal(25m, lv.GetEstimatedPreis(pos01).Gesamtpreis);
            // 10 m3 at the estimate of 25 and 4 m3 at 50
            Assert.Equal(450m, lv.GetPrognoseSum(false));
            // no conversion percentages: the indexed forecast is the plain one
            Assert.Equal(450m, lv.GetPrognoseSum(true));
            // nothing measured yet: nothing billed
            Assert.Equal(0m, lv.GetDifference(null, false));
        }

        [Fact]
        public void CollectionForecastCountsOnlyInitializedLvs()
        {
            var lv = MakeBilledLv(("01", 25m));
            var data = new KokoData();
            data.LvCol.Add(lv);
            data.LvCol.Add(new LvContainerKoko(new ProjectName { Name = "P", LeistungsverzeichnisName = "andere" }));

            Assert.Equal(0m, data.LvCol.GetPrognoseSum(false));
            var ae = new AvaError("Kostenkontrolle");
            lv.Initialize(_f.Dc, ae);

            Assert.Equal(450m, data.LvCol.GetPrognoseSum(false));
        }
    }
}
