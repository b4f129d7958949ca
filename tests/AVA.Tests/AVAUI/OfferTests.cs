using AVA.Tests.AVAUI.Mb;
using AVALibrary.General;
using AVAUI.Spiegel;
using LanbeVio;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// The main window's offer (Anbotlegung) and price comparison (Angebotsprüfung) tabs, entered as
    /// a licence owning the module lets the user enter them (see MainWindow).
    /// </summary>
    public class OfferTests : IDisposable
    {
        private MainWindow _mw;

        public void Dispose() => _mw?.Dispose();

        /// <summary>A window whose seat is in the module; the user switches to the module's tab.</summary>
        private void Enter(ProgramModule module, string tabPage)
        {
            _mw = new MainWindow(module);
            _mw.Show();
            // the tabs as IsTabPageEnabled leaves them when the licence owns the module (the refusing stand-in owns none)
            _mw.ShowTab(tabPage);
            MainWindow.WaitFor(() => _mw.Dc.CurrentModule == module && !_mw.Form.IsLoading, 60, "for the module");
        }

        private decimal Quantity(Position pos) => pos.Menge.GetSum(pos.Einheit, _mw.Dc.Config.Mro);

        [Fact]
        public void TheOfferTakesAQuantityTypedIntoThePositionProperties()
        {
            Enter(ProgramModule.Anbotlegung, "tabPageAnbotlegung");
            var beton = _mw.AddPosition("Beton", 5m);
            _mw.Form.RefreshDataGrid(this, EventArgs.Empty);
            _mw.Field<AvaDataGridView>("dataGridViewMain").SelectIndexes([beton.PosIndex]);
            _mw.Field<Button>("buttonEdit").PerformClick();
            var options = Application.OpenForms.OfType<FormPositionOptions>().Single();
            var menge = options.Controls.Find("textBoxMenge", true).Single();

            menge.Focus();
            menge.Text = "8";
            options.Controls.Find("textBoxStichwort", true).Single().Focus();

            Assert.Equal(8m, Quantity(beton));
            Assert.Empty(_mw.Messages);
        }

        [Fact]
        public void TheOffersPricePartsMakeItsPricesAndTheNetTotalInTheStatusBar()
        {
            Enter(ProgramModule.Anbotlegung, "tabPageAnbotlegung");
            var beton = _mw.AddPosition("Beton", 5m);
            var kies = _mw.AddPosition("Kies", 3m, "02");
            // the offer's price parts Lohn and Sonstiges
            foreach (var (pos, lohn, sonstiges) in new[] { (beton, 12m, 8m), (kies, 2.5m, 5m) })
            {
                var preis = new PositionPreis(pos);
                preis.SetPreisanteil(1, lohn);
                preis.SetPreisanteil(2, sonstiges);
                _mw.Dc.Project.LocalBieter.ProjectPreise.Add(preis);
            }

            _mw.Form.RefreshDataGrid(this, EventArgs.Empty);

            // by hand: 5 m2 at 20,00 and 3 m2 at 7,50
            var prices = _mw.Form.dataGridViewMain.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["EH"].Value is string { Length: > 0 })
                .Select(r => (Convert.ToDecimal(r.Cells["Einheitspreis"].Value), Convert.ToDecimal(r.Cells["Positionspreis"].Value)));
            Assert.Equal(new[] { (20m, 100m), (7.5m, 22.5m) }, prices);
            Assert.Equal("LV-Summe netto: 122,50 EUR", _mw.Field<ToolStripItem>("statusLabelPreis").Text);
        }

        [Fact]
        public void ARowWithoutUnitTakesNoQuantityOrPriceTyped()
        {
            Enter(ProgramModule.Anbotlegung, "tabPageAnbotlegung");
            var beton = _mw.AddPosition("Beton", 5m);
            var text = _mw.AddPosition("Hinweis", 0m, "02", null);
            _mw.Form.RefreshDataGrid(this, EventArgs.Empty);
            var grid = _mw.Form.dataGridViewMain;
            DataGridViewRow Row(Position pos) => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["PosIndex"].Value == pos.PosIndex);
            var row = Row(text);

            // Mono raised no DataBindingComplete after the fill, so the row's cells stayed open
            foreach (var column in new[] { "Menge", "Pa1", "Pa2", "Discount" })
                Assert.True(row.Cells[column].ReadOnly, column);
            // the unit row's checkbox cell replaces its own cell only
            Assert.Equal(grid.ColumnCount, Row(beton).Cells.Count);
            Assert.Equal(5m, Convert.ToDecimal(Row(beton).Cells["Menge"].Value));
        }

        [Fact]
        public void APriceCommittedWithEnterLeavesTheColumnsInPlace()
        {
            Enter(ProgramModule.Anbotlegung, "tabPageAnbotlegung");
            var beton = _mw.AddPosition("Beton", 5m);
            _mw.AddPosition("Kies", 3m, "02");
            _mw.Form.RefreshDataGrid(this, EventArgs.Empty);
            var grid = _mw.Form.dataGridViewMain;
            var position = grid.Columns["Position"];

            // Lohn clicked, 12 typed and Enter pressed in the cell's editing box
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["PosIndex"].Value == beton.PosIndex).Cells["Pa1"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "12";
            var enter = Message.Create(grid.EditingControl.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)Keys.Enter, IntPtr.Zero);
            grid.EditingControl.PreProcessMessage(ref enter);

            Assert.Equal(12m, _mw.Dc.Project.LocalBieter.ProjectPreise[beton.PosIndex].GetPreisanteil(1));
            // all shown columns fit: Mono counted the hidden ones too and scrolled Position out of view
            Assert.Equal(0, grid.HorizontalScrollingOffset);
            Assert.Equal(position.Width, grid.GetColumnDisplayRectangle(position.Index, false).Width);
            Assert.Empty(_mw.Messages);
        }

        [Fact]
        public void APriceBeingTypedKeepsItsBoxOverItsCellWhenTheGridScrollsSideways()
        {
            Enter(ProgramModule.Anbotlegung, "tabPageAnbotlegung");
            var beton = _mw.AddPosition("Beton", 5m);
            _mw.Form.RefreshDataGrid(this, EventArgs.Empty);
            _mw.Form.Width = 900;   // the grid's columns no longer fit
            Application.DoEvents();
            var grid = _mw.Form.dataGridViewMain;
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["PosIndex"].Value == beton.PosIndex).Cells["Pa1"];
            grid.BeginEdit(true);

            // the scroll bar's right arrow clicked until the end, then back to the start
            var bar = (ScrollBar)typeof(DataGridView).GetProperty("HorizontalScrollBar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.GetValue(grid);
            var onScroll = typeof(ScrollBar).GetMethod("OnScroll", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!;
            foreach (var to in new[] { bar.Maximum, 0 })
            {
                onScroll.Invoke(bar, [new ScrollEventArgs(ScrollEventType.ThumbPosition, bar.Value, to, ScrollOrientation.HorizontalScroll)]);
                Application.DoEvents();
                // Mono left the box where the edit began, over other columns
                var cell = grid.GetCellDisplayRectangle(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex, false);
                Assert.InRange(grid.EditingControl.Left, cell.Left, cell.Left + 5);
            }
            Assert.Empty(_mw.Messages);
        }

        [Fact]
        public void TheBiddersGridListsEachNewBidderWithItsSum()
        {
            Enter(ProgramModule.Angebotspruefung, "tabPageAngebotspruefung");
            var beton = _mw.AddPosition("Beton", 5m);

            NewBidder("Bau GmbH");
            _mw.Dc.Project.Spiegel.BieterDictionary[1].ProjectPreise[beton.PosIndex].SetPreisanteil(1, 20m);
            NewBidder("Hoch AG");

            var grid = _mw.Field<AvaDataGridView>("dataGridViewSpiegel");
            // a refresh asked for within two seconds of the last one follows on the window's timer
            MainWindow.WaitFor(() => grid.Rows.Count == 2 && Convert.ToDecimal(grid.Rows[0].Cells["Nettosumme"].Value) == 100m, 30, "for both bidders");
            Assert.Equal(new[] { "Bau GmbH", "Hoch AG" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Bezeichnung"].Value));
            Assert.Empty(_mw.Messages);
        }

        /// <summary>"Neuer Bieter": the bidder's name, then its price entry closed with OK.</summary>
        private void NewBidder(string name) =>
            _mw.Answer<FormSpiegelNeuerBieter>(() =>
                _mw.Answer<FormSpiegelPreiseingabe>(() => _mw.Field<Button>("buttonNeuBieter").PerformClick(), p =>
                {
                    MainWindow.WaitFor(() => !p.IsLoading, 30, "for the price entry");
                    FormDriver.Find<Button>(p, "buttonOkay").PerformClick();
                }), f =>
            {
                FormDriver.Find<TextBox>(f, "textBoxBieterName").Text = name;
                FormDriver.Find<Button>(f, "buttonOK").PerformClick();
            });
    }
}
