/*
 * Shows calculation entries grouped by accounting period, one period at a time, and lets the user
 * print them or close with OK or Cancel. On load, InitDisplayData makes one bucket per period,
 * from the price-base month to the latest period, and puts each entry into the buckets whose key
 * is a prefix of the entry's Index. If no periods result, the form closes at once. Otherwise the
 * list box shows the period keys, and each selection refills the grid from that period's bucket.
 * The same dictionary is exposed as ProtocolData and handed to the print dialog.
 */
using System.Data;
using LanbeVio;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAAbrechnung.Print;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;

namespace AVAAbrechnung.BkIndex
{
    public class FormBkiPreisumrechnung : AvaForm
    {

        /// <summary>
        /// Keyed by period Index. Because the dictionary is sorted, the list box shows periods in
        /// key order rather than insertion order. It stays empty until Load runs.
        /// </summary>
        private readonly SortedDictionary<string, LtUrCalcDataCollection> _displayData = new ();

        /// <summary>
        /// Returns the field itself, so callers see whatever Load filled in. Before Load, or when
        /// the form closed itself because there were no periods, it is empty.
        /// </summary>
        public SortedDictionary<string, LtUrCalcDataCollection> ProtocolData => _displayData;

        private readonly AvaDateTime _preisbasis;
        private readonly LeistungsZeitraum _latestLz;
        private readonly LtUrCalcDataCollection _ltCalcData;

        private System.ComponentModel.IContainer components;
        private AvaDataGridView dataGridView;
        private TableLayoutPanel tableLayoutPanel;
        private ListBox listBox;
        private AbisTextBox textBoxPreisbasis;
        private AvaButton buttonClose;
        private AvaButton buttonPrint;
        private AvaButton buttonOkay;

        /// <summary>
        /// Only stores the inputs and builds the controls. The grouping is deferred to the Load
        /// event.
        /// </summary>
        public FormBkiPreisumrechnung(DataControl dc, LtUrCalcDataCollection ltCalcData, AvaDateTime preisbasis, LeistungsZeitraum latestLz) : base(dc, "WsFormBkiPreisumrechung", "6190", false)
        {
            _preisbasis = preisbasis;
            _latestLz = latestLz;
            _ltCalcData = ltCalcData;
            InitializeComponent();
        }

        /// <summary>
        /// The names given to InitDataColumns are the keys that SetColumn and SetDataGridView use.
        /// Renaming a column means changing all three places. This must run before any row is
        /// added.
        /// </summary>
        private void InitDataGridView()
        {
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);

            dataGridView.InitDataColumns(
                "LT", "Bezeichnung", "Preisanteil", "BKI", "Basis-Wert".AsDecimal(), "Letzt-Datum",  "Letzt-Wert".AsDecimal(), "Akt-Wert-Original".AsDecimal(), "Verkettungsfaktor".AsDecimal(), "Akt-Wert".AsDecimal(), "Veraenderung".AsDecimal(), "VeraenderungAbgemindert".AsDecimal(), "UMR".AsDecimal()
            );

            dataGridView.SetColumn("LT", "LT", AvaDataType.String, 35, false, true, true, false);
            dataGridView.SetColumn("Bezeichnung", "Bezeichnung", AvaDataType.String, 80, true, true, true, false);
            dataGridView.SetColumn("BKI", "BKI", AvaDataType.String, 80, false, true, true, false);
            dataGridView.SetColumn("Preisanteil", "PA", AvaDataType.String, 35, false, true, true, false);
            dataGridView.SetColumnNumber("Basis-Wert", "Basis-Wert", AvaDataType.Decimal, 10, false, true);
            dataGridView.SetColumn("Letzt-Datum", "Letzt-Datum", AvaDataType.String, 70, false, true, true, false);
            dataGridView.SetColumnNumber("Letzt-Wert", "Letzt-Wert", AvaDataType.Decimal, 10, false, true);
            dataGridView.SetColumnNumber("Akt-Wert-Original", "Original", AvaDataType.Decimal, 10, true, true);
            dataGridView.SetColumnNumber("Verkettungsfaktor", "Verkettung", AvaDataType.Double, 8, true, true);
            dataGridView.SetColumnNumber("Akt-Wert", "Akt-Wert", AvaDataType.Decimal, 10, true, true);
            dataGridView.SetColumnNumber("Veraenderung", "Δ", AvaDataType.Decimal, 8, true, true);
            dataGridView.SetColumnNumber("VeraenderungAbgemindert", "Δ abmind.", AvaDataType.Decimal, 8, true, true);
            dataGridView.SetColumnNumber("UMR", "UMR", AvaDataType.Numeric, 8, true, true);

