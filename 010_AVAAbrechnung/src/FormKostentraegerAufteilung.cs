/*
 * Shows every invoice split across its cost bearers in a grid and writes the edited split back
 * into each cost bearer's user data. Loading builds a RechnungSplitUiData off the UI thread.
 * InitDataGrid then creates the columns and SetDataGrid fills one row per invoice plus a trailing
 * "Summe" row, so InitDataGrid must run before SetDataGrid: rows are written by column name. Okay
 * checks that the per-bearer amounts add up to the invoice totals, then SaveData copies the grid
 * cells into each Kostentraeger's UserData. The menu actions recalculate selected invoices, reopen
 * the bearer dialogs and reload, or shift Sicherstellung differences into the bearer amounts.
 */
using System.ComponentModel;
using System.Data;
using AVAAbrechnung.Logics;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using Timer = System.Windows.Forms.Timer;

namespace AVAAbrechnung
{
    /// <summary>
    /// Represents a form for editing and viewing RechnungSplit entries.
    /// </summary>

    public partial class FormKostentraegerAufteilung : AvaForm
    {
        /// <summary>
        /// Built by InitData. A full load or a bearer change replaces it; recalculation mutates it
        /// in place.
        /// </summary>
        private RechnungSplitUiData _uiData;
        /// <summary>
        /// Eight column names per cost bearer, as built by GetKostentraegerDgvColumns. Empty when
        /// there are no cost bearers, in which case the plain Nummer and Datum columns are shown
        /// instead. CellFormatting uses it to decide which columns get colour.
        /// </summary>
        private List<string> _ktColumns;
        /// <summary>
        /// Stops a second Load run while the first is still awaiting InitData.
        /// </summary>
        private bool _isLoading;

        /// <summary>
        /// Occurs when the kostenträger should be updated.
        /// </summary>
        public event EventHandler UpdateKostenträger;

        /// <summary>
        /// The DataControl is kept by the base form and read through Dc for project data and
        /// configuration.
        /// </summary>
        public FormKostentraegerAufteilung(DataControl dc) : base(dc)
        {
             InitializeComponent();
        }


        /// <summary>
        /// The order matters: the data is built on a worker thread, the columns are created, and
        /// only then are rows added. Rows are written by column name, so every column must exist
        /// first.
        /// </summary>
        private async void FormRechnungAufteilung_Load(object sender, EventArgs e)
        {
            try
            {
                // The handler is async void, so a repeated Load event could otherwise start a
                // second load in parallel.
                if (_isLoading)
                {
                    return;
                }
                _isLoading = true;

                FormUtils.SetFormLoadingState(this, true, toolStripStatusLabel1, toolStripProgressBar1);

                // Only the data build runs on the thread pool. Everything after the await touches
                // controls and continues on the UI thread.
                await Task.Run(InitData);
                InitDataGrid();
                // Lets pending window messages run after the column layout change and before the
                // rows are filled.
                Application.DoEvents();      
                SetDataGrid();

            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError("Fehler beim Laden der Daten: " + ex.Message);
            }
            finally
            {
                // Reset in finally so the guard and the loading state are cleared on both success
                // and failure.
                _isLoading = false;
                FormUtils.SetFormLoadingState(this, false, toolStripStatusLabel1, toolStripProgressBar1);
            }
        }

        /// <summary>
        /// Always creates a fresh instance and calls InitData without an invoice list, which is the
        /// full-build path that adds missing user data and one split per invoice.
        /// </summary>
        private void InitData()
        {
            _uiData = new RechnungSplitUiData();
            _uiData.InitData(Dc.AbreData, Dc.Config);           
           
        }

