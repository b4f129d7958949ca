/*
 * Shows the main order and each additional order of a ZusatzAuftragCol as grid rows, each with the
 * quantity the current position holds for it. Users can tick orders active, add or delete
 * additional orders, and type quantities. Call InitControl first, since it needs the DataControl
 * and builds the columns, then InitData with the collection, then SetCurrentPosition whenever the
 * position changes. Most changes rebuild the rows through SetDataGridViewAuftrag. Results go out
 * through UpdatePositions, which tells the owner that position data changed, and through
 * SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AVAAbrechnung.Logics;
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAAbrechnung.Properties;

namespace AVAAbrechnung.UiControls {
    public partial class ZusatzauftragSelector : AvaUserControl {
        /// <summary>
        /// Raised after an order's Applied flag changes, after an additional order is deleted, or
        /// after an edited quantity has been written into the positions.
        /// </summary>
        public event EventHandler UpdatePositions;
        public event EventHandler SelectionChanged;
        private DataControl _dc;
        private ZusatzAuftragCol _zusatzAuftragCol;
        private AbrePosition _currentPos;
        private PositionCollection _positions;
        /// <summary>
        /// True only while SetDataGridViewAuftrag rebuilds the rows, so selection events fired by
        /// the clear and refill are not forwarded as SelectionChanged.
        /// </summary>
        private bool _controlIsLoading;
        private string _initialValue;
        private AbreProjectData _abreData;
        private bool _enableAddRemove;
        /// <summary>
        /// Set to true in InitControl only if HauptauftragCanBeActivated; after that it follows the
        /// tick box of the row keyed "H".
        /// </summary>
        private bool _hauptauftragActive;
        private bool _enableColumnActive;
        private bool _enableMengenControls;

        public bool HauptauftragActive {
            get { return _hauptauftragActive; }
        }

        /// <summary>
        /// Must be set before InitControl, which reads it. It also decides whether the main row
        /// gets the key "H" and an activation tick box.
        /// </summary>
        public bool HauptauftragCanBeActivated { get; set; }

        public bool EnableMengenControls {
            get { return _enableMengenControls;}
            // Unlike EnableColumnActive, this setter does not rebuild the grid, so a change only
            // shows on the next rebuild.
            set {
                if (_enableMengenControls == value) return;
                _enableMengenControls = value;
            }
        }

        public bool EnableColumnActive {
            get { return _enableColumnActive; }
            set {
                _enableColumnActive = value;
                // Rebuilds only once InitControl has created the grid's data table, and never in
                // the designer.
                if (dataGridViewAuftrag.DataTable != null && !DesignMode) {
                    SetDataGridViewAuftrag();
                }
            }
        }

        public string SelectedZusatzauftrag {
            // Falls back to "000" when no collection is set or the selected key is not an
            // additional order, for example the main row's "H" or "".
            get { return _zusatzAuftragCol?.Contains(dataGridViewAuftrag.SelectedIndex) == true ? dataGridViewAuftrag.SelectedIndex : "000"; }
        }

        public ZusatzauftragSelector() {
            InitializeComponent();
        }

        /// <summary>
        /// The DataControl must be stored before InitDataGridAuftrag, because that method reads its
        /// UI configuration.
        /// </summary>
        public void InitControl(DataControl dc) {
            _dc = dc;
            if (HauptauftragCanBeActivated) {
                _hauptauftragActive = true;
            }
            InitDataGridAuftrag();
        }

        public void FocusInput() {
            if (dataGridViewAuftrag.Rows.Count > 0) {
                // Row 0 is always the main order row, so this starts editing its quantity.
                dataGridViewAuftrag.CurrentCell = dataGridViewAuftrag.Rows[0].Cells["Menge"];
                dataGridViewAuftrag.BeginEdit(true);
            }
        }

        public bool EnableAddRemove {
            get { return _enableAddRemove; }
            set {
                _enableAddRemove = value;
                Control[] ctrls = new[] {buttonZaNew, buttonZaDelete};
                if (_enableAddRemove) {
                    // Showing the buttons restores the 96-pixel button column, scaled; hiding them
                    // collapses that column to width 0.
                    tableLayoutPanel.ColumnStyles[1].Width = ScaleLength(96);
                    foreach (Control t in ctrls) {
                        tableLayoutPanel.Controls.Add(t);
                    }
                } else {
                    tableLayoutPanel.ColumnStyles[1].Width = 0;
                    foreach (Control t in ctrls) {
                        tableLayoutPanel.Controls.Remove(t);
                    }
                    
                }
            }
        }

        private void InitDataGridAuftrag() {
            dataGridViewAuftrag.InitDataTable((LanbeVio.Config.Output.ParamsUi)_dc.ConfigPrg.UiP);
            // Column "S" stays hidden and only carries a status text, which the format rule below
            // uses to grey out rows.
            dataGridViewAuftrag.InitDataColumns("CbRowZero", "Aktiv", "S", "ANr", "Bezeichnung", "Menge");
            dataGridViewAuftrag.SetCheckboxColumn("Aktiv", AVAAbrechnung.Properties.Resources.AbreControl_AuftragColAktiv, 40, false, false, "ANr");
            dataGridViewAuftrag.SetActivationColumn("Aktiv", 1);
            dataGridViewAuftrag.SetColumn("ANr", AVAAbrechnung.Properties.Resources.AbreControl_AuftragColNumber,  AvaDataType.String, 40, false, true, true, false);
            dataGridViewAuftrag.SetHiddenColumn("S");
            dataGridViewAuftrag.SetColumn("Bezeichnung", AVAAbrechnung.Properties.Resources.AbreControl_AuftragColBezeichnung, AvaDataType.String, 120, true, true, true, false);
            dataGridViewAuftrag.SetColumnNumber("Menge", AVAAbrechnung.Properties.Resources.AbreControl_AuftragColMenge, AvaDataType.Decimal, 11, false, false);
            dataGridViewAuftrag.SetDgvFormatRules("S", new AvaDgvCellFormattingSettingsCollection {
                new AvaDgvCellFormattingSettings("disabled", System.Drawing.Color.Gray)
            });
            // ANr is the row key: SelectedIndex, ChangedRows and SetRowActive all work with ANr
            // values.
            dataGridViewAuftrag.SetSingleSelect("ANr");
            dataGridViewAuftrag.ActiveRowChanged += DataGridViewAuftragOnActiveRowChanged;
            dataGridViewAuftrag.SelectedRowChanged += DataGridViewAuftragOnMultiSelectActiveRowChanged;
        }

        private void DataGridViewAuftragOnMultiSelectActiveRowChanged(object sender, EventArgs e) {
            if(_controlIsLoading) return;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The collection must not be null, because every rebuild iterates it. The initial
        /// selection is applied only after the rows exist.
        /// </summary>
        public void InitData(ZusatzAuftragCol zaCol, string selectedZa) {
            _zusatzAuftragCol = zaCol;
            _initialValue = selectedZa;
            SetDataGridViewAuftrag();
            dataGridViewAuftrag.SelectedIndex = _initialValue;
        }

        public void InitAddRemoveData(AbreProjectData abreData) {
            _abreData = abreData;
            // Sets only the field, so the buttons and column width stay as they are; the button
            // handlers only check that _abreData is not null.
            _enableAddRemove = true;
        }

        public void SetCurrentPosition(AbrePosition aPos, PositionCollection positions) {
            _currentPos = aPos;
            _positions = positions;
            SetDataGridViewAuftrag();
        }

        public void UpdateControl() {
            SetDataGridViewAuftrag();
        }

        private void SetDataGridViewAuftrag() {
            _controlIsLoading = true;
            dataGridViewAuftrag.SetColumnVisibility("Aktiv", _enableColumnActive);
            dataGridViewAuftrag.SetColumnVisibility("Menge", _enableMengenControls);
            // Quantity is read-only when a position is shown, it is not a custom insert, and the
            // configuration does not allow editing target quantities. With no position it stays
            // editable.
            dataGridViewAuftrag.SetColumnReadOnly("Menge", _currentPos != null && !_currentPos.IsCustomInsert && !_dc.ConfigPrg.EnableEditSollMengen);
            // The row-based user state is saved before the rows are cleared and restored after the
            // refill, so the selection survives the rebuild.
            AvaDataGridUserState us = dataGridViewAuftrag.StoreUserState(AvaDataGridUserState.RMode.Row);
            dataGridViewAuftrag.DataTable.Rows.Clear();
            dataGridViewAuftrag.DataTable.BeginLoadData();
            //Hauptauftrag
            DataRow dr = dataGridViewAuftrag.DataTable.NewRow();
            // The main row shows the position's total sum with default rounding, or 0 without a
            // position.
            decimal sumHa = _currentPos?.GetSum(LanbeVio.Config.Settings.SettingsMengenRounding.DefaultCalcRounding) ?? 0;
            SetRowAuftrag(dr, null, sumHa);
            dataGridViewAuftrag.DataTable.Rows.Add(dr);
            foreach (Zusatzauftrag za in _zusatzAuftragCol) {
                DataRow drza = dataGridViewAuftrag.DataTable.NewRow();
                decimal sum = 0;
                // Only entries whose CalcGroup is this order are added. For example, entries 2.5
                // and 1.5 for order 001 give that row 4.0. Without a position or entries the sum
                // is 0.
                foreach (var mEntry in _currentPos?.Menge?.Entries?.Where(x => x.CalcGroup == za) ?? Array.Empty<MengenEntry>()) {
                    sum += mEntry.Value;
                }
                SetRowAuftrag(drza, za, sum);
                dataGridViewAuftrag.DataTable.Rows.Add(drza);
            }
            dataGridViewAuftrag.DataTable.EndLoadData();
            dataGridViewAuftrag.PerformFormat();
            dataGridViewAuftrag.RestoreUserState(us);
            _controlIsLoading = false;
        }

        private void SetRowAuftrag(DataRow dr, Zusatzauftrag za, decimal menge) {
            if (za == null) {
                //Hauptauftrag
                if (HauptauftragCanBeActivated) {
                    dataGridViewAuftrag.SetRowActive(dr, "H", 1, HauptauftragActive);
                }
                // With no "H" key the main row's key is "", which the delete handler treats as the
                // undeletable main order.
                dr["ANr"] = HauptauftragCanBeActivated ? "H" : "";
                dr["Bezeichnung"] = "Hauptauftrag";
                dr["Menge"] = menge;
            } else {
                dataGridViewAuftrag.SetRowActive(dr, za.Index, 1, za.Applied);
                // "disabled" matches the grey formatting rule registered for column S, so inactive
                // orders are shown greyed.
                dr["S"] = za.Applied ? "" : "disabled";
                dr["ANr"] = za.Index;
                dr["Bezeichnung"] = za.Title;
                dr["Menge"] = menge;
            }
        }

        /// <summary>
        /// ChangedRows maps a row key to its new tick state, and null counts as false. A change to
        /// the main row only updates _hauptauftragActive and leaves changed false, so on its own it
        /// causes neither a rebuild nor UpdatePositions.
        /// </summary>
        private void DataGridViewAuftragOnActiveRowChanged(object sender, AvaDataGridView.ActiveRowChangedEventArgs e) {
            bool changed = false;
            foreach (var kv in e.ChangedRows) {
                if (_zusatzAuftragCol.Contains(kv.Key)) {
                    if (_zusatzAuftragCol[kv.Key].Applied != kv.Value.GetValueOrDefault()) {
                        _zusatzAuftragCol[kv.Key].Applied = kv.Value.GetValueOrDefault();
                        changed = true;
                    }
                }
                if (kv.Key == "H") {
                    _hauptauftragActive = kv.Value.GetValueOrDefault();
                }
            }

            //Reload DgvRecNr
            if (changed) {
                SetDataGridViewAuftrag();
                UpdatePositions?.Invoke(this, EventArgs.Empty);
            }
        }

        private void buttonNewZa_Click(object sender, EventArgs e) {
            if(_abreData == null) return;
            int newNum = 1;
            // Takes the lowest number from 1 to 998 whose three-digit key is free. With 001, 002
            // and 004 present, i=3 is the first miss, so order 3 ("003") is created.
            for (int i = 1; i < 999; i++) {
                if (!_zusatzAuftragCol.Contains(i.ToString("000"))) {
                    newNum = i;
                    break;
                }
            }
            Zusatzauftrag newZa = new Zusatzauftrag(newNum, _abreData.Kenndaten);
            _zusatzAuftragCol.Add(newZa);
            SetDataGridViewAuftrag();
        }

        private void buttonDelZa_Click(object sender, EventArgs e) {
            if(_abreData == null) return;
            string selectedZa = dataGridViewAuftrag.SelectedIndex;
            // An empty key means the main row, whose deletion is refused. A key not in the
            // collection, such as "H", falls through and does nothing.
            if (string.IsNullOrEmpty(selectedZa)) {
                FormUtils.ShowMessageBoxWarning(@"Der Hauptauftrag kann nicht gelöscht werden!");
                return;
            }
            if (_zusatzAuftragCol.Contains(selectedZa)) {
                if (DialogResult.Cancel == MessageBox.Show($@"Soll Zusatzauftrag {selectedZa} wirklich gelöscht werden?", DataControl.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)) {
                    return;
                }
                // Removal is passed to LogicAbreProject together with the project data, and the
                // grid is rebuilt afterwards.
                LogicAbreProject.RemoveZusatzauftragFromPositions(_abreData, _zusatzAuftragCol[selectedZa]);
                SetDataGridViewAuftrag();
                UpdatePositions?.Invoke(this, EventArgs.Empty);
            }
        }

        private void dataGridViewAuftrag_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            // Only edits in the Menge column count, and only while a position with quantity data
            // is shown.
            if (dataGridViewAuftrag.IsColIndexOneOfColumns(e.ColumnIndex, new[] {"Menge"}) && _currentPos != null) {
                if (_currentPos.Menge == null) return;

                string selectedZa = dataGridViewAuftrag.Rows[e.RowIndex].Cells["ANr"].Value?.ToString() ?? "";
                // The main row's key is not in the collection, so za is null and the value is set
                // without an additional order.
                Zusatzauftrag za = _zusatzAuftragCol.Contains(selectedZa) ? _zusatzAuftragCol[selectedZa] : null;
                decimal zValue = ConvertUtils.StringToDecimal(dataGridViewAuftrag[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "");
                // The same value is written as MType.Other into every position in _positions whose
                // unit is set, not only into _currentPos.
                foreach (var p in _positions.Where(p => p.Einheit.IsSet())) {
                    p.Menge.SetMenge(MType.Other, zValue, za);
                }
                // Writes the parsed value back formatted to two decimals, so the cell shows
                // exactly what was stored.
                dataGridViewAuftrag[e.ColumnIndex, e.RowIndex].Value = zValue.DecimalToString(2);
                UpdatePositions?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
