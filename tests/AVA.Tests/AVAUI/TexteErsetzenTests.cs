/*
 * Drives the "Texte ersetzen" window from the main window's menu and checks the two static replace
 * helpers directly. Replace opens the window and fills in search and replace. It then clicks
 * search and replace and runs an optional further step while the window is still open. The window
 * is always closed afterwards. The long test builds a text book 77, inserts three of its texts,
 * saves the project in the old format and opens it again from the .AT0. It then replaces and
 * inserts one text again, and checks that the replaced project text is the one used.
 */
using AVA.Tests.AVAUI.Mb;
using AVALibrary.ExchangeUi;
using AVALibrary.GroupUi;
using AVALibrary.LbUi;
using AVALibrary.Main;
using AVAUI.General;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// Replace texts (LV utilities): the short text is plain text, the long text keeps its tags and
    /// attributes; the count is the number of hits replaced.
    /// </summary>
    public class TexteErsetzenTests
    {
        [Fact]
        public void AReplacedShortTextShowsInTheLvAndASearchFindsIt()
        {
            using var mw = new MainWindow();
            mw.Show();
            mw.AddPosition("Aushub Baugrube", 5m);
            // Stays at -1 if the callback never runs, so the assertion below then fails.
            var found = -1;
            Replace(mw, f =>
            {
                FormDriver.Find<TextBox>(f, "textBoxSearch").Text = "Grube";
                FormDriver.Find<Button>(f, "buttonSearch").PerformClick();
                found = FormDriver.Find<AvaDataGridView>(f, "dataGridViewPositions").Rows.Count;
            });

            Assert.Equal(1, found);
            Assert.Contains(mw.Form.dataGridViewMain.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["Stichwort"].Value == "Aushub Grube");
            // Messages collects the texts of the program's message boxes. The single report shows
            // that one hit was replaced.
            Assert.Equal(new[] { "AvaMessageBoxDialog: 1 Vorkommnisse von 'Baugrube' wurden erfolgreich ersetzt!" }, mw.Messages);
        }

        [Fact]
        public void ReplacedTextsOfAnLvFromItsAt0LastWhenTheirTextBookNumberIsInsertedAgain()
        {
            using var mw = new MainWindow();
            mw.Show();
            var dc = mw.Dc;
            // the user's own text book 77 with additional texts (Z), which an LV copies into its own texts
            var lb = new Leistungsbuch(dc.ConfigSys.PathTexts) { Nummer = "77" };
            // The tuples are group, subgroup, position number and short text. The first two rows,
            // without a number, are the headings Erdarbeiten and Baugrube. Only the three numbered
            // rows become Zusatz texts with a long text and a unit.
            foreach (var (ulg, number, kurztext) in new[] { (null, null, "Erdarbeiten"), ("01", null, "Baugrube"), ("01", "01", "Aushub Baugrube"), ("01", "02", "Verbau Baugrube"), ("01", "03", "Planum Baugrube") })
            {
                var pt = new Positionstext(lb, "01", ulg, null, null, null, number, null);
                pt.SetKurztext(kurztext);
                if (number != null)
                {
                    pt.Herkunft = PosHerkunft.Zusatz;
                    pt.SetLangtext((LargeString)"<p>Baugrube für Gebäude, Böschung größer</p>");
                    pt.SetEinheit(new EinheitClass("m2"));
                }
                dc.Ptm.AddPosToStash(pt);
            }
            var ae = new AvaError("Leistungsbuch");
            // Blocks this thread until the commit finishes. GetAwaiter().GetResult() rethrows a
            // failure without wrapping it in an AggregateException. Because it runs on a pool
            // thread, the commit does not need the blocked UI thread.
            Task.Run(() => dc.Ptm.CommitNewLb(lb, ae)).GetAwaiter().GetResult();
            // Registers the book under "77", so that typing 77 in the main window can find it.
            Globals.LbDictionary[lb.Nummer] = lb;
            // HG 01 Rohbau with OG 01 Erdarbeiten and OG 02 Beton; the book's 0101 to 0103 in OG 01
            dc.Project.Hauptgruppen.Add(dc.Project.SelectedHg = new Hauptgruppe("01", "Rohbau", false));
            dc.Project.Obergruppen.Add(dc.Project.SelectedOg = new Obergruppe("01", "Erdarbeiten", lb, dc.Project.SelectedHg));
            dc.Project.Obergruppen.Add(new Obergruppe("02", "Beton", lb, dc.Project.SelectedHg));
            foreach (var number in new[] { "0101", "0102", "0103" })
                Insert(mw, number);
            // saved in the old format and opened from the .AT0 alone
            dc.ConfigPrg.SaveProjectsInOldFormat = true;
            mw.Answer<FormProjectSaveDialog>(() => mw.Click("menuProjektSaveAs"), d =>
            {
                FormDriver.Find<ComboBox>(d, "comboBoxProject").Text = "Schule";
                FormDriver.Find<ComboBox>(d, "comboBoxLv").Text = "Rohbau";
                FormDriver.Find<Button>(d, "buttonOK").PerformClick();
            });
            // File.Delete does not throw if the .ATX was never written.
            File.Delete(Path.ChangeExtension(dc.Project.Id.ProjektFilePath, ".ATX"));
            mw.Click("menuProjektNew");
            mw.WaitIdle();
            mw.Answer<FormProjectOpenDialog>(() => mw.Click("menuProjektOpen"), d =>
            {
                // Refreshes the list first, so the project saved above is in the tree. The tree's
                // string indexer finds nodes by Name and returns null if one is missing.
                FormDriver.Find<Button>(d, "buttonRefreshProjects").PerformClick();
                var tree = FormDriver.Find<TreeView>(d, "ProjectTreeView");
                tree.SelectedNode = tree.Nodes["Schule"].Nodes["Rohbau"];
                FormDriver.Find<Button>(d, "buttonOK").PerformClick();
            });
            mw.WaitIdle();
            // Cleared so that the assertion below sees only the report of the replace.
            mw.Messages.Clear();

            Replace(mw);
            // 0103 typed again under OG 02
            FormDriver.Find<TextBox>(mw.Field<OgSelector>("ogSelector"), "textBoxOgNumber").Text = "02";
            Insert(mw, "0103");
            mw.Form.RefreshDataGrid(this, EventArgs.Empty);

            Assert.Equal(new[] { "AvaMessageBoxDialog: 6 Vorkommnisse von 'Baugrube' wurden erfolgreich ersetzt!" }, mw.Messages);
            // The fourth row is 0103 inserted again under OG 02. It reads "Planum Grube" and not
            // the book's "Planum Baugrube", so it was taken from the project's replaced texts.
            Assert.Equal(new[] { "Aushub Grube", "Verbau Grube", "Planum Grube", "Planum Grube" }, mw.Form.dataGridViewMain.Rows.Cast<DataGridViewRow>()
                .Where(r => r.Cells["Typ"].Value.ToString() == PosTyp.Grundposition.Name).Select(r => (string)r.Cells["Stichwort"].Value));
            Assert.Equal("<p>Grube für Gebäude, Böschung größer</p>", (string)mw.Dc.Project.Zusatzpositionen["7701.0103"].GetContentObject(0).Langtext);
        }

        /// <summary>Chooses book 77 in the main window, types group 01 and the number into its position box and adds.</summary>
        private static void Insert(MainWindow mw, string number)
        {
            var box = FormDriver.Find<TextBox>(mw.Field<LbSelector>("lbSelector"), "textBoxLbNumber");
            // The number is typed into the focused box and then the focus moves to the grid, as
            // when a user leaves the box. The wait that follows confirms that book 77 became the
            // project's selected book.
            box.Focus();
            box.Text = "77";
            mw.Form.dataGridViewMain.Focus();
            MainWindow.WaitFor(() => mw.Dc.Project.SelectedLb?.Nummer == "77", 5, "for the text book");
            var add = mw.Field<PosAddControl>("posAddControl");
            FormDriver.Find<TextBox>(add, "textBoxLg").Text = "01";
            FormDriver.Find<TextBox>(add, "textBoxPos").Text = number;
            // Counted before the click. The wait ends either on a new position or on a message
            // box, so a refused insertion does not block for the full ten seconds.
            var count = mw.Dc.Project.Positions.Count;
            FormDriver.Find<Button>(add, "buttonAddPosition").PerformClick();
            MainWindow.WaitFor(() => mw.Dc.Project.Positions.Count > count || mw.Messages.Count > 0, 10, "for the position");
        }

        /// <summary>Zusätze > Texte ersetzen: "Baugrube" searched and replaced by "Grube" (the report is answered by the window's driver), then <paramref name="then"/>.</summary>
        private static void Replace(MainWindow mw, Action<FormTexteErsetzen> then = null) =>
            mw.Answer<FormTexteErsetzen>(() => mw.Click("menuZusaetzeTexteErsetzen"), f =>
            {
                // The finally closes the window even if a lookup or the further step throws, so
                // Answer does not wait on a window that stays open.
                try
                {
                    FormDriver.Find<TextBox>(f, "textBoxSearch").Text = "Baugrube";
                    FormDriver.Find<TextBox>(f, "textBoxReplace").Text = "Grube";
                    FormDriver.Find<Button>(f, "buttonSearch").PerformClick();
                    FormDriver.Find<Button>(f, "buttonReplace").PerformClick();
                    then?.Invoke(f);
                }
                finally
                {
                    f.Close();
                }
            });

        [Fact]
        public void LongTextReplacesWholeWordsOutsideTheTagsOnly()
        {
            LargeString html = "<p class=\"Beton\">Beton C25 und Betonstahl</p>";

            // Returns 1. "beton" also matches "Beton", so the match ignores case. "Betonstahl" is
            // not a whole word, and the class attribute lies inside a tag, so both stay unchanged.
            var count = FormTexteErsetzen.ReplaceHtmlText(ref html, "beton", "Mörtel", false, true);

            Assert.Equal(1, count);
            Assert.Equal("<p class=\"Beton\">Mörtel C25 und Betonstahl</p>", (string)html);
        }

        [Fact]
        public void ShortTextReplacesEveryCaseSensitiveHit()
        {
            var text = "Beton, beton, Betonstahl";

            // Returns 2: the word "Beton" and the "Beton" inside "Betonstahl". The match is
            // case-sensitive, so "beton" is not changed, and parts of words are replaced too.
            var count = FormTexteErsetzen.ReplacePlainText(ref text, "Beton", "Kies", true, false);

            Assert.Equal(2, count);
            Assert.Equal("Kies, beton, Kiesstahl", text);
        }
    }
}
