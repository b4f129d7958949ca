/*
 * Drives the elements window of the main window as a user would, through buttons, dialogs and
 * grids, then checks the project's element and position collections. A private MainWindow is
 * created per test and disposed after it; each test shows it and opens the elements window through
 * OpenElements. Dialogs opened by a click are handled in the lambda given to Answer, and handlers
 * the controls raise only from real input are invoked through reflection. The first test follows
 * one element from creation over insertion and a save and reopen to its removal, each step relying
 * on the state the previous one left.
 */
using System.Reflection;
using AVALibrary.ExchangeUi;
using AVALibrary.TextBrowser;
using AVAUI.Elemente;
using AVAUI.General;
using AVA.Tests.AVAUI.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Logics;
using LanbeVio.Reporting;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// The main window's "Elemente" button (see MainWindow): project elements made of LV positions
    /// with their quantity codes, inserted into the LV with a quantity.
    /// </summary>
    public class ElementTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        [Fact]
        public void ANewElementInsertedIntoTheLvGivesItsPositionTheQuantityAndStaysAfterSaveAndOpen()
        {
            _mw.Show();
            // The project text in group 01.01 of FF is the position the element will refer to; the
            // text selection below finds it under those nodes.
            var pos = AddProjectText("Mauerwerk");
            var list = OpenElements();

            // Neu: name, Wert1 12,5, position "Mauerwerk" from the text selection with code V1 picked
            // from the cell's list and factor 2
            Form selectionOwner = null;
            _mw.Answer<FormElementNew>(() => Click(list, "buttonNew"), f =>
            {
                try
                {
                    MainWindow.WaitFor(() => !f.IsLoading, 30, "for the element dialog");
                    FormDriver.Find<TextBox>(f, "textBoxName").Text = "Wand";
                    // typed, and the box left: the code V1 is then offered in the cells' list
                    var value1 = FormDriver.Find<TextBox>(f, "textBoxValue1");
                    // SelectedText puts the value in as if typed at the caret into the empty box.
                    value1.SelectedText = "12,5";
                    // OnLeave is protected on Control, so reflection raises it without moving
                    // focus.
                    typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(value1, [EventArgs.Empty]);
                    // the selection is a dialog over the element dialog (beside it, it fell behind for good)
                    _mw.Answer<FormPositionSelection>(() => FormDriver.Find<Button>(f, "buttonPosition").PerformClick(), selection =>
                    {
                        // Kept so that afterwards it can be checked that the element dialog owns
                        // the selection.
                        selectionOwner = selection.Owner;
                        MainWindow.WaitFor(() => !selection.IsLoading, 30, "for the text selection");
                        var browser = FormDriver.All(selection).OfType<PositionstextBrowser>().Single();
                        var tree = FormDriver.All(browser).OfType<TreeView>().Single();
                        // FF, 01 and 01 are the book and group where AddProjectText put the text
                        // Mauerwerk.
                        tree.SelectedNode = tree.Nodes["FF"].Nodes["01"].Nodes["01"];
                        var texts = FormDriver.All(browser).OfType<AvaDataGridView>().Single();
                        texts.SelectRow(0);
                        // The private double-click handler gets the event arguments a left double
                        // click on row 0 would give, taking that row's text into the element.
                        typeof(PositionstextBrowser).GetMethod("dataGridView_CellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)!
                            .Invoke(browser, [texts, new DataGridViewCellMouseEventArgs(1, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0))]);
                        selection.Close();
                    });
                    var grid = FormDriver.Find<AvaDataGridView>(f, "dataGridViewPositions");
                    // the factor typed into its cell, as the grid's editing control gets it
                    grid.CurrentCell = grid["Faktor", 0];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "2";
                    // the click as the grid gets it from the mouse opens the cell's list; V1 is picked from it
                    grid.CurrentCell = grid["M-Code", 0];
                    // OnCellClick is protected, so it is called through reflection; after it the
                    // editing control is a ComboBox.
                    typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)!
                        .Invoke(grid, [new DataGridViewCellEventArgs(grid.Columns["M-Code"].Index, 0)]);
                    ((ComboBox)grid.EditingControl).SelectedItem = "V1";
                    FormDriver.Find<Button>(f, "buttonOK").PerformClick();
                }
                finally
                {
                    // Closed here also when a step above throws, so the dialog is not left open.
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            });
            Assert.IsType<FormElementNew>(selectionOwner);
            var element = Assert.Single(_mw.Dc.Project.ElementCol);
            Assert.Equal(12.5m, element.DefinedProperties.Single(p => p.Index == "Value1").DecimalValue);
            Assert.Equal(("V1", 2m), (element.Positions.Single().Reference, element.Positions.Single().Faktor));
            // Cleared so the final check for no messages concerns only the removal.
            _mw.Messages.Clear(); // the report "Element erfolgreich gespeichert"

            // Einfügen, then the inserted element's quantity 3
            Grid(list, "dataGridViewProjectElements").SelectRow(0);
            Click(list, "buttonInsert");
            // Inserting takes Wert1 12.5 through code V1 times factor 2: 12.5 × 2 = 25.
            Assert.Equal(25m, Quantity());
            var inserted = Grid(list, "dataGridViewInsertedElemente");
            inserted.SelectRow(0);
            // Setting the cell's value raises no CellEndEdit, so the handler is called by hand to
            // pass the quantity on: 25 × 3 = 75.
            inserted.Rows[0].Cells["Menge"].Value = 3m;
            typeof(ProjectElementListControl).GetMethod("dataGridViewInsertedElemente_CellEndEdit", BindingFlags.Instance | BindingFlags.NonPublic)!
                .Invoke(list, [inserted, new DataGridViewCellEventArgs(inserted.Columns["Menge"].Index, 0)]);
            Assert.Equal(75m, Quantity());
            // The elements window is closed before the main window's menus are used.
            list.FindForm().Close();

            // Saved as project Haus with LV Rohbau, the names that make up the menu entry reopened
            // below.
            _mw.Answer<FormProjectSaveDialog>(() => _mw.Click("menuProjektSaveAs"), d =>
            {
                FormDriver.Find<ComboBox>(d, "comboBoxProject").Text = "Haus";
                FormDriver.Find<ComboBox>(d, "comboBoxLv").Text = "Rohbau";
                FormDriver.Find<Button>(d, "buttonOK").PerformClick();
            });
            _mw.WaitIdle();
            // A new project is opened in between, so what the reopen shows came from the saved
            // project.
            _mw.Click("menuProjektNew");
            _mw.WaitIdle();
            ((ToolStripMenuItem)_mw.Item("menuProject")).DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == "Haus | LV: Rohbau").PerformClick();
            _mw.WaitIdle();

            // All three values survive the reopen: quantity 75, the element Wand and its insertion
            // with quantity 3.
            Assert.Equal(75m, Quantity());
            Assert.Equal("Wand", Assert.Single(_mw.Dc.Project.ElementCol).Name);
            Assert.Equal(3m, Assert.Single(_mw.Dc.Project.InsertedElementCol).Menge);

            // Löschen of the inserted element takes its position out of the LV again
            list = OpenElements();
            Grid(list, "dataGridViewInsertedElemente").SelectRow(0);
            Click(list, "buttonRemoveEingefuegteElemente");
            Pump(); // the main window's refresh after the removal ends in the message loop
            Assert.Empty(_mw.Dc.Project.InsertedElementCol);
            // Compared by TextIndex, no position of the text AddProjectText added is left in the
            // LV.
            Assert.DoesNotContain(_mw.Dc.Project.Positions, p => p.TextIndex == pos.TextIndex);
            Assert.Empty(_mw.Messages);
        }

        [Fact]
        public void AnElementWithoutNameIsReportedAsNotSaved()
        {
            _mw.Show();
            var list = OpenElements();

            string heading = null;
            _mw.Answer<FormElementNew>(() => Click(list, "buttonNew"), f =>
            {
                try
                {
                    MainWindow.WaitFor(() => !f.IsLoading, 30, "for the element dialog");
                    // an element of the project only: OK needs no check of the shared catalogue's folder
                    FormDriver.Find<CheckBox>(f, "checkBoxGlobalElement").Checked = false;
                    // With no name OK does not save but opens the error protocol, whose heading is
                    // kept for the assert.
                    _mw.Answer<FormErrorProtocol>(() => FormDriver.Find<Button>(f, "buttonOK").PerformClick(), p =>
                    {
                        heading = p.Controls.Find("textBoxError", true).Single().Text;
                        p.Close();
                    });
                }
                finally
                {
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            });

            Assert.Empty(_mw.Dc.Project.ElementCol);
            Assert.Equal("Speichern des Elements abgebrochen", heading);
        }

        [Fact]
        public void ANewElementOfTheProjectIsNotMarkedForTheSharedCatalogue()
        {
            _mw.Show();
            var list = OpenElements();

            bool? shared = null;
            _mw.Answer<FormElementNew>(() => Click(list, "buttonNew"), f =>
            {
                try
                {
                    MainWindow.WaitFor(() => !f.IsLoading, 30, "for the element dialog");
                    // Read right after loading, before anything in the dialog is changed.
                    shared = FormDriver.Find<CheckBox>(f, "checkBoxGlobalElement").Checked;
                }
                finally
                {
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            });

            Assert.False(shared);
        }

        private ProjectElementListControl OpenElements()
        {
            FormDriver.Find<Button>(_mw.Form, "buttonElemente").PerformClick();
            // Single with Visible skips hidden FormElemente instances still among the open forms.
            var form = Application.OpenForms.OfType<FormElemente>().Single(f => f.Visible);
            MainWindow.WaitFor(() => !form.IsLoading, 30, "for the elements window");
            // The list control sits somewhere in the form's control tree, so all descendants are
            // searched.
            return FormDriver.All(form).OfType<ProjectElementListControl>().Single();
        }

        private static void Pump()
        {
            // The condition turns true only after 500 ms, so WaitFor keeps polling for that time,
            // sleeping 10 ms per poll.
            var end = DateTime.Now.AddMilliseconds(500);
            MainWindow.WaitFor(() => { Thread.Sleep(10); return DateTime.Now > end; }, 5);
        }

        /// <summary>
        /// Buttons are matched by Name among all descendants; Single fails if none or more than one
        /// carries the name.
        /// </summary>
        private static void Click(Control parent, string button) =>
            FormDriver.All(parent).OfType<Button>().Single(b => b.Name == button).PerformClick();

        private static AvaDataGridView Grid(Control parent, string name) =>
            FormDriver.All(parent).OfType<AvaDataGridView>().Single(g => g.Name == name);

        private decimal Quantity()
        {
            // The single position with keyword Mauerwerk is the one AddProjectText made; its
            // quantity is summed in its own unit.
            var pos = _mw.Dc.Project.Positions.OfType<LeistungsPosition>().Single(p => p.Stichwort == "Mauerwerk");
            return pos.Menge.GetSum(pos.Einheit, _mw.Dc.Config.Mro);
        }

        /// <summary>An LV position in group 01.01 of the program's free-text book, from a project text (Projektzusatz) in m2.</summary>
        private LeistungsPosition AddProjectText(string text)
        {
            // global:: reaches LanbeVio.Globals from the root namespace.
            var lb = global::LanbeVio.Globals.LbDictionary["FF"];
            var pt = new Positionstext(lb, "01", "01", null, null, null, "01", null, true) { Herkunft = PosHerkunft.Projektzusatz };
            pt.SetKurztext(text);
            pt.SetEinheit(new EinheitClass("m2"));
            // The text is added to the project before the position built from it is inserted.
            _mw.Dc.Project.Zusatzpositionen.Add(pt);
            var lp = new LeistungsPosition(new PositionsIndexClass(pt));
            lp.UpdatePositionPerPositionstext(pt, 0);
            var ae = new AvaError("LV");
            new LogicPos.PosInserter(_mw.Dc, _mw.Dc.Project, ae, null).InsertPositionByPosition(_mw.Dc.Project, lp, true);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            // The same FF book becomes the project's selected book.
            _mw.Dc.Project.SelectedLb = lb;
            // The position is read back from the project by its index instead of returning lp.
            return (LeistungsPosition)_mw.Dc.Project.Positions[lp.PosIndex];
        }
    }
}
