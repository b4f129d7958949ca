using System.Globalization;
using AVA.Tests.AVAUI;
using AVAKostenKontrolle;
using AVALibrary.ExchangeUi;
using AVAUI.General;
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations;
using LanbeVio.Reporting;
using Xunit;

namespace AVA.Tests.AvaKostenKontrolle
{
    /// <summary>
    /// The main window's cost-control tab, with this client's seat in cost control (see MainWindow),
    /// on the project "Halle": the LVs "Dach", "Keller" (5 of its 10 m2 billed) and "Rohbau", each
    /// one position of 10 m2 at 20.
    /// </summary>
    public class KostenKontrolleMainWindowTests : IDisposable
    {
        private readonly MainWindow _mw = new(ProgramModule.Kostenkontrolle);

        public void Dispose() => _mw.Dispose();


        /// <param name="leistungsteil">The position's Leistungsteil: empty in a file of an older version, which the load sets to 01 and notes.</param>
        private void SaveLv(string lvName, decimal billed = 0, string leistungsteil = null)
        {
            var dc = _mw.Dc;
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            var pos = _mw.AddPosition("Aushub", 10m);
            pos.Leistungsteil = leistungsteil ?? pos.Leistungsteil;
            var preis = new PositionPreis(pos);
            preis.SetPreisanteil(1, 20m);
            dc.Project.LocalBieter.ProjectPreise.Add(preis);
            dc.Project.Id = new ProjectName { Name = "Halle", LeistungsverzeichnisName = lvName, AvaProjectPath = dc.ConfigSys.PathProjects };
            var ae = new AvaError("Projekt speichern");
            var save = FileHandler.SaveProject(dc, dc.Project, null, ae);
            MainWindow.WaitFor(() => save.IsCompleted, 60, "saving " + lvName);
            if (billed > 0)
            {
                // a measurement sheet of the first billing period: the position's line and its quantity
                dc.AbreData = new AbreProjectData();
                var az = new AuswertungsZeitraum(1, new DateTime(2024, 3, 1));
                dc.AbreData.AzCol.Add(az);
                dc.AbreData.SetCurrentAz(az);
                var lz = new LeistungsZeitraum(2024, 3);
                dc.AbreData.LzCol.Add(lz);
                var abrePos = new AbrePosition(pos, null);
                dc.AbreData.Positions.Add(abrePos);
                var amBl = new AbreAmBl("1", az) { AmBlName = "Blatt 1" };
                var line = new MblAbrePosition(abrePos, null);
                line.SetLz(lz.Index);
                amBl.AmBr.AddLine(line, 1);
                amBl.AmBr.AddLine(new MblAbreFormel(true) { Formula = new FormelFrei(billed.ToString(CultureInfo.InvariantCulture)) }, 2);
                amBl.ReAssembleCalculate(MbType.Abrechnung, ae);
                dc.AbreData.AmBlCol.Add(amBl);
                dc.AbreData.Id = new ProjectName(dc.Project.Id);
                // the billing saved as the billing module saves it (encrypted, as this is no full version)
                global::AVAAbrechnung.FileOperations.FileHandlerAbre.SaveAbreFile(dc, true, ae);
            }
            // the LV closed, as the program closes a project: its work copy is cleared
            var work = dc.Project.ProjektFilePathWork;
            FileHandler.ClearRestoreFiles(Path.Combine(Path.GetDirectoryName(work), Path.GetFileNameWithoutExtension(work)), ae, false);
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
        }

        /// <summary>
        /// The LV dialog: once it has built its project tree (it may still be loading), the user
        /// searches the LV's name and presses OK.
        /// </summary>
        private static void PickLv(FormProjectOpenDialog dialog, string lvName)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (_, _) =>
            {
                if (dialog.Controls.Find("ProjectTreeView", true).OfType<TreeView>().Single().Nodes.Count == 0) return;
                timer.Dispose();
                dialog.Controls.Find("textboxSearch", true).Single().Text = lvName;
                ((Button)dialog.Controls.Find("buttonOK", true).Single()).PerformClick();
            };
            timer.Start();
        }

        private static decimal Number(object value) => decimal.Parse((string)value, NumberStyles.Number, CultureInfo.CurrentCulture);

