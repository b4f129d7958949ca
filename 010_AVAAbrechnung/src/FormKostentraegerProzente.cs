/*
 * Lets the user edit cost-carrier percentages on a working collection taken with ItemCopy from
 * Dc.AbreData.KostentraegerCol. On load, one grid is filled with each carrier's overall
 * Percentage.Value and, if any AKZ entries exist, a second grid with its AKZ-specific values. On
 * every close, the grid contents are written back into the working collection. That collection
 * replaces the one in Dc only when the dialog ends with OK or the user answers Yes to the
 * unsaved-changes prompt.
 */
namespace AVAAbrechnung
{
    using LanbeVio;
    using LanbeVio.Config.Output;
    using LanbeVio.DataTypes.Abre;
    using LanbeVio.DataTypes.Pos.Attributes;
    using LanbeVio.Logics;
    using LanbeVio.UiControls;
    using LanbeVio.UiControls.DataGrid;
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;


    /// <summary>
    /// Formular zum Bearbeiten der prozentualen Aufteilung der Kostenträger
    /// </summary>
    public partial class FormKostentraegerProzente : AvaForm
    {
        #region öffentliche Methoden

        public FormKostentraegerProzente(DataControl dc): base(dc)
        {
            InitializeComponent();
            // The grids edit only _ktDataWork; Dc.AbreData.KostentraegerCol is reassigned only at
            // the end of FormClosing.
            _ktDataWork = (KostentraegerCollection)Dc.AbreData.KostentraegerCol.ItemCopy();
            // Both arrays come from the same AkzCol sequence, so position i in _akzColumns and
            // _akzHeaders describes the same AKZ entry; InitDataGridViewAkzPercentage relies on
            // this pairing.
            _akzColumns = [.. Dc.AbreData.AkzCol.Select(x => x.Index)];
            _akzHeaders = [.. Dc.AbreData.AkzCol.Select(x => x.ToString())];
        }

        #endregion öffentliche Methoden


        #region interne Eigenschaften
                
        private readonly KostentraegerCollection _ktDataWork;
        /// <summary>
        /// Each entry is used both as a data column name in the AKZ grid and as a key in
        /// Percentage.AkzSpecificValue.
        /// </summary>
        private readonly string[] _akzColumns;
        private readonly string[] _akzHeaders;
        #endregion interne Eigenschaften


        #region interne Events

        private void FormKostentraegerProzente_Load(object sender, EventArgs e)
        {
            InitDataGridViewPercentage();
            SetDataGridViewPercentage();
            // With no AKZ entries, the AKZ grid and its caption are disabled instead of built;
            // SaveToKtData checks that grid's DataTable for null before reading it.
            if (_akzColumns.Length > 0)
            {
                InitDataGridViewAkzPercentage();
                SetDataGridViewAkzPercentage();
            }
            else
            {
                dataGridViewAkzPercentage.Enabled = false;
                label1.Enabled = false;
            }
        }

        #endregion interne Events


        #region interne Methoden

        private void InitDataGridViewPercentage()
        {
            dataGridViewPercentage.InitDataTable(Dc.ConfigPrg.UiP);
            // The column names "KT" and "Value" are the keys SaveToKtData reads back.
            dataGridViewPercentage.InitDataColumns(["KT", DataGridColumnExtensions.AsDecimal("Value")]);

            dataGridViewPercentage.SetColumn("KT", "Kostenträger", AvaDataType.Text, 90, true, true, true, false);
            dataGridViewPercentage.SetColumnNumber("Value", "Wert", AvaDataType.Number, 6, false, DataGridViewContentAlignment.MiddleRight, true, false, "");

            dataGridViewPercentage.SetSingleSelect("KT", true);
        }

        private void SetDataGridViewPercentage()
        {
            foreach (var ktData in _ktDataWork)
            {
                DataRow tempRow = dataGridViewPercentage.DataTable.NewRow();
                tempRow["KT"] = ktData.Index;
                tempRow["Value"] = ktData.Percentage.Value;

                dataGridViewPercentage.DataTable.Rows.Add(tempRow);
            }
        }

