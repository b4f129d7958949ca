/*
 * Lets the user enter one IDS value in one of three modes (a single text value, a list of values
 * with a pattern flag, or a numeric minimum/maximum range), chosen with radio buttons. Each mode's
 * CheckedChanged handler puts its own input into the content table, takes the other two out and
 * resizes the table rows. CaptureDraft copies all widget state into an IdsValueDraft without
 * checking it, and RestoreDraft writes a draft back. GetValue and SetValue convert through that
 * draft. RestrictValues, SetAutocompleteTextbox and ClearValueRestriction share _allowedValues,
 * attach or detach the validators, and may swap the grid's first column between a text column and
 * a combo box column.
 */
using LanbeVio.DataTypes.Ifc.Ids;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Ifc.Ids;
using LanbeVio.UiControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace AVALibrary.Ifc.Ids
{
    /// <summary>
    /// Input control for an IDS value: a simple value, a value list or a numeric restriction.
    /// </summary>
    public partial class IdsValueInputControl : AvaUserControl
    {
        /// <summary>
        /// Backing field for OnlyText; false by default, so the numeric restriction mode is
        /// available until a caller turns it off.
        /// </summary>
        private bool _onlyText = false;
        /// <summary>
        /// Restricts the control to text values by hiding the numeric restriction input.
        /// </summary>
        public bool OnlyText
        {
            get
            {
                return _onlyText;
            }
            set
            {
                // Returning early when nothing changes keeps the setter from redoing the layout or
                // forcing the mode back to simple value.
                if (_onlyText == value)
                    return;
                _onlyText = value;
                UpdateOnlyTextMode();
            }
        }

        /// <summary>
        /// Null means any value is accepted: both validators reject input only when this list is
        /// non-null and non-empty. RestrictValues and SetAutocompleteTextbox set it only when
        /// custom values are not allowed.
        /// </summary>
        private List<string> _allowedValues = null;

        /// <summary>
        /// Initializes the value input for IDS values.
        /// </summary>
        public IdsValueInputControl()
        {
            // InitializeComponent creates the child controls, so it must run before any handler is
            // attached to them. Checking radioButtonSimpleValue afterwards fires its
            // CheckedChanged, so the control starts with only the text box in the content table.
            InitializeComponent();

            // Event-Handler registrieren
            dataGridViewMultiValue.EditingControlShowing += DataGridViewMultiValue_EditingControlShowing;
            // CellPainting draws the pattern column's check boxes by hand, so their size follows
            // the DPI scaling.
            dataGridViewMultiValue.CellPainting += DataGridViewMultiValue_CellPainting;

            // Standardauswahl
            radioButtonSimpleValue.Checked = true;
        }

        /// <summary>
        /// Handles ApplyCustomDpiLayout.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            // Widths are given at 100% scale and scaled here: 60 for the pattern column and 41 for
            // the row headers. AllCells row sizing lets rows grow with the larger font.
            columnIsPattern.Width = DpiLayout.ScaleWidth(60);
            dataGridViewMultiValue.Font = AvaLayout.GetStandardTextFont(this);
            dataGridViewMultiValue.DefaultCellStyle.Font = dataGridViewMultiValue.Font;
            dataGridViewMultiValue.ColumnHeadersDefaultCellStyle.Font = dataGridViewMultiValue.Font;
            dataGridViewMultiValue.RowHeadersWidth = DpiLayout.ScaleWidth(41);
            dataGridViewMultiValue.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        }

        /// <summary>
        /// Handles DataGridViewMultiValue EditingControlShowing event.
        /// </summary>
        private void DataGridViewMultiValue_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Reading Handle creates the editing control's window handle if it does not exist yet,
            // before the cell style font is copied onto it.
            _ = e.Control.Handle;
            e.Control.Font = e.CellStyle.Font;
        }

        /// <summary>
        /// Handles DataGridViewMultiValue CellPainting event.
        /// </summary>
        private void DataGridViewMultiValue_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only data cells of the pattern column are drawn by hand. Header cells have RowIndex
            // -1, and other columns keep the default painting.
            if (e.RowIndex < 0 || e.ColumnIndex != columnIsPattern.Index)
                return;

            // Paints background, border and selection but leaves out the content foreground, so
            // the default check glyph is never drawn under the custom one.
            e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
            if ((e.PaintParts & DataGridViewPaintParts.ContentForeground) == DataGridViewPaintParts.ContentForeground)
            {
                // The box is 13 pixels at 100% and is centred in the cell. For example, a 60 by 22
                // cell at 100% puts it 23 pixels from the left ((60-13)/2) and 4 from the top
                // ((22-13)/2).
                int size = DpiLayout.ScaleWidth(13);
                Rectangle checkBoxBounds = new Rectangle(
                    e.CellBounds.Left + (e.CellBounds.Width - size) / 2,
                    e.CellBounds.Top + (e.CellBounds.Height - size) / 2,
                    size,
                    size);
                // The formatted value may arrive as a bool or a CheckState. Any other value,
                // including null, is drawn unchecked.
                bool isChecked = e.FormattedValue is bool value && value
                    || e.FormattedValue is CheckState checkState && checkState == CheckState.Checked;

                // With visual styles on, the themed check box element is drawn. Otherwise the
                // classic ControlPaint check box is used, marked Inactive when the grid is
                // disabled.
                if (Application.RenderWithVisualStyles)
                {
                    VisualStyleElement element = isChecked
                        ? dataGridViewMultiValue.Enabled
                            ? VisualStyleElement.Button.CheckBox.CheckedNormal
                            : VisualStyleElement.Button.CheckBox.CheckedDisabled
                        : dataGridViewMultiValue.Enabled
                            ? VisualStyleElement.Button.CheckBox.UncheckedNormal
                            : VisualStyleElement.Button.CheckBox.UncheckedDisabled;
                    new VisualStyleRenderer(element).DrawBackground(e.Graphics, checkBoxBounds, e.ClipBounds);
                }
                else
                {
                    ButtonState state = isChecked ? ButtonState.Checked : ButtonState.Normal;
                    if (!dataGridViewMultiValue.Enabled)
                        state |= ButtonState.Inactive;
                    ControlPaint.DrawCheckBox(e.Graphics, checkBoxBounds, state);
                }
            }

            // Marks the cell as painted, which stops the grid from running its default painting
            // over the custom drawing.
            e.Handled = true;
        }

        /// <summary>
        /// Captures all UI state without interpreting it.
        /// </summary>
        public IdsValueDraft CaptureDraft()
        {
            // Commits any cell still being edited, so its value appears in the rows read below.
            dataGridViewMultiValue.EndEdit();
            // If neither simple nor list is checked, the mode is taken as Numeric, even when no
            // button is checked at all. The inclusive flags come from the >= and <= buttons.
            IdsValueDraft draft = new IdsValueDraft
            {
                Mode = radioButtonSimpleValue.Checked ? IdsValueMode.Simple : (radioButtonValueList.Checked ? IdsValueMode.List : IdsValueMode.Numeric),
                Text = textBoxSimple.Text,
                HasMinimum = checkBoxMinimum.Checked,
                HasMaximum = checkBoxMaximum.Checked,
                MinimumInclusive = radioButtonGreaterEqual.Checked,
                MaximumInclusive = radioButtonSmallerEqual.Checked,
                Minimum = textBoxMinimum.Text,
                Maximum = textBoxMaximum.Text
            };
            foreach (DataGridViewRow row in dataGridViewMultiValue.Rows)
            {
                // The grid's empty new-row placeholder is never copied into the draft.
                if (row.IsNewRow)
                    continue;
                // Cells are read by position: index 0 is the value and index 1 the pattern flag. A
                // null value becomes an empty string, and IsPattern is true only when the cell
                // holds the boolean true.
                draft.Rows.Add(new IdsValueRow
                {
                    Text = row.Cells[0].Value?.ToString() ?? String.Empty,
                    IsPattern = row.Cells[1].Value is bool value && value
                });
            }
            return draft;
        }

        /// <summary>
        /// Restores the UI state from a draft.
        /// </summary>
        public void RestoreDraft(IdsValueDraft draft)
        {
            // A null draft is replaced by a default draft, so restoring null resets the fields to
            // that draft's defaults instead of throwing.
            draft = draft ?? new IdsValueDraft();
            textBoxSimple.Text = draft.Text;
            // The existing rows are cleared first so restored rows replace them. Each row is added
            // positionally as value, then pattern flag.
            dataGridViewMultiValue.Rows.Clear();
            foreach (IdsValueRow row in draft.Rows)
                dataGridViewMultiValue.Rows.Add(row.Text, row.IsPattern);
            checkBoxMinimum.Checked = draft.HasMinimum;
            checkBoxMaximum.Checked = draft.HasMaximum;
            // Both buttons of each pair are set explicitly, so the pair matches the draft whatever
            // was checked before.
            radioButtonGreaterEqual.Checked = draft.MinimumInclusive;
            radioButtonGreater.Checked = !draft.MinimumInclusive;
            radioButtonSmallerEqual.Checked = draft.MaximumInclusive;
            radioButtonSmaller.Checked = !draft.MaximumInclusive;
            textBoxMinimum.Text = draft.Minimum;
            textBoxMaximum.Text = draft.Maximum;
            // The mode buttons are set last. Checking one fires its CheckedChanged handler, which
            // lays out the content table for that mode after all the inputs already hold their
            // values.
            radioButtonSimpleValue.Checked = draft.Mode == IdsValueMode.Simple;
            radioButtonValueList.Checked = draft.Mode == IdsValueMode.List;
            radioButtonNumericRestriction.Checked = draft.Mode == IdsValueMode.Numeric;
        }

        /// <summary>
        /// Builds the value from the current UI through the draft. When the draft cannot be turned
        /// into a value, the message is reported to ae (if given) as a warning under the source
        /// "Bedingungseingabe", and null is returned.
        /// </summary>
        public LanbeVio.DataTypes.Ifc.Ids.IdsValue GetValue(LanbeVio.DataTypes.Error.AvaError ae)
        {
            IdsValueDraft draft = CaptureDraft();
            if (draft.TryGetValue(out IdsValue value, out string message))
                return value;
            ae?.OnError("Bedingungseingabe", ErrorType.Warning, message);
            return null;
        }

        public void SetValue(LanbeVio.DataTypes.Ifc.Ids.IdsValue value)
        {
            // Converts the value to a draft with IdsValueDraft.FromValue, then shows it through
            // RestoreDraft.
            RestoreDraft(IdsValueDraft.FromValue(value));
        }

        /// <summary>
        /// Determines whether a logical IDS value can be represented by this control.
        /// </summary>
        public static bool CanRepresent(IdsValue value, out string reason)
        {
            // Delegates the check to IdsSimpleConditionMapper; reason receives its explanation.
            return IdsSimpleConditionMapper.CanRepresentValue(value, out reason);
        }

        /// <summary>
        /// Restrict the values
        /// </summary>
        /// <param name="values"></param>
        /// <param name="allowCustomValues"></param>
        public void RestrictValues(List<string> values, bool allowCustomValues = true)
        {
            // A null or empty list removes all restrictions rather than restricting to nothing.
            if (values == null || values.Count == 0)
            {
                ClearValueRestriction();
                return;
            }
            // With custom values allowed, the list only drives autocomplete and the validators
            // accept everything, because _allowedValues stays null.
            _allowedValues = allowCustomValues ? null : values;

            var autoCompleteList = new AutoCompleteStringCollection();

            autoCompleteList.AddRange(values.ToArray());
            textBoxSimple.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBoxSimple.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBoxSimple.AutoCompleteCustomSource = autoCompleteList;
            // Removing the handler before an optional re-add keeps repeated calls from attaching
            // it twice.
            textBoxSimple.Leave -= TextBoxSimple_LeaveValidate;
            if (!allowCustomValues)
                textBoxSimple.Leave += TextBoxSimple_LeaveValidate;
            // Provide the same list as a dropdown for the first column of the multi-value grid
            // when only listed values are allowed
            if (dataGridViewMultiValue.Columns.Count > 0 && !allowCustomValues)
            {
                // An existing combo box column only gets the new data source. A text column is
                // replaced by a combo box column that keeps its name, header and DataPropertyName.
                DataGridViewComboBoxColumn comboBoxColumn = dataGridViewMultiValue.Columns[0] as DataGridViewComboBoxColumn;
                if (comboBoxColumn == null)
                {
                    // Replace an eventual existing text box column by a combo box column
                    comboBoxColumn = new DataGridViewComboBoxColumn
                    {
                        DataPropertyName = dataGridViewMultiValue.Columns[0].DataPropertyName,
                        HeaderText = dataGridViewMultiValue.Columns[0].HeaderText,
                        Name = dataGridViewMultiValue.Columns[0].Name,
                        DataSource = values
                    };
                    ReplaceValueColumn(comboBoxColumn);
                }
                else
                {
                    comboBoxColumn.DataSource = values;
                }
            }
            else
            {
                // Reached when custom values are allowed or the grid has no columns. Any combo box
                // column goes back to free text.
                RevertValueColumnToText();
            }
            // Same remove-then-add pattern, so the cell validator is attached at most once and
            // only when custom values are forbidden.
            dataGridViewMultiValue.CellValidating -= DataGridViewMultiValue_CellValidating;
            if (!allowCustomValues)
                dataGridViewMultiValue.CellValidating += DataGridViewMultiValue_CellValidating;
        }

        public void SetAutocompleteTextbox(List<string> values, bool allowCustomValues = true)
        {
            // Affects only the text box; the grid column and its cell validator are left as they
            // are.
            LanbeVio.UiControls.FormUtils.SetAutoCompleteTextbox(textBoxSimple, values);
            textBoxSimple.Leave -= TextBoxSimple_LeaveValidate;
            if (!allowCustomValues)
            {
                _allowedValues = values;
                textBoxSimple.Leave += TextBoxSimple_LeaveValidate;
            }
            else
            {
                _allowedValues = null;
            }
        }

        /// <summary>
        /// Undoes everything RestrictValues can set: allowed list, autocomplete, both validators
        /// and the combo box column.
        /// </summary>
        public void ClearValueRestriction()
        {
            _allowedValues = null;
            LanbeVio.UiControls.FormUtils.SetAutoCompleteTextbox(textBoxSimple, null);
            textBoxSimple.Leave -= TextBoxSimple_LeaveValidate;

            RevertValueColumnToText();
            dataGridViewMultiValue.CellValidating -= DataGridViewMultiValue_CellValidating;
        }

        /// <summary>
        /// Does nothing unless column 0 is currently a combo box column.
        /// </summary>
        private void RevertValueColumnToText()
        {
            if (dataGridViewMultiValue.Columns.Count > 0
                && dataGridViewMultiValue.Columns[0] is DataGridViewComboBoxColumn)
            {
                DataGridViewTextBoxColumn textBoxColumn = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = dataGridViewMultiValue.Columns[0].DataPropertyName,
                    HeaderText = dataGridViewMultiValue.Columns[0].HeaderText,
                    Name = dataGridViewMultiValue.Columns[0].Name,
                };
                ReplaceValueColumn(textBoxColumn);
            }
        }

        private void ReplaceValueColumn(DataGridViewColumn column)
        {
            // Cell values are saved by row index before the column is removed. Inserting the new
            // column at index 0 keeps CaptureDraft's Cells[0] on the value column. Example: rows
            // "A", "B" plus the new row save [A, B, null], and rows 0 and 1 get A and B back.
            List<object> cellValues = new List<object>();
            foreach (DataGridViewRow row in dataGridViewMultiValue.Rows)
                cellValues.Add(row.Cells[0].Value);
            dataGridViewMultiValue.Columns.RemoveAt(0);
            dataGridViewMultiValue.Columns.Insert(0, column);
            for (int i = 0; i < cellValues.Count && i < dataGridViewMultiValue.Rows.Count; i++)
            {
                if (!dataGridViewMultiValue.Rows[i].IsNewRow)
                    dataGridViewMultiValue.Rows[i].Cells[0].Value = cellValues[i];
            }
        }

        private void UpdateOnlyTextMode()
        {
            // Hides both the mode button and its input panel, so the user cannot reach numeric
            // mode.
            radioButtonNumericRestriction.Visible = !_onlyText;
            panelNumeric.Visible = !_onlyText;
            // Moves off numeric mode when it becomes hidden, so the active mode always has a
            // visible input.
            if (_onlyText && radioButtonNumericRestriction.Checked)
                radioButtonSimpleValue.Checked = true;
            // The numeric row collapses to 0 in text-only mode. Otherwise it returns to its
            // baseline height.
            if (tableLayoutPanelContent.RowStyles.Count > 2)
                tableLayoutPanelContent.RowStyles[2].Height = _onlyText ? 0 : DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelContent, 2);
        }

        #region value restriction

        private void checkBoxMinimum_CheckedEnabledChanged(object sender, EventArgs e)
        {
            // The group is enabled only while the check box is both checked and enabled.
            // EnabledChanged is also wired here, so disabling the check box disables the group as
            // well.
            groupBoxMinimum.Enabled = checkBoxMinimum.Checked && checkBoxMinimum.Enabled;
        }

        private void checkBoxMaximum_CheckedEnabledChanged(object sender, EventArgs e)
        {
            groupBoxMaximum.Enabled = checkBoxMaximum.Checked && checkBoxMaximum.Enabled;
        }

        #endregion

        #region value list
        /// <summary>
        /// Every mode button fires on both check and uncheck. Returning for the unchecked one means
        /// only the newly selected mode rebuilds the layout.
        /// </summary>
        private void radioButtonSimpleValue_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton == null || !radioButton.Checked)
                return;

            // Simple mode shows only the first row, 30 pixels scaled. The list and numeric rows
            // collapse to 0.
            tableLayoutPanelContent.RowStyles[0].Height = DpiLayout.ScaleHeight(30);
            tableLayoutPanelContent.RowStyles[1].Height = 0;
            tableLayoutPanelContent.RowStyles[2].Height = 0;

            // sichtbar machen & DataGridView verstecken
            tableLayoutPanelContent.Controls.Add(textBoxSimple);
            tableLayoutPanelContent.Controls.Remove(dataGridViewMultiValue);
            tableLayoutPanelContent.Controls.Remove(panelNumeric);
        }

        private void radioButtonValueList_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton == null || !radioButton.Checked)
                return;

            tableLayoutPanelContent.RowStyles[0].Height = 0;
            // List mode gives the grid row a height of 100 scaled and collapses the others.
            tableLayoutPanelContent.RowStyles[1].Height = DpiLayout.ScaleHeight(100);
            tableLayoutPanelContent.RowStyles[2].Height = 0;

            // sichtbar machen & TextBox verstecken
            tableLayoutPanelContent.Controls.Remove(textBoxSimple);
            tableLayoutPanelContent.Controls.Add(dataGridViewMultiValue);
            tableLayoutPanelContent.Controls.Remove(panelNumeric);
        }

        private void radioButtonNumericRestriction_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton == null || !radioButton.Checked)
                return;

            tableLayoutPanelContent.RowStyles[0].Height = 0;
            tableLayoutPanelContent.RowStyles[1].Height = 0;
            // Numeric mode uses the baseline height of row 2 instead of a fixed number.
            tableLayoutPanelContent.RowStyles[2].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelContent, 2);

            // sichtbar machen & TextBox verstecken
            tableLayoutPanelContent.Controls.Remove(textBoxSimple);
            tableLayoutPanelContent.Controls.Remove(dataGridViewMultiValue);
            tableLayoutPanelContent.Controls.Add(panelNumeric);
        }

        private void TextBoxSimple_LeaveValidate(object sender, EventArgs e)
        {
            // Empty text is always accepted. Other text must match an allowed entry exactly, using
            // case-sensitive List.Contains. Otherwise a warning box is shown and the text box is
            // cleared.
            if (_allowedValues != null
                && _allowedValues.Count > 0
                && !string.IsNullOrEmpty(textBoxSimple.Text)
                && !_allowedValues.Contains(textBoxSimple.Text))
            {
                AvaMessageBox.Show("Wert nicht erlaubt.", "Validierung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxSimple.Text = "";
            }
        }

        private void DataGridViewMultiValue_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only the value column is checked. Setting Cancel keeps the user in the cell, and the
            // row shows the error text until a valid or empty value clears it.
            if (e.ColumnIndex == 0) // Spalte mit Werteliste
            {
                if (_allowedValues is not null
                    && _allowedValues.Count > 0)
                {
                    string input = e.FormattedValue?.ToString();
                    if (!string.IsNullOrEmpty(input) && !_allowedValues.Contains(input))
                    {
                        dataGridViewMultiValue.Rows[e.RowIndex].ErrorText = "Wert nicht erlaubt.";
                        e.Cancel = true;
                    }
                    else
                    {
                        dataGridViewMultiValue.Rows[e.RowIndex].ErrorText = "";
                    }
                }
            }
        }
        #endregion
    }
}