        [Fact]
        public void AddRemoveAndEstimateLvsInTheCostControlTab()
        {
            SaveLv("Keller", 5m);
            SaveLv("Rohbau");
            SaveLv("Dach");
            _mw.Show();
            // the window starts in the module of the seat: its new, nameless project is no LV
            var kk = _mw.Field<KostenKontrolleControl>("_kkControl");
            Assert.Empty(kk.Data.LvCol);

            // the user opens Dach (the unchanged new project asks nothing)
            _mw.Answer<FormProjectOpenDialog>(() => _mw.Click("menuProjektOpen"), d => PickLv(d, "Dach"));
            MainWindow.WaitFor(() => _mw.Dc.Project.Id.LeistungsverzeichnisName == "Dach" && !_mw.Form.IsLoading, 240, "opening Dach");

            // the tabs as IsTabPageEnabled leaves them when the licence owns cost control (the
            // refusing stand-in owns no module); the user switches to the cost-control tab
            _mw.ShowTab("tabPageKostenkontrolle");
            var lvGrid = kk.Controls.OfType<DataGridView>().Single(g => g.Dock == DockStyle.Top);
            string Name(DataGridViewRow r) => ((LvContainerKoko)r.Tag).Id.LeistungsverzeichnisName;
            string[] Lvs() => lvGrid.Rows.Cast<DataGridViewRow>().Select(Name).ToArray();
            DataGridViewRow Row(string lv) => lvGrid.Rows.Cast<DataGridViewRow>().Single(r => Name(r) == lv);
            Assert.Equal(new[] { "Dach" }, Lvs());

            _mw.Answer<FormProjectOpenDialog>(() => _mw.Click("menuDateiLvAdd"), d => PickLv(d, "Keller"));
            Assert.Equal(new[] { "Dach", "Keller" }, Lvs());
            _mw.Click("menuDateiLvAddAll");
            Assert.Equal(new[] { "Dach", "Keller", "Rohbau" }, Lvs().OrderBy(x => x));
            lvGrid.CurrentCell = Row("Rohbau").Cells[0];
            _mw.Click("menuDateiLvRemove");
            Assert.Equal(new[] { "Dach", "Keller" }, Lvs().OrderBy(x => x));

            // an estimate of 25 for Dach's position, typed and confirmed with Enter
            lvGrid.CurrentCell = Row("Dach").Cells[0];
            var posGrid = kk.Controls.OfType<DataGridView>().Single(g => g.Dock == DockStyle.Fill);
            posGrid.CurrentCell = posGrid.Rows.Cast<DataGridViewRow>().Single(r => EinheitClass.IsSet(((Position)r.Tag).Einheit)).Cells["schaetzung"];
            posGrid.BeginEdit(false);
            posGrid.EditingControl.Text = "25";
            posGrid.EndEdit();
            var sum = _mw.Field<ToolStripItem>("statusLabelPreis");
            MainWindow.WaitFor(() => sum.Text.EndsWith(450m.ToString("N2", CultureInfo.CurrentCulture)), 10, "total forecast: " + sum.Text);

            // Dach: 10 m2 at the estimate of 25, nothing billed
            Assert.Equal(200m, Number(Row("Dach").Cells["auftrag"].Value));
            Assert.Equal(250m, Number(Row("Dach").Cells["prognose"].Value));
            Assert.Equal(0m, Number(Row("Dach").Cells["sr"].Value));
            // Keller: 5 m2 billed at 20, half of its contract
            Assert.Equal(200m, Number(Row("Keller").Cells["prognose"].Value));
            Assert.Equal(100m, Number(Row("Keller").Cells["sr"].Value));
            Assert.Equal(50m, Number(Row("Keller").Cells["anteil"].Value));
            Assert.Empty(_mw.Messages);
        }

        [Fact]
        public void AnAddedLvsLoadNotesAreShownOnceUnderTheTabsTitle()
        {
            // each add, tab switch and open showed them, titled "PerformKkCommand"
            SaveLv("Keller", leistungsteil: "");
            SaveLv("Dach");
            _mw.Show();
            _mw.ShowTab("tabPageKostenkontrolle");
            _mw.Answer<FormProjectOpenDialog>(() => _mw.Click("menuProjektOpen"), d => PickLv(d, "Dach"));
            MainWindow.WaitFor(() => _mw.Dc.Project.Id.LeistungsverzeichnisName == "Dach" && !_mw.Form.IsLoading, 240, "opening Dach");

            string title = null, notes = null;
            _mw.Answer<FormErrorProtocol>(() => _mw.Answer<FormProjectOpenDialog>(() => _mw.Click("menuDateiLvAdd"), d => PickLv(d, "Keller")), report =>
            {
                (title, notes) = (report.Text, string.Join(" ", AVAUI.Mb.FormDriver.All(report).OfType<DataGridView>()
                    .SelectMany(g => g.Rows.Cast<DataGridViewRow>()).SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => c.Value)));
                report.Close();
            });
            Assert.Equal("Kostenkontrolle", title);
            Assert.Contains("Der Leistungsteil wurde auf 01 gesetzt.", notes);

            // to Ausschreibung and back: the LVs are read again
            _mw.HoldSeat(ProgramModule.Ausschreibung);
            _mw.ShowTab("tabPageAusschreibung");
            _mw.HoldSeat(ProgramModule.Kostenkontrolle);
            _mw.ShowTab("tabPageKostenkontrolle");
            Assert.Equal(2, _mw.Field<KostenKontrolleControl>("_kkControl").Data.LvCol.Count);
            Assert.Empty(_mw.Messages);
        }

        [Fact]
        public void CostControlProgramAddsAllLvsOfTheProjectOfAnAddedOneAndKeepsItsTotal()
        {
            SaveLv("Keller", 5m);
            SaveLv("Rohbau");
            SaveLv("Dach");
            // the cost-control program's window, which starts without a project
            _mw.Dc.Project = null;
            using var form = new FormKKMain(_mw.Dc);
            form.Show();
            var lvGrid = form.Controls.OfType<KostenKontrolleControl>().Single().Controls.OfType<DataGridView>().Single(g => g.Dock == DockStyle.Top);
            string[] Lvs() => lvGrid.Rows.Cast<DataGridViewRow>().Select(r => ((LvContainerKoko)r.Tag).Id.LeistungsverzeichnisName).OrderBy(x => x).ToArray();
            ToolStripItem Menu(string text) => ((ToolStripMenuItem)form.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.StartsWith(text));
            Assert.Empty(Lvs());

            _mw.Answer<FormProjectOpenDialog>(() => Menu("LV hinzufügen").PerformClick(), d => PickLv(d, "Keller"));
            Menu("Alle LVs").PerformClick();
            Assert.Equal(new[] { "Dach", "Keller", "Rohbau" }, Lvs());

            // the total forecast of the three LVs (200 each) stays in the status bar
            var sum = form.Controls.OfType<StatusStrip>().Single().Items[1];
            var shown = DateTime.Now;
            MainWindow.WaitFor(() => DateTime.Now > shown.AddSeconds(5), 10);
            Assert.Equal("Prognose gesamt: " + 600m.ToString("N2", CultureInfo.CurrentCulture), sum.Text);
            Assert.Empty(_mw.Messages);
        }
    }
}
