/*
 * The dialog edits a copy of a K7 sheet, or a new sheet set up from the position, and Cancel
 * discards it. The lines appear in a read-only grid whose rows carry their CalcLine in Tag.
 * Selecting a row loads that line into the editor control for its type, and Übernehmen takes the
 * editor's line into the sheet. Every change, whether apply, delete or move, ends in Recalculate,
 * which renumbers and recalculates the lines, refills the grid, reselects a line and updates the
 * price label. OK hands the sheet to KalkulationData only when something was changed.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.External.Eurobau;
using LanbeVio.UiControls;

namespace AVAKalkulation.K7
{
    /// <summary>
    /// K7 sheet of one position: its calculation lines (formula, variable, comment, subtotal),
    /// edited one at a time in the calc-line control of the line's kind, and the unit price the
    /// lines give. The sheet is edited on a copy; OK puts it into the calculation.
    /// </summary>
    public class FormK7 : AvaForm
    {
        private readonly KalkulationData _cd;
        private readonly CalcPosition _cp;
        private readonly EurobauHandler? _eh;
        private readonly K7Data _k7;
        /// <summary>
        /// This tells SaveSheet whether an emptied sheet has to be removed from the calculation or
        /// was never in it.
        /// </summary>
        private readonly bool _existed;
        /// <summary>
        /// Apply, delete and move set this flag; without it, OK writes nothing.
        /// </summary>
        private bool _changed;

        private readonly DataGridView gridLines;
        private readonly Panel panelEditor;
        private readonly Label labelEditor;
        private readonly Label labelPreis;
        /// <summary>
        /// The editor is kept and reused while the line type stays the same, and it is replaced
        /// when the type changes.
        /// </summary>
        private CalcLineControl? _editor;
        /// <summary>The line the editor shows; null while a new line is being written.</summary>
        private CalcLine? _editedLine;
        /// <summary>
        /// This starts as a formula, matching the editor CreateEditor builds for any unlisted type.
        /// </summary>
        private CalcLineType _editedType = CalcLineType.Rechenzeile;
        /// <summary>True while Recalculate refills the grid, whose selection moves on the way.</summary>
        private bool _refilling;

        /// <summary>
        /// Raised after the sheet was put into the calculation, so the main window shows the new prices.
        /// </summary>
        public event EventHandler? UpdateFormMain;

        public FormK7(DataControl dc, EurobauHandler? eh, KalkulationData cd, CalcPosition cp, K7Data? k7)
            : base(dc)
        {
            _cd = cd;
            _cp = cp;
            _eh = eh;
            _existed = k7 != null;
            // An existing sheet is copied, so edits stay off the calculation until OK. A new one
            // takes its position data from the position.
            _k7 = k7 != null ? new K7Data(k7) : new K7Data();
            if (k7 == null)
                _k7.InitPosInfo(cp.PosRef, dc.Config.Mro);

            Text = "K7 Preisermittlung - " + cp.PosNumber + " " + cp.Stichwort;
            Size = new Size(1000, 700);
            StartPosition = FormStartPosition.CenterParent;

            gridLines = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            gridLines.Columns.Add("Nr", "Nr");
            gridLines.Columns.Add("Art", "Art");
            gridLines.Columns.Add("Text", "Text");
            gridLines.Columns.Add("Ansatz", "Ansatz");
            gridLines.Columns.Add("Ergebnis", "Ergebnis");
            gridLines.Columns["Nr"].FillWeight = 8;
            gridLines.Columns["Art"].FillWeight = 14;
            gridLines.Columns["Ergebnis"].FillWeight = 15;
            gridLines.Columns["Ergebnis"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Selection changes during a refill are ignored; Recalculate shows the final line
            // itself.
            gridLines.SelectionChanged += (_, _) =>
            {
                if (!_refilling)
                    ShowLine(SelectedLine);
            };

            var tools = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            AddButton(tools, "Neue Formel", () => NewLine(CalcLineType.Rechenzeile));
            AddButton(tools, "Neue Variable", () => NewLine(CalcLineType.Variable));
            AddButton(tools, "Neuer Kommentar", () => NewLine(CalcLineType.Comment));
            AddButton(tools, "Neue Zwischensumme", () => NewLine(CalcLineType.Zwischensumme));
            AddButton(tools, "Löschen", DeleteLine);
            AddButton(tools, "Nach oben", () => MoveLine(-1));
            AddButton(tools, "Nach unten", () => MoveLine(1));

            labelEditor = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(3) };
            panelEditor = new Panel { Dock = DockStyle.Fill };
            var editorButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            AddButton(editorButtons, "Übernehmen", ApplyLine);
            var editorBox = new Panel { Dock = DockStyle.Bottom, Height = 280 };
            editorBox.Controls.Add(panelEditor);
            editorBox.Controls.Add(labelEditor);
            editorBox.Controls.Add(editorButtons);

            labelPreis = new Label { Dock = DockStyle.Bottom, AutoSize = true, Padding = new Padding(3), Font = new Font(Font, FontStyle.Bold) };
            var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var buttonCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            // SaveSheet runs within the click, before DialogResult.OK closes the dialog.
            buttonOk.Click += (_, _) => SaveSheet();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOk);
            CancelButton = buttonCancel;

            // The Fill grid is added first because docking starts with the last-added control, so
            // the edge panels take their space before the grid.
            Controls.Add(gridLines);
            Controls.Add(tools);
            Controls.Add(editorBox);
            Controls.Add(labelPreis);
            Controls.Add(buttons);

            Load += (_, _) =>
            {
                // The first Recalculate fills the grid, and an empty sheet opens with a new
                // formula line in the editor.
                Recalculate();
                if (_k7.Calc.Count == 0)
                    NewLine(CalcLineType.Rechenzeile);
            };
        }

        /// <summary>The sheet as edited (a copy until OK).</summary>
        public K7Data K7 => _k7;

        private static void AddButton(FlowLayoutPanel panel, string text, Action action)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (_, _) => action();
            panel.Controls.Add(button);
        }

        /// <summary>
        /// This is null when the grid has no current row.
        /// </summary>
        private CalcLine? SelectedLine =>
            gridLines.CurrentRow?.Tag as CalcLine;

        /// <summary>
        /// Indexes outside the rows give null. Moving the top row up asks for row -1 and so does
        /// nothing.
        /// </summary>
        private CalcLine? LineOf(int rowIndex) =>
            rowIndex >= 0 && rowIndex < gridLines.Rows.Count ? gridLines.Rows[rowIndex].Tag as CalcLine : null;

        /// <summary>
        /// Renumbers and recalculates the lines, refills the grid and shows the prices.
        /// </summary>
        private void Recalculate(CalcLine? select = null)
        {
            var ae = new AvaError(Properties.Resources.K7_CalculateAnsatzTitle);
            // The lines are reassembled before they are recalculated. Errors from both steps
            // collect in ae and are reported at the end.
            _k7.Calc.ReAssemble(ae);
            _k7.Calc.ReCalculate(ae);

            // the grid selects while it is refilled (a removed row on Clear, the first row added more
            // than once): the editor shows the line it ends on, once
            _refilling = true;
            gridLines.SuspendLayout();
            gridLines.Rows.Clear();
            // Rows follow the line numbers, not the order in the collection.
            foreach (var line in _k7.Calc.OrderBy(l => l.LineNumber))
            {
                // the row carries its line when it is added: the first row added becomes current
                var gridRow = new DataGridViewRow { Tag = line };
                // Comment lines show no result. Other results are rounded to DigitsK7Rechenzeile
                // and formatted with that many decimals.
                gridRow.CreateCells(gridLines, line.LineNr, line.LType.FullDisplay, line.Text, line.Ansatz,
                    line.LType == CalcLineType.Comment ? "" : KalkGlobals.ApplyRounding(line.Result, KalkGlobals.DigitsK7Rechenzeile).ToString("N" + KalkGlobals.DigitsK7Rechenzeile));
                int row = gridLines.Rows.Add(gridRow);
                // Making the wanted line's cell current makes its row CurrentRow. Without a line
                // to select, the current row stays where the adds left it.
                if (line == select)
                    gridLines.CurrentCell = gridLines.Rows[row].Cells[0];
            }
            gridLines.ResumeLayout();
            _refilling = false;
            // With _refilling cleared, the editor loads the line the selection ended on, just
            // once.
            ShowLine(SelectedLine);

            labelPreis.Text = string.Format("Lohn: {0:N2}   Sonstiges: {1:N2}   Einheitspreis: {2:N2} je {3}   Lohnstunden: {4:N3}",
                _k7.GetLohn(false), _k7.GetSonstiges(false), _k7.GetPreis(false), _k7.Einheit, _k7.LohnStunden);

            // The sheet's calculation errors are reported only after the grid and prices are
            // shown.
            ae.ShowReportWhenError(Dc, Properties.Resources.K7_CalculateAnsatzError, false);
        }

        private CalcLineControl CreateEditor(CalcLineType type)
        {
            if (type == CalcLineType.Variable) return new CalcLineControlVariable();
            if (type == CalcLineType.Comment) return new CalcLineControlComment();
            if (type == CalcLineType.Zwischensumme) return new CalcLineControlZwischensumme();
            return new CalcLineControlFormel(Dc, _cd);
        }

        private void ShowEditor(CalcLineType type, CalcLine line)
        {
            // A new control is made only for a different type, and the old one is disposed first.
            if (_editor == null || _editedType != type)
            {
                _editor?.Dispose();
                _editor = CreateEditor(type);
                _editor.Dock = DockStyle.Fill;
                panelEditor.Controls.Clear();
                panelEditor.Controls.Add(_editor);
            }

            _editedType = type;
            // FormIsLoading brackets the filling, so the control can tell loading from user input.
            _editor.FormIsLoading = true;
            _editor.InitControl(Dc, _k7.Calc, line.LineNumber);
            _editor.SetForm(line);
            if (_editor is CalcLineControlFormel formel)
                formel.SetSelection();
            _editor.FormIsLoading = false;
        }

        private void ShowLine(CalcLine? line)
        {
            if (line == null)
                return;
            // the line just taken from the editor is in it already; loading it again checks its formula again
            bool inEditor = line == _editedLine;
            _editedLine = line;
            labelEditor.Text = "Zeile " + line.LineNr + " (" + line.LType.FullDisplay + ")";
            if (!inEditor)
                ShowEditor(line.LType, line);
        }

        private void NewLine(CalcLineType type)
        {
            var line = CalcLine.Create(type);
            if (line == null)
                return;
            line.LineNumber = (SelectedLine?.LineNumber ?? _k7.Calc.GetLastCalcLine(0)) + 1;
            // A null edited line tells ApplyLine to insert rather than replace.
            _editedLine = null;
            labelEditor.Text = "Neue Zeile (" + type.FullDisplay + ")";
            ShowEditor(type, line);
            _editor?.FocusInput();
        }

        /// <summary>
        /// Takes the editor's line into the sheet: it replaces the shown line, or a new line goes
        /// after the chosen one.
        /// </summary>
        private void ApplyLine()
        {
            if (_editor == null)
                return;
            // Only lines other than formulas go through ValidateContent here.
            if (_editedType != CalcLineType.Rechenzeile && !_editor.ValidateContent(false))
                return;

            var ae = new AvaError(Properties.Resources.K7_CalculateAnsatzTitle);
            var saved = _editor.SaveForm(ae);
            // Nothing in the sheet changes when the editor gives no line or ShowReportWhenError
            // returns false.
            if (saved == null || !ae.ShowReportWhenError(Dc, Properties.Resources.K7_CalculateAnsatzError, false))
                return;

            if (_editedLine != null)
            {
                // A replaced line keeps its old number, so it goes back in at the same place.
                saved.LineNumber = _editedLine.LineNumber;
                _k7.Calc.Remove(_editedLine);
                _k7.Calc.InsertLine(saved, saved.LineNumber);
            }
            else
            {
                var current = SelectedLine;
                // A new line goes after the current row's line, or relative to GetLastCalcLine(0)
                // when no row is selected.
                var ip = new CalcLineCol.InsertParams(_k7.Calc, _editedType, current?.LineNumber ?? _k7.Calc.GetLastCalcLine(0))
                {
                    NewItem = saved,
                    InsertBefore = false
                };
                _k7.Calc.InsertLine(ip);
            }

            _changed = true;
            // Setting the edited line before Recalculate lets the reselection find it already in
            // the editor.
            _editedLine = saved;
            Recalculate(saved);
        }

        private void DeleteLine()
        {
            var line = SelectedLine;
            if (line == null)
                return;
            _k7.Calc.Remove(line);
            // The editor no longer stands for a line in the sheet, so the next selected row is
            // loaded.
            _editedLine = null;
            _changed = true;
            Recalculate();
        }

        private void MoveLine(int direction)
        {
            var line = SelectedLine;
            int row = gridLines.CurrentRow?.Index ?? -1;
            // The target is the neighbouring row in the given direction, -1 up or 1 down, and
            // there is none at the ends.
            var target = LineOf(row + direction);
            if (line == null || target == null)
                return;
            var ae = new AvaError("K7-Zeilen verschieben");
            _k7.Calc.Move([line], target, direction, ae);
            _changed = true;
            // The moved line is reselected, so repeated clicks keep moving the same line.
            Recalculate(line);
        }

        /// <summary>
        /// Puts the edited sheet into the calculation; a sheet left without lines is taken out.
        /// </summary>
        private void SaveSheet()
        {
            // An unchanged sheet is not written, so a new sheet is never added unless a line was
            // applied.
            if (!_changed)
                return;

            if (_k7.Calc.Count == 0)
            {
                // An emptied sheet is removed only if it was in the calculation before; a new
                // empty sheet is never added.
                if (_existed)
                    _cd.K7Col.Remove(_k7.Index);
            }
            else
            {
                // The index assignment replaces the old sheet under the same index, or adds the
                // new one.
                _cd.K7Col[_k7.Index] = _k7;
            }

            // The calculation is marked dirty before the main window is told to refresh.
            _cd.IsDirty = true;
            UpdateFormMain?.Invoke(this, EventArgs.Empty);
        }
    }
}