        /// <summary>
        /// Initialisierung des AKZ-DataGridViews
        /// </summary>
        private void InitDataGridViewAkzPercentage()
        {
            dataGridViewAkzPercentage.InitDataTable(Dc.ConfigPrg.UiP);
            object[] headers =
            [
                "KT",
                .. _akzColumns.Select(col => (object)DataGridColumnExtensions.AsDecimal(col))
            ];
            // Yields "KT" followed by one decimal column per AKZ index; for example, indexes A and
            // B give the columns KT, A, B.
            dataGridViewAkzPercentage.InitDataColumns(headers.ToArray());
            dataGridViewAkzPercentage.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Copies the header height of the percentage grid, which Load initialises first, and
            // disables resizing so both header rows stay aligned.
            dataGridViewAkzPercentage.ColumnHeadersHeight = dataGridViewPercentage.ColumnHeadersHeight;

            dataGridViewAkzPercentage.SetColumn("KT", "Kostenträger", AvaDataType.Text,  100, true, true, true, false);

            dataGridViewAkzPercentage.SetSingleSelect("KT", true);

            for(int i=0; i< _akzColumns.Length; i++)
            {
                var akz = _akzColumns[i];
                var akzHeader = _akzHeaders[i];
                dataGridViewAkzPercentage.SetColumnNumber(akz, akzHeader, AvaDataType.Number, 10, false, DataGridViewContentAlignment.MiddleRight, true, false, "");
            }
        }

        /// <summary>
        /// Set der AKZ-Daten
        /// </summary>
        private void SetDataGridViewAkzPercentage()
        {
            foreach (var ktData in _ktDataWork)
            {
                DataRow tempRow = dataGridViewAkzPercentage.DataTable.NewRow();
                tempRow["KT"] = ktData.Index;
                foreach (var akz in _akzColumns)
                {
                    // A missing key becomes an empty cell; SaveToKtData turns an empty cell back
                    // into removal of that key, so the round trip keeps absent values absent.
                    if (ktData.Percentage.AkzSpecificValue.TryGetValue(akz, out var value))
                    {
                        tempRow[akz] = value;
                    }
                    else 
                    { 
                        tempRow[akz] = DBNull.Value;
                    }
                }
                dataGridViewAkzPercentage.DataTable.Rows.Add(tempRow);
            }
        }

        /// <summary>
        /// Übernimmt die Tabelleneingaben in die bearbeiteten Kostenträgerdaten
        /// </summary>
        private void SaveToKtData()
        {
            // Rows whose value is empty or not a decimal are skipped, so the carrier keeps its
            // previous Percentage.Value.
            foreach (DataRow row in dataGridViewPercentage.DataTable.Rows)
            {
                var ktIndex = row["KT"].ToString();
                var value = row["Value"];
                if (ktIndex == null || value == DBNull.Value || !decimal.TryParse(value.ToString(), out var decimalValue))
                {
                    continue;
                }

                // Linear search by Index; the first carrier with a matching index receives the
                // value.
                Kostentraeger? matchedKtItem = _ktDataWork?.FirstOrDefault(x => x.Index == ktIndex);
                if (matchedKtItem is not null)
                {
                    matchedKtItem.Percentage.Value = decimalValue;
                }
            }

            if (dataGridViewAkzPercentage.DataTable != null)
            {
                foreach (DataRow row in dataGridViewAkzPercentage.DataTable.Rows)
                {
                    var ktIndex = row["KT"].ToString();
                    Kostentraeger? matchedKtItem = _ktDataWork?.FirstOrDefault(x => x.Index == ktIndex);
                    if (matchedKtItem is not null)
                    {
                        foreach (var akz in _akzColumns)
                        {
                            // A convertible cell overwrites or adds the AKZ value; any other
                            // content, including a cleared cell, deletes that key.
                            var val = ConvertUtils.StringToDecimal(row[akz].ToString(), out bool isConvertable);
                            if (isConvertable)
                            {
                                matchedKtItem.Percentage.AkzSpecificValue[akz] = val;
                            }
                            else 
                            { 
                                matchedKtItem.Percentage.AkzSpecificValue.Remove(akz);
                            }
                        }
                    }
                }
            }
        }
        #endregion interne Methoden

        private void FormKostentraegerProzente_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including Cancel and the window's close box, so the IsEqual
            // comparison below sees the latest grid edits.
            SaveToKtData();

            // Without OK: if nothing changed the form simply closes; otherwise the user is asked.
            // Cancel keeps the form open, No closes without committing, and Yes falls through to
            // the commit.
            if (base.DialogResult != DialogResult.OK)
            {
                if (Dc.AbreData.KostentraegerCol.IsEqual(_ktDataWork))
                {
                    return;
                }
                DialogResult result = AvaMessageBox.Show($"Die Änderungen wurden nicht gespeichert. Möchten Sie die Änderungen übernehmen?", ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (result == DialogResult.No)
                {
                    return;
                }
            }
            // Setting OK here lets the caller see that the edits were accepted even when the user
            // closed via Cancel and then answered Yes.
            base.DialogResult = DialogResult.OK;
            Dc.AbreData.KostentraegerCol = _ktDataWork;
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            // Setting OK before Close makes FormClosing skip the unsaved-changes prompt and commit
            // directly.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
