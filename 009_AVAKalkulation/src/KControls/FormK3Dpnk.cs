/*
 * Dialog that edits the Dpnk lines of a K3Data in a grid and shows their running total next to the
 * sheet's original share. The constructor takes its own line collection from k3.DpnkCol.ItemCopy()
 * and seeds nine default lines when that collection is empty. The Load handler or InitControl
 * fills the grid through SetControl. Cell edits flow back into the lines through SaveControl, and
 * the _updatingGrid flag keeps grid refills from starting that write-back. Adding and deleting
 * first end any edit and save, then change the collection and rebuild the grid. Callers read
 * DpnkLines and Gesamtanteil after DialogResult.OK.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AVAKalkulation.KControls
{
    public class FormK3Dpnk : AvaForm
    {
        /// <summary>
        /// Working line collection that the grid is filled from and saved into, looked up by each
        /// line's Index key.
        /// </summary>
        private readonly K3DpnkLineCol _lines;
        /// <summary>
        /// Sheet's L12DirektePersonalnebenkostenAnteil captured at construction and never changed,
        /// shown beside the new total for comparison.
        /// </summary>
        private readonly decimal _originalAnteil;
        /// <summary>
        /// True while SetControl rebuilds the rows, so the value-changed and checkbox-commit
        /// handlers ignore changes made by the code rather than by the user.
        /// </summary>
        private bool _updatingGrid;
        private IContainer? components;
        private AvaButton button1;
        private AvaButton buttonCancel;
        private AvaButton buttonDpnkNew;
        private AvaButton buttonDpnkDelete;
        private AvaDataGridView dataGridView;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel commandPanel;
        private Label labelTotal;

        public decimal Gesamtanteil => _lines.Gesamtanteil;

        /// <summary>
        /// Read this after OK; buttonOkay_Click has then saved the last grid state into _lines.
        /// </summary>
        public K3DpnkLineCol DpnkLines => (K3DpnkLineCol)_lines.ItemCopy();

        public FormK3Dpnk(DataControl dc)
            : this(dc, new K3Data())
        {
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the localized title, captions,
        /// headers, default names and total format are already available there.
        /// </summary>
        private readonly ComponentResourceManager _resources = new(typeof(FormK3Dpnk));

        public FormK3Dpnk(DataControl dc, K3Data k3)
            : base(dc, "WsFormK3Dpnk", "6056", false)
        {
            _lines = (K3DpnkLineCol)k3.DpnkCol.ItemCopy();
            _originalAnteil = k3.L12DirektePersonalnebenkostenAnteil;
            InitializeComponent();
            // These resource texts replace the German defaults set in InitializeComponent, so they
            // must come after that call.
            Text = _resources.GetString("Title");
            button1.Text = _resources.GetString("Apply");
            buttonCancel.Text = _resources.GetString("Cancel");
            buttonDpnkNew.Text = _resources.GetString("New");
            buttonDpnkDelete.Text = _resources.GetString("Delete");

            if (_lines.Count == 0)
            {
                for (int dpnkNr = 1; dpnkNr <= 9; dpnkNr++)
                {
                    _lines.Add(new K3DpnkLine
                    {
                        DpnkNr = dpnkNr,
                        DpnkName = _resources.GetString($"DefaultName{dpnkNr}"),
                        DpnkActive = true
                    });
                }
            }

            // This only sets up the columns; rows are first filled when the form loads.
            InitDataGrid();
        }

        private void InitDataGrid()
        {
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            // The hidden Index column holds each line's key, which GetIndex and SelectedIndex use
            // to map grid rows back to _lines.
            _ = dataGridView.InitDataColumns((object[])["Index", "Nr".AsDecimal(), "Bezeichnung", "Aktiv".AsBool(), "Wert".AsDecimal()]);
            dataGridView.SetSingleSelect("Index", true);
            dataGridView.SetHiddenColumn("Index");
            dataGridView.SetColumnNumber("Nr", _resources.GetString("NumberHeader"), AvaDataType.IntegerResult, 4, true, DataGridViewContentAlignment.MiddleRight, true, false, "");
            dataGridView.SetColumn("Bezeichnung", _resources.GetString("NameHeader"), AvaDataType.String, 180, true, false, true, false);
            dataGridView.SetCheckboxColumn("Aktiv", false, 0, false, (string?)null, _resources.GetString("ActiveHeader"), 40, true, false);
            dataGridView.SetColumnNumber("Wert", _resources.GetString("ValueHeader"), AvaDataType.Decimal, 10, false, DataGridViewContentAlignment.MiddleRight, true, false, "");
            dataGridView.CellValueChanged += DataGridViewOnCellValueChanged;
            // A checkbox cell keeps its new value uncommitted until the cell loses focus, so
            // CellValueChanged would not fire on a click; committing at once makes toggling Aktiv
            // update the total immediately.
            dataGridView.CurrentCellDirtyStateChanged += (_, _) =>
            {
                if (!_updatingGrid && dataGridView.IsCurrentCellDirty && dataGridView.CurrentCell is DataGridViewCheckBoxCell)
                {
                    _ = dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
            // The Delete key takes the same confirmed path as the Delete button.
            dataGridView.DeleteKeyPressed += (_, _) => DeleteLine();
        }

        private void FormK3Dpnk_Load(object? sender, EventArgs e)
        {
            SetControl();
        }

        public void InitControl()
        {
            SetControl();
        }

        private void SetControl()
        {
            // The flag is reset in finally so that an exception during the refill cannot leave the
            // edit handlers muted for good.
            _updatingGrid = true;
            try
            {
                dataGridView.DataTable.Rows.Clear();
                foreach (K3DpnkLine line in _lines.GetListBySortId())
                {
                    _ = dataGridView.DataTable.Rows.Add(line.Index, line.DpnkNr, line.DpnkName, line.DpnkActive, line.DpnkValue);
                }
                dataGridView.PerformFormat();
                _ = dataGridView.SelectFirstRow();
            }
            finally
            {
                _updatingGrid = false;
            }
            // Runs after the flag is cleared, so the label reflects the lines just loaded.
            UpdateTotal();
        }

        private void SaveControl()
        {
            // Each grid row is mapped back through its hidden Index; rows whose key is no longer
            // in _lines are skipped. An empty name becomes "" and an unreadable checkbox becomes
            // false.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                string index = dataGridView.GetIndex(row.Index);
                if (_lines.Contains(index))
                {
                    K3DpnkLine line = _lines[index];
                    line.DpnkName = row.Cells["Bezeichnung"].Value?.ToString() ?? "";
                    line.DpnkActive = AvaDataGridView.CellValueToBool(row.Cells["Aktiv"].Value) ?? false;
                    line.DpnkValue = dataGridView.GetDecimalValue(dataGridView.GetColumn("Wert")!.Index, row.Index);
                }
            }

            UpdateTotal();
        }

        private void DataGridViewOnCellValueChanged(object? sender, DataGridViewCellEventArgs e)
        {
            // Skips events raised by a refill, and header events, which carry RowIndex -1.
            if (_updatingGrid || e.RowIndex < 0)
            {
                return;
            }

            // Any single cell change saves every row again, which keeps the lines and the total in
            // step with the grid.
            SaveControl();
        }

        private void UpdateTotal()
        {
            // Both amounts use the quantity number format with KalkGlobals.DigitsK3Zuschlag
            // digits; the Total resource text takes the new total as {0} and the original share as
            // {1}.
            NumberFormatParams format = Dc.ConfigPrg.UiP.NfpMengen;
            labelTotal.Text = string.Format(
                _resources.GetString("Total"),
                ConvertUtils.DecimalToString(Gesamtanteil, format, KalkGlobals.DigitsK3Zuschlag),
                ConvertUtils.DecimalToString(_originalAnteil, format, KalkGlobals.DigitsK3Zuschlag));
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            // A failed validation or EndEdit keeps the dialog open; Cancel has CausesValidation
            // off, so it closes without this check.
            if (!ValidateChildren() || !dataGridView.EndEdit())
            {
                return;
            }

            // The final save makes sure the last cell edit reaches _lines before the caller reads
            // DpnkLines.
            SaveControl();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonAddDpnk_Click(object sender, EventArgs e)
        {
            if (!dataGridView.EndEdit())
            {
                return;
            }

            // Saving first keeps pending edits, because SetControl below clears and reloads every
            // row.
            SaveControl();
            _lines.UpdateNrCols();
            // The new number is Count + 1, so with nine lines the new line gets Nr 10.
            K3DpnkLine newLine = new()
            {
                DpnkNr = _lines.Count + 1,
                DpnkActive = true
            };
            _lines.Add(newLine);
            SetControl();
            // After the rebuild, the new row is selected by its Index key and editing starts in
            // its name cell.
            dataGridView.SelectedIndex = newLine.Index;
            dataGridView.CurrentCell = dataGridView.Rows[dataGridView.SelectedRowIndex].Cells["Bezeichnung"];
            _ = dataGridView.BeginEdit(true);
        }

        private void buttonDeleteDpnk_Click(object sender, EventArgs e)
        {
            DeleteLine();
        }

        private void DeleteLine()
        {
            if (!dataGridView.EndEdit())
            {
                return;
            }

            SaveControl();
            // Nothing happens when no known line is selected or the user does not answer Yes.
            string index = dataGridView.SelectedIndex;
            if (!_lines.Contains(index))
            {
                return;
            }

            if (AvaMessageBox.Show(_resources.GetString("ConfirmDelete"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Remove, renumber, then rebuild, so the grid shows the updated numbers.
            _lines.Remove(index);
            _lines.UpdateNrCols();
            SetControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout: the grid spans the top row, the total label sits in the middle row,
        /// and the bottom row holds New/Delete on the left and Apply/Cancel on the right. Enter
        /// triggers Apply through AcceptButton, and Esc triggers Cancel through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            button1 = new AvaButton();
            buttonCancel = new AvaButton();
            buttonDpnkNew = new AvaButton();
            buttonDpnkDelete = new AvaButton();
            dataGridView = new AvaDataGridView();
            tableLayoutPanel1 = new TableLayoutPanel();
            commandPanel = new FlowLayoutPanel();
            labelTotal = new Label();
            ((ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            commandPanel.SuspendLayout();
            SuspendLayout();

            button1.Name = "button1";
            button1.Text = "Übernehmen";
            button1.Anchor = AnchorStyles.Right;
            button1.Click += buttonOkay_Click;

            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Abbrechen";
            buttonCancel.Anchor = AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.CausesValidation = false;

            buttonDpnkNew.Name = "buttonDpnkNew";
            buttonDpnkNew.Text = "Neu";
            buttonDpnkNew.Click += buttonAddDpnk_Click;

            buttonDpnkDelete.Name = "buttonDpnkDelete";
            buttonDpnkDelete.Text = "Löschen";
            buttonDpnkDelete.Click += buttonDeleteDpnk_Click;

            dataGridView.Name = "dataGridView";
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.MultiSelect = false;
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;

            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel1.Controls.Add(dataGridView, 0, 0);
            tableLayoutPanel1.SetColumnSpan(dataGridView, 3);
            tableLayoutPanel1.Controls.Add(labelTotal, 0, 1);
            tableLayoutPanel1.SetColumnSpan(labelTotal, 3);
            tableLayoutPanel1.Controls.Add(commandPanel, 0, 2);
            tableLayoutPanel1.Controls.Add(button1, 1, 2);
            tableLayoutPanel1.Controls.Add(buttonCancel, 2, 2);

            commandPanel.Name = "commandPanel";
            commandPanel.AutoSize = true;
            commandPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            commandPanel.Dock = DockStyle.Fill;
            commandPanel.Margin = new Padding(0);
            commandPanel.WrapContents = false;
            commandPanel.Controls.Add(buttonDpnkNew);
            commandPanel.Controls.Add(buttonDpnkDelete);

            labelTotal.Name = "labelTotal";
            labelTotal.AutoSize = true;
            labelTotal.Anchor = AnchorStyles.Left;
            labelTotal.Margin = new Padding(6);

            AcceptButton = button1;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(760, 440);
            MinimumSize = new Size(650, 360);
            Controls.Add(tableLayoutPanel1);
            Name = "FormK3Dpnk";
            Text = "Direkte Personalnebenkosten berechnen";
            Load += FormK3Dpnk_Load;
            ((ISupportInitialize)dataGridView).EndInit();
            commandPanel.ResumeLayout(false);
            commandPanel.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
