using System.Reflection;
using AVA.Tests.AVAUI.Mb;
using AVALibrary.General;
using AVALibrary.LbUi;
using AVALibrary.Main;
using AVALibrary.TextBrowser;
using AVAUI.General;
using AVAUI.ImportExport;
using AVAUI.Misc;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Logics;
using Xunit;
using AvaDataGridView = LanbeVio.UiControls.DataGrid.AvaDataGridView;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// The main window's text-book jobs (Leistungsbuch): positions inserted from a book, and a book
    /// swapped for another in the LV.
    /// </summary>
    public class TextBookTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        [Fact]
        public void APositionNumberTypedUnderTheChosenTextBookInsertsItsText()
        {
            _mw.Show();
            TextBook("77", "Mauerwerk 25 cm");

            Insert("77", "01", "0203");

            Assert.Empty(_mw.Messages);
            Assert.Equal(new[] { "7701. Mauerarbeiten", "7701.02 Ziegelmauerwerk", "7701.0203 Mauerwerk 25 cm" }, Lv());
            Assert.Equal(3, _mw.Form.dataGridViewMain.Rows.Count);
        }

        [Fact]
        public void APositionChosenInTheTextBookBrowserIsInserted()
        {
            _mw.Show();
            TextBook("77", "Mauerwerk 25 cm");
            _mw.ChooseTextBook("77");
            var browser = OpenBrowser();
            var tree = FormDriver.All(browser).OfType<TreeView>().Single();
            tree.SelectedNode = Nodes(tree.Nodes).Single(n => n.Text == "02 Ziegelmauerwerk");
            var grid = FormDriver.All(browser).OfType<AvaDataGridView>().Single();
            MainWindow.WaitFor(() => grid.Rows.Count == 2, 5, "for the book's texts");
            grid.SelectRow(grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Stichwort"].Value == "Mauerwerk 25 cm").Index);
            FormDriver.Find<Button>(browser, "buttonInsert").PerformClick();
            MainWindow.WaitFor(() => _mw.Dc.Project.Positions.Count == 3 || _mw.Messages.Count > 0, 10, "for the position");
            browser.Close();

            Assert.Empty(_mw.Messages);
            Assert.Equal(new[] { "7701. Mauerarbeiten", "7701.02 Ziegelmauerwerk", "7701.0203 Mauerwerk 25 cm" }, Lv());
            Assert.Equal(3, _mw.Form.dataGridViewMain.Rows.Count);
        }

        /// <summary>A changed text of the book, saved on closing the browser, whose group file can no longer be read: the failure is reported once the saving has ended.</summary>
        [Fact]
        public void ClosingTheTextBookBrowserReportsATextThatWasNotSaved()
        {
            _mw.Show();
            TextBook("77", "Mauerwerk 25 cm");
            _mw.ChooseTextBook("77");
            var browser = OpenBrowser();
            var pt = new Positionstext(Globals.LbDictionary["77"], "01", "02", null, null, null, "04", null, true);
            pt.SetKurztext("Mauerwerk 30 cm");
            _mw.Dc.Ptm.AddPosToStash(pt);

            // meanwhile another workstation left the group's file unreadable
            File.WriteAllText(Path.Combine(Globals.LbDictionary["77"].Path, "01.LBT"), "kaputt");

            browser.Close();
            MainWindow.WaitFor(() => _mw.Messages.Count > 0, 20, "for the report");

            Assert.StartsWith("FormErrorProtocol", _mw.Messages[0]);
        }

        /// <summary>The button beside the position box opens the book's browser.</summary>
        private FormPositionSelection OpenBrowser()
        {
            FormDriver.Find<Button>(_mw.Field<PosAddControl>("posAddControl"), "buttonPos").PerformClick();
            FormPositionSelection browser = null;
            MainWindow.WaitFor(() => (browser = Application.OpenForms.OfType<FormPositionSelection>().FirstOrDefault()) is { IsLoading: false }, 20, "for the text-book browser");
            return browser;
        }

        [Fact]
        public void TwoNewFreeTextsInOneGroupGoIntoTheLvWithoutWarning()
        {
            _mw.Show();
            _mw.ChooseTextBook("FF");
            var optionsShown = false;

            NewText("01", "0101", "Aushub", f =>
            {
                // the dialog's options beside the text, from the origin down to "Druckansicht", fit their column
                var preview = FormDriver.Find<Button>(f, "buttonPrintPreview");
                optionsShown = preview.Bottom <= preview.Parent.ClientSize.Height;
            });
            NewText("01", "0102", "Humus");

            Assert.True(optionsShown);
            Assert.Empty(_mw.Messages);
            Assert.Equal(2, Lv().Count(p => p.EndsWith(" Aushub") || p.EndsWith(" Humus")));
        }

        [Fact]
        public void ThePlusButtonsBesideTheNumberOfANewTextCountItsPartsOn()
        {
            _mw.Show();
            _mw.ChooseTextBook("FF");
            var numbers = new List<string>();

            NewText("01", "0101", "Aushub", f =>
            {
                // the parts of the number from the right: Folgeposition, Grundposition, Unterleistungsgruppe
                foreach (var part in new[] { "Fpos", "GPos", "Ulg" })
                {
                    var plus = FormDriver.Find<Button>(f, "buttonIncreaseNumber" + part);
                    Assert.True(plus.Visible && FormDriver.OnScreen(plus), part);
                    plus.PerformClick();
                    numbers.Add(FormDriver.Find<TextBox>(f, "textBoxPosNumber").Text);
                }
            });

            Assert.Equal(new[] { "0101B", "0102", "02" }, numbers);
        }

        /// <summary>
        /// Types group and number of a text the chosen book lacks into the main window's position box and
        /// adds: the new text's dialog (beside the book's browser) gets the short text and is saved.
        /// </summary>
        private void NewText(string lg, string number, string kurztext, Action<FormPositionNew> look = null)
        {
            var add = _mw.Field<PosAddControl>("posAddControl");
            FormDriver.Find<TextBox>(add, "textBoxLg").Text = lg;
            FormDriver.Find<TextBox>(add, "textBoxPos").Text = number;
            var saved = false;
            _mw.Answer<FormPositionNew>(() =>
            {
                FormDriver.Find<Button>(add, "buttonAddPosition").PerformClick();
                MainWindow.WaitFor(() => saved, 60, "for the new text");
            }, f =>
            {
                try
                {
                    // OK waits for the check of the book's shared files, as the user does
                    MainWindow.WaitFor(() => !f.IsLoading && FormDriver.Find<Button>(f, "buttonOK").Enabled, 30, "for the text dialog");
                    look?.Invoke(f);
                    f.Controls.Find("textBoxKurztext", true).Single().Text = kurztext;
                    FormDriver.Find<Button>(f, "buttonOK").PerformClick();
                }
                finally
                {
                    saved = true;
                    // an OK the dialog refused leaves it open, and it may refuse Close as well (its save question)
                    if (!f.IsDisposed && f.Visible) f.Dispose();
                }
            });
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        [Fact]
        public void SwappingTheTextBookMovesTheLvsPositionsToTheNewBook()
        {
            _mw.Show();
            TextBook("77", "Mauerwerk 25 cm");
            TextBook("78", "Mauerwerk 25 cm");
            Insert("77", "01", "0203");

            _mw.Answer<FormLeistungsbuchManipulate>(() => _mw.Click("menuZusaetzeLeistungsbuchAustauschen"), d =>
            {
                var box = FormDriver.Find<TextBox>((Control)typeof(FormLeistungsbuchManipulate)
                    .GetField("_lbSelectorNew", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(d), "textBoxLbNumber");
                var ok = FormDriver.All(d).OfType<Button>().Single(b => b.Text == "OK");
                box.Focus();
                box.Text = "78";
                ok.Focus();
                // the question and the report that follow are answered by the window's driver
                ok.PerformClick();
                // a swap that was refused leaves the dialog open: it is closed, and the test fails below
                if (d.Visible)
                    d.Close();
            });

            Assert.StartsWith("AvaMessageBoxDialog: Soll das Leistungsbuch ausgetauscht werden?; FormErrorProtocol", string.Join("; ", _mw.Messages));
            Assert.Equal(new[] { "7801. Mauerarbeiten", "7801.02 Ziegelmauerwerk", "7801.0203 Mauerwerk 25 cm" }, Lv());
            Assert.Equal("78", _mw.Dc.Project.SelectedLb?.Nummer);
            Assert.Equal("78", FormDriver.Find<TextBox>(_mw.Field<LbSelector>("lbSelector"), "textBoxLbNumber").Text);
            Assert.True(_mw.Dc.Project.IsDirty);
        }

        [Fact]
        public void ThePartialEditionTypedOnTheMasterDataTabIsSavedWithTheBook()
        {
            // the master data tab held the supplement's box: for a book without supplement data
            // what was typed there was dropped on saving
            _mw.Show();
            // a book of the LV's own ('#' in its number)
            var lb = new Leistungsbuch(_mw.Dc.ConfigSys.PathTexts) { Nummer = "#1" };
            lb.Kenndaten.Bezeichnung = "Eigene Texte";
            _mw.Dc.Project.LocalLBs.Add(lb);
            using (var form = new FormLeistungsbuch(_mw.Dc, _mw.Dc.Project, ref lb, FormLeistungsbuch.FormLbActionMode.Edit))
            {
                form.Show();
                Application.DoEvents();
                var panel = FormDriver.Find<TableLayoutPanel>(form, "tableLayoutPanelKenndaten");
                // the box beside the label "Bez. Teilausgabe"
                var box = panel.Controls.Cast<Control>().Single(c => panel.GetCellPosition(c) == new TableLayoutPanelCellPosition(1, 4));
                box.Text = "Teil 2";
                FormDriver.Find<Button>(form, "buttonOkay").PerformClick();
            }

            Assert.Empty(_mw.Messages);
            Assert.Equal("Teil 2", _mw.Dc.Project.LocalLBs["#1"].Kenndaten.BezTeilausgabe);
        }

        /// <summary>The book import's Abbrechen while the import runs leaves the dialog open until the import has ended.</summary>
        [Fact]
        public void TheTextBookImportStaysOpenWhileItRuns()
        {
            _mw.Show();
            var file = Path.Combine(_mw.Root, "79.onlb");
            File.WriteAllText(file, "kein Leistungsbuch");
            var closedWhileRunning = true;

            _mw.Answer<FormLbImport>(() =>
            {
                using var form = new FormLbImport(_mw.Dc, _mw.Dc.Project, file);
                form.ShowDialog();
                closedWhileRunning = !FormDriver.Find<Button>(form, "buttonOK").Enabled;
            }, d =>
            {
                var box = FormDriver.Find<TextBox>(FormDriver.Find<LbSelector>(d, "lbSelector"), "textBoxLbNumber");
                box.Focus();
                box.Text = "79";
                var ok = FormDriver.Find<Button>(d, "buttonOK");
                ok.Focus();
                ok.PerformClick();
                FormDriver.Find<Button>(d, "buttonCancel").PerformClick();
                // the dialog is closed once the import has ended
                d.BeginInvoke(new Action(() =>
                {
                    MainWindow.WaitFor(() => d.IsDisposed || ok.Enabled, 20, "for the import's end");
                    d.Close();
                }));
            });

            Assert.False(closedWhileRunning);
        }

        /// <summary>
        /// A shared book without a norm (as one converted from the old format may be) is edited from
        /// the text-book browser's book overview: its new name is saved.
        /// </summary>
        [Fact]
        public void ASharedTextBookWithoutNormKeepsItsEditedName()
        {
            _mw.Show();
            TextBook("77", "Mauerwerk 25 cm");
            _mw.ChooseTextBook("77");
            FormDriver.Find<Button>(_mw.Field<PosAddControl>("posAddControl"), "buttonPos").PerformClick();
            FormPositionSelection browser = null;
            MainWindow.WaitFor(() => (browser = Application.OpenForms.OfType<FormPositionSelection>().FirstOrDefault()) is { IsLoading: false }, 20, "for the text-book browser");

            _mw.Answer<FormLeistungsbuchOverview>(() => FormDriver.Find<Button>(FormDriver.Find<LbSelector>(browser, "lbSelector"), "buttonLb").PerformClick(), o =>
            {
                try
                {
                    var edit = FormDriver.Find<Button>(o, "buttonEdit");
                    MainWindow.WaitFor(() => edit.Enabled, 10, "for the edit button");
                    _mw.Answer<FormLeistungsbuch>(() => edit.PerformClick(), f =>
                    {
                        try
                        {
                            var name = FormDriver.Find<TextBox>(FormDriver.Find<TabPage>(f, "tabPageKenndaten"), "textBoxBezeichnung");
                            name.Focus();
                            name.Text = "Mauerwerk neu";
                            FormDriver.Find<Button>(f, "buttonOkay").PerformClick();
                        }
                        finally
                        {
                            // an OK the dialog refused leaves it open: it is closed without its save question
                            if (!f.IsDisposed && f.Visible) f.DialogResult = DialogResult.OK;
                        }
                    });
                }
                finally
                {
                    o.Close();
                }
            });
            browser.Close();

            Assert.Empty(_mw.Messages);
            Assert.Equal("Mauerwerk neu", Globals.LbDictionary["77"].Kenndaten.Bezeichnung);
        }

        /// <summary>
        /// An additional Folgeposition 01.0203A copied to a book where 01.0203 is an undividable
        /// position: the base position stops the copy, though the subgroup 01.02 is in both books.
        /// </summary>
        [Fact]
        public void AFolgepositionIsNotCopiedBelowAnUndividablePositionOfTheTargetBook()
        {
            _mw.Show();
            var origin = Book("77", new Positionstext(null, "01", "02", null, null, null, "03", null),
                new Positionstext(null, "01", "02", null, null, null, "03", "A") { Herkunft = PosHerkunft.Zusatz });
            var target = Book("78", new Positionstext(null, "01", "02", null, null, null, "03", null, true));

            var copier = new LbPosCopier(_mw.Dc, new LbPosCopier.Settings(origin, target));
            copier.Validate(new AvaError("Kopieren"));

            var state = Assert.Single(copier.PosCopyStateCol);
            Assert.False(state.Copy, state.Message);
            Assert.Contains("Die ungeteilte Position", state.Message);
        }

        /// <summary>A book in the user's texts folder, as the program keeps one: group 01, its subgroup 02 and the given texts in m2 below.</summary>
        private Leistungsbuch Book(string number, params Positionstext[] texts)
        {
            var dc = _mw.Dc;
            var lb = new Leistungsbuch(dc.ConfigSys.PathTexts) { Nummer = number };
            lb.Kenndaten.Bezeichnung = "Eigene Texte " + number;
            var lg = new Positionstext(lb, "01", null, null, null, null, null, null);
            lg.SetKurztext("Mauerarbeiten");
            var ulg = new Positionstext(lb, "01", "02", null, null, null, null, null);
            ulg.SetKurztext("Ziegelmauerwerk");
            dc.Ptm.AddPosToStash(lg);
            dc.Ptm.AddPosToStash(ulg);
            foreach (var text in texts)
            {
                text.Leistungsbuch = lb;
                text.SetEinheit(new EinheitClass("m2"));
                dc.Ptm.AddPosToStash(text);
            }
            var ae = new AvaError("Leistungsbuch");
            Task.Run(() => dc.Ptm.CommitNewLb(lb, ae)).GetAwaiter().GetResult();
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Globals.LbDictionary[lb.Nummer] = lb;
            return lb;
        }

        /// <summary>The LV's positions: number and short text.</summary>
        private string[] Lv() =>
            _mw.Dc.Project.Positions.Cast<Position>().Select(p => p.PosIndex + " " + p.Stichwort).ToArray();

        /// <summary>Chooses the book in the main window, types group and number into its position box and adds.</summary>
        private void Insert(string book, string lg, string number)
        {
            _mw.ChooseTextBook(book);
            var add = _mw.Field<PosAddControl>("posAddControl");
            FormDriver.Find<TextBox>(add, "textBoxLg").Text = lg;
            FormDriver.Find<TextBox>(add, "textBoxPos").Text = number;
            var count = _mw.Dc.Project.Positions.Count;
            FormDriver.Find<Button>(add, "buttonAddPosition").PerformClick();
            MainWindow.WaitFor(() => _mw.Dc.Project.Positions.Count > count || _mw.Messages.Count > 0, 10, "for the position");
        }

        /// <summary>A text book in the user's texts folder, as the program keeps one: group 01, its subgroup 02 and there the text 03.</summary>
        private void TextBook(string number, string kurztext)
        {
            var pt = new Positionstext(null, "01", "02", null, null, null, "03", null, true);
            pt.SetKurztext(kurztext);
            Book(number, pt);
        }
    }
}
