/*
 * Shows a project's positions in a grid where the user ticks or clears a per-position
 * Seitenvorschub flag, optionally narrowed to one group picked in a group selector. On load, two
 * separate dictionaries of FormSeitenumbruchData are built from the same positions and keyed by
 * PosIndex. One stays as the baseline; the other receives the grid's checkbox changes through
 * ActiveRowChanged. Dirtiness comes from comparing the two sets entry by entry. On OK, or on a
 * confirmed close, SaveToPositions writes the edited flags back to the positions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;
using AVALibrary.Selectors;

namespace AVALibrary.PrintUi
{
    public class FormSeitenumbruch : AvaForm
    {
        /// <summary>
        /// Baseline snapshot; it is only adjusted once, by RestoreActiveMap during load, so later
        /// grid edits show up as differences against it.
        /// </summary>
        private readonly SortedDictionary<string, FormSeitenumbruchData> _originalDataSet = [];
        /// <summary>
        /// Edited snapshot that the grid rows are built from; both dictionaries sort by PosIndex,
        /// which IsDataSetEqual relies on to pair entries by position.
        /// </summary>
        private readonly SortedDictionary<string, FormSeitenumbruchData> _currentDataSet = [];

        private readonly ILvManagement? _lgm;
        private readonly Variantengruppe? _currentVg;
        private readonly int _maxLevel;
        private readonly bool _onlyGroupsWithQuantities;
        /// <summary>
        /// Set while the group selector is initialised, so that a selection event during
        /// InitControl does not rebuild the grid before the data sets are filled.
        /// </summary>
        private bool _suspendGroupSelector;

        private IContainer? components = null;
        private AvaDataGridView dataGridView = null!;
        private AvaButton buttonOK = null!;
        private AvaButton buttonCancel = null!;
        private GroupSelector groupSelector = null!;
        private TableLayoutPanel tableLayoutPanel1 = null!;

        /// <summary>
        /// Recomputed on every read by a full comparison of both data sets.
        /// </summary>
        public bool IsDirty => !IsDataSetEqual();

        public FormSeitenumbruch(DataControl dc, ILvManagement? lgm, Variantengruppe? vg, bool onlyGroupsWithQuantities) : base(dc, "WsFormSeitenumbruch", "", false)
        {
            _lgm = lgm;
            // Deepest level over all positions; it is passed to the checkbox column setup in
            // InitDataGrid.
            _maxLevel = _lgm!.Positions
                .Max(x => x.GetLevel());
            _currentVg = vg;
            _onlyGroupsWithQuantities = onlyGroupsWithQuantities;
            InitializeComponent();
        }

        private void FormSeitenumbruch_Load(object sender, EventArgs e)
        {
            InitDataGrid();
            _suspendGroupSelector = true;
            // Only-with-quantities mode offers root groups in the selector; otherwise all groups
            // are offered.
            var mode = _onlyGroupsWithQuantities ? GroupSelector.Mode.Root : GroupSelector.Mode.All;
            groupSelector.InitControl(_lgm, mode, false, false);
            _suspendGroupSelector = false;
            var mengenSelectParams = new MengenSelectParams(_currentVg) {Mro = Dc.Config.Mro};

            // Two InitDataList calls create distinct data objects, so editing the current set
            // never changes the baseline.
            FormSeitenumbruchData.InitDataList(_lgm!.Positions, _originalDataSet, mengenSelectParams);
            FormSeitenumbruchData.InitDataList(_lgm.Positions, _currentDataSet, mengenSelectParams);
            // The grid is first filled with every position regardless of the selected group, so
            // RestoreActiveMap sees all rows. It is then rebuilt with the group filter.
            SetDataGrid(true);
            RestoreActiveMap();
            SetDataGrid();
        }

        private void InitDataGrid()
        {
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridView.InitDataColumns("Position", "PosIndex", "Stichwort", "Seitenvorschub".AsBool(), "Menge".AsDecimal(), "EH", "Typ");

            // The Position column width is derived from the longest position number the list can
            // display.
            dataGridView.SetColumn("Position", Resources.FormSeitenumbruch_ColPosition, AvaDataType.String, _lgm!.Positions.GetPosNumberDisplayLength(Dc.ConfigPrg.UiP, PosTyp.Folgeposition, Resources.FormSeitenumbruch_ColPosition), false, true, true, true);
            dataGridView.SetHiddenColumn("PosIndex");
            dataGridView.SetColumn("Stichwort", Resources.FormSeitenumbruch_ColStichwort, AvaDataType.String, 100, true, true, true, false);
            // The checkbox column for the flag gets the maximum level, matching the Level passed
            // per row in SetRowActive.
            dataGridView.SetCheckboxColumn("Seitenvorschub", false, _maxLevel, false, null, "", 40);
            dataGridView.SetColumnNumber("Menge", Resources.FormSeitenumbruch_ColMenge, AvaDataType.TypeNumberConsum);
            dataGridView.SetColumn("EH", Resources.FormSeitenumbruch_ColEinheit, AvaDataType.String, _lgm.Positions.GetEinheitDisplayLength(Dc.ConfigPrg.UiP.FMainWindow.Font, Dc.ConfigPrg.EhAntiSuperscript), false, true, true, true);
            dataGridView.SetHiddenColumn("Typ");
            dataGridView.SetSingleSelect("PosIndex");
            // Row formatting is driven by the hidden Typ column, which holds the short type
            // display.
            dataGridView.SetDgvFormatRules("Typ", Dc.ConfigPrg.UiP.GridFormattingHeadline);

            dataGridView.ActiveRowChanged += DataGridViewOnActiveRowChanged;
        }

        private void SetDataGrid(bool showAllGroups = false)
        {
            var gr = groupSelector.SelectedPos as LeistungsPosition;
            // An empty prefix matches every key. For example, with group "01.02" selected, only
            // entries whose PosIndexWithoutLb starts with "01.02" are shown.
            var groupIndex = !showAllGroups && gr != null ? gr.PosIndexWithoutLb : "";

            // Scroll and selection state is saved before the rows are cleared and restored after
            // reloading, so switching groups keeps the user's place where possible.
            var sus = dataGridView.StoreUserState(AvaDataGridUserState.RMode.IfState);
            dataGridView.DataTable!.Rows.Clear();
            dataGridView.DataTable.BeginLoadData();
            foreach (var data in _currentDataSet.Where(s => s.Value.PosIndexWithoutLb.StartsWith(groupIndex)).ToList())
            {
                var dr = dataGridView.DataTable.NewRow();
                SetDataRow(dr, data.Value);
                dataGridView.DataTable.Rows.Add(dr);
            }
            dataGridView.DataTable.EndLoadData();
            dataGridView.PerformFormat();
            dataGridView.RestoreUserState(sus);
        }

        private void SetDataRow(DataRow dr, FormSeitenumbruchData data)
        {
            dr.BeginEdit();
            dr["Position"] = data.Position;
            dr["PosIndex"] = data.PosIndex;
            dr["Stichwort"] = data.Stichwort;
            dr["Typ"] = data.Typ.ShortDisplay;
            // The flag is not written to a column. It is registered in the grid's active-row state
            // together with the row's key and level.
            dataGridView.SetRowActive(dr, data.PosIndex, data.Level, data.Seitenumbruch);
            // A quantity is shown only when the position has a unit; otherwise the cell is set to
            // DBNull and stays blank.
            if (EinheitClass.IsSet(data.Einheit)) dr["Menge"] = data.Menge;
            else dr["Menge"] = DBNull.Value;
            dr["EH"] = EinheitClass.ToString(data.Einheit, Dc.ConfigPrg.EhAntiSuperscript);
            dr.EndEdit();
        }

        private void DataGridViewOnActiveRowChanged(object? sender, AvaDataGridView.ActiveRowChangedEventArgs e)
        {
            // Each changed entry carries a PosIndex and its new flag; keys not in the current set
            // are ignored.
            foreach (var oldActiveRow in e.ChangedRows)
            {
                if (_currentDataSet.TryGetValue(oldActiveRow.Key, out var value))
                {
                    value.Seitenumbruch = oldActiveRow.Value;
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid's active map and reapplies the flags of positions whose Typ ranks
        /// above Ulg. It then copies the resulting flags into both data sets, so baseline and
        /// current set start out identical and the dialog is not dirty right after loading.
        /// </summary>
        private void RestoreActiveMap()
        {
            // The map *MUST* be sorted
            var map = dataGridView.CreateActiveRowIdMap();

            // Process folgenposition subordinated positions
            foreach (var data in _currentDataSet.Values.Where(data => data.Typ > PosTyp.Ulg))
            {
                dataGridView.RedoActiveMap(data.PosIndex, data.Seitenumbruch, map, false);
            }

            // Copy Active Map values to data sets
            foreach (var fa in dataGridView.GetActiveMap())
            {
                if (_originalDataSet.TryGetValue(fa.Key, out var originalData))
                {
                    originalData.Seitenumbruch = fa.Value.Active;
                }
                if (_currentDataSet.TryGetValue(fa.Key, out var currentData))
                {
                    currentData.Seitenumbruch = fa.Value.Active;
                }
            }
        }

        private void FormSeitenumbruch_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Abort is set by buttonOK_Click when committing fails, and it keeps the dialog open.
            if (DialogResult == DialogResult.Abort)
            {
                e.Cancel = true;
                return;
            }
            // Without changes the dialog closes without asking.
            if(!IsDirty) return;
            // With OK the data was already committed in buttonOK_Click, so the prompt is only
            // shown for other ways of closing.
            if (DialogResult != DialogResult.OK)
            {
                var dial = AvaMessageBox.Show(Resources.FormSeitenumbruch_QSaveChanges, ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (dial)
                {
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        return;
                    case DialogResult.No:
                        // close without saving
                        return;
                }
                // The Yes answer falls through to here; if committing fails, closing is cancelled.
                if (!CommitData()) e.Cancel = true;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes the current flags to the positions and returns true; callers treat false as a
        /// reason to keep the dialog open.
        /// </summary>
        private bool CommitData()
        {
            FormSeitenumbruchData.SaveToPositions(_currentDataSet, _lgm!.Positions);
            return true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that FormClosing skips the save prompt.
            DialogResult = DialogResult.OK;
            if (CommitData()) Close();
            else DialogResult = DialogResult.Abort;
        }

        private void groupSelector_SelectedLpChanged(object? sender, EventArgs e)
        {
            if (_suspendGroupSelector) return;
            SetDataGrid();
        }

        private bool IsDataSetEqual()
        {
            // Different counts mean the sets differ, without comparing any entries.
            if (_originalDataSet.Values.Count != _currentDataSet.Values.Count) return false;
            for (var i = 0; i < _currentDataSet.Values.Count; i++)
            {
                // Both dictionaries sort by the same keys, so index i refers to the same position
                // in each when the sets match.
                if (_originalDataSet.ElementAt(i).Key != _currentDataSet.ElementAt(i).Key) return false;
                if (!_originalDataSet.ElementAt(i).Value.IsEqual(_currentDataSet.ElementAt(i).Value)) return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dataGridView = new AvaDataGridView();
            buttonOK = new AvaButton();
            buttonCancel = new AvaButton();
            groupSelector = new GroupSelector();
            tableLayoutPanel1 = new TableLayoutPanel();
            ((ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.BackgroundColor = SystemColors.ControlLightLight;
            dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.RaisedVertical;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            tableLayoutPanel1.SetColumnSpan(dataGridView, 3);
            dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new Point(4, 56);
            dataGridView.Margin = new Padding(3, 3, 3, 3);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.RowTemplate.Height = 18;
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new Size(744, 270);
            dataGridView.TabIndex = 51;
            dataGridView.VirtualMode = true;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.Location = new Point(543, 332);
            buttonOK.Name = "buttonOK";
            buttonOK.TabIndex = 52;
            buttonOK.Text = "Okay";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(649, 332);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 53;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // groupSelector
            // 
            groupSelector.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.SetColumnSpan(groupSelector, 3);
            groupSelector.EnableUlg = false;
            groupSelector.HideStichwort = false;
            groupSelector.Location = new Point(2, 2);
            groupSelector.Margin = new Padding(2);
            groupSelector.Name = "groupSelector";
            groupSelector.Size = new Size(748, 48);
            groupSelector.TabIndex = 54;
            groupSelector.SelectedPosChanged += groupSelector_SelectedLpChanged;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 64F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.Controls.Add(buttonCancel, 2, 2);
            tableLayoutPanel1.Controls.Add(groupSelector, 0, 0);
            tableLayoutPanel1.Controls.Add(dataGridView, 0, 1);
            tableLayoutPanel1.Controls.Add(buttonOK, 1, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 53F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(752, 359);
            tableLayoutPanel1.TabIndex = 58;
            // 
            // FormSeitenumbruch
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(752, 359);
            Controls.Add(tableLayoutPanel1);
            KeyPreview = true;
            Margin = new Padding(4, 3, 4, 3);
            MinimumSize = new Size(756, 398);
            Name = "FormSeitenumbruch";
            Text = "Seitenumbruch";
            FormClosing += FormSeitenumbruch_FormClosing;
            Load += FormSeitenumbruch_Load;
            ((ISupportInitialize)dataGridView).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// Holds a copy of one position's display fields and its editable flag, decoupled from the
    /// position until SaveToPositions runs.
    /// </summary>
    public class FormSeitenumbruchData
    {
        public string PosIndex;                     // Positionsindex
        public string PosIndexWithoutLb;
        public string Position;                     // Positionsnummer
        public string Stichwort;                    // Stichwort
        public int Level;                           // Ebene
        public bool? Seitenumbruch { get; set; }    // Markierung für Seitenumbruch
        public decimal Menge;                       // Aufsummierte Menge
        public EinheitClass Einheit;                // Einheit der Position                     
        public string PosArtDisplay;                // Anzeige der Positionsart (Ergänzungsgrund)
        public PosTyp Typ;

        /// <summary>
        /// The flag is copied from Seitenvorschub, and the quantity is the position's sum for the
        /// given selection parameters. PosArtDisplay is "E" for optional positions and empty
        /// otherwise.
        /// </summary>
        public FormSeitenumbruchData(Position pos, MengenSelectParams msp)
        {
            PosIndex = pos.PosIndex;
            PosIndexWithoutLb = pos.PosIndexWithoutLb;
            Position = pos.PrintPosNumber(false, "Z", false);
            Stichwort = pos.Stichwort;
            Level = pos.GetLevel();
            Seitenumbruch = pos.Seitenvorschub;
            Menge = pos.GetSum(msp);
            Einheit = pos.Einheit;
            PosArtDisplay = pos.IsOptional() ? "E" : "";
            Typ = pos.Typ;
        }

        /// <summary>
        /// Compares all fields; units are compared through EinheitClass.IsEqual, and the nullable
        /// flags count as equal when both are null.
        /// </summary>
        public bool IsEqual(FormSeitenumbruchData fsd)
        {
            return PosIndex == fsd.PosIndex &&
                   PosIndexWithoutLb == fsd.PosIndexWithoutLb &&
                   Position == fsd.Position &&
                   Stichwort == fsd.Stichwort &&
                   Level == fsd.Level &&
                   Seitenumbruch == fsd.Seitenumbruch &&
                   Menge == fsd.Menge &&
                   EinheitClass.IsEqual(Einheit, fsd.Einheit) &&
                   PosArtDisplay == fsd.PosArtDisplay &&
                   Typ == fsd.Typ;
        }

        /// <summary>
        /// The target is cleared first so the method can refill a used dictionary. Add throws if
        /// two positions share a PosIndex.
        /// </summary>
        public static void InitDataList(PositionCollection projectPositions, SortedDictionary<string, FormSeitenumbruchData> currentDataSet, MengenSelectParams msp)
        {
            currentDataSet.Clear();
            foreach (var pos in projectPositions)
            {
                var data = new FormSeitenumbruchData(pos, msp);
                currentDataSet.Add(pos.PosIndex, data);
            }

        }
        /// <summary>
        /// A null flag is written as false; positions without an entry in the set keep their
        /// current value.
        /// </summary>
        public static void SaveToPositions(SortedDictionary<string, FormSeitenumbruchData> currentDataSet,PositionCollection positions)
        {
            foreach (var pos in positions)
            {
                if (currentDataSet.TryGetValue(pos.PosIndex, out var dat))
                {
                    pos.Seitenvorschub = dat.Seitenumbruch ?? false;
                }
            }
        }
    }
}
