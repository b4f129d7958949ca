/*
 * Checks that "Textierung..." in the position properties window opens the text selection, and that
 * the short text edited there becomes the position's short text. AddProjectText builds a free-text
 * project text and inserts a position from it. The test selects that position in the main grid and
 * opens its properties, then clicks Textierung inside Answer. Answer's first action pumps messages
 * until the editor's handler has set edited. The editor's handler sets the text and confirms it.
 * The assertions then check that the selection window is still open and loaded, that the position
 * has the edited text, and that no message box appeared.
 */
using AVALibrary.General;
using AVALibrary.TextBrowser;
using AVAUI.General;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.Logics;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// "Textierung..." of the position properties window, as the main window opens it (see MainWindow).
    /// </summary>
    public class TextierungTests : IDisposable
    {
        /// <summary>
        /// A new main window for each test, since xunit creates a new instance for every test.
        /// Dispose releases it.
        /// </summary>
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        [Fact]
        public void TextierungOpensTheTextSelectionAndTheEditedShortTextReachesThePosition()
        {
            _mw.Show();
            var pos = AddProjectText("Beton");
            _mw.Form.RefreshDataGrid(this, EventArgs.Empty);
            // Selects the new position's row by its PosIndex before the edit button opens its
            // properties.
            _mw.Field<AvaDataGridView>("dataGridViewMain").SelectIndexes([pos.PosIndex]);
            _mw.Field<Button>("buttonEdit").PerformClick();
            // Single fails if no properties window is open or more than one is. Controls.Find with
            // true also searches nested controls.
            var textierung = Application.OpenForms.OfType<FormPositionOptions>().Single()
                .Controls.Find("buttonTextierung", true).OfType<Button>().Single();
            Assert.True(textierung.Enabled);

            // the selection window loads, then opens the position's text for editing
            var edited = false;
            _mw.Answer<FormPositionNew>(() =>
            {
                textierung.PerformClick();
                // Pumps until the editor's handler has finished, or for at most 30 seconds. The
                // window opens through posted messages, so waiting without pumping would never see
                // it.
                var end = DateTime.Now.AddSeconds(30);
                while (!edited && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }, f =>
            {
                try
                {
                    // OK waits for the check of the book's shared files, as the user does
                    MainWindow.WaitFor(() => !f.IsLoading && f.Controls.Find("buttonOK", true).Single().Enabled, 30, "for the text editor to load");
                    f.Controls.Find("textBoxKurztext", true).Single().Text = "Beton C25/30";
                    f.Controls.Find("buttonOK", true).OfType<Button>().Single().PerformClick();
                }
                finally
                {
                    // Set in the finally, so the pumping loop also ends when the editor's handler
                    // fails.
                    edited = true;
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            });

            Assert.Single(Application.OpenForms.OfType<FormPositionSelection>(), s => s.Visible && !s.IsLoading);
            Assert.Equal("Beton C25/30", _mw.Dc.Project.Positions[pos.PosIndex].Stichwort);
            Assert.Empty(_mw.Messages);
        }

        /// <summary>A position in group 01.01 from a free-text project text (Projektzusatz), as the user writes one.</summary>
        private LeistungsPosition AddProjectText(string text)
        {
            // A free-text book "FF" with an empty path.
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            var pt = new Positionstext(lb, "01", "01", null, null, null, "01", null, true) { Herkunft = PosHerkunft.Projektzusatz };
            pt.SetKurztext(text);
            pt.SetEinheit(new EinheitClass("m2"));
            // The text is added to the project's Zusatzpositionen before the position is built
            // from it.
            _mw.Dc.Project.Zusatzpositionen.Add(pt);
            var lp = new LeistungsPosition(new PositionsIndexClass(pt));
            lp.UpdatePositionPerPositionstext(pt, 0);
            var ae = new AvaError("LV");
            new LogicPos.PosInserter(_mw.Dc, _mw.Dc.Project, ae, null).InsertPositionByPosition(_mw.Dc.Project, lp, true);
            // If the insertion fails, the assertion message shows the errors that were collected.
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            // Reads the position back from the project's Positions by its PosIndex, rather than
            // returning lp.
            return (LeistungsPosition)_mw.Dc.Project.Positions[lp.PosIndex];
        }
    }
}
