/*
 * Shows a price matrix grid with one row per priced position: position number, keyword, unit,
 * optional price shares PA1/PA2, the original and current order price, and one group of decimal
 * columns for each entry of the project's used Lz list. InitControl must run first: it stores the
 * DataControl, creates the editable-price list and builds the static columns. InitData then reads
 * the share mode, runs the conversion percentages over the prices, rebuilds the Lz columns and
 * fills the rows. Edits are allowed only in PA1, PA2 and Auftragspreis on editable rows. A
 * finished edit is written back to the price object, recalculated for that one position and
 * redrawn into its row. The current data, the share mode and the editable-price list are shared by
 * all of these steps.
 */
using LanbeVio.Config.Output;
using LanbeVio.Config;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Properties;
using Microsoft.VisualBasic;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;
using LanbeVio;

namespace AVAAbrechnung.UiControls
{
    public partial class PreisControl : AvaUserControl
    {
        AbreProjectData? _abreData;
        List<string>? _editablePrices;
        DataControl? _dc;
        PreisanteileMode _mode;
        /// <summary>
        /// The columns created by InitDataGridView. Any other DataTable column counts as a dynamic
        /// Lz column and is removed when the dynamic columns are rebuilt.
        /// </summary>
        readonly List<string> _staticColumns = new List<string> { "PosIndex", "Editable", "Position", "Stichwort", "EH", "PA1", "PA2", "AuftragspreisOriginal", "Auftragspreis" };
        ToolTip toolTip = new ToolTip();

        public PreisControl()
        {
            InitializeComponent();
            // Cancels editing unless the row's position passes CanEditPrice and the column is one
            // of the three price columns. CellEnter and the per-cell ReadOnly flags in
            // SetDataGridView apply the same rule.
            dataGridView.CellBeginEdit += (_, e) =>
                e.Cancel = CanEditPrice(dataGridView.GetIndex(e.RowIndex)) == false ||
                dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "PA1", "PA2", "Auftragspreis") == false;
            toolTip1.SetToolTip(buttonRefresh, "Preismatrix neu berechnen");
        }

        /// <summary>
        /// Must be called before InitData or SetControl. Those methods dereference _dc and
        /// _editablePrices with the null-forgiving operator. Refresh stays disabled until data has
        /// been loaded.
        /// </summary>
        public void InitControl(DataControl dc)
        {
            _dc = dc;
            _editablePrices = [];
            InitDataGridView();
            buttonRefresh.Enabled = false;
        }

        public void InitData(AbreProjectData abreData)
        {
            _abreData = abreData;
            // The share mode is read on every load, so a configuration change takes effect on the
            // next InitData or refresh.
            _mode = _dc!.Config.Preisanteile;
            // Runs before the columns and rows are built, so the grid shows prices after the
            // conversion percentages have been applied for every used Lz.
            LogicAbreProject.ApplyUmrechnungsprozenteToPreis(abreData.AbrePreise, abreData.GetUsedLzList(), abreData.Umrechnungsprozente);
            // With an invalid Preisbasis date the label keeps its previous text. Before the first
            // valid date that is the designer default.
            if (abreData.Kenndaten.PreisbasisDate.IsValid())
            {
                labelPreisbasis.Text = string.Format(AVAAbrechnung.Properties.Resources.PreisControl_PreisbasisXDate, abreData.Kenndaten.PreisbasisDate.ToShortDateString());
            }
            // Must precede SetDataGridView, because SetRow only writes Lz values into columns that
            // already exist.
            InitDataGridViewDynamicColumns();
            SetDataGridView();

            buttonRefresh.Enabled = true;
        }

        /// <summary>
        /// Refills the rows with the existing column set. It does not reapply conversion
        /// percentages or rebuild the Lz columns; InitData or the refresh button does that.
        /// </summary>
        public void SetControl()
        {
            SetDataGridView();
        }

        public void SetPositionFrozen()
        {
            dataGridView.SetColumnFrozen("Position", true);
        }