        private void InitDataGrid()
        {
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            // Falls back to an empty instance when no data exists, which yields an empty column
            // list and so the layout without cost bearers.
            _ktColumns = GetKostentraegerDgvColumns(_uiData ?? new RechnungSplitUiData());

            // "Index" holds the invoice index, or "Summe" for the total row. It stays hidden and
            // is the key used to find invoices in validation, saving and selection.
            List <object> columns = ["Rechnung", "Index"];
            // SetDataRow writes Nummer and Datum only when a split has no cost-bearer data, so
            // both places must agree on when these columns exist.
            if (_ktColumns.Count == 0)
            {
                columns.AddRange(["Nummer", "Datum"]);
            }
            columns.AddRange(["RechnungSum".AsDecimal(), "AngewiesenSum".AsDecimal(), 
                "Ruecklass".AsDecimal(), "Sicherstellung".AsDecimal()]);

            if (_ktColumns.Count > 0)
            {
                foreach (var col in _ktColumns)
                {
                    // Percentage columns and the four amount columns are passed through AsDecimal.
                    // Only the _Nummer and _Datum columns fall through to the plain else branch.
                    if (col.EndsWith("_Prozent") || col.EndsWith("_ProzentCul"))
                        columns.Add(col.AsDecimal());
                    else if (col.EndsWith("_RechnungSum") || col.EndsWith("_AngewiesenSum")
                        || col.EndsWith("_Ruecklass") || col.EndsWith("_Sicherstellung"))
                        columns.Add(col.AsDecimal());
                    else
                        columns.Add(col);
                }
            }
            dataGridView.InitDataColumns(columns.ToArray());
            dataGridView.SetHiddenColumn("Index");
            dataGridView.SetColumn("Rechnung", "Rechnung", AvaDataType.Text, 80, false, true);

            if (_ktColumns.Count == 0)
            {
                dataGridView.SetColumn("Nummer", "RNum", AvaDataType.Text, 90, true, true);
                dataGridView.SetColumn("Datum", "Datum", AvaDataType.Text, 65, false, true);
            }

            dataGridView.SetColumnNumber("RechnungSum", "Gefordert", AvaDataType.Currency, 14, true);
            dataGridView.SetColumnNumber("AngewiesenSum", "Angewiesen", AvaDataType.Currency, 14, true);           
            dataGridView.SetColumnNumber("Ruecklass", "Rücklass", AvaDataType.Currency, 12, true);
            dataGridView.SetColumnNumber("Sicherstellung", "Sicherstellung", AvaDataType.Currency, 12, true);

            // Multi-selection is keyed on the hidden Index column.
            dataGridView.SetMultiSelect("Index", false);
            
            // Without data there are no cost bearers, so the per-bearer captions and jump order
            // are skipped.
            if (_uiData != null)
            {
                SetKostentraegerDgvColumns(_uiData);  
            }
       }

        /// <summary>
        /// Makes every cell of the "Summe" row read-only each time the row is entered, so the
        /// totals cannot be edited directly.
        /// </summary>
        private void DataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            var dr = dataGridView.Rows[e.RowIndex];
             if (dr.Cells["Index"].Value?.ToString() ==  "Summe")
             {
                 foreach (DataGridViewCell cell in dr.Cells)
                 {
                     cell.ReadOnly = true;
                 }
             }
        }

