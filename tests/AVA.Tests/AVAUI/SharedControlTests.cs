/*
 * Exercises the shared controls as the main window uses them: window heights kept from one opening
 * to the next, the layout of the delete question, the main grid's rows, counter and columns, a
 * quantity box fed raw window messages, and editing several positions at once without mixing their
 * notes or tax rates. Most tests start from ShowWithPositions, which creates the window in a
 * chosen program module with Beton 5 and Putz 7 and refreshes the grid. A few tests build the
 * window or a form themselves, such as the Hauptgruppe copy, the gap editor and the OG print
 * options. The window lives in a field that stays null until a test sets it.
 */
using System.Drawing;
using System.Reflection;
using AVA.Tests.AVAUI.Mb;
using AVALibrary.General;
using AVALibrary.GroupUi;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.Reporting;
using LanbeVio.UiControls.DataGrid;
using Xunit;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// The shared controls as the main window uses them under Mono (see MainWindow): saved window
    /// sizes, message boxes, the main grid and its columns, the number boxes.
    /// </summary>
    public class SharedControlTests : IDisposable
    {
        /// <summary>
        /// Null until a test creates a window, and the OG options test creates none; that is why
        /// Dispose uses the null-conditional call.
        /// </summary>
        private MainWindow _mw;

        public void Dispose() => _mw?.Dispose();

        /// <summary>
        /// Looked up by field name on each access, so it always refers to the window of the running
        /// test.
        /// </summary>
        private AvaDataGridView Grid => _mw.Field<AvaDataGridView>("dataGridViewMain");

        private MainWindow ShowWithPositions(ProgramModule seat = ProgramModule.Ausschreibung)
        {
            // The seat selects the program module the window opens in; the estimate test passes
            // Kostenschaetzung.
            _mw = new MainWindow(seat);
            _mw.Show();
            _mw.AddPosition("Beton", 5m);
            _mw.AddPosition("Putz", 7m, "02");
            // The grid is refreshed so the two added positions show as rows before a test selects
            // or counts them.
            _mw.Form.RefreshDataGrid(this, EventArgs.Empty);
            return _mw;
        }

        /// <summary>
        /// Selects by the PosIndex of the single LeistungsPosition with that Stichwort. Single
        /// throws when the keyword is missing or repeated.
        /// </summary>
        private void SelectPosition(string stichwort) =>
            Grid.SelectIndexes([_mw.Dc.Project.Positions.OfType<LeistungsPosition>().Single(p => p.Stichwort == stichwort).PosIndex]);

        /// <summary>The height of the window a menu item opens; the window is then closed.</summary>
        private int OpenedHeight<T>(string menuItem) where T : Form
        {
            // Stays 0 when no window of type T opens, which the first height check, above 100,
            // catches.
            var height = 0;
            _mw.Answer<T>(() => _mw.Click(menuItem), f =>
            {
                // The height is read before Close, so the next opening shows whether the size
                // saved on closing comes back.
                height = f.Height;
                f.Close();
            });
            return height;
        }

        [Fact]
        public void AReportOpensAgainAtTheSizeItWasClosedWith()
        {
            ShowWithPositions();
            var first = OpenedHeight<FormErrorProtocol>("menuZusaetzeLvUeberpruefen");

            Assert.True(first > 100, "height " + first);
            // Two more openings must match the first, so a size that drifts a little on each close
            // fails.
            Assert.Equal(first, OpenedHeight<FormErrorProtocol>("menuZusaetzeLvUeberpruefen"));
            Assert.Equal(first, OpenedHeight<FormErrorProtocol>("menuZusaetzeLvUeberpruefen"));
        }

        /// <summary>The question has no icon; its text and buttons lie inside the box.</summary>
        [Fact]
        public void DeletingAPositionAsksAReadableQuestionAndTheCounterFollows()
        {
            ShowWithPositions();
            var rows = Grid.RowCount;
            SelectPosition("Beton");
            var parts = new List<Control>();

            _mw.Answer<Form>(() => _mw.Field<Button>("buttonDelete").PerformClick(), box =>
            {
                try
                {
                    // A label or button counts as misplaced when its width is 0, or when its
                    // rectangle is not wholly inside the box's client area. The rectangle is moved
                    // from its parent's coordinates to screen coordinates and then into the box's
                    // client coordinates before the check.
                    parts.AddRange(FormDriver.All(box).Where(c => c is Label or Button)
                        .Where(c => c.Width == 0 || !box.ClientRectangle.Contains(new Rectangle(box.PointToClient(c.Parent.PointToScreen(c.Location)), c.Size))));
                    // Yes confirms the delete; Single throws when the box has no button with that
                    // result.
                    FormDriver.All(box).OfType<Button>().Single(b => b.DialogResult == DialogResult.Yes).PerformClick();
                }
                finally
                {
                    // Runs even when a step above threw, and closes a box still showing so the
                    // modal wait ends.
                    if (!box.IsDisposed && box.Visible) box.Close();
                }
            });

            // Each misplaced control appears in the failure output by its text and bounds.
            Assert.Empty(parts.Select(c => $"{c.Text} {c.Bounds}"));
            Assert.DoesNotContain(_mw.Dc.Project.Positions.Cast<Position>(), p => p.Stichwort == "Beton");
            Assert.Equal(rows - 1, Grid.RowCount);
            // The counter label must read "Positionen: " followed by the grid's row count after
            // the delete, e.g. "Positionen: 1" when the grid went from 2 rows to 1.
            Assert.Equal($"Positionen: {Grid.RowCount}", _mw.Field<Label>("labelLVPositonenCounter").Text.Trim());
        }

        /// <summary>Open, append and insert end by refilling the grid that already shows rows.</summary>
        [Fact]
        public void TheRefilledMainGridShowsItsRowsWithoutTheNoDataLabel()
        {
            ShowWithPositions();

            // A second refresh of a grid that already shows rows; afterwards no Label among the
            // grid's controls may be visible.
            _mw.Form.RefreshDataGrid(this, EventArgs.Empty);

            Assert.NotEqual(0, Grid.RowCount);
            Assert.DoesNotContain(Grid.Controls.OfType<Label>(), l => l.Visible);
        }

        /// <summary>Typed key by key into the position's quantity, as the number box gets the keys.</summary>
        [Fact]
        public void AQuantityTypedKeyByKeyArrivesWhole()
        {
            ShowWithPositions();
            SelectPosition("Putz");
            _mw.Field<Button>("buttonEdit").PerformClick();
            var form = Application.OpenForms.OfType<FormPositionOptions>().Single();
            var menge = FormDriver.Find<TextBox>(form, "textBoxMenge");

            // The box gets the focus first, as it would before a user types.
            menge.Focus();
            foreach (var c in "125,5")
            {
                // A digit maps to Keys.D0 plus its value, e.g. '5' gives Keys.D5; the comma maps
                // to Keys.Oemcomma.
                var key = c == ',' ? Keys.Oemcomma : Keys.D0 + (c - '0');
                // Each character is sent as three messages straight into the box's private
                // WndProc, reached through reflection. The middle message carries the character
                // and the outer two carry the key code.
                foreach (var (message, value) in new[] { (0x100, (int)key), (0x102, c), (0x101, (int)key) })
                    typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)!
                        .Invoke(menge, [Message.Create(menge.Handle, message, (IntPtr)value, IntPtr.Zero)]);
            }
            // Moving the focus away lets the box hand over the typed "125,5". Read with its
            // decimal comma, the position must then hold 125.5.
            FormDriver.Find<TextBox>(form, "textBoxStichwort").Focus();
            Application.DoEvents();

            var putz = _mw.Dc.Project.Positions.OfType<LeistungsPosition>().Single(p => p.Stichwort == "Putz");
            Assert.Equal(125.5m, putz.Menge.GetSum(putz.Einheit, _mw.Dc.Config.Mro));
        }

        /// <summary>Two positions with different notes edited together, then one alone: each keeps its own note.</summary>
        [Fact]
        public void DifferentNotesSelectedTogetherAreKept()
        {
            ShowWithPositions();
            var beton = _mw.Dc.Project.Positions.OfType<LeistungsPosition>().Single(p => p.Stichwort == "Beton");
            var putz = _mw.Dc.Project.Positions.OfType<LeistungsPosition>().Single(p => p.Stichwort == "Putz");
            beton.Notiz = "Schalung";
            putz.Notiz = "Anker";

            SelectPosition("Beton");
            _mw.Field<Button>("buttonEdit").PerformClick();
            // The edit with both positions selected is the step under test: afterwards Putz must
            // still hold Anker and no trace of Schalung.
            Grid.SelectIndexes([beton.PosIndex, putz.PosIndex]);
            _mw.Field<Button>("buttonEdit").PerformClick();
            SelectPosition("Putz");
            _mw.Field<Button>("buttonEdit").PerformClick();

            Assert.DoesNotContain("Schalung", (string)putz.Notiz);
            Assert.Contains("Anker", (string)putz.Notiz);
        }

        /// <summary>Two positions with different tax rates edited together: each keeps its own rate.</summary>
        [Fact]
        public void DifferentTaxRatesSelectedTogetherAreKept()
        {
            ShowWithPositions();
            // A TaxItem with 1 as its first argument is added so that Putz can refer to TaxId 1
            // while Beton keeps 0.
            _mw.Dc.Config.Taxes.Add(new global::LanbeVio.DataTypes.Preis.Tax.TaxItem(1, 10m));
            var beton = _mw.Dc.Project.Positions.OfType<LeistungsPosition>().Single(p => p.Stichwort == "Beton");
            var putz = _mw.Dc.Project.Positions.OfType<LeistungsPosition>().Single(p => p.Stichwort == "Putz");
            beton.TaxId = 0;
            putz.TaxId = 1;

            Grid.SelectIndexes([beton.PosIndex, putz.PosIndex]);
            // After the edit opened for both positions, each TaxId must be unchanged.
            _mw.Field<Button>("buttonEdit").PerformClick();

            Assert.Equal(0, beton.TaxId);
            Assert.Equal(1, putz.TaxId);
        }

        /// <summary>A Hauptgruppe copied under its own number: the copy's dialog refuses OK and stays open.</summary>
        [Fact]
        public void AHauptgruppeCopiedUnderItsOwnNumberIsRefused()
        {
            _mw = new MainWindow();
            _mw.Show();
            // The project starts with Hauptgruppe 01, whose number the copy then reuses.
            _mw.Dc.Project.Hauptgruppen.Add(new Hauptgruppe("01", "Rohbau", false));
            var refused = false;

            // The Hauptgruppe window is opened through the button inside the hgSelector control,
            // not through a menu item.
            _mw.Answer<FormHauptgruppe>(() => FormDriver.Find<Button>(_mw.Field<HgSelector>("hgSelector"), "buttonHg").PerformClick(), f =>
            {
                FormDriver.All(f).OfType<AvaDataGridView>().Single().SelectRow(0);
                _mw.Answer<FormHauptgruppeNew>(() => FormDriver.Find<Button>(f, "buttonKopieren").PerformClick(), d =>
                {
                    // Controls.Find with searchAllChildren true finds the text boxes however
                    // deeply the dialog nests them.
                    d.Controls.Find("textBoxHG", true).Single().Text = "01";
                    d.Controls.Find("textBoxBezeichnung", true).Single().Text = "Kopie";
                    FormDriver.Find<Button>(d, "buttonOK").PerformClick();
                    // Refused means the dialog is still alive and visible after OK. It is closed
                    // here so that the outer window can be closed next.
                    refused = !d.IsDisposed && d.Visible;
                    if (refused) d.Close();
                });
                f.Close();
            });

            Assert.True(refused);
            // Afterwards exactly one Hauptgruppe may carry the number 01.
            Assert.Single(_mw.Dc.Project.Hauptgruppen.Cast<Hauptgruppe>(), h => h.Nummer == "01");
        }

        [Fact]
        public void LeistungsteileListsNoInternalColumns()
        {
            ShowWithPositions();
            var shown = new List<string>();

            _mw.Answer<FormLeistungsteile>(() => _mw.Click("menuBearbeitenLeistungsteile"), f =>
            {
                // Only visible columns are collected, so an internal column that exists but is
                // hidden passes.
                shown.AddRange(FormDriver.All(f).OfType<AvaDataGridView>().Single().Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name));
                f.Close();
            });

            Assert.Contains("PricePart", shown);
            Assert.DoesNotContain("RowKey", shown);
            Assert.DoesNotContain("PricePartIndex", shown);
        }

        /// <summary>Two Leistungsteile no position uses: the window shows its clean-up banner.</summary>
        [Fact]
        public void LeistungsteileWithTheirBannerOpenAgainAtTheSizeTheyWereClosedWith()
        {
            ShowWithPositions();
            // Two Leistungsteile that no position uses make the window show its clean-up banner.
            _mw.Dc.Project.Leistungsteile.Add(new Leistungsteil(1, "Rohbau"));
            _mw.Dc.Project.Leistungsteile.Add(new Leistungsteil(2, "Ausbau"));
            // A stored window size is set before the first opening, so all three openings start
            // from the same setting.
            _mw.Dc.ConfigMch.WsFormLeistungsteile = "0,20,900,20,700,96";
            var first = OpenedHeight<FormLeistungsteile>("menuBearbeitenLeistungsteile");

            Assert.Equal(first, OpenedHeight<FormLeistungsteile>("menuBearbeitenLeistungsteile"));
            Assert.Equal(first, OpenedHeight<FormLeistungsteile>("menuBearbeitenLeistungsteile"));
        }

        /// <summary>The estimate's price columns take more than the window's width.</summary>
        [Fact]
        public void TheStichwortColumnStaysReadableBesideTheEstimatePrices()
        {
            ShowWithPositions(ProgramModule.Kostenschaetzung);

            Assert.Equal(ProgramModule.Kostenschaetzung, _mw.Dc.CurrentModule);
            // With the estimate's price columns in the grid, the Stichwort column must still be at
            // least 100 wide.
            Assert.True(Grid.Columns["Stichwort"].Width >= 100, "width " + Grid.Columns["Stichwort"].Width);
        }

        /// <summary>
        /// The gaps of one position edited for a bidder, as the main window opens them for the
        /// position in the price comparison, and left with OK: the bidder's gap of the position
        /// that repeats it with a Mehrfachkennzahl (its number longer by that mark) stays.
        /// </summary>
        [Fact]
        public void GapsSavedForOnePositionKeepThoseOfItsRepeatedPosition()
        {
            ShowWithPositions();
            var beton = _mw.Dc.Project.Positions.OfType<LeistungsPosition>().Single(p => p.Stichwort == "Beton");
            // Beton gets a gap of type Bl, and the repeated position, built from Beton with
            // Mehrfachkennzahl 1, is added as a separate position.
            beton.Positionsluecken.Add(new Positionsluecke(LueckenType.Bl, 1));
            var repeated = new LeistungsPosition(beton) { Mehrfachkennzahl = "1" };
            _mw.Dc.Project.Positions.Add(repeated);
            var bidderGaps = new PositionsLueckenDictionary();
            // The bidder's gaps hold one entry per position under its own PosIndex: Fabrikat A for
            // Beton and Fabrikat B for the repeated position.
            bidderGaps.Add(new Positionsluecke(LueckenType.Bl, 1) { Text = (LargeString)"Fabrikat A" }, beton.PosIndex);
            bidderGaps.Add(new Positionsluecke(LueckenType.Bl, 1) { Text = (LargeString)"Fabrikat B" }, repeated.PosIndex);

            // The form is built directly with only Beton in its collection, and it is disposed at
            // the end of the using block.
            using (var form = new FormPositionsluecken(_mw.Dc, _mw.Dc.Project, new PositionCollection { beton }, bidderGaps, null, Positionsluecke.Access.Bieterluecken, null))
            {
                form.Show();
                FormDriver.All(form).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            }

            // Both Contains and the indexer use the position's PosIndex and the gap key BL01. The
            // repeated position's entry must still exist and still read Fabrikat B.
            Assert.True(bidderGaps.Contains(repeated.PosIndex, "BL01"), "the repeated position's gap was removed");
            Assert.Equal("Fabrikat B", (string)bidderGaps[PositionsLueckenDictionary.GetLueckenIndex(repeated.PosIndex, "BL01")].Text);
            Assert.True(bidderGaps.Contains(beton.PosIndex, "BL01"));
        }

        /// <summary>
        /// The OG options of a print, loaded first where the OGs cannot be merged and then again
        /// where they can, with the stored choice OGs merged with single quantities: the OG number
        /// beside that choice can be ticked.
        /// </summary>
        [Fact]
        public void TheOgNumberOfTheStoredMergeWithSingleQuantitiesCanBeTickedWhenMergingBecomesPossible()
        {
            // The print options control is built on its own, outside the main window.
            using var options = new PrintOptionOgZusammengefasst();
            var dp = new DruckParamsPositionLvAusschreibung { PrintModeOg = PrintContentOGs.OgZusammengefasstWithEinzelmengen };

            // The same params are loaded first with false and then with true. The stored
            // OgZusammengefasstWithEinzelmengen must end up as the checked radio button, with the
            // OG number check box enabled.
            options.SetForm(dp, false);
            options.SetForm(dp, true);

            Assert.True(FormDriver.Find<RadioButton>(options, "radioButtonOgZusammengefasstEinzelmengen").Checked);
            Assert.True(FormDriver.Find<CheckBox>(options, "checkBoxOoZusammengefasstOgNummer").Enabled);
        }
    }
}