        #region DataGridView
        private void InitDataGridView()
        {
            // Creates the static columns in the order listed in _staticColumns. The four price
            // columns are typed decimal.
            dataGridView.InitDataTable(_dc!.ConfigPrg.UiP);
            dataGridView.InitDataColumns("PosIndex", "Editable", "Position", "Stichwort", "EH", "PA1".AsDecimal(), "PA2".AsDecimal(), "AuftragspreisOriginal".AsDecimal(), "Auftragspreis".AsDecimal());
            // PosIndex is hidden, but as the single-select key it is the value GetIndex(row)
            // returns. That value is passed to CanEditPrice and used to look up AbrePreise.
            dataGridView.SetHiddenColumn("PosIndex");
            dataGridView.SetHiddenColumn("Editable");
            dataGridView.SetColumn("Position", AVAAbrechnung.Properties.Resources.PreisControl_ColPosition, AvaDataType.Text, 80);
            dataGridView.SetColumn("Stichwort", AVAAbrechnung.Properties.Resources.PreisControl_ColStichwort, AvaDataType.Text, 120, true, true, true, false);
            dataGridView.SetColumn("EH", AVAAbrechnung.Properties.Resources.PreisControl_ColEinheit, AvaDataType.Text, 40);
            dataGridView.SetColumnNumber("PA1", "PA1", AvaDataType.Currency, 12, false);
            dataGridView.SetColumnNumber("PA2", "PA2", AvaDataType.Currency, 12, false);
            dataGridView.SetColumnNumber("AuftragspreisOriginal", AVAAbrechnung.Properties.Resources.PreisControl_ColAuftragspreisOriginal, AvaDataType.Currency, 12, true);
            dataGridView.SetColumnNumber("Auftragspreis", AVAAbrechnung.Properties.Resources.PreisControl_ColAuftragspreis, AvaDataType.Currency, 12, false);
            dataGridView.SetSingleSelect("PosIndex");
            dataGridView.SetNoDataLabel("Die Preismatrix enthält noch keine Einträge");

            dataGridView.ContextMenuItems = new ContextMenuMapContainer();
            dataGridView.ContextMenuItems.Add("Stichwort", AVAAbrechnung.Properties.Resources.PreisControl_ColStichwort);
            dataGridView.ContextMenuItems.Add("EH", AVAAbrechnung.Properties.Resources.PreisControl_ColEinheit);
            // Groups PA1 and PA2 under one context-menu entry so both share columns are toggled
            // together.
            dataGridView.ContextMenuItems.Add("Preisanteile", "Preisanteile", "PA1", "PA2");
            dataGridView.ContextMenuItems.Add("Auftragspreis", AVAAbrechnung.Properties.Resources.PreisControl_ColAuftragspreis);
            dataGridView.ContextMenuItems.Add("AuftragspreisOriginal", AVAAbrechnung.Properties.Resources.PreisControl_ColAuftragspreisOriginal);

            dataGridView.InitExportOutput(_dc, "Preismatrix");
            dataGridView.AutoGenerateColumns = false;
        }

