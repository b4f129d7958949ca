/*
 * A dialog for viewing and editing chain factors (Verkettungsfaktoren) of BK indices, one row per
 * index and base/target year pair. The constructor stores the caller's collection as the target
 * and the result of its ItemCopy as the working collection. Rows are loaded from the working
 * collection into the grid's DataTable, where all adding, removing, editing and recalculating
 * happens. On OK the rows are written back into the working collection and then copied into the
 * target. A cache of the Letztindex and Statistik Austria factors per "BKI|base|target" key sets
 * each row's hidden Format flag, which colors the row.
 */
namespace AVAAbrechnung.BkIndex
{
    using LanbeVio;
    using LanbeVio.Config.Output;
    using LanbeVio.DataTypes;
    using LanbeVio.DataTypes.Error;
    using LanbeVio.DataTypes.Preis;
    using LanbeVio.UiControls;
    using LanbeVio.UiControls.DataGrid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog form whose grid rows are keyed by a hidden Index column of the form "BKI|yyyy|yyyy".
    /// Every lookup by Select and every cache key in this class builds that same string.
    /// </summary>
    public class FormVerkettungsfaktoren : AvaForm
    {
        /// <summary>
        /// Working collection from ItemCopy. It is filled into the grid, rebuilt by SaveControl,
        /// and only then copied into _target.
        /// </summary>
        private readonly BkIndexCollection _bkiCol;
        /// <summary>
        /// The collection passed to the constructor. It is written only in buttonOkay_Click, which
        /// replaces each matching entry's PredefinedVerkettungsfaktorCol.
        /// </summary>
        private readonly BkIndexCollection _target;
        /// <summary>
        /// Constructor flag, combined with the configuration switch in CanEditIndices. The
        /// single-argument constructor passes false, so that form is read-only.
        /// </summary>
        private readonly bool _canEdit;

        /// <summary>
        /// Default year pair, used for the input boxes, for the pair always precalculated, and for
        /// the rows that AutoAddMissingLetztindex adds.
        /// </summary>
        private const int DefaultBaseYear = 2020;
        private const int DefaultTargetYear = 2025;
        /// <summary>
        /// Values of the hidden Format column. "m" and "a" have coloring rules in InitDataGrid; "l"
        /// has none and shows with the grid's normal colors.
        /// </summary>
        private const string FormatManuel = "m";
        private const string FormatLetztindex = "l";
        private const string FormatStatistikA = "a";

        /// <summary>
        /// Summary:
        ///     Gets a value indicating whether BK index changes are allowed.
        ///     This combines the constructor flag with ConfigPrg.DisableChangeBkIndex.
        /// Returns:
        ///     true if editing is allowed; otherwise false.
        /// </summary>
        private bool CanEditIndices => _canEdit && !Dc.ConfigPrg.DisableChangeBkIndex;

        /// <summary>
        /// Opens on the program's own BkiCol with editing disabled.
        /// </summary>
        public FormVerkettungsfaktoren(DataControl dc)
            : this(dc, dc.BkiCol, false)
        {
        }
        /// <summary>
        /// Cache of precalculated values.
        /// Key: "BKI|BaseYear|TargetYear", Value: Letztindex factor and Statistik Austria factor.
        /// </summary>
        private Dictionary<string, (decimal? letztInd, decimal? austria)> _precalcVf = new();


        /// <summary>
        /// The OK button's DialogResult is reset to None so the click does not end the dialog by
        /// itself. buttonOkay_Click sets DialogResult only after SaveControl has run.
        /// </summary>
        public FormVerkettungsfaktoren(DataControl dc, BkIndexCollection collection, bool canEdit) : base(dc, null)
        {
            _target = collection;
            _bkiCol = (BkIndexCollection)collection.ItemCopy();
            _canEdit = canEdit;
            InitializeComponent();
            //
            buttonOkay.DialogResult = DialogResult.None;
        }

        #region Events

        /// <summary>
        /// The order matters: the grid columns must exist before rows are added, and
        /// PrecalcVerkettungsfaktoren fills the cache before SetControl, so DetermineFormat finds
        /// most keys already computed.
        /// </summary>
        private void FormVerkettungsfaktoren_Load(object sender, EventArgs e)
        {
            InitDataGrid();
            InitComboBox();
            InitDefaults();
            PrecalcVerkettungsfaktoren();
            //
            SetControl();
            if (CanEditIndices)
            {
                // Runs after SetControl, so its duplicate check sees the loaded rows. It runs only
                // when editing is allowed, because it adds rows.
                AutoAddMissingLetztindex();
            }

            //
            dataGridView.ReadOnly = !CanEditIndices;
            buttonAdd.Enabled = buttonRemove.Enabled = CanEditIndices;
            // Title addition
            if (!CanEditIndices)
            {
                // Appends a localized resource string to the window title when the form is
                // read-only.
                Text += new ComponentResourceManager(typeof(FormVerkettungsfaktoren)).GetString("DirectoryReadOnly");
            }
        }