        /// <summary>
        /// Skips the header row (index -1). The Summe row is grey as a whole. In other rows only
        /// the cost-bearer columns are coloured by group, and they show the selection colour while
        /// the row is in the multi-selection.
        /// </summary>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
       {
            if (e.RowIndex < 0 || e.CellStyle == null)
            {
                return;
            }

            if (dataGridView.Rows[e.RowIndex].Cells["Index"].Value?.ToString() == "Summe")
            {
                e.CellStyle.BackColor = Color.LightGray;
            }
            else
            {
                // Evaluated for every formatted cell, so the row's selection state is read fresh
                // on each repaint.
                var rowIsSelected = dataGridView.SelectedRowsMulti.Contains(dataGridView.Rows[e.RowIndex]); 
            
                if (dataGridView.IsColIndexOneOfColumns(e.ColumnIndex, _ktColumns.ToArray()))
                {
                    // Uses Contains, not EndsWith, so "_Prozent" also matches the "_ProzentCul"
                    // columns: for bearer "KT1", both KT1_Prozent and KT1_ProzentCul are grey.
                    if (dataGridView.Columns[e.ColumnIndex].Name.Contains("_Prozent") ||
                        dataGridView.Columns[e.ColumnIndex].Name.Contains("_Ruecklass"))
                    {
                        e.CellStyle.BackColor = rowIsSelected ? dataGridView.DefaultCellStyle.SelectionBackColor : Color.LightGray;
                    }
                    else if (dataGridView.Columns[e.ColumnIndex].Name.Contains("_Nummer") ||
                             dataGridView.Columns[e.ColumnIndex].Name.Contains("_Datum"))
                    {
                        e.CellStyle.BackColor = rowIsSelected ? dataGridView.DefaultCellStyle.SelectionBackColor : Color.LightGoldenrodYellow;
                    }
                    else if (dataGridView.Columns[e.ColumnIndex].Name.Contains("_RechnungSum"))
                    {
                        e.CellStyle.BackColor = rowIsSelected ? dataGridView.DefaultCellStyle.SelectionBackColor : Color.LightBlue;
                    }
                    else if(dataGridView.Columns[e.ColumnIndex].Name.Contains("_AngewiesenSum"))
                    {
                        e.CellStyle.BackColor = rowIsSelected ? dataGridView.DefaultCellStyle.SelectionBackColor : Color.LightGreen;
                    }
                    else if(dataGridView.Columns[e.ColumnIndex].Name.Contains("_Sicherstellung"))
                    {
                        e.CellStyle.BackColor = rowIsSelected ? dataGridView.DefaultCellStyle.SelectionBackColor : Color.LightGoldenrodYellow;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds all rows from _uiData.RechnungSplits in list order, so the Summe split, which
        /// InitData appends last, becomes the last row.
        /// </summary>
        private void SetDataGrid()
        {
            dataGridView.SuspendLayout();
            // BeginLoadData suspends notifications, index maintenance and constraints while rows
            // are added. EndLoadData in finally restores them even if a row fails.
            dataGridView.DataTable.BeginLoadData();
            try
            {
                dataGridView.DataTable.Rows.Clear();

                foreach (var rs in _uiData.RechnungSplits)
                {
                    var dr = dataGridView.DataTable.NewRow();
                    SetDataRow(dr, rs);
                    dataGridView.DataTable.Rows.Add(dr);
                }
            }
            finally
            {
                dataGridView.DataTable.EndLoadData();
                dataGridView.ResumeLayout();
            }
        }

        /// <summary>
        /// A split without a Rechnung is the sum split, so both the hidden key and the title become
        /// "Summe".
        /// </summary>
        private static void SetDataRow(DataRow dr, RechnungSplit rs)
       {
            dr["Index"] = rs.Rechnung?.Index ?? "Summe";
            dr["Rechnung"] = rs.Rechnung?.TitleShort ?? "Summe";
           
            if (rs.KostentraegerData.Count == 0)
            {
                dr["Nummer"] = rs.Rechnung?.RechnungsNumberInternal ?? "";
                dr["Datum"] = rs.Rechnung?.Rechnungsdatum.ToShortDateString() ?? "";
            }

            dr["RechnungSum"] = rs.RechnungsSum;
            dr["AngewiesenSum"] = rs.AngewiesenSum;

            // The Summe row leaves Ruecklass, Sicherstellung and the per-bearer number, date,
            // percentage and Rücklass/Sicherstellung cells empty. It shows only the demanded and
            // approved amounts.
            if (rs.Index != "Summe")
            {
                dr["Ruecklass"] = rs.Ruecklass;
                dr["Sicherstellung"] = rs.Sicherstellung;
            }

            // Column names are ShortName plus suffix and must match GetKostentraegerDgvColumns.
            // The DataRow indexer throws for a name with no column.
            foreach (var ktData in rs.KostentraegerData)
            {
                if (rs.Index != "Summe")
                {
                    dr[ktData.ShortName + "_Nummer"] = ktData.RechnungsnummerExtern ?? "";
                    // The null-coalescing is evaluated before the conditional, so a null or
                    // invalid date both give an empty string.
                    dr[ktData.ShortName + "_Datum"] = ktData.RechnungsDatum?.IsValid() ?? false ? ktData.RechnungsDatum.ToShortDateString() : "";
                    // The percentage is read per invoice index. The cumulated value comes from the
                    // same Percentage object.
                    dr[ktData.ShortName + "_Prozent"] = ktData.Kt.Percentage.GetValue(rs.Index);
                    dr[ktData.ShortName + "_ProzentCul"] = ktData.Kt.Percentage.GetValueCumulated(rs.Index);
                    dr[ktData.ShortName + "_Ruecklass"] = ktData.Ruecklass;
                    dr[ktData.ShortName + "_Sicherstellung"] = ktData.Sicherstellung;
                }

                dr[ktData.ShortName + "_RechnungSum"] = ktData.RechnungsSum;
                dr[ktData.ShortName + "_AngewiesenSum"] = ktData.AngewiesenSum;
            }
       }

        /// <summary>
        /// For bearer "KT1" this yields KT1_Nummer, KT1_Datum, KT1_Prozent, KT1_ProzentCul,
        /// KT1_RechnungSum, KT1_AngewiesenSum, KT1_Ruecklass and KT1_Sicherstellung. Two bearers
        /// give 16 names in bearer order.
        /// </summary>
        private static List<string> GetKostentraegerDgvColumns(RechnungSplitUiData rsUi)
        {
            var columns = new List<string>();
            foreach (var kt in rsUi.KostentraegerList)
            {
                columns.Add(kt.ShortName + "_Nummer");
                columns.Add(kt.ShortName + "_Datum");
                columns.Add(kt.ShortName + "_Prozent");
                columns.Add(kt.ShortName + "_ProzentCul");
                columns.Add(kt.ShortName + "_RechnungSum");
                columns.Add(kt.ShortName + "_AngewiesenSum");
                columns.Add(kt.ShortName + "_Ruecklass");
                columns.Add(kt.ShortName + "_Sicherstellung");
            }

            return columns;
        }

        /// <summary>
        /// Sets captions and formats for each bearer's columns. It then links the same column
        /// across bearers for editing: with bearers A, B and C, the Prozent and the three amount
        /// columns jump A→B, B→C and C→A.
        /// </summary>
        private void SetKostentraegerDgvColumns(RechnungSplitUiData rsUi)
        {
           foreach (var kt in rsUi.KostentraegerList)
           {
                dataGridView.SetColumn(kt.ShortName + "_Nummer", kt.ShortName + "-RNum", AvaDataType.Text, 90, true, false, true);
                dataGridView.SetColumn(kt.ShortName + "_Datum", "Datum" , AvaDataType.Text, 65, false, false);
                dataGridView.SetColumnNumber(kt.ShortName + "_Prozent", "% Rech.", AvaDataType.Percent, 5, true);
                dataGridView.SetColumnNumber(kt.ShortName + "_ProzentCul", "% Ges.", AvaDataType.Percent, 5, true);
                dataGridView.SetColumnNumber(kt.ShortName + "_RechnungSum", kt.ShortName + "_Gefordert", AvaDataType.Currency, 14, false, DataGridViewContentAlignment.MiddleRight, true);
                dataGridView.SetColumnNumber(kt.ShortName + "_AngewiesenSum", kt.ShortName + "_Angewiesen", AvaDataType.Currency, 14, false, DataGridViewContentAlignment.MiddleRight, true);
                dataGridView.SetColumnNumber(kt.ShortName + "_Ruecklass", kt.ShortName + "_Rücklass", AvaDataType.Currency, 12, true, DataGridViewContentAlignment.MiddleRight, true);
                dataGridView.SetColumnNumber(kt.ShortName + "_Sicherstellung", kt.ShortName + "_Sicherstellung", AvaDataType.Currency, 12, false, DataGridViewContentAlignment.MiddleRight, true);
            }

           if (rsUi.KostentraegerList.Count > 0)
           {
               var firstKt = rsUi.KostentraegerList.First().ShortName;
               var previousKt = firstKt;
               var lastKt = rsUi.KostentraegerList.Last().ShortName;
               // The first bearer is skipped because it has no predecessor. With a single bearer
               // no jump entries are created, since that bearer is both first and last and is
               // skipped. With A and B, the B step adds A→B and then B→A.
               foreach (var kt in rsUi.KostentraegerList)
               {
                    if (kt.ShortName == firstKt)
                    {
                        continue;
                    }

                    dataGridView.CellJumpInfo[previousKt + "_Prozent"] = new EditCellJumpInfo(previousKt + "_Prozent", kt.ShortName + "_Prozent", false, "Index"); 
                    dataGridView.CellJumpInfo[previousKt + "_RechnungSum"] = new EditCellJumpInfo(previousKt + "_RechnungSum", kt.ShortName + "_RechnungSum", false, "Index"); 
                    dataGridView.CellJumpInfo[previousKt + "_AngewiesenSum"] = new EditCellJumpInfo(previousKt + "_AngewiesenSum", kt.ShortName + "_AngewiesenSum", false, "Index");
                    dataGridView.CellJumpInfo[previousKt + "_Sicherstellung"] = new EditCellJumpInfo(previousKt + "_Sicherstellung", kt.ShortName + "_Sicherstellung", false, "Index"); 

                    previousKt = kt.ShortName;

                    if (kt.ShortName == lastKt)
                    {
                        dataGridView.CellJumpInfo.Add(lastKt + "_Prozent", new EditCellJumpInfo(lastKt + "_Prozent", firstKt + "_Prozent", false, "Index"));
                        dataGridView.CellJumpInfo.Add(lastKt + "_RechnungSum", new EditCellJumpInfo(lastKt + "_RechnungSum", firstKt + "_RechnungSum", false, "Index"));
                        dataGridView.CellJumpInfo.Add(lastKt + "_AngewiesenSum", new EditCellJumpInfo(lastKt + "_AngewiesenSum", firstKt + "_AngewiesenSum", false, "Index"));
                        dataGridView.CellJumpInfo.Add(lastKt + "_Sicherstellung", new EditCellJumpInfo(lastKt + "_Sicherstellung", firstKt + "_Sicherstellung", false, "Index"));
                    }
                }
             }
        }

        /// <summary>
        /// For each row whose Index is a known invoice (the Summe row is skipped), adds up the
        /// bearer cells of the given column and compares the result with the total column, both
        /// rounded to two places away from zero. Example: 333.33 + 666.66 = 999.99 against 1000.00
        /// is reported. Empty bearer cells count as nothing.
        /// </summary>
        private void ValidateSum(string col, string caption, AvaError ae)
        {
            foreach (DataGridViewRow dr in dataGridView.Rows)
            {
                var index = dr.Cells["Index"].Value.ToString();
                var rechnung = _uiData.Rechnungen.Contains(index) ? _uiData.Rechnungen[index] : null;
                if (rechnung != null)
                {
                    decimal kostentraegerSum = 0;
                    decimal sum = 0;
                    foreach (var kt in _uiData.KostentraegerList)
                    {
                        var colName = kt.ShortName + "_" + col;
                        if (dr.Cells[colName].Value != null)
                        {
                            kostentraegerSum += dataGridView.GetDecimalValue(dataGridView.GetColumn(colName).Index, dr.Index); ;
                        }
                    }

                    kostentraegerSum = Math.Round(kostentraegerSum, 2, MidpointRounding.AwayFromZero);
                    sum = Math.Round(dataGridView.GetDecimalValue(dataGridView.GetColumn(col).Index, dr.Index), 2, MidpointRounding.AwayFromZero);
                    if (kostentraegerSum != sum)
                    {
                        // When SplitsAreOdd reports the invoice, an amount mismatch is only a
                        // warning. A Sicherstellung mismatch is always an error.
                        var errorType = _uiData.KostentraegerList.SplitsAreOdd(rechnung) && col != "Sicherstellung" ? 
                            ErrorType.Warning : ErrorType.Error;
                        ae.OnError($"{dr.Cells["Rechnung"].Value} {caption}",
                            errorType,
                            "Die Summe der Komponenten {0:F2} entspricht nicht der Gesamtsumme {1:F2}", kostentraegerSum, sum);
                    }
                }


            }
        }

        /// <summary>
        /// Builds keys such as "R1~KT1". ApplyChangedSicherstellung splits them on '~' and takes
        /// parts 0 and 1, which relies on the invoice index containing no '~'.
        /// </summary>
        private static string GetRuecklassSicherstellungChangeIndex(Kostentraeger kt, string rIndex)
        {
            return rIndex + "~" + kt.ShortName;
        }

        /// <summary>
        /// Works on dataGridView.SelectedRows. The effective Rücklass is Rücklass + Sicherstellung
        /// when Sicherstellung is below |Rücklass|, otherwise 0. Example: Rücklass -500 and
        /// Sicherstellung 200 give -300. The same is done per bearer. If the bearer's value differs
        /// from its percentage share by more than 0.02, the difference is recorded, then added to
        /// that bearer's RechnungSum and AngewiesenSum.
        /// </summary>
        private void ApplyChangedSicherstellung()
        {
            var changedSicherstellung = new Dictionary<string, Decimal>();
            foreach (DataGridViewRow sr in dataGridView.SelectedRows)
            {
                var rl = (decimal) 0;
                var ruecklass = "Ruecklass";
                var sicherstellung = "Sicherstellung";

                var rlOld = dataGridView.GetDecimalValue(dataGridView.GetColumn(ruecklass).Index, sr.Index);
                var ssOld = dataGridView.GetDecimalValue(dataGridView.GetColumn(sicherstellung).Index, sr.Index);
                if (ssOld < Math.Abs(rlOld))
                {
                    rl = rlOld + ssOld;
                }

                foreach (var kt in _uiData.KostentraegerList)
                {
                    var rlCol = kt.ShortName + "_" + ruecklass;
                    var ssCol = kt.ShortName + "_" + sicherstellung;
                    if (sr.Cells[rlCol].Value != null && sr.Cells[ssCol].Value != null)
                    {
                        var rlKtOld = dataGridView.GetDecimalValue(dataGridView.GetColumn(rlCol).Index, sr.Index);
                        var ssKtOld = dataGridView.GetDecimalValue(dataGridView.GetColumn(ssCol).Index, sr.Index);

                        var rlKt = (decimal)0;
                        // Per-bearer version of the same rule: 0 unless the bearer's
                        // Sicherstellung is below the absolute bearer Rücklass.
                        if (ssKtOld < Math.Abs(rlKtOld))
                        {
                            rlKt = rlKtOld + ssKtOld;
                        }

                        var key = sr.Cells["Index"].Value?.ToString() ?? "";
                        // Only the part before the first '|' is used, and only when '|' is not the
                        // first character.
                        if (key.IndexOf('|') > 0)
                        {
                            key = key.Split("|").First();
                        }
                        var percentage = kt.Percentage.GetValue(key);
                        // Example: total -300 at 40 percent should give -120. A bearer value of
                        // -100 differs by 20, so 20 (= -100 - (-120)) is recorded.
                        var rlWould = rl * percentage / 100;
                        if (Math.Abs(rlWould - rlKt) > .02m)
                        {
                            var changeIndex = GetRuecklassSicherstellungChangeIndex(kt, key);
                            changedSicherstellung[changeIndex] = rlKt - rlWould;        
                        }
                    }
                }
            }

            if (changedSicherstellung.Count > 0)
            {
                // Asks once. After the first Yes, all following changes are applied without
                // asking. A No leaves the flag false, so the next change asks again.
                bool handleAll = false;
                foreach (var kvpChangedSicherstellung in changedSicherstellung)
                {
                    var index = kvpChangedSicherstellung.Key;
                    var ktShortName = index.Split('~')[1];
                    var rindex =index.Split('~')[0];

                    var drIndex = dataGridView.GetRowPerColumnValue("Index", rindex);
                    var rechnung = _uiData.Rechnungen.Contains(rindex) ? _uiData.Rechnungen[rindex] : null;
                    if (drIndex != null && rechnung != null)
                    {         
                        if (handleAll || AvaMessageBox.Show(string.Format(Properties.Resources.FormKostentraegerAufteilung_QTheRedistributionOfSicherstellungChangesRechnungsSumContinue, rechnung.Title),
                                ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                            DialogResult.Yes)
                        {

                            // The grid cells change only here. They reach the bearer data when
                            // SaveData runs on Okay or before a recalculation.
                            drIndex.Cells[ktShortName + "_RechnungSum"].Value =
                                dataGridView.GetDecimalValue(dataGridView.GetColumn(ktShortName + "_RechnungSum").Index, drIndex.Index)
                                + kvpChangedSicherstellung.Value;

                            drIndex.Cells[ktShortName + "_AngewiesenSum"].Value =
                                dataGridView.GetDecimalValue(dataGridView.GetColumn(ktShortName + "_AngewiesenSum").Index, drIndex.Index)
                                + kvpChangedSicherstellung.Value;
                            handleAll = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// All three checks report into one AvaError, so the user sees a single combined report.
        /// The result comes from IsSuccessful on that collector.
        /// </summary>
        private bool ValidateData()
        {
            var ae = new AvaError("Eingaben kontrollieren");
            ValidateSum("Sicherstellung", "Sicherstellung", ae);
            ValidateSum("RechnungSum", "Rechnungssumme", ae);
            ValidateSum("AngewiesenSum", "Angewiesen", ae);
            ae.ShowReportMessages(Dc, "Warnungen bei der Validierung der Eingaben", "Fehler bei der Validierung der Eingaben");
            return ae.IsSuccessful();
        }

        /// <summary>
        /// Clears each bearer's UserData and rebuilds it only from grid rows whose Index is a known
        /// invoice. The Summe row adds nothing, and entries for invoices without a row are not
        /// kept. The Nummer and Datum cells are read with ToString, so they must hold values.
        /// </summary>
        private void SaveData()
        {
            foreach (var kt in _uiData.KostentraegerList)
            {
                kt.UserData.Clear();
                foreach (DataGridViewRow dr in dataGridView.Rows)
                {
                   if (dr.Cells["Index"].Value != null && _uiData.Rechnungen.Contains(dr.Cells["Index"].Value.ToString()))
                    {
                        var rechnung = _uiData.Rechnungen[dr.Cells["Index"].Value.ToString()];
                        var ktRu = new KostentraegerRechnungUserData
                        {
                            Parent = rechnung,
                            RechnungsnummerExtern = dr.Cells[kt.ShortName + "_Nummer"].Value.ToString(),
                            RechnungsDatum = new AvaDateTime(dr.Cells[kt.ShortName + "_Datum"].Value.ToString()),
                            RechnungsSum = dataGridView.GetDecimalValue(dataGridView.GetColumn(kt.ShortName + "_RechnungSum").Index, dr.Index),
                            AngewiesenSum = dataGridView.GetDecimalValue(dataGridView.GetColumn(kt.ShortName + "_AngewiesenSum").Index, dr.Index),
                            Sicherstellung = dataGridView.GetDecimalValue(dataGridView.GetColumn(kt.ShortName + "_Sicherstellung").Index, dr.Index),
                            Ruecklass = dataGridView.GetDecimalValue(dataGridView.GetColumn(kt.ShortName + "_Ruecklass").Index, dr.Index),
                        };
                        kt.UserData.Add(ktRu);
                    }
                }
            }
        }

        /// <summary>
        /// If validation fails, the user can still save with OK. Cancel leaves the form open for
        /// correction.
        /// </summary>
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            if (ValidateData())
            {
                SaveData();
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (DialogResult.OK == AvaMessageBox.Show(Properties.Resources.FormKostentraegerAufteilung_QStillWantToContinue, 
                         ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
            {
                SaveData();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void menuAuswahlSelectAll_Click(object sender, EventArgs e)
        {
            dataGridView.SelectAllRowsMulti();
        }

        private void menuAuswahlInvertSelection_Click(object sender, EventArgs e)
        {
            dataGridView.InvertSelectionMulti();
        }

        /// <summary>
        /// SaveData runs first so that edited numbers and dates are in UserData, which the
        /// recalculation copies into the new entries. Only the selected invoices are rebuilt. The
        /// column set is unchanged, so only the rows are refilled.
        /// </summary>
        private async void menuBearbeitenAufteilungNeuBerechnen_Click(object sender, EventArgs e)
        {
            try
            {
                if (!GetSelectedRechnungen(out var rechnungen))
                {
                    return;
                }

                FormUtils.SetFormLoadingState(this, true, toolStripStatusLabel1, toolStripProgressBar1);
                SaveData();
                await Task.Run(() =>
                {
                    _uiData.InitData(Dc.AbreData, Dc.Config, rechnungen, true);
                });
                SetDataGrid();
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError( ex.Message);

            }
            finally
            {
                FormUtils.SetFormLoadingState(this, false, toolStripStatusLabel1, toolStripProgressBar1);
            }
        }

        /// <summary>
        /// Changing the bearer definitions can change the set of columns, so after OK the event is
        /// raised and data, columns and rows are all rebuilt. Cell edits made since the last
        /// SaveData are not carried over.
        /// </summary>
        private async void menuBearbeitenKostentraegerDefinieren_Click(object sender, EventArgs e)
        {
            try
            {
                if ((new FormKostentraeger(Dc, Dc.AbreData)).ShowDialog() == DialogResult.OK)
                {
                    UpdateKostenträger?.Invoke(sender, e);
                    FormUtils.SetFormLoadingState(this, true, toolStripStatusLabel1, toolStripProgressBar1);

                    try
                    {
                        await Task.Run(InitData);
                        InitDataGrid();
                        SetDataGrid();
                    }
                    finally
                    {
                        FormUtils.SetFormLoadingState(this, false, toolStripStatusLabel1, toolStripProgressBar1);
                    }
                }
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }

         /// <summary>
         /// After a percentage change only the data and rows are rebuilt. The existing columns and
         /// jump entries are kept.
         /// </summary>
         private async void menuBearbeitenKostentraegerProzente_Click(object sender, EventArgs e)
         {
             try
             {
                 if (( new FormKostentraegerProzente(Dc)).ShowDialog() == DialogResult.OK)
                 {
                     FormUtils.SetFormLoadingState(this, true, toolStripStatusLabel1, toolStripProgressBar1);
                     try
                     {
                         await Task.Run(InitData);
                         SetDataGrid();
                     }
                     finally
                     {
                         FormUtils.SetFormLoadingState(this, false, toolStripStatusLabel1, toolStripProgressBar1);
                     }
                 }
             }
             catch (Exception ex)
             {
                 FormUtils.ShowMessageBoxError(ex.Message);
             }
         }

         private void menuRechnungssummeAusSicherstellung_Click(object sender, EventArgs e)
         {
             ApplyChangedSicherstellung();
         }

         private void menuExcelExport_Click(object sender, EventArgs e)
         {
             // Exports what the grid currently shows, offering this file name.
             DataGridViewExporter.ExportDataGridToExcel(Dc, dataGridView, "Kostentraeger-Aufteilung.xlsx");
         }

         /// <summary>
         /// Maps the selected rows to invoices through their hidden index. The Summe row and
         /// unknown indexes are ignored. With no invoice left, it warns and returns false, and the
         /// caller stops.
         /// </summary>
         private bool GetSelectedRechnungen(out RechnungCollection rechnungen)
         {
             rechnungen = new RechnungCollection();

             var selectedRows = dataGridView.GetSelectedRows();
             foreach (var selectedRow in selectedRows)
             {
                 var rIndex = dataGridView.GetIndex(selectedRow.Index);
                 if (_uiData.Rechnungen.Contains(rIndex))
                 {
                     rechnungen.Add(_uiData.Rechnungen[rIndex]);
                 }
             }

             if (rechnungen.Count == 0)
             {
                 FormUtils.ShowMessageBoxWarning("Keine Rechnungen für die Berechnung ausgewählt!");
                 return false;
             }

             return true;
         }


        /// <summary>
        /// Holds the invoice list, the cost bearers and one RechnungSplit per invoice with a
        /// trailing sum split. The grid shows RechnungSplits directly.
        /// </summary>
        private class RechnungSplitUiData
        {
            public KostentraegerCollection KostentraegerList;
            public RechnungCollection Rechnungen;
            public List<RechnungSplit> RechnungSplits;

            /// <summary>
            /// Initializes the data for the RechnungSplitUiData class.
            /// </summary>
            /// <param name="abreData">The abreData data.</param>
            /// <param name="config">The configuration of the project.</param>
            /// <param name="rechnungen">The rechnungen data.</param>
            /// <param name="reCalc">if set to <c>true</c> [re calculate].</param>
            public void InitData(AbreProjectData abreData, ProjectConfig config, RechnungCollection rechnungen = null, bool reCalc = false)
            {
                // A passed invoice list means a partial recalculation. reCalc is passed on
                // separately to each RechnungSplit.
                bool onlyRecalc = rechnungen != null;
                // Kept across calls so that a recalculation can replace existing splits by
                // position instead of rebuilding the list.
                RechnungSplits ??= new List<RechnungSplit>();
                Rechnungen = GetRechnungList(abreData); 
                KostentraegerList = abreData.KostentraegerCol;
                var akzList = (AuswertungsKennZeichenCollection)abreData.AkzCol.ItemCopy();
                if (akzList.Count == 0)
                {
                    akzList.Add(new AuswertungsKennZeichen{Index = ""});
                }

                // Calculation problems go into a local AvaError that this method does not show.
                var ae = new AvaError("silent");
                var settings = new SettingsCalculationRechnung(config.Taxes, config.Currency) {Rr = new RechnungRestriction()};
                LogicAbreProject.CalculateAndStoreSplits(abreData, Rechnungen.ToList(), KostentraegerList, settings, ae);

                // Creates a user data entry per invoice and bearer, limited to the passed invoices
                // if there are any. Its default number is the internal number plus "_" plus the
                // bearer ShortName, for example "R-3" and "KT1" give "R-3_KT1". Its date is the
                // invoice date.
                foreach (var rechnung in Rechnungen)
                {
                    foreach (var kt in KostentraegerList)
                    {
                        if (rechnungen == null || rechnungen.Contains(rechnung.Index))
                        {
                            var ktRu = new KostentraegerRechnungUserData
                            {
                                Parent = rechnung,
                                RechnungsDatum = new AvaDateTime(rechnung.Rechnungsdatum),
                                RechnungsnummerExtern = rechnung.RechnungsNumberInternal + "_" + kt.ShortName,
                            };
                            // A recalculation keeps any stored number and date but replaces the
                            // entry. A full load adds entries only where none exist, so the
                            // existing user data stays.
                            if (onlyRecalc)
                            {
                                if (kt.UserData.Contains(ktRu.Index))
                                {
                                    ktRu.RechnungsnummerExtern = kt.UserData[ktRu.Index].RechnungsnummerExtern;
                                    ktRu.RechnungsDatum = kt.UserData[ktRu.Index].RechnungsDatum;
                                }
                                kt.UserData[ktRu.Index] = ktRu;
                            }
                            else if (!kt.UserData.Contains(ktRu.Index))
                            {
                                kt.UserData.Add(ktRu);
                            }
                        }
                    }
                }

                // i counts every invoice in Rechnungen. RechnungSplits[i] therefore assumes the
                // list still holds one split per invoice in the order of an earlier full load.
                // Invoices that are not selected keep their old split.
                var i = 0;
                foreach (var rechnung in Rechnungen)
                {
                    var rs = new RechnungSplit(rechnung, KostentraegerList, reCalc, reCalc);
                    if (rechnungen != null && rechnungen.Contains(rechnung.Index))
                    {
                        RechnungSplits[i] = rs;
                    }
                    else if (!onlyRecalc)
                    {
                        RechnungSplits.Add(rs);
                    }

                    i++;
                }

                // Removes a trailing Summe split, then builds a new one from all bearer entries of
                // the remaining splits, so the list ends in exactly one sum split. With no
                // invoices no Summe row is made.
                if (RechnungSplits.Count > 0)
                {
                    var lastRechnung = RechnungSplits.Last();
                    if (lastRechnung.Index == "Summe")
                    {
                        RechnungSplits.Remove(lastRechnung);
                    }

                    var summeData = new List<KostentraegerEntry>();
                    foreach (var split in RechnungSplits)
                    {
                        summeData.AddRange(split.KostentraegerData);
                    }
                    RechnungSplits.Add(new RechnungSplit(summeData, KostentraegerList));
                }
            }

            /// <summary>
            /// Collects the Abschlagsrechnung of each AzCol entry in AzCol order and skips entries
            /// without one.
            /// </summary>
            private static RechnungCollection GetRechnungList(AbreProjectData abreData)
            {
                var rechnungen = new RechnungCollection();
                foreach (var az in abreData.AzCol)
                {
                    if (az.Abschlagsrechnung != null)
                    {
                        rechnungen.Add(az.Abschlagsrechnung);
                    }

                }
                return rechnungen;
            }
        }
    }
}