        private void InitDataGridViewDynamicColumns()
        {
            // Rows are cleared first so no old rows remain while columns are removed and re-added.
            dataGridView.DataTable.Rows.Clear();

            // Column widths come from the longest position number and unit text in the current
            // data. The header text counts for the position column.
            var maxPositionLen = _abreData!.Positions.GetPosNumberDisplayLength(_dc!.ConfigPrg.UiP, LanbeVio.DataTypes.Pos.Enums.PosTyp.Folgeposition, AVAAbrechnung.Properties.Resources.PreisControl_ColPosition);
            dataGridView.SetColumnWidth("Position", maxPositionLen);
            var maxEhLen = _abreData.Positions.GetEinheitDisplayLength((Font)_dc!.ConfigPrg.UiP.FMainWindow.Font, _dc!.ConfigPrg.EhAntiSuperscript);
            dataGridView.SetColumnWidth("EH", maxEhLen);

            List<string> removeCols = new List<string>();
            dataGridView.SetColumnVisibility("PA1", _mode >= PreisanteileMode.ZweiPreisanteile);
            dataGridView.SetColumnVisibility("PA2", _mode >= PreisanteileMode.ZweiPreisanteile);
            // Hidden here; SetDataGridView shows it again when at least one row has an original
            // price.
            dataGridView.SetColumnVisibility("AuftragspreisOriginal", false);
            // Sets the order in which editing jumps between cells. In two-share mode the chain is
            // PA1 → PA2 → Auftragspreis and back to PA1. Otherwise only Auftragspreis takes part.
            if (_mode >= PreisanteileMode.ZweiPreisanteile)
            {
                dataGridView.CellJumpInfo = new()
                {
                    { "PA1", new EditCellJumpInfo("PA1", "PA2", false, "EH") },
                    { "PA2", new EditCellJumpInfo("PA2", "Auftragspreis", false, "EH") },
                    { "Auftragspreis", new EditCellJumpInfo("Auftragspreis", "PA1", true, "EH") }
                };
            }
            else
            {
                dataGridView.CellJumpInfo = new()
                {
                    { "Auftragspreis", new EditCellJumpInfo("Auftragspreis", "EH") }
                };
            }
            // Names are collected first and removed in a second loop, because removing columns
            // while enumerating the Columns collection would change it mid-enumeration.
            foreach (var col in dataGridView.DataTable.Columns)
            {
                if (_staticColumns.Contains(col.ToString()) == false)
                {
                    removeCols.Add(col.ToString());
                }
            }
            foreach (var col in removeCols)
            {
                RemoveColFromGrid(col);
            }
            // Each header is added to both the DataTable and the grid with a matching
            // DataPropertyName so the two stay bound. For example, with Lz entries X and Y in
            // two-share mode the headers are X_PA1, X_PA2, X, Y_PA1, Y_PA2, Y; in other modes only
            // X, Y.
            foreach (var header in GetHeaderList())
            {
                dataGridView.DataTable.Columns.Add(new DataColumn(header, typeof(decimal)));
                dataGridView.Columns.Add(new DataGridViewTextBoxColumn() { Name = header, DataPropertyName = header, ValueType = typeof(decimal) });
            }
            // Currency formatting is applied in a second pass, once every dynamic column exists in
            // both collections.
            foreach (var header in GetHeaderList())
            {
                AddColToGrid(header);
            }
            // Reapplies the same Stichwort settings as InitDataGridView after the column set has
            // changed.
            dataGridView.SetColumn("Stichwort", AVAAbrechnung.Properties.Resources.PreisControl_ColStichwort, AvaDataType.Text, 120, true, true, true, false);
        }

        private void AddColToGrid(string col)
        {
            dataGridView.SetColumnNumber(col, col, AvaDataType.Currency, 12, true);
        }

        /// <summary>
        /// Removes the column from all four registries the grid keeps per column, so none of them
        /// refers to a column that no longer exists.
        /// </summary>
        private void RemoveColFromGrid(string col)
        {
            dataGridView.Columns.Remove(col);
            dataGridView.DataTable.Columns.Remove(col);
            dataGridView.DataTypes.Remove(col);
            dataGridView.CellJumpInfo.Remove(col);
        }

        private void SetDataGridView()
        {
            // The user state is captured before the rows are cleared and restored at the end, so a
            // refill keeps it across the rebuild.
            var state = dataGridView.StoreUserState();

            dataGridView.DataTable.Rows.Clear();
            // BeginLoadData/EndLoadData bracket the bulk insert so the DataTable suspends
            // notifications and index maintenance until all rows are added.
            dataGridView.DataTable.BeginLoadData();
            // Rebuilt together with the rows. SetRow reads this list for the Editable flag, so
            // each index is added before its row is written.
            _editablePrices!.Clear();
            if (_abreData != null)
            {
                foreach (var p in _abreData.Positions)
                {
                    // Only AbrePosition entries whose index has an entry in AbrePreise of type
                    // PositionPreisIndexed get a row; other positions are skipped.
                    if (p is AbrePosition ap &&
                        _abreData.AbrePreise.Contains(p.Index))
                    {
                        if (_abreData.AbrePreise[p.Index] is PositionPreisIndexed ppi)
                        {
                            if (CanEditPrice(ap.Index))
                            {
                                _editablePrices.Add(ppi.Index);
                            }
                            var dr = dataGridView.DataTable.NewRow();
                            SetRow(dr, ap, ppi, _abreData.OriginalAbrePreise.Contains(p.Index) ? _abreData.OriginalAbrePreise[p.Index] : null);
                            dataGridView.DataTable.Rows.Add(dr);
                        }
                    }
                }
            }

            dataGridView.DataTable.EndLoadData();

            // Grid rows exist only after EndLoadData. Each row's three price cells are then made
            // read-only unless the position is editable.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                var editable = CanEditPrice(dataGridView.GetIndex(row.Index));
                foreach (var cn in new[] { "PA1", "PA2", "Auftragspreis" })
                {
                    row.Cells[cn].ReadOnly = editable == false;
                }
            }

