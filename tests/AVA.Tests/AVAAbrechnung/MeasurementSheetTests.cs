using System.Windows.Forms;
using AVA.Tests.AVAUI;
using AVAAbrechnung;
using AVAAbrechnung.AmBl;
using AVAAbrechnung.FileOperations;
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.UiControls.DataGrid;
using Xunit;
using static AVA.Tests.AVAUI.Mb.FormDriver;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>
    /// Measurement sheets (Aufmaß) of a billing taken over from the main window's LV: a new sheet
    /// and the lines entered through the insert buttons' dialog.
    /// </summary>
    public class MeasurementSheetTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        private static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static AvaDataGridView Lines(AmBlControl sheets) => Find<AvaDataGridView>(Find<TableLayoutPanel>(sheets, "tableLayoutPanelMb"), "dataGridView");

        /// <summary>Selects the line grid's last row whose text holds <paramref name="text"/>, then opens the insert dialog of <paramref name="button"/>.</summary>
        private void Insert(AmBlControl sheets, string text, string button, Action<FormNewAmBlLine> fill)
        {
            Pump(500);
            var lines = Lines(sheets);
            lines.SelectedIndex = lines.Rows.Cast<DataGridViewRow>().Last(r => r.Cells["Text"].Value.ToString().Contains(text)).Cells["Index"].Value.ToString();
            _mw.Answer<FormNewAmBlLine>(() => Find<Button>(sheets, button).PerformClick(), d =>
            {
                fill(d);
                Find<Button>(d, "buttonOkay").PerformClick();
            });
            Pump(500);
        }

        /// <summary>The billing's measurement sheets, on their tab.</summary>
        private static AmBlControl Sheets(AbreControl billing)
        {
            Find<TabControl>(billing, "tabControl").SelectedIndex = 1;
            Pump(500);
            return Find<AmBlControl>(billing, "amBlControl");
        }

        /// <summary>Inserts a line of <paramref name="pos"/>, picked in the insert dialog, under the title of <paramref name="amBl"/>.</summary>
        private void InsertPosition(AmBlControl sheets, AbreAmBl amBl, LeistungsPosition pos) =>
            Insert(sheets, amBl.AmBlNumber + " - ", "buttonPosition", d =>
            {
                var grid = Find<AvaDataGridView>(d, "dataGridView");
                grid.SelectRow(grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["PosIndex"].Value == pos.PosIndex).Index);
            });

        /// <summary>An LV of one position taken over into billing; the user is on the billing tab.</summary>
        internal static LeistungsPosition TakeOverIntoBilling(MainWindow mw)
        {
            mw.Show();
            var pos = mw.AddPosition("Mauerwerk", 20m);
            mw.HoldSeat(ProgramModule.Abrechnung);
            mw.Answer<global::AVAAbrechnung.UiControls.FormDatenuebergabeAbrechnung>(() => mw.Click("menuZusaetzeDatenuebergabeAbrechnung"),
                f => Find<Button>(f, "buttonOkay").PerformClick());
            Pump(500);
            // the tabs as IsTabPageEnabled leaves them when the licence owns billing (the refusing
            // stand-in owns no module)
            mw.ShowTab("tabPageAbrechnung");
            return pos;
        }

        [Fact]
        public void FormulaUnderAPositionLineOfANewSheetBillsItsQuantity()
        {
            // the user is on the billing tab's measurement sheets
            var pos = TakeOverIntoBilling(_mw);
            var billing = _mw.Field<AbreControl>("_abreControl");
            var sheets = Sheets(billing);
            var insertButtons = new[] { "buttonPosition", "buttonFormel", "buttonKommentar", "buttonHilfsergebnis", "buttonZwischensumme" };
            Assert.All(insertButtons, b => Assert.Contains("einfügen", Find<Button>(sheets, b).Text));

            Find<Button>(sheets, "buttonAdd").PerformClick();
            Pump(500);
            var amBl = Assert.Single(_mw.Dc.AbreData.AmBlCol);
            // the user names the new sheet in the name editor it opens
            Find<AvaDataGridView>(Find<AmBlManagerControl>(sheets, "amBlManagerControl"), "dataGridView").EditingControl.Text = "Keller";
            Lines(sheets).Focus();
            InsertPosition(sheets, amBl, pos);
            Insert(sheets, "Mauerwerk", "buttonFormel", d => Find<TextBox>(d, "textBoxFormulaContent").Text = "2,5*4+1,5*2");

            // the formula stands under the position line, not in the sheet's helper calculation
            Assert.Empty(amBl.Hilfsberechnung);
            Assert.Equal(13m, Assert.Single(amBl.AmBr.OfType<MblAbrePosition>()).GetResult());
            // the sheet stays ticked and its lines shown, not covered by the grid's no-data label
            var sheetRow = Find<AvaDataGridView>(Find<AmBlManagerControl>(sheets, "amBlManagerControl"), "dataGridView").Rows[0];
            Assert.Equal(true, sheetRow.Cells["Cb"].Value);
            Assert.Contains(Lines(sheets).Rows.Cast<DataGridViewRow>(), r => r.Visible && r.Cells["Text"].Value.ToString() == "2.5*4+1.5*2");
            Assert.DoesNotContain(Lines(sheets).Controls.OfType<Label>(), l => l.Visible);
            // back on the LV tab the position shows the billed quantity
            Find<TabControl>(billing, "tabControl").SelectedIndex = 0;
            Pump(500);
            var lv = Find<AvaDataGridView>(billing, "dataGridViewPositions");
            Assert.Equal(13m, lv.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["PosIndex"].Value == pos.PosIndex).Cells["IST-Menge"].Value);
            Assert.Empty(_mw.Messages.Skip(1));
            // the name typed for the sheet outlasts its inserted lines
            Assert.Equal("Keller", amBl.AmBlName);
        }

        [Fact]
        public void ASubtotalInsertedIntoASheetIsBackWithItsValueAfterSavingAndOpening()
        {
            var pos = TakeOverIntoBilling(_mw);
            var sheets = Sheets(_mw.Field<AbreControl>("_abreControl"));
            Find<Button>(sheets, "buttonAdd").PerformClick();
            Pump(500);
            var amBl = Assert.Single(_mw.Dc.AbreData.AmBlCol);
            Lines(sheets).Focus();
            InsertPosition(sheets, amBl, pos);
            Insert(sheets, "Mauerwerk", "buttonFormel", d => Find<TextBox>(d, "textBoxFormulaContent").Text = "13");
            Insert(sheets, "13", "buttonZwischensumme", d => Find<TextBox>(d, "textBoxTitle").Text = "Summe Beton");

            var ae = new AvaError("Abrechnung speichern");
            Assert.True(FileHandlerAbre.SaveAbreFile(_mw.Dc, true, ae), ae.PrintToString());
            var opened = FileHandlerAbre.LoadAbreData(_mw.Dc, AbreProjectData.GetFilePath(_mw.Dc.Project.Id, false), ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var subtotal = Assert.Single(Assert.Single(opened.AmBlCol).AmBr.OfType<MblAbreZwischensumme>());
            Assert.Equal("Summe Beton", subtotal.Title);
            Assert.Equal(13m, subtotal.GetResult());
        }

        [Fact]
        public void LinesCopiedThroughTheMoveDialogStayInTheirPlace()
        {
            var pos = TakeOverIntoBilling(_mw);
            var sheets = Sheets(_mw.Field<AbreControl>("_abreControl"));
            Find<Button>(sheets, "buttonAdd").PerformClick();
            Pump(500);
            var amBl = Assert.Single(_mw.Dc.AbreData.AmBlCol);
            Lines(sheets).Focus();
            InsertPosition(sheets, amBl, pos);
            Insert(sheets, "Mauerwerk", "buttonFormel", d => Find<TextBox>(d, "textBoxFormulaContent").Text = "13");
            var lines = Lines(sheets);
            lines.SelectRow(lines.Rows.Cast<DataGridViewRow>().Last(r => r.Cells["Text"].Value.ToString() == "13").Index);

            // F9 opens the move dialog; the user chooses "Kopieren" in it
            _mw.Answer<FormAmBlVerschiebenKopieren>(() =>
            {
                var msg = Message.Create(lines.Handle, 0x100, (IntPtr)Keys.F9, IntPtr.Zero);
                lines.PreProcessMessage(ref msg);
            }, d =>
            {
                All(d).OfType<RadioButton>().Single(b => b.Text == "Kopieren").Checked = true;
                All(d).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Pump(500);

            Assert.Equal(2, amBl.AmBr.OfType<MblAbreFormel>().Count());
        }
    }
}