            dataGridView.ContextMenuItems = new ContextMenuMapContainer();
            dataGridView.InitExportOutput(Dc, "UMR-Tabelle");
        }

        private void SetListbox()
        {
            listBox.Items.Clear();
            listBox.Items.AddRange(_displayData.Select(x => x.Key).ToArray());
        }

        /// <summary>
        /// Order matters here. Setting SelectedIndex raises SelectedIndexChanged, which fills the
        /// grid, so the columns and the list items must exist first. The early Close skips that
        /// setup when there is nothing to show.
        /// </summary>
        private void FormBkiPreisumrechnung_Load(object sender, EventArgs e)
        {
            InitDisplayData();
            if (_displayData.Count == 0)
            {
                Close();
                return;
            }
            InitDataGridView();
            textBoxPreisbasis.Text = $"Preisbasis {_preisbasis.ToShortDateString()}";
            SetListbox();
            listBox.SelectedIndex = 0;
        }

        private void InitDisplayData()
        {
            // Builds the period range from the price base's year and month up to the latest
            // period.
            var zeitspanne = LeistungsZeitraumCollection.GetLzFromTimeSpan(new LeistungsZeitraum(_preisbasis.Year, _preisbasis.Month), _latestLz);
            foreach (var lz in zeitspanne)
            {
                // Dictionary.Add throws if two periods share an Index, so the range must not
                // contain duplicate keys.
                _displayData.Add(lz.Index, new LtUrCalcDataCollection());
                foreach (var item in _ltCalcData)
                {
                    // This is a prefix match. If one period key is a prefix of another, an entry
                    // can be added to both buckets. A period with no matching entries still gets
                    // an empty bucket.
                    if (item.Index.StartsWith(lz.Index))
                    {
                        _displayData[lz.Index].Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the rows first so that switching periods never mixes entries. With no selection
        /// or an unknown key, the grid is left empty.
        /// </summary>
        private void SetDataGridView()
        {
            dataGridView.DataTable.Rows.Clear();

            if (string.IsNullOrEmpty(listBox.SelectedItem?.ToString()))
            {
                return;
            }

            var key = listBox.SelectedItem.ToString()!;

            if (!_displayData.TryGetValue(key, out var data))
            {
                return;
            }

            dataGridView.DataTable.BeginLoadData();
            foreach (var item in data)
            {
                var dr = dataGridView.DataTable.NewRow();
                dr["LT"] = item.Leistungsteil.Index;
                dr["Bezeichnung"] = item.Leistungsteil.Bezeichnung;
				dr["BKI"] = item.Leistungsteil.WarenkorbZ[item.Preisanteil].Bezeichnung;
                dr["Preisanteil"] = item.Preisanteil;
                dr["Basis-Wert"] = item.BaseValue;
                dr["Letzt-Datum"] = item.LastChange.ToString();
                dr["Letzt-Wert"] = item.LastValue;
                dr["Akt-Wert"] = item.CurrentValue;
                dr["Akt-Wert-Original"] = item.CurrentValueOriginal;
                dr["Veraenderung"] = item.Change;
                dr["VeraenderungAbgemindert"] = item.ChangeDeducted;

                // When the entry has no value, the cell stays DBNull and shows blank instead of
                // zero.
                if (item.UsedPredefinedVerkettungsfaktor.HasValue)
                {
                    dr["Verkettungsfaktor"] = item.UsedPredefinedVerkettungsfaktor;
                }

                if (item.UrPercent.HasValue)
                {
                    dr["UMR"] = item.UrPercent;
                }

                dataGridView.DataTable.Rows.Add(dr);
            }
            dataGridView.DataTable.EndLoadData();
            dataGridView.PerformFormat();

            // The chaining-factor column is shown only if at least one entry in this period used a
            // predefined factor. An empty period hides it.
            dataGridView.SetColumnVisibility("Verkettungsfaktor", data.Any(x => x.UsedPredefinedVerkettungsfaktor.HasValue));
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDataGridView();
        }

        /// <summary>
        /// The list uses OwnerDrawFixed mode, so this handler paints every item. Index is -1 when
        /// there is nothing to draw.
        /// </summary>
        private void listBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }

            if (((ListBox)sender).Items[e.Index] is not string index)
            {
                return;
            }

            //item selected
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
                e.Graphics.DrawString(index, e.Font!, Brushes.White, e.Bounds);
                return;
            }
            e.Graphics.FillRectangle(Brushes.White, e.Bounds);

            // Unselected periods that contain entries are painted red, and empty periods are
            // painted black. The lookup cannot miss, because the list items are exactly the
            // dictionary keys.
            e.Graphics.DrawString(index, e.Font!, _displayData[index].Count > 0 ? Brushes.Red : Brushes.Black, e.Bounds);
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The print dialog opens modally with every period, not just the selected one.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            var form = new FormBkiPreisumrechnungPrint(Dc, _displayData, Dc.Config.DpBkiPreisumrechnung);
            form.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the controls out on a 3×3 table. The list sits left, the grid spans the two right
        /// columns, and the buttons sit in the bottom row. Event handlers, including Load, are
        /// wired here, and layout stays suspended until the end.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            listBox = new ListBox();
            dataGridView = new AvaDataGridView();
            textBoxPreisbasis = new AbisTextBox();
            buttonClose = new AvaButton();
            buttonPrint = new AvaButton();
            buttonOkay = new AvaButton();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(listBox, 0, 1);
            tableLayoutPanel.Controls.Add(dataGridView, 1, 1);
            tableLayoutPanel.Controls.Add(textBoxPreisbasis, 0, 0);
            tableLayoutPanel.Controls.Add(buttonClose, 2, 2);
            tableLayoutPanel.Controls.Add(buttonPrint, 0, 2);
            tableLayoutPanel.Controls.Add(buttonOkay, 1, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(824, 509);
            tableLayoutPanel.TabIndex = 1;
            // 
            // listBox
            // 
            listBox.Dock = DockStyle.Fill;
            listBox.DrawMode = DrawMode.OwnerDrawFixed;
            listBox.FormattingEnabled = true;
            listBox.Location = new Point(3, 33);
            listBox.Name = "listBox";
            listBox.Size = new Size(169, 440);
            listBox.TabIndex = 0;
            listBox.DrawItem += listBox_DrawItem;
            listBox.SelectedIndexChanged += listBox_SelectedIndexChanged;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel.SetColumnSpan(dataGridView, 2);
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new Point(178, 33);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new Size(643, 440);
            dataGridView.TabIndex = 0;
            dataGridView.VirtualMode = true;
            // 
            // textBoxPreisbasis
            // 
            textBoxPreisbasis.DelayedTextChangedTimeout = 3000;
            textBoxPreisbasis.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxPreisbasis.InputMask = TextBoxInputMask.None;
            textBoxPreisbasis.Location = new Point(4, 6);
            textBoxPreisbasis.Margin = new Padding(4, 6, 4, 3);
            textBoxPreisbasis.Name = "textBoxPreisbasis";
            textBoxPreisbasis.ReadOnly = true;
            textBoxPreisbasis.TabIndex = 1;
            // 
            // buttonClose
            // 
            buttonClose.Location = new Point(721, 479);
            buttonClose.Name = "buttonClose";
            buttonClose.TabIndex = 2;
            buttonClose.Text = "Abbrechen";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += buttonClose_Click;
            // 
            // buttonPrint
            // 
            buttonPrint.Location = new Point(3, 479);
            buttonPrint.Name = "buttonPrint";
            buttonPrint.TabIndex = 3;
            buttonPrint.Text = "Protokoll";
            buttonPrint.UseVisualStyleBackColor = true;
            buttonPrint.Click += buttonPrint_Click;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.Location = new Point(615, 479);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 4;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // FormBkiPreisumrechnung
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(824, 509);
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(4, 3, 4, 3);
            Name = "FormBkiPreisumrechnung";
            Text = "BKI-Preisumrechnung";
            Load += FormBkiPreisumrechnung_Load;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            ResumeLayout(false);
        }
    }
}
