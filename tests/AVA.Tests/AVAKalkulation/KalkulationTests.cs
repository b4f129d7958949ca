using System.Reflection;
using AVAKalkulation;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.External;
using LanbeVio.FileOperations.Internal.Kalkulation;
using LanbeVio.Licensing;
using LanbeVio.Logics;
using Xunit;

namespace AVA.Tests.AVAKalkulation
{
    /// <summary>
    /// The calculation module's jobs on a small LV made in the test: a position's K7 sheet giving
    /// its unit price from formulas, resources and the K2 surcharge, the calculation file (.ACD)
    /// written and read back, and the calculated prices handed back to the LV when the module is
    /// left. The licence stand-in refuses, so the state behind the licence check is built here.
    /// </summary>
    public class KalkulationTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "kalk-" + Guid.NewGuid().ToString("N"));

        public KalkulationTests()
        {
            Directory.CreateDirectory(_dir);
            Globals.PathTexts = _dir;
        }

        public void Dispose() => Directory.Delete(_dir, true);

        private DataControl MakeLv()
        {
            var dc = new DataControl();
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            dc.ConfigSys.PathTexts = _dir;
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            dc.Config.PreisanteilNames[0] = "Lohn";
            dc.Config.PreisanteilNames[1] = "Sonstiges";
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            var pt = new Positionstext(lb, "01", "01", null, null, null, "01", null, true);
            pt.SetKurztext("Mauerwerk");
            pt.SetEinheit(new EinheitClass("m2"));
            dc.Project.Zusatzpositionen.Add(pt);
            var lp = new LeistungsPosition(new PositionsIndexClass(pt));
            lp.UpdatePositionPerPositionstext(pt, 0);
            var ae = new AvaError("LV");
            new LogicPos.PosInserter(dc, dc.Project, ae, null).InsertPositionByPosition(dc.Project, lp, true);
            ((LeistungsPosition)dc.Project.Positions[lp.PosIndex]).Menge.SetMenge(MType.Input, 10m);
            Assert.True(ae.IsSuccessful(false));
            return dc;
        }

        private static Position ThePosition(DataControl dc) =>
            Assert.Single(dc.Project.Positions.Cast<Position>().OfType<LeistungsPosition>().Where(p => EinheitClass.IsSet(p.Einheit)));

        /// <summary>
        /// K2: a line with 10 % general overhead (total surcharge 10). Resources: a wage of 40.00 per
        /// hour taking the K2 line's surcharge, a material of 12.50 with its own 20 %. K7: 0.75 hours
        /// and 2 pieces of material per m2.
        /// </summary>
        private static KalkulationData MakeCalculation(DataControl dc)
        {
            var cd = new KalkulationData { Cp = CalcPositionsCol.InitCalcData(dc.Project), ProjectFromAva = true };
            var k2 = new K2Line { ANr = 1, BName = "AGK", GZuschlagGgk = 10 };
            cd.K2.Lines.Add(k2);
            var lohn = new BmLohn { Name = "L1", Bezeichnung = "Facharbeiter", Einheit = "h", KostenLohn = 40m, K2RefLohn = k2 };
            var stein = new BmMaterial { Name = "M1", Bezeichnung = "Stein", Einheit = "St", KostenSonstiges = 12.5m, ZuschlagSonstiges = 20 };
            cd.Bm.AddItem(lohn);
            cd.Bm.AddItem(stein);

            var pos = ThePosition(dc);
            var k7 = new K7Data();
            k7.InitPosInfo(pos, dc.Config.Mro);
            k7.Calc.InsertLine(new CalcLineRechenzeile { FormelAnsatz = "3/4", BmRef = lohn }, 1);
            k7.Calc.InsertLine(new CalcLineRechenzeile { FormelAnsatz = "Z(1)*0+2", BmRef = stein }, 2);
            var ae = new AvaError("K7");
            k7.Calc.ReAssemble(ae);
            k7.Calc.ReCalculate(ae);
            Assert.True(ae.IsSuccessful(false), ae.ToString());
            cd.K7Col[k7.Index] = k7;
            cd.Cp.UpdateFromCalcData(cd, ae);
            return cd;
        }

        [Fact]
        public void K7SheetGivesTheUnitPriceFromFormulasResourcesAndSurcharges()
        {
            var dc = MakeLv();
            var cd = MakeCalculation(dc);
            var k7 = cd.K7Col[ThePosition(dc).PosIndex];

            // The wage's price takes the K2 line's 10 %: 44.00 per hour, 0.75 hours give 33.00.
            Assert.Equal(10m, cd.K2.Lines.First().RGesamtzuschlag);
            Assert.Equal(33m, k7.GetLohn(false));
            Assert.Equal(30m, k7.GetLohn(true));
            // The material's own 20 %: 15.00 a piece, 2 pieces give 30.00.
            Assert.Equal(30m, k7.GetSonstiges(false));
            Assert.Equal(63m, k7.GetPreis(false));
            // 0.75 hours per m2 on 10 m2.
            Assert.Equal(7.5m, k7.LohnStunden);

            // A change of the K2 line reaches the unit price through the reference.
            cd.K2.Lines.First().GZuschlagGgk = 20;
            Assert.Equal(66m, k7.GetPreis(false));
        }

        [Fact]
        public void K7FormulaThatDoesNotComputeIsReported()
        {
            var dc = MakeLv();
            var k7 = new K7Data();
            k7.InitPosInfo(ThePosition(dc), dc.Config.Mro);
            k7.Calc.InsertLine(new CalcLineRechenzeile { FormelAnsatz = "2*(3" }, 1);
            var ae = new AvaError("K7");
            k7.Calc.ReAssemble(ae);
            k7.Calc.ReCalculate(ae);

            Assert.False(ae.IsSuccessful(false));
            Assert.Equal(0m, k7.GetPreis(false));
        }

        [Fact]
        public void CalculationFileKeepsItsSheetsAndValues()
        {
            var dc = MakeLv();
            var cd = MakeCalculation(dc);
            var path = Path.Combine(_dir, "Kalkulation" + KalkulationData.FileExtension);

            FileHandlerCalc.SaveCalcFile(path, cd);
            var ae = new AvaError("ACD");
            var loaded = FileHandlerCalc.LoadCalcFile(path, ae);
            Assert.True(ae.IsSuccessful(false), ae.ToString());
            FileHandlerCalc.ConnectK7AndCalcPositionsCol(loaded, dc.Project, dc.Config.Mro);

            var k7 = loaded.K7Col[ThePosition(dc).PosIndex];
            Assert.Equal(new[] { "3/4", "Z(1)*0+2" }, k7.Calc.OfType<CalcLineRechenzeile>().Select(l => l.FormelAnsatz).ToArray());
            Assert.Equal("AGK", loaded.K2.Lines.First().BName);
            Assert.Equal(63m, k7.GetPreis(false));
        }

        [Fact]
        public void LeavingTheModuleHandsThePricesBackToTheLvSplitIntoWageAndOther()
        {
            var dc = MakeLv();
            var cd = MakeCalculation(dc);
            using var form = new FormCalcMain(dc, true);
            typeof(FormCalcMain).GetField("_kalkulationData", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(form, cd);
            var prices = form.GetProjectPreisCollection();
            KalkulationHandler.ApplyCalculatedPrices(dc.Project.LocalBieter, prices);

            var pos = ThePosition(dc);
            var price = dc.Project.LocalBieter.ProjectPreise[pos.PosIndex];
            // Wage and other, as the sheet gives them: 33.00 + 30.00.
            Assert.Equal(33m, price.GetPreisanteil(1));
            Assert.Equal(30m, price.GetPreisanteil(2));
            Assert.Equal(PositionPreis.Typ.Kalkulation, price.Herkunft);
        }
    }
}
