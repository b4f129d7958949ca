using System.Reflection;
using System.Windows.Forms;
using AVAUI.Mb;
using LanbeVio;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Reporting;
using LanbeVio.UiControls.DataGrid;
using Xunit;
using static AVA.Tests.AVAUI.Mb.FormDriver;

namespace AVA.Tests.AVAUI.Mb
{
    /// <summary>
    /// The quantity calculation as the main window opens it (FormMbMain): lines are entered through
    /// the new-line dialog its buttons open, and the quantities go to the LV when the window is
    /// left with OK.
    /// </summary>
    public class MengenberechnungTests : IDisposable
    {
        private readonly FormDriver _driver = new();

        public void Dispose() => _driver.Dispose();

        private void AddLine(FormMbMain form, string button, Action<FormNewMbLine> fill) =>
            _driver.Answer<FormNewMbLine>(() => Find<Button>(form, button).PerformClick(), d =>
            {
                fill(d);
                Find<Button>(d, "buttonOkay").PerformClick();
            });

        private static void ChoosePosition(FormNewMbLine dialog, LeistungsPosition pos)
        {
            var grid = Find<AvaDataGridView>(dialog, "dataGridView");
            grid.SelectRow(grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["PosIndex"].Value == pos.PosIndex).Index);
        }

        private static void EnterFormula(FormNewMbLine dialog, string formula) =>
            Find<TextBox>(dialog, "textBoxFormulaContent").Text = formula;

        /// <summary>Opens the calculation and enters a position line with two formula lines under it.</summary>
        private FormMbMain EnterCalculation(DataControl dc, LeistungsPosition pos)
        {
            var form = new FormMbMain(dc);
            form.Show();
            AddLine(form, "buttonPosition", d => ChoosePosition(d, pos));
            AddLine(form, "buttonFormel", d => EnterFormula(d, "2*3,5"));
            AddLine(form, "buttonFormel", d => EnterFormula(d, "4+0,5"));
            return form;
        }

