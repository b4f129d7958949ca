/*
 * Drives a calculation window opened on FormDriver's LV. The constructor waits for the load's
 * first message and then clears the driver's message list, so each test sees only the messages it
 * causes. Tests reach the window's data and menus through its private fields by reflection. They
 * put lines straight into the data or enter them through the grids and dialogs, and answer each
 * modal dialog with FormDriver.Answer. Print tests go through SheetPreview, which clicks Vorschau
 * in the print options, and PreviewText, which finds the preview that opened, exports its report
 * as text and returns that text.
 */
using System.Reflection;
using System.Windows.Forms;
using AVA.Tests.AVAUI;
using AVA.Tests.AVAUI.Mb;
using AVAKalkulation;
using AVAKalkulation.Bm;
using AVAKalkulation.K7;
using AVAKalkulation.KControls;
using AVAKalkulation.Misc;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.Reporting;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVAKalkulation
{
    /// <summary>
    /// The K sheets of the calculation window (material K4, personnel K3): their lines are entered
    /// in grids under the sheets' headings, and the amounts follow from what is entered; the
    /// Drucken menu previews each sheet.
    /// </summary>
    public sealed class KSheetTests : IDisposable
    {
        /// <summary>
        /// Answers the dialogs the window opens and collects the texts of its messages. Its Dir is
        /// the folder the tests write their exported files to.
        /// </summary>
        private readonly FormDriver _driver = new();
        private readonly FormCalcMain _form;

        public KSheetTests()
        {
            _form = new FormCalcMain(_driver.MakeLv(), true);
            _form.Show();
            // The load ends with the report of the online price service, which no server answers here.
            MainWindow.WaitFor(() => _driver.Messages.Count > 0, 60, "for the calculation window's load");
            // Cleared so that assertions on Messages, such as counting one report or expecting
            // none, count only what the test itself triggers.
            _driver.Messages.Clear();
        }

        public void Dispose()
        {
            _form.Dispose();
            _driver.Dispose();
        }

        /// <summary>Types the value into the cell and ends the edit, as a user does.</summary>
        private static void Enter(DataGridView grid, int row, string column, string value)
        {
            // The cell must be current before BeginEdit, which opens the editor on the current
            // cell. BeginEdit(true) selects the old contents, and EndEdit commits the typed text,
            // so the grid parses and stores it like typed input.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = value;
            grid.EndEdit();
        }

        private static object Value(DataGridView grid, int row, string column) => grid.Rows[row].Cells[column].Value;

        /// <summary>
        /// Reads a private instance field of the window by name. A wrong name makes GetField return
        /// null and GetValue then throws, so the test fails at once.
        /// </summary>
        private T Field<T>(string name) =>
            (T)typeof(FormCalcMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(_form);

        /// <summary>The text of the preview that <paramref name="print"/> opened, exported as PDF too when <paramref name="pdf"/> is given.</summary>
        private string PreviewText(Action print, string pdf = null)
        {
            // The previews already open are set aside, so the preview the print opened is the only
            // new form. Single throws if the print opened none or more than one.
            var before = Application.OpenForms.OfType<FormReporting>().ToList();
            print();
            var preview = Application.OpenForms.OfType<FormReporting>().Except(before).Single();
            // The text file goes into the driver's folder and is named after the preview's title
            // and the count of previews already open.
            var path = Path.Combine(_driver.Dir, preview.Text + before.Count + ".txt");
            // The preview keeps its report in the private _report field; that report's text export
            // is what the tests search.
            var report = (AvaReport)typeof(FormReporting).GetField("_report", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(preview);
            report.ExportToText(path);
            if (pdf != null)
                report.ExportToPdf(pdf);
            preview.Close();
            return File.ReadAllText(path);
        }

        /// <summary>The sheet's preview, from the Drucken menu and the options' "Vorschau".</summary>
        private string SheetPreview(string menuItem, string pdf = null) => PreviewText(() =>
            _driver.Answer<FormPrintOptions>(() => Field<ToolStripMenuItem>(menuItem).PerformClick(), options =>
            {
                // Vorschau opens the preview, which stays open while the options dialog is closed
                // to end the Answer. PreviewText then finds the preview.
                FormDriver.All(options).OfType<Button>().Single(b => b.Text == "Vorschau").PerformClick();
                options.Close();
            }), pdf);

        [Fact]
        public void SheetPrintsShowTheSheetsLines()
        {
            // These lines go straight into the window's data, not through the grids, and the
            // previews below show them.
            var cd = Field<KalkulationData>("_kalkulationData");
            cd.SelectedK3.LohnCol.Add(new K3LohnLine { Nr = 1, Bezeichnung = "Facharbeiter", KvEntgelt = 20m, Anteil = 100m });
            cd.K4.Lines.Add(new K4Line { ZaNr = 1, ZbName = "Ziegel", ZdPreisAbLieferer = 100m, ZeTransportkosten = 20m });
            cd.K6.Lines.Add(new K6Line { ZaNr = 1, ZbBezeichnung = "Bagger" });

            // Nothing is added for this sheet, so its first line's name comes from the data the
            // window loaded.
            Assert.Contains(cd.K2.Lines.First().BName, SheetPreview("k2ToolStripMenuItem"));
            // the K3 sheet on one page, its sums in bold without the markup's tags, the page's footer below
            var k3 = SheetPreview("k3ToolStripMenuItem");
            Assert.Contains("Facharbeiter", k3);
            // The wage of 20 is printed in German format as 20,00, after a tab that follows the
            // euro sign.
            Assert.Contains("€\t20,00", k3);
            Assert.DoesNotContain("<b>", k3);
            Assert.DoesNotContain("\f", k3);
            Assert.Contains("Lizenz-Nr.", k3);
            var k4 = SheetPreview("k4ToolStripMenuItem");
            Assert.Contains("Ziegel", k4);
            // 120,00 is the supplier price of 100 plus the transport of 20.
            Assert.Contains("120,00", k4);
            Assert.Contains("Bagger", SheetPreview("k6ToolStripMenuItem"));
        }

        /// <summary>
        /// Drucken → K3 → Vorschau, then Export → PDF in the preview (the file named, not opened):
        /// the preview stays in front of the options dialog. Mono hands the activation to the open
        /// modal dialog when a dialog ends, then to the ended dialog's owner, and sends back to the
        /// modal dialog every activation of a window whose loop context is the modal dialog's; the
        /// export's dialogs had no owner, and their ends cleared both contexts.
        /// </summary>
        [Fact]
        public void K3PreviewStaysInFrontOfItsOptionsAfterAnExport()
        {
            // Form's private context field, read at the end on both the preview and the options
            // dialog.
            var context = typeof(Form).GetField("context", BindingFlags.Instance | BindingFlags.NonPublic)!;
            // Collects the Owner of the question and of the save dialog; both must be the preview.
            var owners = new List<Form>();
            Field<KalkulationData>("_kalkulationData").SelectedK3.LohnCol.Add(new K3LohnLine { Nr = 1, Bezeichnung = "Facharbeiter", KvEntgelt = 20m, Anteil = 100m });
            _driver.Answer<FormPrintOptions>(() => Field<ToolStripMenuItem>("k3ToolStripMenuItem").PerformClick(), options =>
            {
                FormDriver.All(options).OfType<Button>().Single(b => b.Text == "Vorschau").PerformClick();
                // Without a preview, the test fails with the driver's messages as its text. The
                // using closes the preview at the end of the handler.
                using var preview = Application.OpenForms.OfType<FormReporting>().SingleOrDefault() ?? throw new Exception(string.Join(" / ", _driver.Messages));
                T Of<T>(object o, string name, Type type = null) => (T)(type ?? o.GetType()).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(o);
                var save = Of<SaveFileDialog>(preview, "saveFileDialog");
                // The PDF goes into the project's standard print output folder, which is created
                // beforehand and cleared of the file after the export.
                var folder = ConfigLoadHandler.GetStandardPrintOutputPath(_form.Dc.Project.ProjektDirectoryPath, _form.Dc.ConfigPrg, _form.Dc.Config);
                Directory.CreateDirectory(folder);
                var pdf = Path.Combine(folder, Path.GetFileName(_driver.Dir) + ".pdf");
                _driver.Answer<Form>(() => _driver.Answer<Form>(() => Of<ToolStripMenuItem>(preview, "PdfToolStripMenuItem").PerformClick(), question =>
                {
                    owners.Add(question.Owner);
                    // The question is answered with Nein; its text isn't checked.
                    FormDriver.All(question).OfType<Button>().Single(b => b.Text == "Nein").PerformClick();
                }), dialog =>
                {
                    owners.Add(dialog.Owner);
                    // The full path goes into the file name box, read from FileDialog's private
                    // fields, and the save button ends the dialog.
                    Of<ComboBox>(save, "fileNameComboBox", typeof(FileDialog)).Text = pdf;
                    Of<Button>(save, "openSaveButton", typeof(FileDialog)).PerformClick();
                });

                File.Delete(pdf);
                // The question and the save dialog must both belong to the preview.
                Assert.Equal(new[] { preview, preview }, owners);
                Assert.NotNull(context.GetValue(preview));
                // The preview has a loop context of its own, separate from the options dialog's
                // context.
                Assert.NotSame(context.GetValue(options), context.GetValue(preview));
                // Closing the options dialog ends the outer Answer.
                options.Close();
            });
        }

        /// <summary>
        /// The K2 layout's title stored with spacings of its own; Drucken → "Druckeinstellungen
        /// übertragen...", the title's font (second button of the fonts tab) set to 12 pt, Übernehmen:
        /// the title has the new font and keeps its spacings.
        /// </summary>
        [Fact]
        public void FontPickedInThePrintSettingsKeepsTheSheetsSpacings()
        {
            // The five spacing numbers are distinct, so the assertion below tells each of them
            // apart. They come back there as the front, back, paragraph, list-entry and table-row
            // spacings, and the paragraph indent is checked as well.
            _form.Dc.Config.DpKalkulationKalkulationK2.FTitle = new PrintFormatObject("Titel", new System.Drawing.Font("Arial", 10f),
                System.Drawing.Color.Black, 4, 5, 7, 1, 8) { ParagraphSpacing = PrintEnums.PrintParagraphIndent.Two };
            // The menu item is found by its text among the entries of the Drucken menu.
            var menu = Field<ToolStripMenuItem>("menuDrucken").DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Druckeinstellungen übertragen...");

            _driver.Answer<FormCalcPrintSettings>(menu.PerformClick, settings =>
            {
                var tabs = FormDriver.All(settings).OfType<TabControl>().Single();
                // The third tab page is the fonts tab; selecting it makes its buttons the ones
                // searched next.
                var fonts = tabs.SelectedTab = tabs.TabPages[2];
                // The second button on that tab, in the order FormDriver.All lists the controls,
                // opens the font dialog for the title.
                _driver.Answer<Form>(() => FormDriver.All(fonts).OfType<Button>().ElementAt(1).PerformClick(), dialog =>
                {
                    // The form that appears is Mono's private CommonDialog.DialogForm. Its owner
                    // field holds the FontDialog, whose private size list and OK button are driven
                    // below.
                    var fontDialog = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic)!
                        .GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(dialog);
                    T Of<T>(string name) => (T)typeof(FontDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(fontDialog);
                    var sizes = Of<ListBox>("fontsizeListBox");
                    // Exactly one entry of the size list must read 12; otherwise Single throws.
                    sizes.SelectedItem = sizes.Items.Cast<object>().Single(i => i.ToString() == "12");
                    Of<Button>("okButton").PerformClick();
                });
                // buttonApply (Übernehmen) takes the settings over into the config that is read
                // below.
                FormDriver.Find<Button>(settings, "buttonApply").PerformClick();
                settings.Close();
            });

            var title = _form.Dc.Config.DpKalkulationKalkulationK2.FTitle;
            Assert.Equal(12f, title.Font.FontValue.Size);
            Assert.Equal(new[] { 4f, 5f, 7f, 1f, 8f }, new[] { title.SpacingFront, title.SpacingBack, title.SpacingParagraph, title.SpacingListEntries, title.SpacingTableRows });
            Assert.Equal(PrintEnums.PrintParagraphIndent.Two, title.ParagraphSpacing);
        }

        [Fact]
        public void K3PdfPrintsItsSumSignsAndItsLineLabelsWhole()
        {
            Field<KalkulationData>("_kalkulationData").SelectedK3.LohnCol.Add(new K3LohnLine { Nr = 1, Bezeichnung = "Facharbeiter", KvEntgelt = 20m, Anteil = 100m });
            var pdf = Path.Combine(_driver.Dir, "k3.pdf");
            // The preview is exported as a PDF into the driver's folder, besides the text export.
            SheetPreview("k3ToolStripMenuItem", pdf);

            // the words of each line of the page, apart where their letters stand apart
            using var document = UglyToad.PdfPig.PdfDocument.Open(pdf);
            // Rounding each word's bottom edge puts words of one baseline into one group even when
            // their coordinates differ by fractions. Ordering by the left edge then restores the
            // reading order.
            var lines = document.GetPage(1).GetWords().GroupBy(w => Math.Round(w.BoundingBox.Bottom))
                .Select(l => string.Join(" ", l.OrderBy(w => w.BoundingBox.Left).Select(w => w.Text))).ToList();
            Assert.Contains(lines, l => l.Contains("Gewichtetes kollektivvertragliches Entgelt"));
            Assert.Contains(lines, l => l.Contains("Anteil für unproduktive Zeiten"));
            // The sum sign Σ must stand in the PDF together with its label text.
            Assert.Contains(lines, l => l.Contains("Σ B3 und B4"));
        }

        [Fact]
        public void K3PrintShowsTheLastOfTenWorkingTimeLines()
        {
            var k3 = Field<KalkulationData>("_kalkulationData").SelectedK3;
            k3.LohnCol.Add(new K3LohnLine { Nr = 1, Bezeichnung = "Facharbeiter", KvEntgelt = 20m, Anteil = 100m });
            // The sheet's existing working-time lines are removed, so exactly these ten are
            // printed.
            k3.ArbeitszeitCol.Clear();
            // The names run from Zeitlinie A for Nr 1 to Zeitlinie J for Nr 10, each with 4 hours.
            for (var nr = 1; nr <= 10; nr++)
                k3.ArbeitszeitCol.Add(new K3ArbeitszeitLine { Nr = nr, Bezeichnung = "Zeitlinie " + (char)('A' + nr - 1), Stunden = 4m });

            var text = SheetPreview("k3ToolStripMenuItem");

            Assert.Contains("Zeitlinie I", text);
            Assert.Contains("Zeitlinie J", text);
        }

        /// <summary>A K7 sheet for "Putz": 0.75 hours of a wage of 40.00 named "Putz auftragen".</summary>
        private void PutzSheet(KalkulationData cd)
        {
            var pos = FormDriver.Position(_form.Dc, "Putz");
            var k7 = new K7Data();
            // The sheet takes the position's info before any line is inserted into it.
            k7.InitPosInfo(pos, _form.Dc.Config.Mro);
            var lohn = new BmLohn { Name = "L1", Bezeichnung = "Putz auftragen", Einheit = "h", KostenLohn = 40m };
            cd.Bm.AddItem(lohn);
            // The formula 3/4 gives 0.75 hours; at 40.00 the sheet's price comes to 30, as the
            // save test asserts.
            k7.Calc.InsertLine(new CalcLineRechenzeile { FormelAnsatz = "3/4", BmRef = lohn }, 1);
            var ae = new AvaError("K7");
            k7.Calc.ReAssemble(ae);
            k7.Calc.ReCalculate(ae);
            // The sheet is stored under its own Index. Tests read it back by the position's
            // PosIndex, so they rely on the two being the same key.
            cd.K7Col[k7.Index] = k7;
        }

        [Fact]
        public void CalculationSavedAndOpenedAgainKeepsItsSheets()
        {
            // a file of its own in the work folder
            _form.Dc.Project.Id.LeistungsverzeichnisName = "Kalk-" + Guid.NewGuid().ToString("N");
            var cd = Field<KalkulationData>("_kalkulationData");
            PutzSheet(cd);
            cd.K4.Lines.Add(new K4Line { ZaNr = 1, ZbName = "Ziegel", ZdPreisAbLieferer = 100m });
            // Save, then New. The check that K4 is empty after New proves that the load below
            // restores the lines rather than finding them still in memory.
            Field<ToolStripMenuItem>("menuDateiCalcSave").PerformClick();
            Field<ToolStripMenuItem>("menuDateiCalcNew").PerformClick();
            Assert.Empty(Field<KalkulationData>("_kalkulationData").K4.Lines);

            // Load opens the file saved above. The field is read again afterwards, so the
            // assertions see whatever object it holds after loading.
            Field<ToolStripMenuItem>("menuDateiCalcLoad").PerformClick();

            var loaded = Field<KalkulationData>("_kalkulationData");
            // 30 is 0.75 hours at 40.00, from PutzSheet.
            Assert.Equal(30m, loaded.K7Col[FormDriver.Position(_form.Dc, "Putz").PosIndex].GetPreis(false));
            FormDriver.Find<TabControl>(_form, "tabControl").SelectedTab = FormDriver.Find<TabPage>(_form, "tabPageK4");
            // Ziegel must also reach the first row of the K4 tab's grid, not only the data.
            Assert.Equal("Ziegel", Value(FormDriver.Find<DataGridView>(FormDriver.Find<K4Control>(_form, "k4Control"), "dataGridView"), 0, "ZbName"));
            // Removes the file that the save wrote.
            File.Delete(KalkulationData.GetFilePath(_form.Dc.Project, false));
        }

        [Fact]
        public void K7PrintOfTheSelectedRowShowsItsSheet()
        {
            var pos = FormDriver.Position(_form.Dc, "Putz");
            PutzSheet(Field<KalkulationData>("_kalkulationData"));
            var grid = Field<AvaDataGridView>("dataGridViewPositions");
            // The selected grid row decides which sheet menuDruckenK7Selected prints.
            grid.SelectRow(grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["PosIndex"].Value?.ToString() == pos.PosIndex).Index);

            var text = PreviewText(() => _driver.Answer<FormK7PrintProtokoll>(() => Field<ToolStripMenuItem>("menuDruckenK7Selected").PerformClick(), options =>
            {
                FormDriver.Find<Button>(options, "buttonPdf").PerformClick();
                // Waits until either a preview opens or a message arrives. A message then fails
                // the next assertion, with its text shown.
                MainWindow.WaitFor(() => Application.OpenForms.OfType<FormReporting>().Any() || _driver.Messages.Count > 0, 60, "for the K7 preview");
                Assert.True(_driver.Messages.Count == 0, string.Join(" / ", _driver.Messages));
                options.Close();
            }));

            Assert.Contains("Putz auftragen", text);
            // Only the selected sheet is printed, so Mauerwerk must not appear in the text.
            Assert.DoesNotContain("Mauerwerk", text);
        }

        /// <summary>Sends the key to the control as the message loop does: first as a command key, then to the control itself.</summary>
        private static void Key(Control control, Keys key)
        {
            // 0x100 is WM_KEYDOWN, carrying the key code as its wParam.
            var msg = Message.Create(control.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            // PreProcessMessage handles command and dialog keys and returns true when it did. Only
            // otherwise is the key handed to the control's private ProcessKeyMessage.
            if (!control.PreProcessMessage(ref msg))
                typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(control, [msg]);
        }

        [Fact]
        public void K7SheetShowsItsFirstLineForEditingAndTakesTheResourceChosenWithTheKeys()
        {
            var cd = Field<KalkulationData>("_kalkulationData");
            var pos = FormDriver.Position(_form.Dc, "Putz");
            PutzSheet(cd);
            // A second wage resource, L2 Helfer at 20.00 per hour, beside PutzSheet's Putz
            // auftragen.
            cd.Bm.AddItem(new BmLohn { Name = "L2", Bezeichnung = "Helfer", Einheit = "h", KostenLohn = 20m });
            // Selecting the position's row decides which sheet buttonK7 opens.
            Field<AvaDataGridView>("dataGridViewPositions").SelectedIndex = pos.PosIndex;

            _driver.Answer<FormK7>(() => FormDriver.Find<Button>(_form, "buttonK7").PerformClick(), k7 =>
            {
                // line 1 is in the editor as the sheet opens
                Assert.Equal("3/4", FormDriver.Find<TextBox>(k7, "textBoxFormulaContent").Text);
                // arrow Down in the resources from "Putz auftragen" to "Helfer"
                var resources = FormDriver.Find<AvaDataGridView>(k7, "dataGridViewLohn");
                resources.Focus();
                // Down moves the current row from Putz auftragen to Helfer.
                Key(resources, Keys.Down);
                Assert.Equal("Helfer", resources.CurrentRow.Cells["Bezeichnung"].Value);
                // Übernehmen takes the chosen resource into the line being edited; OK then closes
                // the sheet.
                FormDriver.All(k7).OfType<Button>().Single(b => b.Text == "Übernehmen").PerformClick();
                FormDriver.All(k7).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });

            var line = Assert.Single(cd.K7Col[pos.PosIndex].Calc.OfType<CalcLineRechenzeile>());
            Assert.Equal("Helfer", line.BmRef.Bezeichnung);
            // 15 is the formula's 0.75 hours at Helfer's 20.00. The line keeps its formula and
            // changes only its resource.
            Assert.Equal(15m, cd.K7Col[pos.PosIndex].GetPreis(false));
        }

        [Fact]
        public void K7FormulaWithAnUnknownNameIsReportedOnceWhenTaken()
        {
            var pos = FormDriver.Position(_form.Dc, "Putz");
            Field<AvaDataGridView>("dataGridViewPositions").SelectedIndex = pos.PosIndex;
            // One count per take: how many messages so far report abc as undefined.
            var reports = new List<int>();

            _driver.Answer<FormK7>(() => FormDriver.Find<Button>(_form, "buttonK7").PerformClick(), k7 =>
            {
                // "abc" taken, then corrected to "2" and taken again
                var take = FormDriver.All(k7).OfType<Button>().Single(b => b.Text == "Übernehmen");
                // Each formula is typed, the box is left by focusing Übernehmen, and then
                // Übernehmen is clicked.
                foreach (var formula in new[] { "abc", "2" })
                {
                    Type(FormDriver.Find<TextBox>(k7, "textBoxFormulaContent"), formula, take);
                    take.PerformClick();
                    reports.Add(_driver.Messages.Count(m => m.Contains("Parameter abc nicht definiert!")));
                }
                FormDriver.All(k7).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });

            // The count is 1 after the first take and still 1 after the second. The report came
            // with abc alone, not again once the box held 2.
            Assert.Equal(new[] { 1, 1 }, reports);
            // The sheet ends with a single formula line, and that line holds the corrected 2.
            Assert.Equal("2", Assert.Single(Field<KalkulationData>("_kalkulationData").K7Col[pos.PosIndex].Calc.OfType<CalcLineRechenzeile>()).FormelAnsatz);
        }

        /// <summary>
        /// "Neue Zwischensumme", its name and variable typed, Übernehmen: the line keeps the
        /// variable, and shows it again when chosen anew in the sheet's lines.
        /// </summary>
        [Fact]
        public void K7SubtotalKeepsTheVariableTypedForIt()
        {
            var cd = Field<KalkulationData>("_kalkulationData");
            var pos = FormDriver.Position(_form.Dc, "Putz");
            PutzSheet(cd);
            Field<AvaDataGridView>("dataGridViewPositions").SelectedIndex = pos.PosIndex;
            // Set inside the handler to the variable box's text after the subtotal is chosen
            // again.
            var shown = "";

            _driver.Answer<FormK7>(() => FormDriver.Find<Button>(_form, "buttonK7").PerformClick(), k7 =>
            {
                // Finds a button by its text; the caller decides whether to click it or to focus
                // it.
                Button Click(string text) => FormDriver.All(k7).OfType<Button>().Single(b => b.Text == text);
                // Neue Zwischensumme starts the subtotal whose name and variable are typed next.
                // Each box is left by focusing Übernehmen.
                Click("Neue Zwischensumme").PerformClick();
                Type(FormDriver.Find<TextBox>(k7, "textBoxName"), "Summe Putz", Click("Übernehmen"));
                Type(FormDriver.Find<TextBox>(k7, "textBoxVariable"), "ZP", Click("Übernehmen"));
                Click("Übernehmen").PerformClick();
                // the formula line chosen, then the subtotal again
                var lines = FormDriver.All(k7).OfType<DataGridView>().First(g => g.GetType() == typeof(DataGridView));
                // The exact type test picks the plain grid of the sheet's lines and skips derived
                // grids such as AvaDataGridView. Row 0 is PutzSheet's formula line and row 1 the
                // new subtotal, so moving from one to the other loads the subtotal into the editor
                // again.
                lines.CurrentCell = lines.Rows[0].Cells[0];
                lines.CurrentCell = lines.Rows[1].Cells[0];
                shown = FormDriver.Find<TextBox>(k7, "textBoxVariable").Text;
                Click("OK").PerformClick();
            });

            Assert.Equal("ZP", Assert.Single(cd.K7Col[pos.PosIndex].Calc.OfType<CalcLineZwischensumme>()).Variable);
            Assert.Equal("ZP", shown);
        }

        /// <summary>
        /// K2 lines AGK, BGK, CGK sorted by name downwards (CGK, BGK, AGK); CGK's row dropped on the
        /// row below, as the grid reports a drag downwards: CGK takes BGK's place, AGK stays first.
        /// </summary>
        [Fact]
        public void K2LineDraggedInTheGridSortedByNameMovesThatLine()
        {
            var cd = Field<KalkulationData>("_kalkulationData");
            // The window's own lines are removed, so the grid holds only these three.
            cd.K2.Lines.Clear();
            foreach (var name in new[] { "AGK", "BGK", "CGK" })
                cd.K2.Lines.Add(new K2Line { ANr = cd.K2.Lines.Count + 1, BName = name });
            var k2 = FormDriver.Find<K2Control>(_form, "k2Control");
            // UpdateContent fills the grid from the three lines before it is sorted.
            k2.UpdateContent();
            var grid = FormDriver.Find<AvaDataGridView>(k2, "dataGridView");
            // Sorting column B downwards shows CGK in row 0, BGK in row 1 and AGK in row 2, the
            // reverse of the stored order.
            grid.Sort(grid.Columns["B"], System.ComponentModel.ListSortDirection.Descending);

            // The drag is simulated by calling the grid's private drag handler directly, with row
            // 0 as the moved row and row 1 as the target.
            typeof(K2Control).GetMethod("dataGridView_DragOperation", BindingFlags.Instance | BindingFlags.NonPublic)!
                .Invoke(k2, [grid, new DragHandlerEventArgs([0], 1)]);

            // GetListBySortId gives the stored order. If the shown row 0 had been read as the
            // first stored line, AGK would have moved instead of CGK.
            Assert.Equal(new[] { "AGK", "CGK", "BGK" }, cd.K2.Lines.GetListBySortId().Select(l => l.BName));
        }

        [Fact]
        public void MaterialSheetWorksOutTheMaterialPriceOfANewLine()
        {
            FormDriver.Find<TabControl>(_form, "tabControl").SelectedTab = FormDriver.Find<TabPage>(_form, "tabPageK4");
            var k4 = FormDriver.Find<K4Control>(_form, "k4Control");
            var grid = FormDriver.Find<DataGridView>(k4, "dataGridView");
            // Two empty lines: row 0 is filled in below, and row 1 later takes the duplicate name.
            FormDriver.Find<Button>(k4, "buttonNew").PerformClick();
            FormDriver.Find<Button>(k4, "buttonNew").PerformClick();

            // the printed sheet's headings, no property of the line
            Assert.Equal("Materialbezeichnung [B]", grid.Columns["ZbName"].HeaderText);
            // No visible column may still show its property name as its heading.
            Assert.DoesNotContain(grid.Columns.Cast<DataGridViewColumn>(), c => c.Visible && c.HeaderText == c.Name);
            // 100 from the supplier and 20 transport, 5 % overhead and 10 % overall surcharge
            Enter(grid, 0, "ZbName", "Stein");
            Enter(grid, 0, "ZdPreisAbLieferer", "100");
            Enter(grid, 0, "ZeTransportkosten", "20");
            Enter(grid, 0, "ZgZuschlagMaterialgemeinkosten", "5");
            Enter(grid, 0, "ZpZuschlag", "10");

            // 120 = 100 + 20, and 6 is 5 % of 120. 138.6 is 120 + 6 = 126, raised by 10 % (126 ×
            // 1.1).
            Assert.Equal(120m, Value(grid, 0, "ZfMaterialkostenFreiBau"));
            Assert.Equal(6m, Value(grid, 0, "ZhZuschlagMaterialgemeinkostenOnBase"));
            Assert.Equal(138.6m, Value(grid, 0, "ZqMaterialpreis"));
            // The data behind the grid, taken from the window's private field, is looked up by the
            // line's name.
            var cd = (global::LanbeVio.DataTypes.Kalkulation.KalkulationData)typeof(FormCalcMain).GetField("_kalkulationData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.GetValue(_form);
            Assert.Equal(138.6m, cd.K4.Lines["Stein"].ZqMaterialpreis);

            // the lines are found by their names, so a second "Stein" is refused
            Enter(grid, 1, "ZbName", "Stein");
            // The edit of row 1 is refused. The cell doesn't keep Stein, the data still holds two
            // lines, and a message says that the name exists already.
            Assert.NotEqual("Stein", Value(grid, 1, "ZbName"));
            Assert.Equal(2, cd.K4.Lines.Count);
            Assert.Contains(_driver.Messages, m => m.Contains("bereits vorhanden"));
        }

        [Fact]
        public void NewMaterialTakesItsSurchargeFromTheChosenK2Line()
        {
            var cd = Field<KalkulationData>("_kalkulationData");
            // A line of the test's own, whose identity is checked at the end.
            var k2 = new K2Line { ANr = 1, BName = "AGK", GZuschlagGgk = 10 };
            cd.K2.Lines.Add(k2);
            FormDriver.Find<TabControl>(_form, "tabControl").SelectedTab = FormDriver.Find<TabPage>(_form, "tabPageBm");
            var bm = FormDriver.Find<BetriebsmittelControl>(_form, "bmControl");
            FormDriver.Find<TabControl>(bm, "tabControlBm").SelectedTab = FormDriver.Find<TabPage>(bm, "tabPageMaterial");

            _driver.Answer<FormMaterial>(() => FormDriver.Find<Button>(bm, "buttonMatNew").PerformClick(), f =>
            {
                // Choosing the reference option enables the selector, which the next assertion
                // checks before a line is picked.
                FormDriver.Find<RadioButton>(f, "radioButtonZuschlagK2Ref").PerformClick();
                var selector = FormDriver.Find<KRefSelector>(f, "kRefSelectorK2");
                Assert.True(selector.Enabled);
                selector.SelectedIndex = 0;
                FormDriver.Find<Button>(f, "buttonOkay").PerformClick();
            });

            // Assert.Same demands the very K2Line object added above, not a copy with the same
            // values.
            Assert.Same(k2, Assert.Single(cd.Bm.MaterialList.Cast<global::LanbeVio.DataTypes.Kalkulation.Bm>()).K2RefSonstiges);
        }

        /// <summary>Types the text into the box and leaves it, as a user does.</summary>
        private static void Type(TextBox box, string text, Control next)
        {
            // Focus, select all and replace the selection, as typing over the box's text does.
            // Focusing next then moves the focus away, so the box's Leave and validation events
            // run.
            box.Focus();
            box.SelectAll();
            box.SelectedText = text;
            next.Focus();
        }

        [Fact]
        public void PersonnelSheetShowsItsRatesAsItsPrintNamesThemAndWorksThemOut()
        {
            FormDriver.Find<TabControl>(_form, "tabControl").SelectedTab = FormDriver.Find<TabPage>(_form, "tabPageK3");
            var k3 = FormDriver.Find<K3Control>(_form, "k3Control");
            // The texts of all labels in the details panel, searched for the names of the printed
            // lines.
            var lines = FormDriver.All(FormDriver.Find<TableLayoutPanel>(k3, "tableLayoutPanelDetails")).OfType<Label>().Select(l => l.Text).ToList();
            Assert.Contains("Anteil für unproduktive Zeiten", lines);
            Assert.Contains("Personalkosten gesamt (Mittellohnpreis)", lines);
            Assert.Equal("Direkte Personalnebenkosten...", FormDriver.Find<Button>(k3, "buttonDpnk").Text);

            // without wage lines the weighted wage (line 3) is entered: 18.00, 5 % for unproductive times
            var wage = FormDriver.Find<TextBox>(k3, "textBoxB3");
            var unproductive = FormDriver.Find<TextBox>(k3, "textBoxA4");
            // Each box is left by focusing the other, so first the wage of 18 and then the 5 % are
            // taken.
            Type(wage, "18", unproductive);
            Type(unproductive, "5", wage);

            var sheet = Field<KalkulationData>("_kalkulationData").SelectedK3;
            Assert.Equal(5m, sheet.L4UnproduktiveZeitenAnteil);
            // 5 % of 18,00 is 0,90, and 18,00 + 0,90 = 18,90; the boxes show German decimal
            // commas.
            Assert.Equal("0,90", FormDriver.Find<TextBox>(k3, "textBoxB4").Text);
            Assert.Equal("18,90", FormDriver.Find<TextBox>(k3, "textBoxB5").Text);
            // with the sheet's 66,66 % direct personnel costs
            Assert.Equal("31,50", FormDriver.Find<TextBox>(k3, "textBoxB22").Text);
            // The edits mark the control as dirty.
            Assert.True(k3.IsDirty);
        }

        [Fact]
        public void PersonnelSheetSharesTheWagesByTheirCounts()
        {
            FormDriver.Find<TabControl>(_form, "tabControl").SelectedTab = FormDriver.Find<TabPage>(_form, "tabPageK3");
            var k3 = FormDriver.Find<K3Control>(_form, "k3Control");
            var grid = FormDriver.Find<DataGridView>(k3, "gridLohn");
            // The visible headings in their order; hidden columns are left out.
            Assert.Equal(new[] { "Nr.", "Gruppe", "Bezeichnung", "KV-Entgelt", "Anzahl", "Anteil %", "Wert" },
                grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
            Assert.NotEmpty(FormDriver.Find<DataGridView>(k3, "gridArbeitszeit").Columns);

            // three workers at 20.00 and one at 30.00: shares 75 % and 25 %
            FormDriver.Find<Button>(k3, "buttonLohnNew").PerformClick();
            FormDriver.Find<Button>(k3, "buttonLohnNew").PerformClick();
            Enter(grid, 0, "KvEntgelt", "20");
            Enter(grid, 0, "Anzahl", "3");
            Enter(grid, 1, "KvEntgelt", "30");
            Enter(grid, 1, "Anzahl", "1");

            // Counts of 3 and 1 make 4 workers, so the shares are 3/4 = 75 % and 1/4 = 25 %. Row
            // 1's weighted value is 30 × 25 % = 7.5; row 0's would be 20 × 75 % = 15.
            Assert.Equal(75m, Value(grid, 0, "Anteil"));
            Assert.Equal(25m, Value(grid, 1, "Anteil"));
            Assert.Equal(7.5m, Value(grid, 1, "GewichtWert"));
            Assert.True(k3.IsDirty);
        }
    }
}
