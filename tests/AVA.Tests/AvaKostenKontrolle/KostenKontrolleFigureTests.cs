using AVA.Tests.LanbeVio.Core;
using AVAKostenKontrolle;
using AVALibrary.Abrechnung;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations;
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

        /// <summary>The i-th position with a unit (the LV's positions hold its groups too).</summary>
        private static Position Pos(LvProjectData p, int i) => p.Positions.Cast<Position>().Where(x => EinheitClass.IsSet(x.Einheit)).ElementAt(i);

        /// <summary>
        /// The LV in billing with one period; each measured position gets a sheet line with its
        /// quantity in that period, as the billing module enters it.
        /// </summary>
        private LvContainerKoko MakeBilledLv(Dictionary<int, decimal> estimates, params (int pos, decimal menge)[] measured) =>
            MakeBilledLv(estimates, null, measured);

        /// <summary>
        /// With a conversion percentage, the positions belong to service part 01, measured in March
        /// 2024, whose wage share rises by that percentage from March on (price basis January).
        /// </summary>
        private LvContainerKoko MakeBilledLv(Dictionary<int, decimal> estimates, decimal? conversion, params (int pos, decimal menge)[] measured)
        {
            var p = CalculationTests.MakeLv(_f);
            var abre = new AbreProjectData();
            var az = new AuswertungsZeitraum(1, new DateTime(2024, 3, 1));
            abre.AzCol.Add(az);
            abre.SetCurrentAz(az);
            LeistungsZeitraum lz = null;
            if (conversion is { } percent)
            {
                var lt = new Leistungsteil(1, "Baumeister");
                abre.Leistungsteile.Add(lt);
                foreach (var pos in p.Positions.Cast<Position>())
                    pos.Leistungsteil = lt.Index;
                abre.Kenndaten.PreisbasisDate = new AvaDateTime(2024, 1, 1);
                lz = new LeistungsZeitraum(2024, 3);
                abre.LzCol.Add(lz);
                var ur = new UmrechnungsprozenteEntry { StartDate = new AvaDateTime(2024, 3, 1), ReferenceLt = lt };
                ur.SetUrProzent(1, percent);
                abre.Umrechnungsprozente.Add(ur);
            }
            var entries = new AzMengenEntryCol { Az = az, AmBlNumber = "1" };
            foreach (var (i, menge) in measured)
            {
                var pos = Pos(p, i);
                var abrePos = new AbrePosition(pos, null);
                abre.Positions.Add(abrePos);
                entries.Add(new AzMengenEntry { PosRef = abrePos, IstMenge = menge, Lz = lz });
            }
            var ae = new AvaError("Aufmaß");
            entries.UpdateAmBlCollection(abre, abre.AmBlCol, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());

            var lv = new LvContainerKoko(p.Id) { ProjectData = p, AbreData = abre, Config = _f.Dc.Config };
            foreach (var e in estimates)
                lv.SchaetzpreiseInput[Pos(p, e.Key).Index] = e.Value;
            return lv;
        }

        private LvContainerKoko Initialized(LvContainerKoko lv)
        {
            var ae = new AvaError("Kostenkontrolle");
            Assert.True(lv.Initialize(_f.Dc, ae), ae.PrintToString());
            return lv;
        }

        [Fact]
        public void UserEstimateOverridesAndEntersTheForecast()
        {
            var lv = Initialized(MakeBilledLv(new() { [0] = 25m }));

            Assert.Equal(25m, lv.GetEstimatedPreis(Pos(lv.ProjectData, 0)).Gesamtpreis);
            // 10 m3 at the estimate of 25 and 4 m3 at 50
            Assert.Equal(450m, lv.GetPrognoseSum(false));
            // no conversion percentages: the indexed forecast is the plain one
            Assert.Equal(450m, lv.GetPrognoseSum(true));
            // the contract value stays
            Assert.Equal(400m, lv.GetContractPreis(null, false, false, 0, 0).Gesamtpreis);
        }

        [Fact]
        public void PlannedAndActualQuantitiesOfAMeasuredPosition()
        {
            var lv = Initialized(MakeBilledLv(new(), (0, 5m)));
            var pos01 = lv.Positions.Cast<Position>().Single(p => p.Index == Pos(lv.ProjectData, 0).Index);
            var pos02 = lv.Positions.Cast<Position>().Single(p => p.Index == Pos(lv.ProjectData, 1).Index);

            Assert.Equal(10m, lv.GetSollMenge(pos01));
            Assert.Equal(5m, lv.GetIstMenge(pos01));
            Assert.Equal(4m, lv.GetSollMenge(pos02));
            Assert.Equal(0m, lv.GetIstMenge(pos02));
        }

        [Fact]
        public void BilledShareOfContractAndOfForecast()
        {
            // 5 of 10 m3 of position 01 measured; its estimate is 25
            var lv = Initialized(MakeBilledLv(new() { [0] = 25m }, (0, 5m)));
            var pos01 = Pos(lv.ProjectData, 0);

            // billed 5 m3 at 20 = 100: half of the position, a quarter of the LV
            Assert.Equal(100m, lv.GetAbrePreis(null, false).Gesamtpreis);
            Assert.Equal(50m, lv.GetDifference(pos01, false));
            Assert.Equal(25m, lv.GetDifference(null, false));
            // against the forecast of 10 m3 at 25 = 250
            Assert.Equal(40m, lv.GetDifference(pos01, true));
        }

        [Fact]
        public void ConversionPercentagesRaiseOnlyTheIndexedFigures()
        {
            // 5 m3 of position 01 measured in March, wages +10 % from March on
            var lv = Initialized(MakeBilledLv(new(), 10m, (0, 5m)));

            Assert.Equal(100m, lv.GetAbrePreis(null, false).Gesamtpreis);
            Assert.Equal(110m, lv.GetAbrePreis(null, true).Gesamtpreis);
            Assert.Equal(400m, lv.GetPrognoseSum(false));
            Assert.Equal(440m, lv.GetPrognoseSum(true));
            // the billed share compares the plain amounts
            Assert.Equal(25m, lv.GetDifference(null, false));
        }

        [Fact]
        public void EstimateEnteredInTheTabIsKeptWithTheProjectAndEntersTheForecast()
        {
            var p = CalculationTests.MakeLv(_f);
            p.Id.Name = "Halle"; // a saved project: the nameless one a window starts on is no LV
            using var form = new Form();
            var kk = new KostenKontrolleControl { Dock = DockStyle.Fill };
            form.Controls.Add(kk);
            form.Show();
            kk.InitControl(_f.Dc, new KkControlContainer());
            kk.PerformKkCommand(KostenKontrolleControl.KkCommands.Init);

            // the user types 25 into the estimate cell of position 01
            var grid = kk.Controls.OfType<DataGridView>().Single(g => g.Dock == DockStyle.Fill);
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Position)r.Tag).Index == Pos(p, 0).Index).Cells["schaetzung"];
            grid.BeginEdit(false);
            grid.EditingControl.Text = "25";
            Assert.True(kk.CommitEdit());
            Application.DoEvents();

            Assert.Equal(25m, p.Kostenkontrolle.Schaetzpreise[Pos(p, 0).Index]);
            Assert.Equal(450m, kk.Data.LvCol.GetPrognoseSum(false));
        }

        [Fact]
        public void TotalForecastCountsTheInitializedLvs()
        {
            var lv = MakeBilledLv(new() { [0] = 25m });
            var data = new KokoData();
            data.LvCol.Add(lv);
            data.LvCol.Add(new LvContainerKoko(new ProjectName { Name = "P", LeistungsverzeichnisName = "andere" }));

            Assert.Equal(0m, data.LvCol.GetPrognoseSum(false));
            Initialized(lv);

            Assert.Equal(450m, data.LvCol.GetPrognoseSum(false));
        }
    }

    /// <summary>
    /// The tab's list commands on a project "Halle" with the LVs "Dach" (open) and "Keller".
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class KostenKontrolleCommandTests : IDisposable
    {
        private readonly CoreFixture _f = new();
        private readonly string _xdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string _cwd = Environment.CurrentDirectory;

        public KostenKontrolleCommandTests()
        {
            // a fresh configuration puts its data folders into the current folder
            Directory.CreateDirectory(_f.Root);
            Environment.CurrentDirectory = _f.Root;
            // saving keeps a backup in the user's settings folder: here one of the test's own
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_f.Root, "config"));
            Directory.CreateDirectory(Globals.PathBackup);
            // the configuration and environment the start loads (price tables, contacts ...), which
            // opening an LV reads
            var ae = new AvaError("Umgebung");
            new ConfigLoadHandler(_f.Dc, ae, true).LoadConfig();
            FileHandler.OpenEnvironmentMain(_f.Dc, ae);
            _f.Dc.ConfigSys.PathProjects = Path.Combine(_f.Root, "Projekte");
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _xdg);
            Environment.CurrentDirectory = _cwd;
            _f.Dispose();
        }

        private async Task<LvProjectData> SaveLv(string lvName)
        {
            var p = CalculationTests.MakeLv(_f);
            p.Id = new ProjectName { Name = "Halle", LeistungsverzeichnisName = lvName, AvaProjectPath = _f.Dc.ConfigSys.PathProjects };
            var ae = new AvaError("Projekt speichern");
            await FileHandler.SaveProject(_f.Dc, p, null, ae);
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            return p;
        }

        [Fact]
        public async Task AddAllTheProjectsLvsAndRemoveOne()
        {
            await SaveLv("Keller");
            var dach = await SaveLv("Dach");
            _f.Dc.Project = dach;
            using var form = new Form();
            var kk = new KostenKontrolleControl { Dock = DockStyle.Fill };
            form.Controls.Add(kk);
            form.Show();
            kk.InitControl(_f.Dc, new KkControlContainer { Parent = null });

            kk.PerformKkCommand(KostenKontrolleControl.KkCommands.Init);
            Assert.Equal(new[] { "Halle/Dach" }, kk.Data.LvCol.Select(lv => lv.Index.Replace('\\', '/')));

            kk.PerformKkCommand(KostenKontrolleControl.KkCommands.LvItemAddAll);
            Assert.Equal(new[] { "Halle/Dach", "Halle/Keller" }, kk.Data.LvCol.Select(lv => lv.Index.Replace('\\', '/')).OrderBy(x => x));
            Assert.Equal("Keller", Assert.Single(dach.Kostenkontrolle.WeitereLvs).Id.LeistungsverzeichnisName);
            // each LV computed from its file: 400 each
            Assert.Equal(800m, kk.Data.LvCol.GetPrognoseSum(false));

            // the user selects the row of "Keller" and removes it
            var grid = kk.Controls.OfType<DataGridView>().Single(g => g.Dock == DockStyle.Top);
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((LvContainerKoko)r.Tag).Id.LeistungsverzeichnisName == "Keller");
            grid.CurrentCell = row.Cells[0];
            kk.PerformKkCommand(KostenKontrolleControl.KkCommands.LvItemRemove);

            Assert.Equal(new[] { "Halle/Dach" }, kk.Data.LvCol.Select(lv => lv.Index.Replace('\\', '/')));
            Assert.Empty(dach.Kostenkontrolle.WeitereLvs);
        }
        [Fact]
        public async Task AddOneLvPickedInTheOpenDialog()
        {
            await SaveLv("Keller");
            var dach = await SaveLv("Dach");
            _f.Dc.Project = dach;
            using var form = new Form();
            var kk = new KostenKontrolleControl { Dock = DockStyle.Fill };
            form.Controls.Add(kk);
            form.Show();
            kk.InitControl(_f.Dc, new KkControlContainer { Parent = null });
            kk.PerformKkCommand(KostenKontrolleControl.KkCommands.Init);

            // the user types the LV's name into the dialog's search box and presses OK
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (_, _) =>
            {
                var dialog = Application.OpenForms.OfType<global::AVALibrary.ExchangeUi.FormProjectOpenDialog>().FirstOrDefault();
                // the dialog builds its project tree while it loads
                if (dialog == null || dialog.Controls.Find("ProjectTreeView", true).OfType<TreeView>().Single().Nodes.Count == 0) return;
                timer.Stop();
                dialog.Controls.Find("textboxSearch", true).Single().Text = "Keller";
                ((Button)dialog.Controls.Find("buttonOK", true).Single()).PerformClick();
                if (dialog.Visible) dialog.Close();
            };
            timer.Start();
            kk.PerformKkCommand(KostenKontrolleControl.KkCommands.LvItemAdd);
            timer.Dispose();

            Assert.Equal(new[] { "Halle/Dach", "Halle/Keller" }, kk.Data.LvCol.Select(lv => lv.Index.Replace('\\', '/')).OrderBy(x => x));
            Assert.Equal(800m, kk.Data.LvCol.GetPrognoseSum(false));
        }
    }
}
