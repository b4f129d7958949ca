/*
 * Drives the main window's Bearbeiten dialogs for assignment marks, comparison variants and
 * variant groups the way a user would, through FormDriver and the window's Answer helper. Most
 * tests then save the LV under a name, start a new project and reopen the saved one from the
 * recent list, so the asserts check what was actually written to the file. A Windows Forms timer
 * started in the constructor closes any modal dialog still open after two minutes and records what
 * it showed. Each dialog test asserts that nothing timed out. One test fills the variant log's
 * print tab directly, with no dialog.
 */
using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVAUI.Groups;
using AVALibrary.ExchangeUi;
using AVALibrary.PrintUi.TabPrint;
using AVALibrary.Selectors;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// Variants, variant groups and assignment marks (menu Bearbeiten), made in their dialogs as the
    /// main window opens them, behind the licence check (see MainWindow).
    /// </summary>
    public class VariantTests : IDisposable
    {
        /// <summary>
        /// Each test creates the window itself, some with a program module, so the field is not
        /// readonly; Dispose still tolerates null.
        /// </summary>
        private MainWindow _mw;

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread only while a message loop runs, such
        /// as the one inside a modal dialog's ShowDialog; 120_000 ms is the two minutes.
        /// </summary>
        private readonly System.Windows.Forms.Timer _deadline = new() { Interval = 120_000 };
        /// <summary>
        /// One entry per dialog closed on timeout: its type name and its controls' texts.
        /// </summary>
        private readonly List<string> _timedOut = [];

        public VariantTests()
        {
            // A dialog still open after two minutes is noted and closed, so that the test fails with what it saw.
            _deadline.Tick += (_, _) =>
            {
                // Stopped first so the cleanup runs once.
                _deadline.Stop();
                // OpenForms lists forms in opening order, so Reverse closes a nested dialog before
                // the one that opened it; ToList takes a snapshot because closing a form changes
                // the collection.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToList())
                {
                    _timedOut.Add(f.GetType().Name + ": " + string.Join(" ", FormDriver.All(f).Select(c => c.Text)));
                    f.Close();
                }
            };
            // Started before any window exists, so the deadline covers the whole test.
            _deadline.Start();
        }

        public void Dispose()
        {
            // Disposing the timer keeps it from firing into a later test on the same thread.
            _deadline.Dispose();
            _mw?.Dispose();
        }

        [Fact]
        public void AnAssignmentMarkMadeInItsDialogIsInTheLv()
        {
            _mw = new MainWindow();
            _mw.Show();
            ShowVarZzControls();

            _mw.Answer<FormZuordnungszeichen>(() => _mw.Click("menuBearbeitenZuordungszeichen"), f =>
            {
                try
                {
                    // The mark's identifier and text; ButtonInsert adds the mark to the dialog's
                    // list and ButtonOk applies it.
                    FormDriver.Find<SydanixTextBox>(f, "TextBoxIdentifier").Text = "FE";
                    FormDriver.Find<SydanixTextBox>(f, "TextBoxData").Text = "Fenster";
                    FormDriver.Find<Button>(f, "ButtonInsert").PerformClick();
                    FormDriver.Find<Button>(f, "ButtonOk").PerformClick();
                }
                finally
                {
                    // Closes the dialog if an exception left it open, so its modal loop ends and
                    // the failure surfaces instead of the test hanging.
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            });

            Assert.Empty(_timedOut);
            // Checked in memory first, then again after SaveAndReopen to show the mark was written
            // to the file.
            Assert.Equal("Fenster", Assert.Single(_mw.Dc.Project.Zuordnungszeichen).Bezeichnung);
            SaveAndReopen(_mw);
            Assert.Empty(_mw.Messages);
            var mark = Assert.Single(_mw.Dc.Project.Zuordnungszeichen);
            Assert.Equal(("FE", "Fenster"), (mark.Zeichen, mark.Bezeichnung));
        }

        [Fact]
        public void AComparisonVariantMadeInItsDialogLeavesOutThePositionsClearedThere()
        {
            // Assigned to the field as well, so Dispose disposes this window.
            var mw = _mw = new MainWindow(ProgramModule.Angebotspruefung);
            mw.Show();
            var beton = mw.AddPosition("Beton", 10m);
            var putz = mw.AddPosition("Putz", 5m, "02");
            mw.Form.RefreshDataGrid(this, EventArgs.Empty);
            Assert.Equal(ProgramModule.Angebotspruefung, mw.Dc.CurrentModule);

            mw.Answer<FormVariantenDefinition>(() => mw.Click("menuBearbeitenVarianten"), f =>
            {
                try
                {
                    FormDriver.Find<SydanixTextBox>(f, "TextBoxData").Text = "Ohne Putz";
                    // ButtonInsert opens the new variant's position dialog nested inside the
                    // variants dialog, so it is answered with a second Answer.
                    mw.Answer<global::AVAUI.Spiegel.FormSpiegelVariante>(() => FormDriver.Find<Button>(f, "ButtonInsert").PerformClick(), v =>
                    {
                        try
                        {
                            var grid = FormDriver.Find<AvaDataGridView>(v, "dataGridView");
                            // The row is matched by the PosIndex of Putz, not by its position in
                            // the grid.
                            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["PosIndex"].Value.ToString() == putz.PosIndex);
                            // Clicking the AktivSpiegel check box takes Putz out of the variant.
                            ClickCell(grid, row.Cells["AktivSpiegel"]);
                            FormDriver.Find<Button>(v, "buttonOK").PerformClick();
                        }
                        finally
                        {
                            if (!v.IsDisposed && v.Visible) v.Close();
                        }
                    });
                    FormDriver.Find<Button>(f, "ButtonOk").PerformClick();
                }
                finally
                {
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            });

            Assert.Empty(_timedOut);
            SaveAndReopen(mw);
            Assert.Empty(mw.Messages);
            // The variant is looked up by its name, and its type must be Spiegel.
            var variant = Assert.Single(mw.Dc.Project.Varianten, v => v.Bezeichnung == "Ohne Putz");
            Assert.Equal(VarType.Spiegel, variant.VarType);
            // the positions that count in the variant's sums
            Assert.True(Find(mw, "Beton").IsPosInCalcGroup(variant));
            Assert.False(Find(mw, "Putz").IsPosInCalcGroup(variant));
        }

        [Fact]
        public void TheVariantsDialogClosedOnAnEmptyListLeavesTheComparisonWithoutAVariant()
        {
            _mw = new MainWindow(ProgramModule.Angebotspruefung);
            _mw.Show();
            _mw.AddPosition("Beton", 10m);

            // Closed without inserting anything.
            _mw.Answer<FormVariantenDefinition>(() => _mw.Click("menuBearbeitenVarianten"), f => f.Close());

            Assert.Empty(_timedOut);
            Assert.Empty(_mw.Messages);
            // The main window stays open and the project still has no current variant group.
            Assert.False(_mw.Form.IsDisposed);
            Assert.Null(_mw.Dc.Project.CurrentVariantengruppe);
        }

        [Fact]
        public void AVariantGroupMadeInItsDialogKeepsTheVariantChosenForTheMark()
        {
            _mw = new MainWindow();
            _mw.Show();
            ShowVarZzControls();
            // the mark FE with its two alternatives, as the position window sets them
            _mw.Dc.Project.Zuordnungszeichen.Add(new ZuordnungsZeichen("FE", "Fenster"));
            // The index is rebuilt after the direct Add, as the position window does.
            _mw.Dc.Project.Zuordnungszeichen.UpdateIndex();
            var holz = _mw.AddPosition("Holzfenster", 4m);
            var kunststoff = _mw.AddPosition("Kunststofffenster", 4m, "02");
            (holz.Zuordnungszeichen, holz.Variante, holz.Art) = ("FE", "1", PosArt.Wahlposition);
            (kunststoff.Zuordnungszeichen, kunststoff.Variante, kunststoff.Art) = ("FE", "2", PosArt.Wahlposition);

            _mw.Answer<FormVariantengruppenZusammenstellung>(() => _mw.Click("menuBearbeitenVariantenzusammenstellungen"), f =>
            {
                try
                {
                    // Hinzufügen makes the group A, whose column then shows; in it the second window is chosen
                    FormDriver.Find<Button>(f, "buttonAdd").PerformClick();
                    var grid = FormDriver.Find<AvaDataGridView>(f, "dataGridView");
                    // The row of alternative 2; column A belongs to the group that buttonAdd just
                    // made.
                    var row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Var"].Value.ToString() == "2");
                    ClickCell(grid, row.Cells["A"]);
                    FormDriver.Find<Button>(f, "buttonOK").PerformClick();
                }
                finally
                {
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            });

            Assert.Empty(_timedOut);
            SaveAndReopen(_mw);
            Assert.Empty(_mw.Messages);
            var group = Assert.Single(_mw.Dc.Project.Varianten);
            // Group A is a VarZusammenstellung that maps mark FE to alternative 2, so only
            // Kunststofffenster counts in its sums.
            Assert.Equal(("A", VarType.VarZusammenstellung, "2"), (group.Nummer, group.VarType, group.ZzVarDictionary["FE"]));
            // the positions that count in the group's sums
            Assert.False(Find(_mw, "Holzfenster").IsPosInCalcGroup(group));
            Assert.True(Find(_mw, "Kunststofffenster").IsPosInCalcGroup(group));
        }

        /// <summary>
        /// The variant log's print options: the variants chosen for the comparison stay chosen when
        /// the restriction to a group is ticked, which loads the options again.
        /// </summary>
        [Fact]
        public void TheVariantsChosenForTheVariantLogStayWhenItsRestrictionIsTicked()
        {
            _mw = new MainWindow();
            _mw.Show();
            _mw.AddPosition("Beton", 10m);
            var (holz, kunststoff) = (new Variantengruppe("A", "Holz"), new Variantengruppe("B", "Kunststoff"));
            _mw.Dc.Project.Varianten.Add(holz);
            _mw.Dc.Project.Varianten.Add(kunststoff);
            // The tab is built on its own; SetForm loads its options from dp.
            using var tab = new TabPrintVariantenprotokoll();
            var dp = new DruckParamsPositionLvProtokoll();
            tab.SetForm(_mw.Dc, dp, new AvaError("Druck"));

            FormDriver.Find<ComboBoxVariante>(tab, "comboBoxVarianteOrg").Value = holz;
            FormDriver.Find<ComboBoxVariante>(tab, "comboBoxVarianteCurrent").Value = kunststoff;
            // Ticking the restriction reloads the options, and the variants chosen above must
            // survive that reload.
            FormDriver.Find<CheckBox>(tab, "checkBoxEinschraenken").Checked = true;
            // SaveForm writes the tab's state back into dp.
            tab.SaveForm(dp, new AvaError("Druck"));

            Assert.True(dp.PosRestrictionEnabled);
            Assert.Equal(("A", "B"), (tab.OriginalVariantengruppe?.Nummer, tab.CurrentVariantengruppe?.Nummer));
        }

        /// <summary>
        /// Single throws unless exactly one position has this Stichwort.
        /// </summary>
        private static LeistungsPosition Find(MainWindow mw, string stichwort) =>
            mw.Dc.Project.Positions.OfType<LeistungsPosition>().Single(p => p.Stichwort == stichwort);

        /// <summary>Projekt > Speichern unter, Neu, then the saved LV opened again from the recent list.</summary>
        private static void SaveAndReopen(MainWindow mw)
        {
            mw.Answer<FormProjectSaveDialog>(() => mw.Click("menuProjektSaveAs"), d =>
            {
                // Saved as project Schule with LV Fenster; the recent-list entry below is matched
                // by these two names.
                FormDriver.Find<ComboBox>(d, "comboBoxProject").Text = "Schule";
                FormDriver.Find<ComboBox>(d, "comboBoxLv").Text = "Fenster";
                FormDriver.Find<Button>(d, "buttonOK").PerformClick();
            });
            // Neu empties the project, so the assert below proves that the reopened data comes
            // from the saved file.
            mw.Click("menuProjektNew");
            mw.WaitIdle();
            Assert.Empty(mw.Dc.Project.Positions);
            ((ToolStripMenuItem)mw.Item("menuProject")).DropDownItems.OfType<ToolStripMenuItem>()
                .First(i => i.Text == "Schule | LV: Fenster").PerformClick();
            mw.WaitIdle();
        }

        /// <summary>A click on a grid cell's content, as on a check box.</summary>
        private static void ClickCell(DataGridView grid, DataGridViewCell cell)
        {
            // The cell is made current first, so the handler sees the same cell as the event
            // arguments.
            grid.CurrentCell = cell;
            // Reflection calls the protected OnCellContentClick, which raises CellContentClick as
            // a real click on the check box would; setting the cell value directly would not raise
            // it.
            typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!
                .Invoke(grid, [new DataGridViewCellEventArgs(cell.ColumnIndex, cell.RowIndex)]);
        }

        /// <summary>
        /// Einstellungen > Erweiterte Einstellungen: a new project hides the variant and mark
        /// entries of the tender until this option is cleared.
        /// </summary>
        private void ShowVarZzControls() =>
            _mw.Answer<global::AVAUI.Misc.FormAdvancedOptions>(() => _mw.Click("menuEinstellungenErweiterteEinstellungen"), f =>
            {
                try
                {
                    // Clearing this option shows the variant and mark entries of the tender that a
                    // new project hides.
                    FormDriver.Find<CheckBox>(f, "checkBoxHideVarZZControls").Checked = false;
                    FormDriver.Find<Button>(f, "buttonOK").PerformClick();
                }
                finally
                {
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            });
    }
}
