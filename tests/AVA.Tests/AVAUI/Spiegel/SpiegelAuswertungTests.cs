/*
 * Drives the price comparison's evaluation window in its real message loop, using private fields
 * reached by reflection. Each test builds a project with two bidders, opens and loads the window
 * through OpenWithTwoBidders, then reads its grids or clicks its buttons. Pump runs the message
 * loop until a condition ends or a time limit passes. The constructor installs a synchronization
 * context on the test thread so that the window's continuations run there, and Dispose restores
 * the earlier context.
 */
using System.Reflection;
using AVA.Tests.LanbeVio.Core;
using AVALibrary.General;
using AVAUI.Spiegel;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI.Spiegel
{
    /// <summary>
    /// The evaluation window of the price comparison, opened as the main window opens it for a
    /// project with two bidders: once loaded, its overview lists each bidder's sum beside the chart.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class SpiegelAuswertungTests : IDisposable
    {
        private readonly CoreFixture _f = new();
        /// <summary>
        /// Captured when the instance is built, so Dispose can put back whatever context the test
        /// runner had installed.
        /// </summary>
        private readonly SynchronizationContext _previous = SynchronizationContext.Current;
        private readonly bool _autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
        /// <summary>
        /// Carries no UI of its own; its handle gives BeginInvoke and Invoke a target on the thread
        /// that created it.
        /// </summary>
        private readonly Control _thread = new();
        private readonly SynchronizationContext _context;

        /// <summary>The window's awaits continue on this thread, as on the program's UI thread.</summary>
        private sealed class ThreadContext(Control control) : SynchronizationContext
        {
            /// <summary>
            /// Returns the same instance, so every copy still sends its callbacks to the one
            /// control.
            /// </summary>
            public override SynchronizationContext CreateCopy() => this;
            /// <summary>
            /// Queues the callback on the control's thread; it runs only when that thread's
            /// messages are pumped, as Pump and Application.DoEvents do.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => control.BeginInvoke(d, state);
            public override void Send(SendOrPostCallback d, object state) => control.Invoke(d, state);
        }

        public SpiegelAuswertungTests()
        {
            // Creates the handle now, because BeginInvoke on a control without a handle throws.
            _thread.CreateControl();
            // Turned off so that creating the window's controls does not replace this context with
            // a WindowsFormsSynchronizationContext.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(_context = new ThreadContext(_thread));
        }

        public void Dispose()
        {
            // Undoes the constructor in reverse order before the control and fixture are released.
            SynchronizationContext.SetSynchronizationContext(_previous);
            WindowsFormsSynchronizationContext.AutoInstall = _autoInstall;
            _thread.Dispose();
            _f.Dispose();
        }

        /// <summary>The window over a project (by default the LV of CalculationTests) with two bidders, shown and loaded.</summary>
        private FormSpiegelAuswertung OpenWithTwoBidders(LvProjectData p = null)
        {
            // With no project given, bidder 1's sum is 10 × 20 + 4 × 50 = 400, as the comment two
            // lines below notes.
            p ??= CalculationTests.MakeLv(_f);
            _f.Dc.Project = p;
            // Only undivided positions are taken, and their order decides which one gets 15 and
            // which gets 60 for bidder 2.
            var lps = p.Positions.OfType<LeistungsPosition>().Where(lp => lp.Typ == PosTyp.UngeteiltePosition).ToList();
            var b1 = new BieterSpiegel(p.LocalBieter, 1, p.Positions, false) { IsActive = true };   // 10 m3 at 20, 4 m3 at 50: 400
            var b2 = new BieterSpiegel(p.LocalBieter, 2, p.Positions, false) { IsActive = true };
            b2.ProjectPreise[lps[0].PosIndex].SetPreisanteil(1, 15m);
            b2.ProjectPreise[lps[1].PosIndex].SetPreisanteil(1, 60m);                              // 150 + 240: 390
            // Both bidders are stored under the keys that match the numbers they were built with,
            // 1 and 2, which the tests read back as row numbers and column names.
            p.Spiegel = new PreisSpiegel(p);
            p.Spiegel.BieterDictionary[1] = b1;
            p.Spiegel.BieterDictionary[2] = b2;

            // the window's posts go to this thread's context, not to xunit's (see MainWindow.Show)
            SynchronizationContext.SetSynchronizationContext(_context);
            var form = new FormSpiegelAuswertung(_f.Dc, p);
            form.Show();
            // Waits up to 60 seconds for loading to end. A timeout does not throw, so the
            // assertion below and the tests' own checks catch a window that never finished.
            Pump(form, () => form.IsLoading, 60);
            Assert.False(form.IsDisposed, "the window closed while loading");
            return form;
        }

        /// <summary>
        /// Main group 01 with its upper groups united: 01 Erdarbeiten holds Aushub, 02 Beton holds
        /// Bodenplatte, whose long text asks the bidder for the make (a bidder gap).
        /// </summary>
        private LvProjectData MakeUnitedLv()
        {
            var dc = _f.Dc;
            // Long texts go to a folder under the fixture's root, created here so that writing the
            // position texts cannot fail for a missing directory.
            Globals.PathTexts = dc.ConfigSys.PathTexts = Path.Combine(_f.Root, "Texte");
            Directory.CreateDirectory(Globals.PathTexts);
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            var hg = new Hauptgruppe("01", "Rohbau", true);
            dc.Project.Hauptgruppen.Add(hg);
            foreach (var (og, ogText, nr, text, langtext) in new[]
            {
                ("01", "Erdarbeiten", "01", "Aushub", "<p>Aushub für Fundamente</p>"),
                ("02", "Beton", "02", "Bodenplatte", "<p>Bodenplatte, Fabrikat <bl></bl></p>")
            })
            {
                var group = new Obergruppe(og, ogText, lb, hg);
                dc.Project.Obergruppen.Add(group);
                var pt = new Positionstext(lb, "01", "01", null, null, null, nr, null, true);
                pt.SetKurztext(text);
                pt.SetLangtext(langtext);
                pt.SetEinheit(new EinheitClass("m3"));
                dc.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt)) { Hauptgruppe = hg, Obergruppe = group };
                lp.UpdatePositionPerPositionstext(pt, 0);
                var ae = new AvaError("LV");
                // Inserts the position into the project and records problems in ae instead of
                // throwing, which is why the assertion that follows prints the collected errors.
                new LogicPos.PosInserter(dc, dc.Project, ae, null).InsertPositionByPosition(dc.Project, lp, true);
                Assert.True(ae.IsSuccessful(false), ae.PrintToString());
                ((LeistungsPosition)dc.Project.Positions[lp.PosIndex]).Menge.SetMenge(MType.Input, 10m);
                var preis = new PositionPreis(dc.Project.Positions[lp.PosIndex]);
                preis.SetPreisanteil(1, 20m);
                dc.Project.LocalBieter.ProjectPreise.Add(preis);
            }
            return dc.Project;
        }

        private static void Pump(Form form, Func<bool> busy, int seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            // Stops at whichever comes first: the condition turns false, the window is disposed,
            // or the deadline passes. The 10 ms sleep keeps the loop from spinning at full speed.
            while (busy() && !form.IsDisposed && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, and the
        /// call to GetValue then throws a NullReferenceException.
        /// </summary>
        private static T Field<T>(FormSpiegelAuswertung form, string name) =>
            (T)typeof(FormSpiegelAuswertung).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(form);

        [Fact]
        public void OverviewListsTheSumOfEachBidder()
        {
            using var form = OpenWithTwoBidders();
            var summary = Field<AvaDataGridView>(form, "dataGridViewSummary");
            // Keys the summary rows by bidder number. A repeated number would make ToDictionary
            // throw.
            var sums = summary.DataTable.Rows.Cast<System.Data.DataRow>().ToDictionary(r => Convert.ToInt32(r["Nr"]), r => (decimal)r["NETTO"]);
            Assert.Equal(400m, sums[1]);
            Assert.Equal(390m, sums[2]);
            form.Close();
        }

        [Fact]
        public void PriceComparisonTabShowsTheBiddersPrices()
        {
            using var form = OpenWithTwoBidders();
            Field<TabControl>(form, "tabControl").SelectedTab = Field<TabPage>(form, "tabPageSpiegel");
            var grid = Field<AvaDataGridView>(form, "dataGridViewSpiegel");
            var painted = DateTime.Now.AddSeconds(3);
            // Keeps pumping for at least three seconds, and longer while the window is loading, so
            // that the newly selected tab can fill and paint its grid.
            Pump(form, () => form.IsLoading || DateTime.Now < painted, 60);

            Assert.False(form.IsDisposed, "the window closed on its Preisspiegel tab");
            // The column is named after bidder 2's number, and the expected value uses a comma as
            // the decimal separator, so the check depends on the formatting culture.
            var prices = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["2"].FormattedValue?.ToString()).ToList();
            Assert.Contains("150,00", prices);
            form.Close();
        }

        /// <summary>
        /// Bieterlücken tab of an LV whose upper groups are united: the row of the position in the
        /// second upper group selected and "Langtext" clicked, the long text window opens.
        /// </summary>
        [Fact]
        public void LongTextOpensForABidderGapOfAUnitedGroup()
        {
            using var form = OpenWithTwoBidders(MakeUnitedLv());
            Field<TabControl>(form, "tabControl").SelectedTab = Field<TabPage>(form, "tabPageBieterluecken");
            var painted = DateTime.Now.AddSeconds(3);
            Pump(form, () => form.IsLoading || DateTime.Now < painted, 60);
            var grid = Field<AvaDataGridView>(form, "dataGridViewBieterluecken");
            // Single throws unless exactly one row has this keyword, which also checks that the
            // united groups list the position only once.
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Stichwort"].Value as string == "Bodenplatte");
            // the click as the grid gets it from the mouse
            grid.CurrentCell = row.Cells["Position"];
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)!
                .Invoke(grid, [new DataGridViewCellEventArgs(grid.Columns["Position"].Index, row.Index)]);
            Application.DoEvents();

            Field<Button>(form, "buttonLangtext").PerformClick();
            Application.DoEvents();

            var longText = Application.OpenForms.OfType<FormLangtextView>().SingleOrDefault();
            Assert.True(longText is { Visible: true }, "no long text window");
            longText.Close();
            form.Close();
        }

        /// <summary>"CSV - Export" on the Preisspiegel tab writes the bidders' prices as the grid shows them.</summary>
        [Fact]
        public void PriceComparisonCsvHoldsTheBiddersPrices()
        {
            using var form = OpenWithTwoBidders();
            Field<TabControl>(form, "tabControl").SelectedTab = Field<TabPage>(form, "tabPageSpiegel");
            var painted = DateTime.Now.AddSeconds(3);
            Pump(form, () => form.IsLoading || DateTime.Now < painted, 60);
            var path = Path.Combine(_f.Root, "spiegel.csv");
            var answered = new HashSet<Form>();
            // A Forms timer still ticks while PerformClick is blocked inside a modal dialog's
            // loop, which lets the handler below answer dialogs that the export opens.
            using var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (_, _) =>
            {
                var dialogs = Application.OpenForms.Cast<Form>().Where(d => d != form && d.Visible && d.Modal && MainWindow.Shown(d)).ToList();
                // Each dialog is answered only once (answered.Add). While several are open, file
                // dialogs are passed over, so a message shown above the save dialog is answered
                // first.
                foreach (var d in dialogs.Where(d => (dialogs.Count == 1 || Prices.PreisExcelImportTests.FileDialogOf(d) == null) && answered.Add(d)))
                {
                    // the save dialog gets the file; the warning is confirmed, the question to open the file refused
                    var fd = Prices.PreisExcelImportTests.FileDialogOf(d);
                    var buttons = Mb.FormDriver.All(d).OfType<Button>().ToList();
                    var no = buttons.FirstOrDefault(x => x.DialogResult == DialogResult.No);
                    if (fd != null)
                        d.BeginInvoke(new Action(() => { fd.CheckPathExists = false; Prices.PreisExcelImportTests.Choose(fd, path); }));
                    else
                        d.BeginInvoke(new Action(() => { if (no != null) no.PerformClick(); else if (buttons.Count > 0) buttons[0].PerformClick(); else d.Close(); }));
                }
            };
            timer.Start();
            Field<Button>(form, "buttonCsvExport").PerformClick();
            // PerformClick returns only after the export and all of its dialogs have finished, so
            // the file can be read at this point.
            timer.Stop();

            // position 01: 150,00 of bidder 2 beside the 200,00 of bidder 1
            Assert.Contains(";PP;150,00;200,00;", File.ReadAllText(path), StringComparison.Ordinal);
            form.Close();
        }
    }
}
