/*
 * Runs the LV utilities of the main window's Zusätze menu by clicking their items, then checks the
 * project's positions, texts, trash bin, prices and the messages the window collected. Each test
 * creates its own MainWindow, for a program module where needed, shows it and fills the project
 * through the window's AddPosition or the local AddPosition, which also builds main groups and
 * subgroups. Dispose uses a null-conditional call since _mw is set only inside a test.
 */
using AVAUI.General;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Reporting;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>The main window's LV utilities in its Zusätze menu, run as the user runs them (see MainWindow).</summary>
    public class LvUtilityTests : IDisposable
    {
        private MainWindow _mw;

        public void Dispose() => _mw?.Dispose();

        [Fact]
        public void SettingThePricesToZeroInTheOfferClearsTheOffersPrices()
        {
            // Unlike the other tests, the window is made for ProgramModule.Anbotlegung.
            _mw = new MainWindow(ProgramModule.Anbotlegung);
            _mw.Show();
            var beton = _mw.AddPosition("Beton", 5m);
            // A price with part 1 at 20 for the position Beton becomes the only entry in
            // LocalBieter.ProjectPreise.
            var preis = new PositionPreis(beton);
            preis.SetPreisanteil(1, 20m);
            _mw.Dc.Project.LocalBieter.ProjectPreise.Add(preis);

            // it asks first (answered yes)
            _mw.Click("menuZusaetzePreiseNullSetzen");

            Assert.Empty(_mw.Dc.Project.LocalBieter.ProjectPreise);
            Assert.Single(_mw.Messages);
        }

        [Fact]
        public void ResettingOverriddenPositionsPutsTheProjectsTextInTheTrashAndTheMasterTextInItsPlace()
        {
            _mw = new MainWindow();
            _mw.Show();
            var beton = _mw.AddPosition("Beton", 5m);
            // the text book's own text of the position, as loaded from its file
            var lb = _mw.Dc.Project.Zusatzpositionen[beton.TextIndex].Leistungsbuch;
            // A text of the project's own book goes into the text dictionary, so the reset has a
            // master text to put in place of the project's Beton.
            var stamm = new Positionstext(lb, "01", "01", null, null, null, "01", null, true);
            stamm.SetKurztext("Beton C25/30");
            _mw.Dc.Ptm.TextDictionaryAddUpdatePos(stamm);

            // it counts and asks first (answered OK)
            _mw.Click("menuZusaetzeOverridenPositionenErsetzen");
            var status = _mw.Field<ToolStripItem>("statusLabelMain");
            // The status label is polled until it reports one replaced text; the failure message
            // carries the current status.
            MainWindow.WaitFor(() => status.Text.StartsWith("1 Projekt-Zusatzpositionen wurden"), 30, "for the reset; " + status.Text);

            // The old text stays in the trash bin under the position's TextIndex, while the
            // dictionary now yields the master text for the same position.
            Assert.Equal("Beton", _mw.Dc.Project.ZusatzpositionenTrashBin[beton.TextIndex].GetKurztext(0, ""));
            Assert.Equal("Beton C25/30", _mw.Dc.Ptm.GetPositionstext(_mw.Dc.Project, beton, new AvaError("LV"), false).GetKurztext(0, ""));
            Assert.Single(_mw.Messages);
        }

        [Fact]
        public void ADeletedPositionsTextGoesToTheTrashWhichTheMenuEmpties()
        {
            _mw = new MainWindow();
            _mw.Show();
            var beton = _mw.AddPosition("Beton", 5m);
            _mw.AddPosition("Putz", 7m, "02");
            // The grid is refreshed so it holds rows for both positions before one is selected by
            // its index.
            _mw.Form.RefreshDataGrid(this, EventArgs.Empty);
            var grid = _mw.Field<AvaDataGridView>("dataGridViewMain");
            grid.SelectIndexes([beton.PosIndex]);

            _mw.Field<Button>("buttonDelete").PerformClick();
            // The trash bin is read and materialised before the menu empties it.
            var trashed = _mw.Dc.Project.ZusatzpositionenTrashBin.Cast<Positionstext>().Select(pt => pt.GetKurztext(0, "")).ToList();
            _mw.Click("menuZusaetzePositionspapierkorbLeeren");

            Assert.Equal(new[] { "Beton" }, trashed);
            Assert.DoesNotContain(beton.PosIndex, _mw.Dc.Project.Positions.Cast<Position>().Select(p => p.PosIndex));
            Assert.Empty(_mw.Dc.Project.ZusatzpositionenTrashBin);
            // the delete asks first (answered yes)
            Assert.Equal("AvaMessageBoxDialog: 1 Positionen wurden aus dem Papierkorb entfernt.", _mw.Messages.Last());
        }

        [Fact]
        public void CheckingTheLvReportsAShortTextTwiceInAGroup()
        {
            _mw = new MainWindow();
            _mw.Show();
            _mw.AddPosition("Beton", 5m);
            // Both positions get keyword Beton in the same group, differing only in number.
            _mw.AddPosition("Beton", 7m, "02");

            string heading = null, findings = null;
            _mw.Answer<FormErrorProtocol>(() => _mw.Click("menuZusaetzeLvUeberpruefen"), p =>
            {
                heading = p.Controls.Find("textBoxError", true).Single().Text;
                // All cell values of the error grid are joined into one text, so the expected
                // finding is searched for anywhere in it.
                findings = string.Join(" ", p.Controls.Find("dataGridViewError", true).OfType<DataGridView>().Single().Rows
                    .Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => c.Value));
                p.Close();
            });

            Assert.Contains("Stichwort Beton in Leistungsgruppe 01 mehrfach vorhanden!", findings);
            // the new LV lacks its data (LV-Code, Vorhaben ...): errors, which the heading reports
            Assert.Equal("Die Prüfung des Projekts hat Fehler ergeben.", heading);
        }

        [Fact]
        public void OptimisingTheStructureRemovesTheOnlyMainGroupAndKeepsItsPositions()
        {
            _mw = new MainWindow();
            _mw.Show();
            // Subgroups 01 and 02 both hang under main group 01, the only main group, which makes
            // that level removable.
            AddPosition("01", "01", "Beton");
            AddPosition("01", "02", "Putz", "02");

            // the menu offers the level it would remove
            var menu = (ToolStripMenuItem)_mw.Item("menuZusaetze");
            // The item's Text and Enabled are read while the drop-down is open, as the user sees
            // them; the click follows once it is closed.
            menu.ShowDropDown();
            var item = _mw.Item("menuZusaetzeLvGliederungOptimieren");
            var (text, enabled) = (item.Text, item.Enabled);
            menu.HideDropDown();
            item.PerformClick();

            Assert.Equal(("Ebene der Hauptgruppen entfernen", true), (text, enabled));
            Assert.Empty(_mw.Dc.Project.Hauptgruppen);
            // Every subgroup loses its main group, and both positions stay as undivided positions
            // without one.
            Assert.All(_mw.Dc.Project.Obergruppen.Cast<Obergruppe>(), og => Assert.Null(og.HauptgruppeParent));
            Assert.Equal(new[] { "Beton", "Putz" }, _mw.Dc.Project.Positions.Cast<Position>()
                .Where(p => p.Typ == PosTyp.UngeteiltePosition && p.Hauptgruppe == null).Select(p => p.Stichwort).OrderBy(t => t));
            // Assert.Single also requires the removal's report to be the only message.
            Assert.Contains("Die Ebene der Hauptgruppen wurde aus dem Projekt entfernt.", Assert.Single(_mw.Messages));
        }

        [Fact]
        public void CopyInAMainGroupWithUnitedSubgroupsTakesTheRowsPosition()
        {
            // the grid keys a row of united groups by the index without the group
            _mw = new MainWindow();
            _mw.Show();
            AddPosition("01", "01", "Beton");
            AddPosition("01", "02", "Beton");
            var ae = new AvaError("LV");
            // Passing true unites the subgroups of main group 01, so both Beton positions fall
            // into one row.
            _mw.Dc.Project.OgZusammenfassen(_mw.Dc, _mw.Dc.Project.Hauptgruppen["01"], true, ae);
            _mw.Form.RefreshDataGrid(this, EventArgs.Empty);
            var grid = _mw.Field<AvaDataGridView>("dataGridViewMain");
            // The row is picked by its type and selected by the PosIndex its grid cell shows.
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Typ"].Value.ToString() == PosTyp.UngeteiltePosition.Name);
            grid.SelectIndexes([row.Cells["PosIndex"].Value.ToString()]);
            string shown = null;

            _mw.Answer<FormCopyPositionNew>(() => _mw.Field<Button>("buttonCopy").PerformClick(), f =>
            {
                try
                {
                    shown = f.Controls.Find("textBoxStichwort", true).Single().Text;
                }
                finally
                {
                    // The copy dialog is closed in any case once its keyword is read.
                    f.Close();
                }
            });

            Assert.Equal("Beton", shown);
        }

        /// <summary>A free-text position with its text in subgroup <paramref name="og"/> of main group <paramref name="hg"/> (both made if missing).</summary>
        private Position AddPosition(string hg, string og, string text, string number = "01")
        {
            var project = _mw.Dc.Project;
            // The book of the first existing subgroup is reused, so all positions of a test share
            // one; the first call makes a free-text book numbered FF.
            var lb = project.Obergruppen.Cast<Obergruppe>().FirstOrDefault()?.Leistungsbuch;
            if (lb == null)
            {
                lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
                lb.InitFreiFormuliert();
            }
            if (!project.Hauptgruppen.Contains(hg))
                project.Hauptgruppen.Add(new Hauptgruppe(hg, "HG " + hg, false));
            var parent = project.Hauptgruppen[hg];
            // Subgroups are matched by number and parent, so a subgroup 01 under another main
            // group counts as a different one.
            var group = project.Obergruppen.Cast<Obergruppe>().SingleOrDefault(o => o.Nummer == og && o.HauptgruppeParent == parent);
            if (group == null)
                project.Obergruppen.Add(group = new Obergruppe(og, "OG " + og, lb, parent));
            // The text always gets group 01 and 01; og only picks the subgroup the position hangs
            // in, and number keeps texts of one group apart.
            var pt = new Positionstext(lb, "01", "01", null, null, null, number, null, true);
            pt.SetKurztext(text);
            pt.SetEinheit(new EinheitClass("m2"));
            project.Zusatzpositionen.Add(pt);
            // Main group and subgroup are set on the position before it is inserted.
            var lp = new LeistungsPosition(new PositionsIndexClass(pt)) { Hauptgruppe = parent, Obergruppe = group };
            lp.UpdatePositionPerPositionstext(pt, 0);
            var ae = new AvaError("LV");
            new global::LanbeVio.Logics.LogicPos.PosInserter(_mw.Dc, project, ae, null).InsertPositionByPosition(project, lp, true);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            // Returned as stored in the project, looked up by its index.
            return project.Positions[lp.PosIndex];
        }
    }
}
