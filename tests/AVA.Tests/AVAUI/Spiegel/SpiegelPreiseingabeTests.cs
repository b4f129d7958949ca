using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVALibrary.PreisspiegelUi;
using AVALibrary.PreisUi;
using AVAUI.Spiegel;
using LanbeVio;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI.Spiegel
{
    /// <summary>
    /// A new bidder's prices typed in the main window's price comparison (tab Angebotsprüfung,
    /// "Neuer Bieter"), behind the licence check (see MainWindow).
    /// </summary>
    public class SpiegelPreiseingabeTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        /// <summary>Lohn and Sonstiges typed row by row, the unit price following them.</summary>
        private static void TypeShares(FormSpiegelPreiseingabe pe, params string[] shares)
        {
            FormDriver.Find<CheckBox>(pe, "checkBoxEinheitspreis").Checked = false;
            var grid = FormDriver.Find<AvaDataGridView>(pe, "dataGridView");
            for (var i = 0; i < shares.Length; i++)
                Type(grid, "Preisanteil" + (i % 2 + 1), i / 2, shares[i]);
        }

        /// <summary>Clicks the button; a window that refuses to close then ends anyway, so that the test goes on.</summary>
        private static void Close(Form form, string button)
        {
            FormDriver.Find<Button>(form, button).PerformClick();
            if (form.Visible)
                form.Dispose();
        }

        /// <summary>The module's tab, as IsTabPageEnabled leaves it when the licence owns the module, with this client's seat.</summary>
        private void ShowPriceComparison()
        {
            _mw.HoldSeat(ProgramModule.Angebotspruefung);
            _mw.ShowTab("tabPageAngebotspruefung");
        }

        /// <summary>"Neuer Bieter" with its name; the price window that opens is handled by <paramref name="handle"/>, then closed with Okay.</summary>
        private void NewBidder(string name, Action<FormSpiegelPreiseingabe> handle)
        {
            Exception error = null;
            _mw.Answer<FormSpiegelPreiseingabe>(() => _mw.Answer<FormSpiegelNeuerBieter>(() => _mw.Field<Button>("buttonNeuBieter").PerformClick(), d =>
            {
                FormDriver.Find<TextBox>(d, "textBoxBieterName").Text = name;
                FormDriver.Find<Button>(d, "buttonOK").PerformClick();
            }), pe =>
            {
                try
                {
                    handle(pe);
                }
                catch (Exception e)
                {
                    error = e;
                }
                Close(pe, "buttonOkay");
            });
            Assert.Null(error);
        }

        /// <summary>Types <paramref name="text"/> into the cell, as the grid's editing control gets it.</summary>
        private static void Type(AvaDataGridView grid, string column, int row, string text)
        {
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
        }

        /// <summary>
        /// Lohn 20, Sonstiges 5 and a unit price of 30 typed in the first row, then the next row
        /// entered: the check of the row's prices (RowLeave) opens the correction dialog, handled by
        /// <paramref name="handle"/>.
        /// </summary>
        private void CorrectFirstRow(FormSpiegelPreiseingabe pe, Action<FormSpiegelEingabeFehler> handle)
        {
            var grid = FormDriver.Find<AvaDataGridView>(pe, "dataGridView");
            _mw.Answer(() =>
            {
                Type(grid, "Preisanteil1", 0, "20");
                Type(grid, "Preisanteil2", 0, "5");
                Type(grid, "Einheitspreis", 0, "30");
                grid.CurrentCell = grid["Preisanteil1", 1];
            }, handle);
        }

        /// <summary>Clicks the button as a user does: the focus moves to it first, which ends a cell's edit.</summary>
        private static void Click(Form form, string button)
        {
            var b = FormDriver.Find<Button>(form, button);
            b.Focus();
            Application.DoEvents();
            b.PerformClick();
        }

        /// <summary>
        /// Lohn, Sonstiges and a unit price that doesn't match them are typed in one row: the check
        /// comes once the row is left, its correction dialog shows its captions, and the unit price
        /// typed there carries the two shares, so Ja stores them.
        /// </summary>
        [Fact]
        public void TypedPricesAreCheckedWhenTheRowIsLeftAndCorrectedInTheDialog()
        {
            _mw.Show();
            var aushub = _mw.AddPosition("Aushub", 4m);
            _mw.AddPosition("Beton", 10m, "02");
            ShowPriceComparison();
            var corrections = 0;
            var shareBoxes = false;
            var captions = false;
            string positionspreis = null;

            NewBidder("Bau-Maier", pe =>
            {
                CorrectFirstRow(pe, f =>
                {
                    corrections++;
                    var shares = FormDriver.Find<FlowLayoutPanel>(f, "flowLayoutPanel1").Controls;
                    shareBoxes = shares.ContainsKey("textBoxPa2") && !shares.ContainsKey("textBoxPa3");
                    // Mono draws a label's lines only whole, and its font is wider ("Positionsprei")
                    captions = new[] { "labelPa1", "labelPa2", "label4", "label5" }.Select(l => FormDriver.Find<Label>(f, l)).All(l => l.Height >= l.Font.Height && l.Width >= l.PreferredWidth);
                    FormDriver.Find<TextBox>(f, "textBoxEinheitpreis").Text = "25";
                    positionspreis = FormDriver.Find<TextBox>(f, "textBoxPositionspreis").Text;
                    Close(f, "buttonOK");
                });
            });

            Assert.True(shareBoxes, "the dialog shows the two share boxes of the LV");
            Assert.True(captions, "the captions have room for their text");
            Assert.Equal("100,00 €", positionspreis);
            Assert.Equal(1, corrections);
            var preis = _mw.Dc.Project.Spiegel.BieterDictionary.Values.Single(b => b.Name == "Bau-Maier").ProjectPreise[aushub.PosIndex];
            Assert.Equal([20m, 5m, 25m], new[] { preis.GetPreisanteil(1), preis.GetPreisanteil(2), preis.GetGesamtpreis() });
            Assert.Empty(_mw.Messages);
        }

        /// <summary>
        /// A price corrected in the dialog is listed in the bidder's input protocol with the price
        /// as typed and as corrected.
        /// </summary>
        [Fact]
        public void CorrectedPriceIsDescribedInTheInputProtocol()
        {
            _mw.Show();
            _mw.AddPosition("Aushub", 4m);
            _mw.AddPosition("Beton", 10m, "02");
            ShowPriceComparison();
            string message = null;

            NewBidder("Bau-Maier", pe =>
            {
                CorrectFirstRow(pe, f =>
                {
                    FormDriver.Find<TextBox>(f, "textBoxEinheitpreis").Text = "25";
                    Close(f, "buttonOK");
                });
                _mw.Answer<FormPreiseingabeProtokoll>(() => Click(pe, "buttonInputProtocol"), p =>
                {
                    message = FormDriver.All(p).OfType<ListView>().Single().Items[0].SubItems[1].Text;
                    p.Close();
                });
            });

            Assert.Contains("Original [", message);
            Assert.Contains("] - Korrigiert [", message);
        }

        /// <summary>
        /// In the correction dialog Lohn 20 is typed, then a unit price of 30 spreads the shares,
        /// then Lohn 20 is typed again: the unit price follows it, and Ja stores what the dialog
        /// shows (the retyped share equalled the share last typed and was not taken).
        /// </summary>
        [Fact]
        public void ShareTypedAgainInTheCorrectionDialogIsStored()
        {
            _mw.Show();
            var aushub = _mw.AddPosition("Aushub", 4m);
            _mw.AddPosition("Beton", 10m, "02");
            ShowPriceComparison();
            var shown = new List<string>();

            NewBidder("Bau-Maier", pe =>
            {
                CorrectFirstRow(pe, f =>
                {
                    // typed as a user types: into the box, then on to the next one
                    void TypeInto(string box, string text)
                    {
                        FormDriver.Find<TextBox>(f, box).Focus();
                        FormDriver.Find<TextBox>(f, box).Text = text;
                        FormDriver.Find<Button>(f, "buttonNo").Focus();
                        Application.DoEvents();
                    }
                    TypeInto("textBoxPa1", "20");
                    TypeInto("textBoxEinheitpreis", "30");
                    TypeInto("textBoxPa1", "20");
                    shown.AddRange(new[] { "textBoxPa1", "textBoxPa2", "textBoxEinheitpreis" }.Select(b => FormDriver.Find<TextBox>(f, b).Text));
                    Close(f, "buttonOK");
                });
            });

            var preis = _mw.Dc.Project.Spiegel.BieterDictionary.Values.Single(b => b.Name == "Bau-Maier").ProjectPreise[aushub.PosIndex];
            // 30 spread 20 : 6 gives Sonstiges 6,92
            Assert.Equal(["20,00 €", "6,92 €", "26,92 €"], shown);
            Assert.Equal([20m, 6.92m, 26.92m], new[] { preis.GetPreisanteil(1), preis.GetPreisanteil(2), preis.GetGesamtpreis() });
            Assert.Empty(_mw.Messages);
        }

        /// <summary>
        /// Lohn and Sonstiges typed for two positions (the unit price follows them), then 10 % on
        /// Lohn in Preisumrechnung (its button, like the other tools, shows its name): the window
        /// lists its positions with the new prices.
        /// </summary>
        [Fact]
        public void PriceConversionRaisesTheLohnOfEveryPosition()
        {
            _mw.Show();
            var putz = _mw.AddPosition("Putz", 120m);
            var estrich = _mw.AddPosition("Estrich", 10m, "02");
            ShowPriceComparison();
            var onScreen = false;
            var rows = 0;
            string[] tools = null;

            NewBidder("Bau-Maier", pe =>
            {
                tools = new[] { "buttonKontaktdaten", "buttonLueckentext", "buttonDiscount", "buttonPreisumrechnung", "buttonCheckPreis" }
                    .Select(b => FormDriver.Find<Button>(pe, b).Text).ToArray();
                TypeShares(pe, "10", "5", "8", "4");
                var grid = FormDriver.Find<AvaDataGridView>(pe, "dataGridView");
                Type(grid, "Preisanteil1", 0, "10");
                _mw.Answer<FormPreisumrechnung>(() => Click(pe, "buttonPreisumrechnung"), f =>
                {
                    var umrechnen = FormDriver.Find<Button>(f, "buttonUmrechnen");
                    var label = FormDriver.Find<Label>(f, "labelPa1");
                    onScreen = FormDriver.OnScreen(umrechnen) && umrechnen.Height >= 20 && label.Height >= label.Font.Height;
                    FormDriver.Find<TextBox>(f, "textBoxPa1").Text = "10";
                    umrechnen.PerformClick();
                    Close(f, "buttonOkay");
                });
                rows = grid.RowCount;
            });

            // the tool buttons' pictures are blank placeholders: the buttons show their names
            Assert.Equal(["Kontaktdaten", "Lückentexte", "Nachlässe", "Preisumrechnung", "Kontrollsummen"], tools);
            Assert.True(onScreen, "Umrechnen and the share labels are on screen");
            Assert.Equal(2, rows);
            var preise = _mw.Dc.Project.Spiegel.BieterDictionary.Values.Single(b => b.Name == "Bau-Maier").ProjectPreise;
            // Lohn 10 and 8 raised by 10 %, Sonstiges 5 and 4 kept
            Assert.Equal([11m, 16m, 8.8m, 12.8m], new[] { preise[putz.PosIndex].GetPreisanteil(1), preise[putz.PosIndex].GetGesamtpreis(),
                preise[estrich.PosIndex].GetPreisanteil(1), preise[estrich.PosIndex].GetGesamtpreis() });
            Assert.Empty(_mw.Messages);
        }

        /// <summary>
        /// A discount of 3 % on the whole LV, made in the bidder's Nachlässe: the discount's row is
        /// listed in its grid, and the main window's bidder grid shows the net sum after it.
        /// </summary>
        [Fact]
        public void DiscountOnTheWholeLvLowersTheBiddersNetSum()
        {
            _mw.Show();
            _mw.AddPosition("Putz", 120m);
            ShowPriceComparison();
            var listed = false;

            NewBidder("Huber", pe =>
            {
                TypeShares(pe, "10", "5");
                _mw.Answer<FormNachlass>(() => Click(pe, "buttonDiscount"), f =>
                {
                    try
                    {
                        FormDriver.Find<Button>(f, "buttonAdd").PerformClick();
                        var discounts = FormDriver.Find<AvaDataGridView>(f, "dataGridView");
                        listed = discounts.RowCount == 1 && !discounts.Controls.OfType<Label>().Any(l => l.Visible);
                        discounts["Wert", 0].Value = -3m;
                    }
                    finally
                    {
                        Close(f, "buttonOK");
                    }
                });
            });
            _mw.WaitForSpiegel(1);

            Assert.True(listed, "the new discount is listed");
            var bidders = _mw.Field<AvaDataGridView>("dataGridViewSpiegel");
            Assert.DoesNotContain(bidders.Controls.OfType<Label>(), l => l.Visible);
            // 120 m2 at 15, less 3 %
            Assert.Equal(1746m, (decimal)bidders.DataTable.Rows[0]["Nettosumme"]);
            Assert.Empty(_mw.Messages);
        }

        /// <summary>
        /// Lohn and Sonstiges typed for two positions, then Kontrollsummen opened from the row still
        /// being typed: the computed offer sum counts that row too (120 m2 at 15 and 10 m2 at 12).
        /// </summary>
        [Fact]
        public void ControlSumsCountTheRowBeingTyped()
        {
            _mw.Show();
            _mw.AddPosition("Putz", 120m);
            _mw.AddPosition("Estrich", 10m, "02");
            ShowPriceComparison();
            string netto = null, tax = null;

            NewBidder("Bau-Maier", pe =>
            {
                TypeShares(pe, "10", "5", "8", "4");
                _mw.Answer<FormKontrollsummen>(() => Click(pe, "buttonCheckPreis"), f =>
                {
                    netto = FormDriver.Find<TextBox>(f, "textBoxCalcSumWithoutDiscount").Text;
                    tax = FormDriver.Find<TextBox>(f, "textBoxCalcTax").Text;
                    Close(f, "buttonCancel");
                });
            });

            Assert.Equal(["1.920,00 €", "384,00 €"], new[] { netto, tax });
            Assert.Empty(_mw.Messages);
        }

        /// <summary>
        /// Two bidders, the first one's row clicked in the bidder grid: "Bieter bearbeiten" opens
        /// that bidder's prices, not the one added last.
        /// </summary>
        [Fact]
        public void EditBidderOpensTheBidderWhoseRowWasClicked()
        {
            _mw.Show();
            _mw.AddPosition("Putz", 120m);
            ShowPriceComparison();
            NewBidder("Huber", _ => { });
            NewBidder("Maier", _ => { });
            var bidders = _mw.Field<AvaDataGridView>("dataGridViewSpiegel");
            _mw.WaitForSpiegel(2);
            string opened = null;

            // the click as the grid gets it from the mouse
            var click = typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            bidders.CurrentCell = bidders["Bezeichnung", 0];
            click!.Invoke(bidders, [new DataGridViewCellEventArgs(bidders.Columns["Bezeichnung"].Index, 0)]);
            _mw.Answer<FormSpiegelPreiseingabe>(() => _mw.Field<Button>("buttonEditBieter").PerformClick(), pe =>
            {
                opened = FormDriver.Find<TextBox>(pe, "textBoxBieterName").Text;
                Close(pe, "buttonOkay");
            });

            Assert.Equal("Huber", opened);
        }
    }
}
