using AVALibrary.PrintUi.TabPrint;
using AVAUI.Misc;
using AVAUI.Print;
using Baukoordination;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.UiControls.DataGrid;
using Xunit;
using static AVA.Tests.AVAUI.Mb.FormDriver;

namespace AVA.Tests.AVAUI
{
    /// <summary>Dialogs of the main window that ask to save their changes on closing: closed as opened, they ask nothing.</summary>
    public class UntouchedDialogTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        [Fact]
        public void DialogsClosedAsOpenedAskNothing()
        {
            _mw.Show();
            _mw.AddPosition("Mauerwerk", 5m);

            // Einstellungen → Erweiterte Einstellungen, Abbrechen: reading the dialog made the
            // program's output paths, which the project follows, the project's own
            _mw.Answer<FormAdvancedOptions>(() => _mw.Click("menuEinstellungenErweiterteEinstellungen"), d => Find<Button>(d, "buttonCancel").PerformClick());

            // Zusätze → Bauzeitplan → Drucken..., Abbrechen: the schedule's span that the overall
            // range shows was stored as the dates of a chosen range
            _mw.Answer<FormBauzeitplan>(() => _mw.Click("menuZusaetzeBauzeitplan"), plan =>
            {
                _mw.Answer<FormPrintBauzeitplan>(() => Find<Button>(plan, "buttonPrint").PerformClick(), d => Find<Button>(d, "buttonCancel").PerformClick());
                plan.Close();
            });

            // Drucken → Schätzpreise..., Abbrechen: the stored page-break mode OnlyPreisleisten,
            // which its tab does not show, was saved as None
            _mw.Answer<FormPrintPreistabelle>(() => _mw.Click("menuDruckenSchaetzpreise"), d => Find<Button>(d, "buttonCancel").PerformClick());

            Assert.Empty(_mw.Messages);
        }

        [Fact]
        public void PriceTablePrintShowsTheStoredTradeGroupsSelected()
        {
            _mw.Show();
            // a text book with the trade groups 01 and 02, a text in m2 under each, chosen in the main window
            TextBook("77", "01", "02");
            _mw.ChooseTextBook("77");
            _mw.Dc.Config.DpPreistabelle.SelectedLgs = ["02"];

            // Drucken → Schätzpreise...: the trade group chosen last time is selected again, and
            // Abbrechen asks nothing
            _mw.Answer<FormPrintPreistabelle>(() => _mw.Click("menuDruckenSchaetzpreise"), d =>
            {
                Assert.Equal(new[] { "02" }, Find<TabPrintPreistabelle>(d, "tabPrintPreistabelle").SelectedLgs);
                Find<Button>(d, "buttonCancel").PerformClick();
            });

            Assert.Empty(_mw.Messages);
            Assert.Equal(new[] { "02" }, _mw.Dc.Config.DpPreistabelle.SelectedLgs);
        }

        [Fact]
        public void ATextBookTypedIntoThePriceTablePrintListsItsTradeGroupsOnTheWindowsThread()
        {
            _mw.Show();
            TextBook("77", "01", "02");
            TextBook("78", "03", "04");
            _mw.ChooseTextBook("77");
            var threads = new HashSet<int>();

            // Drucken → Schätzpreise..., 78 typed as the text book: its trade groups are listed, their
            // rows added to the shown grid's table on the window's thread (the loading task added
            // them itself)
            _mw.Answer<FormPrintPreistabelle>(() => _mw.Click("menuDruckenSchaetzpreise"), d =>
            {
                var grid = Find<AvaDataGridView>(Find<TabPrintPreistabelle>(d, "tabPrintPreistabelle"), "dataGridView");
                grid.DataTable.RowChanged += (_, _) => threads.Add(Environment.CurrentManagedThreadId);
                var number = Find<TextBox>(Find<Control>(d, "lbSelector"), "textBoxLbNumber");
                number.Focus();
                number.Text = "78";
                grid.Focus();

                Assert.Equal(new[] { "03", "04" }, Enumerable.Range(0, grid.RowCount).Select(i => grid.GetSafeCellStringValue("LG", i)));
                Assert.Equal(new[] { Environment.CurrentManagedThreadId }, threads);
                Find<Button>(d, "buttonCancel").PerformClick();
            });

            Assert.Empty(_mw.Messages);
        }

        /// <summary>A text book with these trade groups, a text in m2 under each.</summary>
        private void TextBook(string number, params string[] lgs)
        {
            var lb = new Leistungsbuch(_mw.Dc.ConfigSys.PathTexts) { Nummer = number };
            foreach (var lg in lgs)
            {
                var group = new Positionstext(lb, lg, null, null, null, null, null, null);
                group.SetKurztext("Gruppe " + lg);
                var text = new Positionstext(lb, lg, null, null, null, null, "01", null, true);
                text.SetKurztext("Text " + lg);
                text.SetEinheit(new EinheitClass("m2"));
                _mw.Dc.Ptm.AddPosToStash(group);
                _mw.Dc.Ptm.AddPosToStash(text);
            }
            var ae = new AvaError("Leistungsbuch");
            Task.Run(() => _mw.Dc.Ptm.CommitNewLb(lb, ae)).GetAwaiter().GetResult();
            Globals.LbDictionary[lb.Nummer] = lb;
        }
    }
}