            // The original-price column is shown only when some row received an original price;
            // SetRow leaves the cell DBNull otherwise.
            var zufuSichtbar = dataGridView.DataTable.Rows.Cast<DataRow>().Any(r => r["AuftragspreisOriginal"] != DBNull.Value);
            dataGridView.SetColumnVisibility("AuftragspreisOriginal", zufuSichtbar);

            dataGridView.PerformFormat();

            dataGridView.RestoreUserState(state);
        }

        /// <summary>
        /// Also used by CellEndEdit to rewrite an existing row. There the Editable flag uses the
        /// list from the last SetDataGridView.
        /// </summary>
        private void SetRow(DataRow dr, AbrePosition p, PositionPreisIndexed ppi, PositionPreis? ppOriginal)
        {
            dr["PosIndex"] = p.Index;
            dr["Position"] = p.PrintPosNumber();
            dr["Stichwort"] = p.Stichwort;
            dr["EH"] = EinheitClass.ToString(p.Einheit, _dc!.ConfigPrg.EhAntiSuperscript);

            // The share cells are filled in every mode that shows them (two shares or more). In
            // any other mode they stay DBNull.
            if (_mode >= PreisanteileMode.ZweiPreisanteile)
            {
                dr["PA1"] = ppi.GetPreisanteil(1);
                dr["PA2"] = ppi.GetPreisanteil(2);
            }

            if (ppOriginal != null)
            {
                dr["AuftragspreisOriginal"] = ppOriginal.GetGesamtpreis();
            }
            dr["Auftragspreis"] = ppi.GetGesamtpreis();
            dr["Editable"] = _editablePrices!.Contains(ppi.Index) ? "E" : "";
            // Non-empty time-dependent price entries write into the column named after the entry's
            // price group and into its _PA1/_PA2 columns. A name with no matching column, such as
            // share columns outside two-share mode, is skipped by the Contains checks.
            foreach (var ppgd in ppi.TimeDependedPriceData)
            {
                if (ppgd.IsEmpty() == false)
                {
                    var grpName = ppgd.PriceGroup.GetBezeichnung();
                    var grpPA1 = grpName + "_PA1";
                    var grpPA2 = grpName + "_PA2";
                    if (dataGridView.DataTable.Columns.Contains(grpName))
                    {
                        dr[grpName] = ppgd.GetGesamtpreis();
                    }
                    if (dataGridView.DataTable.Columns.Contains(grpPA1))
                    {
                        dr[grpPA1] = ppgd.GetPreisanteil(1);
                    }
                    if (dataGridView.DataTable.Columns.Contains(grpPA2))
                    {
                        dr[grpPA2] = ppgd.GetPreisanteil(2);
                    }
                }
            }
        }

        /// <summary>
        /// Empty when no data is loaded. Otherwise it gives, for each used Lz in list order, the
        /// two share headers (two-share mode or above only) followed by the plain Lz header.
        /// </summary>
        private List<string> GetHeaderList()
        {
            List<string> l = [];
            if (_abreData == null)
            {
                return l;
            }
            foreach (var lz in _abreData.GetUsedLzList())
            {
                if (_mode >= PreisanteileMode.ZweiPreisanteile)
                {
                    l.Add(lz + "_PA1");
                    l.Add(lz + "_PA2");
                }
                l.Add(lz.ToString());
            }
            return l;
        }

        /// <summary>
        /// An unknown index or a non-AbrePosition gives false. A matching position is editable when
        /// it was custom-inserted or the program configuration enables editing of prices. With no
        /// DataControl only custom inserts count.
        /// </summary>
        private bool CanEditPrice(string index)
        {
            if (_abreData != null &&
                _abreData.Positions.Contains(index) &&
                _abreData.Positions[index] is AbrePosition p)
            {
                return p.IsCustomInsert || _dc?.ConfigPrg.EnableEditAbrePreise == true;
            }
            return false;
        }

        private void SaveAuftragspreis(bool ehEdit, int row, int col)
        {
            var index = dataGridView.GetIndex(row);
            // Repeats the editability check and also requires a price entry, so an edit on a row
            // without one is ignored.
            if (CanEditPrice(index) == false || _abreData!.AbrePreise.Contains(index) == false)
            {
                return;
            }

            var preis = dataGridView.GetDecimalValue(col, row);
            var name = dataGridView.Columns[col].Name;
            var ppi = _abreData!.AbrePreise[index];
            if (ehEdit)
            {
                // The unit price is set only when the entered value differs from the stored total.
                if (ppi.Gesamtpreis != preis)
                {
                    ppi.SetEinheitspreis(preis);
                }
            }
            else
            {
                // The share number is the last character of the column name: "PA1" gives 1, "PA2"
                // gives 2. A name not ending in a digit falls back to 0.
                if (int.TryParse(name.Last().ToString(), out var pa) == false)
                {
                    pa = 0;
                }
                ppi.SetPreisanteil(pa, preis);
                // Any share edit switches the price object to two-share mode.
                ppi.Mode = PreisanteileMode.ZweiPreisanteile;
            }
        }
        #endregion

        #region DataGridViewActions
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 ||
                dataGridView.EditCanceled ||
                CanEditPrice(dataGridView.GetIndex(e.RowIndex)) == false ||
                dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "PA1", "PA2", "Auftragspreis") == false)
            {
                return;
            }
            // Contains is case-sensitive, so "Auftragspreis" has no "PA" and gives a unit-price
            // edit (true). "PA1" and "PA2" give share edits (false).
            SaveAuftragspreis(dataGridView.Columns[e.ColumnIndex].Name.Contains("PA") == false, e.RowIndex, e.ColumnIndex);

            var index = dataGridView.GetIndex(e.RowIndex);
            var ap = (_abreData!.Positions.Contains(index) ? _abreData.Positions[index] as AbrePosition : null);
            var preise = _abreData.AbrePreise;
            var lzList = _abreData.GetUsedLzList();
            var umrProzente = _abreData.Umrechnungsprozente;
            // Limits the conversion-percentage pass to the edited position instead of the whole
            // price list.
            PositionCollection posList = [ap];

            LogicAbreProject.ApplyUmrechnungsprozenteToPreis(preise, lzList, umrProzente, posList);
            if (ap != null)
            {
                if (_abreData.AbrePreise.Contains(index)
                    && e.RowIndex != -1
                    && e.RowIndex < dataGridView.RowCount) // -1 = Zeilenselektor / RowCount == neue (letzte) Zeile > kein Update möglich
                {
                    if (_abreData.AbrePreise[ap.PosIndex] is PositionPreisIndexed ppi)
                    {
                        // Rewrites the edited row from the model, so the total after a share edit
                        // and the Lz columns after the recalculation show the new values.
                        SetRow(FormUtils.DataRowFromDataGridViewRow(dataGridView.Rows[e.RowIndex]), ap, ppi, _abreData.OriginalAbrePreise.Contains(ap.PosIndex) ? _abreData.OriginalAbrePreise[ap.PosIndex] : null);
                    }
                }
            }
        }

        /// <summary>
        /// Sets ReadOnly on the entered cell by the same rule as the CellBeginEdit handler in the
        /// constructor.
        /// </summary>
        private void dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
           if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            dataGridView[e.ColumnIndex, e.RowIndex].ReadOnly = CanEditPrice(dataGridView.GetIndex(e.RowIndex)) == false ||
                dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "PA1", "PA2", "Auftragspreis") == false;
        }

        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The order price turns red when its string form differs from the string form of the
            // original-price cell in the same row.
            if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, "Auftragspreis"))
            {
                var preis = dataGridView.Rows[e.RowIndex].Cells["Auftragspreis"].Value.ToString();
                var original = dataGridView.Rows[e.RowIndex].Cells["AuftragspreisOriginal"].Value.ToString();
                if (preis != original)
                {
                    e.CellStyle?.ForeColor = Color.Red;
                }
            }

            // Non-empty cells in every column whose name contains PA1 or PA2, including the
            // dynamic Lz share columns, get a gray background.
            if (string.IsNullOrEmpty(dataGridView[e.ColumnIndex, e.RowIndex].Value?.ToString()) == false)
            {
                var columnName = dataGridView.Columns[e.ColumnIndex].Name;
                if (columnName.Contains("PA1") || columnName.Contains("PA2"))
                {
                    e.CellStyle?.BackColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Runs the full InitData again on the loaded data. This reapplies conversion percentages,
        /// rebuilds the Lz columns and refills the rows.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            if (_abreData != null)
            {
                InitData(_abreData);
            }
        }
        #endregion
    }
}