        /// <summary>
        /// Fills the BKI choice with each index name and selects the first. With an empty
        /// collection nothing is selected, and TryGetInput then warns "Bitte BKI auswählen!".
        /// </summary>
        private void InitComboBox()
        {
            comboBoxBki.Items.Clear();
            foreach (var bki in _bkiCol)
            {
                comboBoxBki.Items.Add(bki.Index);
            }

            if (comboBoxBki.Items.Count > 0)
                comboBoxBki.SelectedIndex = 0;
        }

        private void InitDefaults()
        {
            textBoxYearAlt.Text = DefaultBaseYear.ToString();
            textBoxYearNeu.Text = DefaultTargetYear.ToString();
        }

        /// <summary>
        /// Builds the grid schema. The Index and Format columns are hidden: Index is the composite
        /// row key, and Format only drives the coloring rules below.
        /// </summary>
        private void InitDataGrid()
        {
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridView.InitDataColumns(
                "Index",
                "BKI",
                "Format",
                Tuple.Create<string, Type>("PreisbasisAlt", typeof(int)),
                Tuple.Create<string, Type>("PreisbasisNeu", typeof(int)),
                "Faktor".AsDecimal());
            //
            dataGridView.SetHiddenColumn("Index");
            dataGridView.SetHiddenColumn("Format");
            dataGridView.SetColumn("BKI", "Name", AvaDataType.String, 150, true, true, true);
            dataGridView.SetColumn("PreisbasisAlt", "Alt", AvaDataType.String, new[] { "0000_", "Alt_" });
            dataGridView.SetColumn("PreisbasisNeu", "Neu", AvaDataType.String, new[] { "0000_", "Neu_" });
            dataGridView.SetColumnContentAlignment("PreisbasisAlt", System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            dataGridView.SetColumnContentAlignment("PreisbasisNeu", System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            dataGridView.SetColumnNumber("Faktor", "Faktor", AvaDataType.Decimal, 8, false);
            // Column: Multi-Select
            dataGridView.SetMultiSelect("Index", false);
            // Rows whose Format is "m" are drawn with Purple and rows with "a" with DarkOrange.
            // Any other value, including "l", gets no rule.
            dataGridView.SetDgvFormatRules("Format", new AvaDgvCellFormattingSettingsCollection
            {
                new AvaDgvCellFormattingSettings(FormatManuel, Color.Empty, Color.Purple),
                new AvaDgvCellFormattingSettings(FormatStatistikA, Color.Empty, Color.DarkOrange)
            });
            //
            dataGridView.InitExportOutput(Dc, "Verkettungsfaktoren");
        }

        /// <summary>
        /// Rebuilds the grid from every predefined factor of every index. BeginLoadData/EndLoadData
        /// wrap the bulk add. Each row's Format comes from comparing its stored factor against the
        /// cache.
        /// </summary>
        private void SetControl()
        {
            dataGridView.DataTable.Rows.Clear();
            dataGridView.DataTable.BeginLoadData();
            foreach (var bki in _bkiCol)
            {
                foreach (var vf in bki.PredefinedVerkettungsfaktorCol)
                {
                    var dr = dataGridView.DataTable.NewRow();
                    SetRow(dr, bki.Index, vf, DetermineFormat(bki.Index, vf.BaseYear, vf.TargetYear, vf.Factor));
                    dataGridView.DataTable.Rows.Add(dr);
                }
            }
            dataGridView.DataTable.EndLoadData();
            dataGridView.PerformFormat();
        }

        /// <summary>
        /// Adds a Letztindex row for the default 2020→2025 pair to each index that has no matching
        /// row yet. An index is skipped when the calculation returns no value. Calculation errors
        /// collect in ae, which this method never shows.
        /// </summary>
        private void AutoAddMissingLetztindex()
        {
            var ae = new AvaError("Verkettungsfaktor Auto-Berechnung (Letztindex)");
            dataGridView.DataTable.BeginLoadData();
            foreach (var bki in _bkiCol)
            {
                var newVf = new BkiVerkettungsfaktor
                {
                    BaseYear = DefaultBaseYear,
                    TargetYear = DefaultTargetYear
                };
                var key = $"{bki.Index}|{newVf.Index}";

                // Skip if already exists
                if (dataGridView.DataTable.Select($"{nameof(BkiVerkettungsfaktor.Index)} = '{key}'").Length > 0)
                    continue;

                var letztIndex = BkIndexItemChained.CalcVerkettungsfaktorLetzindex(bki, DefaultBaseYear, DefaultTargetYear, ae);
                if (!letztIndex.HasValue)
                    continue;

                newVf.Factor = letztIndex.Value;
                var dr = dataGridView.DataTable.NewRow();
                SetRow(dr, bki.Index, newVf, FormatLetztindex);
                dataGridView.DataTable.Rows.Add(dr);
            }
            dataGridView.DataTable.EndLoadData();
            dataGridView.PerformFormat();
        }

        /// <summary>
        /// Writes one grid row. The Index key pads both years to four digits; for example, index
        /// "X" with 2020→2025 becomes "X|2020|2025". This must match the key string built in
        /// TryGetInput, CalcVerkettungForRows, EnsurePrecalc and DetermineFormat.
        /// </summary>
        private static void SetRow(System.Data.DataRow dr, string bkiIndex, BkiVerkettungsfaktor vf, string farbeQuelle)
        {
            dr[nameof(BkiVerkettungsfaktor.Index)] = $"{bkiIndex}|{vf.BaseYear:0000}|{vf.TargetYear:0000}";
            dr["BKI"] = bkiIndex;
            dr["Format"] = farbeQuelle;
            dr["PreisbasisAlt"] = vf.BaseYear;
            dr["PreisbasisNeu"] = vf.TargetYear;
            dr["Faktor"] = vf.Factor;
        }

        /// <summary>
        /// Does nothing when read-only, leaving the working collection as loaded. Otherwise it
        /// replaces every predefined factor list with the current grid rows.
        /// </summary>
        private void SaveControl()
        {
            if (!CanEditIndices)
                return;
            // Clear existing
            foreach (var bki in _bkiCol)
            {
                // The lists are cleared first so that rows removed in the grid do not survive the
                // save.
                bki.PredefinedVerkettungsfaktorCol.Clear();
            }
            // Save grid entries
            dataGridView.EndEdit();
            foreach (DataRow dr in dataGridView.DataTable.Rows)
            {
                var bkiIndex = dr["BKI"].ToString();
                // A row is dropped silently if its BKI is empty or unknown, or if either year or
                // the factor does not parse.
                if (string.IsNullOrEmpty(bkiIndex) || _bkiCol.Contains(bkiIndex) == false)
                    continue;
                if (!int.TryParse(dr["PreisbasisAlt"].ToString(), out var baseYear))
                    continue;
                if (!int.TryParse(dr["PreisbasisNeu"].ToString(), out var targetYear))
                    continue;
                if (!decimal.TryParse(dr["Faktor"].ToString(), out var factor))
                    continue;
                var vf = new BkiVerkettungsfaktor
                {
                    BaseYear = baseYear,
                    TargetYear = targetYear,
                    Factor = factor
                };
                var col = _bkiCol[bkiIndex].PredefinedVerkettungsfaktorCol;
                // If two rows produce the same vf.Index, only the first row's factor is kept.
                if (col.Contains(vf.Index) == false)
                    col.Add(vf);
            }
        }

        /// <summary>
        /// Both years must parse and be multiples of 5, and the base year must be before the target
        /// year. For example, 2020/2025 passes; 2021/2025 fails the first check, and 2025/2020 or
        /// 2020/2020 fails the last check. A warning is shown before returning false.
        /// </summary>
        private bool TryGetYearInput(out int baseYear, out int targetYear)
        {
            baseYear = 0;
            targetYear = 0;
            if (!int.TryParse(textBoxYearAlt.Text, out baseYear) || (baseYear % 5) != 0)
            {
                FormUtils.ShowMessageBoxWarning("Basis-Jahr (Alt) muss eine durch 5 teilbare Jahreszahl sein!");
                return false;
            }
            if (!int.TryParse(textBoxYearNeu.Text, out targetYear) || (targetYear % 5) != 0)
            {
                FormUtils.ShowMessageBoxWarning("Ziel-Jahr (Neu) muss eine durch 5 teilbare Jahreszahl sein!");
                return false;
            }
            if (baseYear >= targetYear)
            {
                FormUtils.ShowMessageBoxWarning("Basis-Jahr muss vor dem Ziel-Jahr liegen!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the BKI choice, then the years, then that no row with key "BKI|base|target"
        /// exists yet. For example, a second add of X/2020/2025 stops at "Dieser Eintrag ist
        /// bereits vorhanden!".
        /// </summary>
        private bool TryGetInput(out string bkiIndex, out int baseYear, out int targetYear)
        {
            bkiIndex = comboBoxBki.SelectedItem?.ToString();
            baseYear = 0;
            targetYear = 0;
            if (string.IsNullOrEmpty(bkiIndex))
            {
                FormUtils.ShowMessageBoxWarning("Bitte BKI auswählen!");
                return false;
            }
            if (!TryGetYearInput(out baseYear, out targetYear))
            {
                return false;
            }
            var key = $"{bkiIndex}|{baseYear:0000}|{targetYear:0000}";
            if (dataGridView.DataTable.Select($"{nameof(BkiVerkettungsfaktor.Index)} = '{key}'").Length > 0)
            {
                FormUtils.ShowMessageBoxWarning("Dieser Eintrag ist bereits vorhanden!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Computes the pair's cached factors on demand. The new row takes the Letztindex factor
        /// flagged "l" when one exists; otherwise it takes 1 flagged "m" for manual entry. The
        /// selection then moves to the inserted row.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (!CanEditIndices)
                return;
            if (!TryGetInput(out var bkiIndex, out var baseYear, out var targetYear))
            {
                return;
            }

            EnsurePrecalc(bkiIndex, baseYear, targetYear);
            var key = $"{bkiIndex}|{baseYear:0000}|{targetYear:0000}";
            decimal factor;
            string farbe;
            if (_precalcVf.TryGetValue(key, out var calc) && calc.letztInd.HasValue)
            {
                factor = calc.letztInd.Value;
                farbe = FormatLetztindex;
            }
            else
            {
                factor = 1m;
                farbe = FormatManuel;
            }

            var vf = new BkiVerkettungsfaktor
            {
                BaseYear = baseYear,
                TargetYear = targetYear,
                Factor = factor
            };
            var dr = dataGridView.DataTable.NewRow();
            SetRow(dr, bkiIndex, vf, farbe);
            dataGridView.DataTable.Rows.Add(dr);
            dataGridView.PerformFormat();
            FormUtils.MoveToLastInsertedPos(dataGridView, dr, nameof(BkiVerkettungsfaktor.Index));
        }

        /// <summary>
        /// Removes each selected row by finding its DataRow through the Index key. Rows without a
        /// key, or without a match, are skipped.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (!CanEditIndices)
                return;
            var rows = dataGridView.SelectedRowsMulti;
            if (rows.Count == 0) return;
            foreach (var row in rows)
            {
                var key = row.Cells[nameof(BkiVerkettungsfaktor.Index)].Value?.ToString();
                if (string.IsNullOrEmpty(key))
                    continue;
                var existing = dataGridView.DataTable.Select($"{nameof(BkiVerkettungsfaktor.Index)} = '{key}'");
                if (existing.Length == 0)
                    continue;
                dataGridView.DataTable.Rows.Remove(existing[0]);
            }
            dataGridView.PerformFormat();
        }

        /// <summary>
        /// Asks for 3 or 4 decimal places first. Cancelling that dialog stops the method before any
        /// row changes.
        /// </summary>
        private void menuBerechnenStatistikAustria_Click(object sender, EventArgs e)
        {
            if (!CanEditIndices)
                return;
            var digits = PromptStatistikAustriaDigits();
            if (digits == null)
                return;
            CalcVerkettung(BkIndexItemChained.CalcVerkettungsfaktorStatistikAustria, FormatStatistikA, "Statistik Austria (Jahresdurchschnitt)", digits.Value);
        }

        /// <summary>
        /// Shows a modal dialog to choose rounding digits (3 or 4) for Statistik Austria.
        /// Returns null when cancelled.
        /// </summary>
        private static int? PromptStatistikAustriaDigits()
        {
            using Form dlg = new()
            {
                Text = "Rundung Statistik Austria",
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ClientSize = new Size(338, 76)
            };

            var lbl = new Label { Text = "Nachkommastellen für Verkettungsfaktor:", Left = 12, Top = 12, Width = 256, Height = 20 };
            var btn4 = new Button { Text = "4 Stellen", Left = 12, Top = 42, Width = 100, Height = 24 };
            var btn3 = new Button { Text = "3 Stellen", Left = 120, Top = 42, Width = 100, Height = 24 };
            var btnCancel = new Button { Text = "Abbrechen", Left = 232, Top = 42, Width = 100, Height = 24 };

            // Only the two digit buttons set result. Abbrechen, or closing the window another way,
            // leaves it null.
            int? result = null;
            btn4.Click += (_, _) => { result = 4; dlg.Close(); };
            btn3.Click += (_, _) => { result = 3; dlg.Close(); };
            btnCancel.Click += (_, _) => { dlg.Close(); };

            dlg.Controls.AddRange([lbl, btn4, btn3, btnCancel]);

            dlg.ShowDialog();
            return result;
        }

        /// <summary>
        /// Uses the default rounding of 4 decimal places.
        /// </summary>
        private void menuBerechnenLetztindex_Click(object sender, EventArgs e)
        {
            if (!CanEditIndices)
                return;
            CalcVerkettung(BkIndexItemChained.CalcVerkettungsfaktorLetzindex, FormatLetztindex, "Letzindex (Dezemberwert)");
        }

        /// <summary>
        /// With no selection a warning is shown, and the empty row list then updates nothing.
        /// </summary>
        private void CalcVerkettung(Func<BkIndex, int, int, AvaError, decimal?> calcFunc, string farbeQuelle, string methodName, int digits = 4)
        {
            var rows = dataGridView.SelectedRowsMulti;
            if (rows.Count == 0)
                FormUtils.ShowMessageBoxWarning("Keine Preisindices selektiert!");
            CalcVerkettungForRows(rows, calcFunc, farbeQuelle, methodName, digits);
        }

        /// <summary>
        /// For each selected row, reads BKI and years from the grid cells, calls calcFunc on the
        /// working collection's index, rounds the result, and writes Faktor and Format into the
        /// matching DataRow. Rows with an unknown BKI, unparsable years or no calculated value are
        /// skipped, and only rows found by key count as updated.
        /// </summary>
        private void CalcVerkettungForRows(List<System.Windows.Forms.DataGridViewRow> rows, Func<BkIndex, int, int, AvaError, decimal?> calcFunc, string format, string methodName, int digits = 4)
        {
            var ae = new AvaError($"Verkettungsfaktor berechnen ({methodName})");

            int updated = 0;
            foreach (var row in rows)
            {
                var bkiIndex = row.Cells["BKI"].Value?.ToString();
                if (string.IsNullOrEmpty(bkiIndex) || _bkiCol.Contains(bkiIndex) == false)
                    continue;
                if (!int.TryParse(row.Cells["PreisbasisAlt"].Value?.ToString(), out var baseYear))
                    continue;
                if (!int.TryParse(row.Cells["PreisbasisNeu"].Value?.ToString(), out var targetYear))
                    continue;
                var calcValue = calcFunc(_bkiCol[bkiIndex], baseYear, targetYear, ae);
                if (calcValue.HasValue == false)
                    continue;
                // Midpoints round away from zero. For example, 1.23455 becomes 1.2346 with 4
                // digits, and 1.2345 becomes 1.235 with 3 digits.
                var roundedFactor = Math.Round(calcValue.Value, digits, MidpointRounding.AwayFromZero);
                var key = $"{bkiIndex}|{baseYear:0000}|{targetYear:0000}";
                var existing = dataGridView.DataTable.Select($"{nameof(BkiVerkettungsfaktor.Index)} = '{key}'");
                if (existing.Length == 0)
                    continue;
                existing[0]["Faktor"] = roundedFactor;
                existing[0]["Format"] = format;
                updated++;
            }

            if (updated > 0)
            {
                // The selection is cleared only when at least one row changed.
                dataGridView.CleanSelection();
            }

            dataGridView.PerformFormat();
            // Shows the collected error report when any calculation reported an error.
            ae.ShowReportWhenError(Dc, "Fehler beim Berechnen der Verkettungsfaktoren");
            if (ae.IsSuccessful() == false)
                FormUtils.ShowMessageBoxInformation($"{methodName}: {updated} Einträge aktualisiert.");
        }

        /// <summary>
        /// Triggered when the user finished editing a cell. If the Factor column was changed, recalculate the "Format" flag.
        /// </summary>
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex below zero is the column header row, which has no data.
            if (e.RowIndex < 0)
                return;
            if (dataGridView.Columns[e.ColumnIndex]?.Name != "Faktor")
                return;
            var indexCell = dataGridView.Rows[e.RowIndex].Cells[nameof(BkiVerkettungsfaktor.Index)];
            var key = indexCell.Value?.ToString();
            if (string.IsNullOrEmpty(key))
                return;
            // Find underlying DataRow in DataTable by Index key
            var matches = dataGridView.DataTable.Select($"{nameof(BkiVerkettungsfaktor.Index)} = '{key}'");
            if (matches.Length == 0)
                return;
            // The DataRow is read instead of the grid cells so that the value just committed is
            // parsed.
            var dr = matches[0];
            // Parse BKI, BaseYear, TargetYear, Factor from the row
            var bkiIndex = dr["BKI"].ToString();
            if (!int.TryParse(dr["PreisbasisAlt"].ToString(), out var baseYear))
                return;
            if (!int.TryParse(dr["PreisbasisNeu"].ToString(), out var targetYear))
                return;
            // A factor that does not parse leaves the old Format flag unchanged.
            if (!decimal.TryParse(dr["Faktor"].ToString(), out var factor))
                return;
            // Update color/format flag based on current value and caches
            dr["Format"] = DetermineFormat(bkiIndex, baseYear, targetYear, factor);
            // Refresh grid formatting so the cell is repainted with the new color
            dataGridView.PerformFormat();
        }

        /// <summary>
        /// Event Handler, wenn Button OK
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            // SaveControl runs first, so the working collection holds the grid rows before each
            // index's list is copied into _target. The _target entry is looked up by the same
            // Index as in the working collection.
            SaveControl();
            if (CanEditIndices)
            {
                foreach (var bki in _bkiCol)
                {
                    _target[bki.Index].PredefinedVerkettungsfaktorCol = (BkiVerkettungsfaktorCollection)bki.PredefinedVerkettungsfaktorCol.ItemCopy();
                }
            }

            // Set by hand because the constructor cleared the button's DialogResult.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving; _target is left as it was.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion Events

        #region class methods

        /// <summary>
        /// Collects all referenced (Preisbasis-Alt, Preisbasis-Neu) pairs from preset entries and precomputes
        /// both the Letztindex variant and the Statistik-Austria variant. Results are cached
        /// in _precalcVf and reused when determining the "Format" flag for each row.
        /// </summary>
        private void PrecalcVerkettungsfaktoren()
        {
            // A single error collector is shared by every calculation here, and its errors are
            // never displayed.
            var ae = new AvaError("silent");
            foreach (var bki in _bkiCol)
            {
                // Always include default 2020/2025 pair
                var pairs = new HashSet<(int baseYear, int targetYear)>
                {
                    (DefaultBaseYear, DefaultTargetYear)
                };
                // Add all pairs defined by predetermined Verkettungsfaktoren
                foreach (var vf in bki.PredefinedVerkettungsfaktorCol)
                {
                    pairs.Add((vf.BaseYear, vf.TargetYear));
                }
                // Compute both variants for each pair
                foreach (var pair in pairs)
                {
                    var baseYear = pair.baseYear;
                    var targetYear = pair.targetYear;
                    EnsurePrecalc(bki.Index, baseYear, targetYear, ae);
                }
            }
        }

        /// <summary>
        /// Ensures both precomputed variants are available for the given (bkiIndex, base->target) pair
        /// and stores them in _precalcVf cache under a unique key.
        /// </summary>
        private void EnsurePrecalc(string bkiIndex, int baseYear, int targetYear, AvaError ae = null)
        {
            // Returns early when the key is already cached or the BKI is unknown. An unknown BKI
            // therefore gets no cache entry, and DetermineFormat then falls back to "m".
            var cacheKey = $"{bkiIndex}|{baseYear:0000}|{targetYear:0000}";
            if (_precalcVf.ContainsKey(cacheKey) || !_bkiCol.Contains(bkiIndex))
                return;

            // Callers without an error collector get a fresh silent one, so their errors are not
            // shown either.
            ae ??= new AvaError("silent");
            var bki = _bkiCol[bkiIndex];
            var letztind = BkIndexItemChained.CalcVerkettungsfaktorLetzindex(bki, baseYear, targetYear, ae);
            var austria = BkIndexItemChained.CalcVerkettungsfaktorStatistikAustria(bki, baseYear, targetYear, ae);
            // Both results are stored even when null, so a failed calculation is not retried for
            // the same key.
            _precalcVf[cacheKey] = (letztind, austria);
        }

        /// <summary>
        /// Determines the Format flag for a given row based on equality between provided Faktor
        /// and the precomputed values from Letztindex or Statistik-Austria.
        /// </summary>
        private string DetermineFormat(string bkiIndex, int baseYear, int targetYear, decimal factor)
        {
            // Letztindex is compared first, so when both cached values equal the factor, the
            // result is "l". The comparison is exact decimal equality: a cache value of 1.2346
            // matches 1.2346 and 1.23460 but not 1.2345, which gives "m".
            EnsurePrecalc(bkiIndex, baseYear, targetYear);
            var cacheKey = $"{bkiIndex}|{baseYear:0000}|{targetYear:0000}";
            if (_precalcVf.TryGetValue(cacheKey, out var values))
            {
                if (values.letztInd.HasValue == true && values.letztInd.Value == factor)
                    return FormatLetztindex;
                if (values.austria.HasValue == true && values.austria.Value == factor)
                    return FormatStatistikA;
            }
            return FormatManuel; // manual or any other deviation
        }

        #endregion class methods

        #region Designer generated code

        /// <summary>
        /// InitializeComponent never assigns this field, so the null check in Dispose skips it.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private AvaDataGridView dataGridView;
        private AvaMenuStrip menuStrip;
        private ToolStripMenuItem berechnenToolStripMenuItem;
        private AvaButton buttonAdd;
        private AvaButton buttonRemove;
        private FlowLayoutPanel flowLayoutPanelInput;
        private Label labelBki;
        private AvaComboBox comboBoxBki;
        private Label labelYearAlt;
        private SydanixTextBox textBoxYearAlt;
        private Label labelYearNeu;
        private SydanixTextBox textBoxYearNeu;
        private ToolStripMenuItem menuBerechnenStatistikAustria;
        private ToolStripMenuItem menuBerechnenLetzindex;
        private ToolStripSeparator toolStripMenuItem1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose and only when it
            // exists, then lets the base form dispose the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            buttonOkay = new AvaButton();
            buttonCancel = new AvaButton();
            dataGridView = new AvaDataGridView();
            menuStrip = new AvaMenuStrip();
            berechnenToolStripMenuItem = new ToolStripMenuItem();
            menuBerechnenStatistikAustria = new ToolStripMenuItem();
            menuBerechnenLetzindex = new ToolStripMenuItem();
            buttonAdd = new AvaButton();
            buttonRemove = new AvaButton();
            flowLayoutPanelInput = new FlowLayoutPanel();
            labelBki = new Label();
            comboBoxBki = new AvaComboBox();
            labelYearAlt = new Label();
            textBoxYearAlt = new SydanixTextBox();
            labelYearNeu = new Label();
            textBoxYearNeu = new SydanixTextBox();
            toolStripMenuItem1 = new ToolStripSeparator();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            menuStrip.SuspendLayout();
            flowLayoutPanelInput.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(buttonOkay, 0, 4);
            tableLayoutPanel1.Controls.Add(buttonCancel, 1, 4);
            tableLayoutPanel1.Controls.Add(dataGridView, 0, 2);
            tableLayoutPanel1.Controls.Add(menuStrip, 0, 0);
            tableLayoutPanel1.Controls.Add(buttonAdd, 1, 1);
            tableLayoutPanel1.Controls.Add(buttonRemove, 1, 2);
            tableLayoutPanel1.Controls.Add(flowLayoutPanelInput, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(586, 419);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.Location = new Point(377, 392);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 0;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new Point(483, 392);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new Point(3, 57);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            tableLayoutPanel1.SetRowSpan(dataGridView, 2);
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.ToolTip;
            dataGridView.Size = new Size(474, 329);
            dataGridView.TabIndex = 2;
            dataGridView.VirtualMode = true;
            dataGridView.CellEndEdit += dataGridView_CellEndEdit;
            // 
            // menuStrip
            // 
            tableLayoutPanel1.SetColumnSpan(menuStrip, 2);
            menuStrip.Items.AddRange(new ToolStripItem[] { berechnenToolStripMenuItem });
            menuStrip.Location = new Point(0, 0);
            menuStrip.Name = "menuStrip";
            menuStrip.Size = new Size(586, 24);
            menuStrip.TabIndex = 3;
            menuStrip.Text = "menuStrip1";
            // 
            // berechnenToolStripMenuItem
            // 
            berechnenToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { menuBerechnenLetzindex, toolStripMenuItem1, menuBerechnenStatistikAustria });
            berechnenToolStripMenuItem.Name = "berechnenToolStripMenuItem";
            berechnenToolStripMenuItem.Size = new Size(75, 20);
            berechnenToolStripMenuItem.Text = "Berechnen";
            // 
            // menuBerechnenStatistikAustria
            // 
            menuBerechnenStatistikAustria.Name = "menuBerechnenStatistikAustria";
            menuBerechnenStatistikAustria.Size = new Size(279, 22);
            menuBerechnenStatistikAustria.Text = "Faktor nach Statistik Austria berechnen";
            menuBerechnenStatistikAustria.Click += menuBerechnenStatistikAustria_Click;
            // 
            // menuBerechnenLetzindex
            // 
            menuBerechnenLetzindex.Name = "menuBerechnenLetzindex";
            menuBerechnenLetzindex.Size = new Size(279, 22);
            menuBerechnenLetzindex.Text = "Faktor nach Letztindex berechnen";
            menuBerechnenLetzindex.Click += menuBerechnenLetztindex_Click;
            // 
            // buttonAdd
            // 
            buttonAdd.Location = new Point(483, 27);
            buttonAdd.Name = "buttonAdd";
            buttonAdd.TabIndex = 4;
            buttonAdd.Text = "Hinzufügen";
            buttonAdd.UseVisualStyleBackColor = true;
            buttonAdd.Click += buttonAdd_Click;
            // 
            // buttonRemove
            // 
            buttonRemove.Location = new Point(483, 57);
            buttonRemove.Name = "buttonRemove";
            buttonRemove.TabIndex = 5;
            buttonRemove.Text = "Entfernen";
            buttonRemove.UseVisualStyleBackColor = true;
            buttonRemove.Click += buttonRemove_Click;
            // 
            // flowLayoutPanelInput
            // 
            flowLayoutPanelInput.AutoSize = true;
            flowLayoutPanelInput.Controls.Add(labelBki);
            flowLayoutPanelInput.Controls.Add(comboBoxBki);
            flowLayoutPanelInput.Controls.Add(labelYearAlt);
            flowLayoutPanelInput.Controls.Add(textBoxYearAlt);
            flowLayoutPanelInput.Controls.Add(labelYearNeu);
            flowLayoutPanelInput.Controls.Add(textBoxYearNeu);
            flowLayoutPanelInput.Dock = DockStyle.Fill;
            flowLayoutPanelInput.Location = new Point(0, 24);
            flowLayoutPanelInput.Margin = new Padding(0);
            flowLayoutPanelInput.Name = "flowLayoutPanelInput";
            flowLayoutPanelInput.Size = new Size(480, 30);
            flowLayoutPanelInput.TabIndex = 6;
            flowLayoutPanelInput.WrapContents = false;
            // 
            // labelBki
            // 
            labelBki.Anchor = AnchorStyles.Left;
            labelBki.AutoSize = true;
            labelBki.Location = new Point(3, 0);
            labelBki.Name = "labelBki";
            labelBki.Size = new Size(28, 29);
            labelBki.TabIndex = 0;
            labelBki.Text = "BKI:";
            labelBki.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // comboBoxBki
            // 
            comboBoxBki.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxBki.Location = new Point(37, 3);
            comboBoxBki.Name = "comboBoxBki";
            comboBoxBki.Size = new Size(160, 24);
            comboBoxBki.TabIndex = 0;
            // 
            // labelYearAlt
            // 
            labelYearAlt.Anchor = AnchorStyles.Left;
            labelYearAlt.AutoSize = true;
            labelYearAlt.Location = new Point(203, 0);
            labelYearAlt.Name = "labelYearAlt";
            labelYearAlt.Size = new Size(24, 29);
            labelYearAlt.TabIndex = 1;
            labelYearAlt.Text = "Alt";
            labelYearAlt.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxYearAlt
            // 
            textBoxYearAlt.Location = new Point(233, 3);
            textBoxYearAlt.MaxLength = 4;
            textBoxYearAlt.Name = "textBoxYearAlt";
            textBoxYearAlt.Size = new Size(48, 24);
            textBoxYearAlt.TabIndex = 1;
            // 
            // labelYearNeu
            // 
            labelYearNeu.Anchor = AnchorStyles.Left;
            labelYearNeu.AutoSize = true;
            labelYearNeu.Location = new Point(287, 0);
            labelYearNeu.Name = "labelYearNeu";
            labelYearNeu.Size = new Size(30, 29);
            labelYearNeu.TabIndex = 2;
            labelYearNeu.Text = "Neu";
            labelYearNeu.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxYearNeu
            // 
            textBoxYearNeu.Location = new Point(323, 3);
            textBoxYearNeu.MaxLength = 4;
            textBoxYearNeu.Name = "textBoxYearNeu";
            textBoxYearNeu.Size = new Size(48, 24);
            textBoxYearNeu.TabIndex = 2;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(276, 6);
            // 
            // FormVerkettungsfaktoren
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(586, 419);
            Controls.Add(tableLayoutPanel1);
            MainMenuStrip = menuStrip;
            Name = "FormVerkettungsfaktoren";
            Text = "Verkettungsfaktoren";
            Load += FormVerkettungsfaktoren_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            flowLayoutPanelInput.ResumeLayout(false);
            flowLayoutPanelInput.PerformLayout();
            ResumeLayout(false);
        }

        #endregion Designer generated code
    }

}
