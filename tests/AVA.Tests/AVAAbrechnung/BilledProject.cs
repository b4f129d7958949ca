using AVA.Tests.LanbeVio.Core;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Reporting;
using AVAAbrechnung.UiControls;
using LanbeVio.Config.Settings;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Reporting;
using Xunit;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>
    /// A tender LV with the positions of groups 01 (10 m3 at 20) and 02 (4 m3 at 50), taken over into billing as
    /// the take-over dialog does it, with its first billing period starting in March 2024; with
    /// <c>mainGroup</c> they stand in main group 01 "Haus" and its upper group 01 "Erdgeschoss".
    /// </summary>
    internal sealed class BilledProject
    {
        public static readonly AvaDateTime PreisBasis = new(2024, 1, 1);

        public DataControl Dc { get; }
        public AbreProjectData Abre { get; }
        public AuswertungsZeitraum Az { get; }

        /// <summary>The evaluation code the next measured lines get (none when null).</summary>
        public AuswertungsKennZeichen Akz { get; set; }

        public BilledProject(CoreFixture f, bool mainGroup = false)
        {
            Dc = f.Dc;
            // the configuration the program loads after the norm's values are set: 20 % tax
            Dc.Config.Taxes = new TaxCollection { new TaxItem() };
            Globals.PathTexts = Dc.ConfigSys.PathTexts = Path.Combine(f.Root, "Texte");
            Directory.CreateDirectory(Globals.PathTexts);
            Dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            Dc.Project.SelectedLb = lb;
            Hauptgruppe hg = mainGroup ? new Hauptgruppe("01", "Haus", false) : null;
            Obergruppe og = mainGroup ? new Obergruppe("01", "Erdgeschoss", lb, hg) : null;
            if (mainGroup)
            {
                Dc.Project.Hauptgruppen.Add(hg);
                Dc.Project.Obergruppen.Add(og);
            }
            foreach (var (nr, menge, ep) in new[] { ("01", 10m, 20m), ("02", 4m, 50m) })
            {
                var pt = new Positionstext(lb, "01", nr, null, null, null, "01", null, true);
                pt.SetKurztext("Position " + nr);
                pt.SetEinheit(new EinheitClass("m3"));
                Dc.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt)) { Hauptgruppe = hg, Obergruppe = og };
                lp.UpdatePositionPerPositionstext(pt, 0);
                var lvAe = new AvaError("LV");
                new LogicPos.PosInserter(Dc, Dc.Project, lvAe, null).InsertPositionByPosition(Dc.Project, lp, true);
                Assert.True(lvAe.IsSuccessful(false), lvAe.PrintToString());
                var inserted = (LeistungsPosition)Dc.Project.Positions[lp.PosIndex];
                inserted.Menge.SetMenge(MType.Input, menge);
                var preis = new PositionPreis(inserted);
                preis.SetPreisanteil(1, ep);
                Dc.Project.LocalBieter.ProjectPreise.Add(preis);
            }

            var ae = new AvaError("Datenübergabe");
            var lvData = new LvProjectData(Dc.Project, true) { LocalBieter = Dc.Project.LocalBieter };
            Abre = AbreDataLvDataAdapter.LvDataToAbreData(lvData, Dc.Config, PreisBasis, null, null, false, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            Az = AzSelector.CreateNextAz(Dc, Abre, new AvaDateTime(2024, 3, 1), PreisBasis);
            Abre.AzCol.Add(Az);
            Dc.AbreData = Abre;
        }

        /// <summary>The print texts, as the start loads them.</summary>
        public void LoadPrintTexts(CoreFixture f)
        {
            Dc.ConfigSys.PathResources = Path.Combine(f.Root, "Resources");
            Directory.CreateDirectory(Dc.ConfigSys.PathResources);
            var ae = new AvaError("Drucktexte");
            LocalizationManager.InitLocalizationManager(Dc, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
        }

        /// <summary>Ends the current billing period and starts the next, as its button does.</summary>
        public AuswertungsZeitraum NextAz(AvaDateTime start)
        {
            var az = AzSelector.CreateNextAz(Dc, Abre, start, PreisBasis);
            Abre.AzCol.Add(az);
            Abre.AzCol.SetClosedAzStatus(Abre.CurrentAz);
            return az;
        }

        /// <summary>The invoice of its period, numbered as the new-invoice dialog numbers it.</summary>
        public T Add<T>(T r) where T : Abschlagsrechnung
        {
            r.Parent.Abschlagsrechnung = r;
            LogicRechnung.ReNumberRechnungen(Abre);
            return r;
        }

        /// <summary>
        /// Calculates the invoice of the current period as the invoice dialog does, and stores its
        /// sums in it.
        /// </summary>
        public CalculatedRechnung Calculate(Rechnung r)
        {
            var ae = new AvaError("Rechnung");
            var cre = LogicAbreProject.CalculateAbschlagsrechnung(Abre, r, ae, new SettingsCalculationRechnung(Dc.Config.Taxes, Dc.Config.Currency), out _);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            CalculatedRechnungSummen.SetSumsToRechnung(cre.Summen, r);
            return cre;
        }

        public AbrePosition Pos(string nr) =>
            Abre.Positions.OfType<AbrePosition>().Single(p => EinheitClass.IsSet(p.Einheit) && p.Index.EndsWith(nr + "01"));

        /// <summary>
        /// A measurement sheet of the given period: per position one position line in the period's
        /// first month, followed by its formula line, calculated as the sheet editor does.
        /// </summary>
        public AbreAmBl Measure(AuswertungsZeitraum az, string number, params (string pos, string ansatz)[] lines)
        {
            var amBl = new AbreAmBl(number, az) { AmBlName = "Blatt " + number };
            var lz = new LeistungsZeitraum(az.StartDate.Year, az.StartDate.Month);
            if (!Abre.LzCol.Contains(lz.Index)) Abre.LzCol.Add(lz);
            foreach (var (pos, ansatz) in lines)
            {
                var line = new MblAbrePosition(Pos(pos), Akz);
                line.SetLz(lz.Index);
                amBl.AmBr.AddLine(line, amBl.AmBr.Count + 1);
                amBl.AmBr.AddLine(new MblAbreFormel(true) { Formula = new FormelFrei(ansatz) }, amBl.AmBr.Count + 1);
            }

            var ae = new AvaError("Aufmaßblatt");
            amBl.ReAssembleCalculate(MbType.Abrechnung, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            Abre.AmBlCol.Add(amBl);
            return amBl;
        }
    }

    /// <summary>Gives the tests the report the handler built, which the preview would show.</summary>
    internal sealed class PrintHandler(DataControl dc) : ReportHandlerExtend(dc)
    {
        public AvaReport Report => CurrentReport;

        public string ExportText(string path)
        {
            Report.ExportToText(path);
            return File.ReadAllText(path);
        }
    }
}