        private static Mengenberechnung Work(FormMbMain form) =>
            (Mengenberechnung)typeof(FormMbMain).GetField("_mbWork", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(form);

        [Fact]
        public void FormulaLinesUnderAPositionGiveItsQuantityInTheLv()
        {
            var dc = _driver.MakeLv();
            var mauerwerk = Position(dc, "Mauerwerk");
            using var form = EnterCalculation(dc, mauerwerk);

            form.DialogResult = DialogResult.OK;
            form.Close();

            Assert.Empty(_driver.Messages);
            Assert.Equal(3, dc.Project.MbCol[""].Count);
            Assert.Equal(11.5m, mauerwerk.Menge.GetSum(mauerwerk.Einheit, dc.Config.Mro));
            Assert.Equal(0m, Position(dc, "Putz").Menge.GetSum(mauerwerk.Einheit, dc.Config.Mro));
        }

        // A Select formula gives the result of the first case that holds (here the second, an OR),
        // not nothing because the first case does not hold.
        [Fact]
        public void SelectFormulaTakesTheFirstCaseThatHolds()
        {
            var dc = _driver.MakeLv();
            var mauerwerk = Position(dc, "Mauerwerk");
            using var form = new FormMbMain(dc);
            form.Show();
            AddLine(form, "buttonPosition", d => ChoosePosition(d, mauerwerk));
            AddLine(form, "buttonFormel", d => EnterFormula(d, "Select(2>3:5; (2>3) OR (2<3):7; 9)"));

            form.DialogResult = DialogResult.OK;
            form.Close();

            Assert.True(_driver.Messages.Count == 0, string.Join(" / ", _driver.Messages));
            Assert.Equal(7m, mauerwerk.Menge.GetSum(mauerwerk.Einheit, dc.Config.Mro));
        }

        [Fact]
        public void EmptyFormulaIsQuestionedBeforeItIsInserted()
        {
            var dc = _driver.MakeLv();
            using var form = new FormMbMain(dc);
            form.Show();

            AddLine(form, "buttonFormel", d => EnterFormula(d, ""));

            Assert.Contains(_driver.Messages, m => m.Contains("Die Zeile ist leer"));
        }

        [Fact]
        public void GroupChangeMovesTheLinesToThePositionInTheOtherMainGroup()
        {
            var dc = _driver.MakeLv();
            var mauerwerk = Position(dc, "Mauerwerk", "01");
            using var form = EnterCalculation(dc, mauerwerk);
            var mb = Work(form);
            var positionLine = mb.Cast<MbLine>().Single(l => l.LType == MbLineType.Position);

            // As the menu Bearbeiten / Hauptgruppe-Obergruppe tauschen opens it, with the position line chosen.
            using (var f = new FormMbEditHgOg(dc, mb, [positionLine], "Tauschen ..."))
            {
                f.Show();
                Find<TextBox>(f, "textBoxHgNumber").Text = "02";
                Find<Button>(f, "buttonOkay").PerformClick();
                Assert.Contains(_driver.Messages, m => m.Contains(mauerwerk.PrintPosNumber(false, "Z").Substring(3)));
                Assert.Single(f.NewlyAddedPositionsToLv);
            }
            form.DialogResult = DialogResult.OK;
            form.Close();

            var moved = Position(dc, "Mauerwerk", "02");
            Assert.Same(moved, positionLine.GetPosRef());
            Assert.Equal(11.5m, moved.Menge.GetSum(moved.Einheit, dc.Config.Mro));
            Assert.Equal(0m, mauerwerk.Menge.GetSum(mauerwerk.Einheit, dc.Config.Mro));
        }

        // A formula typed in the position's calculation and then left with Abbrechen is not lost
        // silently: the save question comes, and Ja gives the position its quantity.
        [Fact]
        public void PositionCalculationLeftWithCancelAsksToSave()
        {
            var dc = _driver.MakeLv();
            var mauerwerk = Position(dc, "Mauerwerk");
            using var form = new FormMbPos(dc, mauerwerk);
            form.Show();

            Find<TextBox>(form, "textBoxFormulaContent").Text = "2*3,5";
            Find<Button>(form, "buttonCancel").PerformClick();

            Assert.Contains(_driver.Messages, m => m.Contains("gespeichert"));
            Assert.Equal(7m, mauerwerk.Menge.GetSum(mauerwerk.Einheit, dc.Config.Mro));
        }

        // The PDF button commits the settings, and the format tab fills its font grid again with a
        // new table: the grid must drop the old table's rows and bind its columns to the new one.
        [Fact]
        public void QuantityProtocolIsPrintedThroughItsDialog()
        {
            var dc = _driver.MakeLv();
            using var form = EnterCalculation(dc, Position(dc, "Mauerwerk"));
            // the print texts' languages are read from the program's resources folder, as the start sets it
            dc.ConfigSys.PathResources = Directory.CreateDirectory(Path.Combine(_driver.Dir, "Resources")).FullName;
            FormReporting preview = null;

            // Drucken opens the print dialog; its PDF button builds the protocol and shows the preview.
            _driver.Answer<FormPrintMbProtokoll>(() => Find<MenuStrip>(form, "menuStrip").Items["menuDrucken"].PerformClick(), d =>
            {
                Find<Button>(d, "buttonPdf").PerformClick();
                for (var wait = DateTime.Now.AddSeconds(60); preview == null && DateTime.Now < wait; Thread.Sleep(20))
                {
                    Application.DoEvents();
                    preview = Application.OpenForms.OfType<FormReporting>().FirstOrDefault();
                }
                d.Close();
            });

            Assert.True(preview != null, string.Join(" / ", _driver.Messages));
            var pdf = Path.Combine(_driver.Dir, "mb.pdf");
            ((AvaReport)typeof(FormReporting).GetField("_report", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(preview)).ExportToPdf(pdf);
            preview.Close();
            using var doc = UglyToad.PdfPig.PdfDocument.Open(pdf);
            var text = string.Join(" ", doc.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
            Assert.Contains("Mauerwerk", text);
            Assert.Contains("2*3.5", text); // the formula as it is stored
            Assert.Contains("11,50", text);
        }

        // A ramp of formula 143 (sloped approach, vertical sides) in the position's saved
        // calculation, recalculated with Berechnen: hmax²/2 · b · (m−n), here 2²/2 · 3 · (2−1) = 6.
        [Fact]
        public void RampFormulaGivesItsVolume()
        {
            var dc = _driver.MakeLv();
            var mauerwerk = Position(dc, "Mauerwerk");
            var ramp = new Formel143();
            foreach (var (value, entered) in new[] { (ramp.b, 3m), (ramp.m, 2m), (ramp.n, 1m), (ramp.H, 2m) })
            {
                value.IsSet = true;
                value.Value = entered;
            }

            Assert.Equal(6m, CalculatedQuantity(dc, mauerwerk, ramp));
        }

        // Formula 390 from polar coordinates: four points 1 m from the station at the azimuths
        // 0°, 270°, 180° and 90° are the corners of a square of 2 m2.
        [Fact]
        public void PolygonFromAzimuthsInDegreesGivesItsArea()
        {
            var dc = _driver.MakeLv();
            var mauerwerk = Position(dc, "Mauerwerk");
            var polygon = new Formel390();
            polygon.n.IsSet = polygon.k.IsSet = true;
            polygon.n.Value = 4;
            polygon.k.Value = 0;
            polygon.Typ = Enumerable.Range(0, 4).Select(_ => new CharMb()).ToArray();
            polygon.Nr = Enumerable.Range(1, 4).Select(i => new IntMb { IsSet = true, Value = i }).ToArray();
            polygon.r = Enumerable.Range(0, 4).Select(_ => new DecimalMb { IsSet = true, Value = 1m }).ToArray();
            polygon.Azimut = new[] { 0m, 270m, 180m, 90m }.Select(a => new WinkelMb { IsSet = true, Value = a }).ToArray();
            polygon.Zenit = Enumerable.Range(0, 4).Select(_ => new WinkelMb()).ToArray();

            Assert.Equal(2m, CalculatedQuantity(dc, mauerwerk, polygon));
        }

        // Formula 404 turns a polygon about the axis x = xₐ; without an angle a full turn. The unit
        // square entered counter-clockwise, turned about x = 0, is a cylinder of radius 1 and
        // height 1: 1 · 0.5 · 2π = π.
        [Fact]
        public void PolygonEnteredCounterClockwiseGivesAPositiveRotationVolume()
        {
            var dc = _driver.MakeLv();
            var mauerwerk = Position(dc, "Mauerwerk");
            var body = new Formel404();
            body.n.IsSet = body.xa.IsSet = true;
            body.n.Value = 4;
            body.x = new[] { 0m, 1m, 1m, 0m }.Select(v => new DecimalMb { IsSet = true, Value = v }).ToArray();
            body.y = new[] { 0m, 0m, 1m, 1m }.Select(v => new DecimalMb { IsSet = true, Value = v }).ToArray();

            Assert.Equal(3.142m, CalculatedQuantity(dc, mauerwerk, body));
        }

        // The position's saved calculation holds the formula line under it; Berechnen, then OK.
        private decimal CalculatedQuantity(DataControl dc, LeistungsPosition position, Formel formula)
        {
            var mb = dc.Project.InitMengenberechnung();
            mb.AddLine(new MblPosition(position, ""), 1);
            mb.AddLine(new MblFormel(false) { Formula = formula }, 2);
            using var form = new FormMbMain(dc);
            form.Show();

            Find<Button>(form, "buttonCalculate").PerformClick();
            form.DialogResult = DialogResult.OK;
            form.Close();

            Assert.Empty(_driver.Messages);
            return position.Menge.GetSum(position.Einheit, dc.Config.Mro);
        }

        [Fact]
        public void MovedLineLeavesItsPlace()
        {
            var dc = _driver.MakeLv();
            using var form = EnterCalculation(dc, Position(dc, "Mauerwerk"));
            var mb = Work(form);
            var last = mb.Cast<MbLine>().Last();
            var grid = Find<AvaDataGridView>(form, "dataGridView1");
            grid.SelectRow(grid.Rows.Count - 1);

            // Kopieren opens the copy/move dialog; Verschieben chosen, inserted after the position line.
            _driver.Answer<FormMbVerschiebenKopieren>(() => Find<Button>(form, "buttonCopy").PerformClick(), d =>
            {
                All(d).OfType<RadioButton>().Single(r => r.Text == "Verschieben").Checked = true;
                All(d).OfType<NumericUpDown>().Single().Value = mb.Cast<MbLine>().First().LineNumber;
                d.AcceptButton.PerformClick();
            });

            Assert.Empty(_driver.Messages);
            Assert.Equal(new[] { "", "4+0.5", "2*3.5" }, mb.Cast<MbLine>().Select(l => (l as MblFormel)?.FormulaContent ?? ""));
            Assert.Same(last, mb.Cast<MbLine>().ElementAt(1));
        }
    }
}
