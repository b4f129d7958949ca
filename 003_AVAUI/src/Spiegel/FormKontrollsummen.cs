/*
 * Lets the user enter control sums for a bidder's offer and compares them with the sums calculated
 * from the project, both per position or group in the grid and for the offer totals, for one
 * variant group at a time. The constructor takes a copy of the bidder's control sums into
 * _checkSumCol. Load calculates the offer into _clv and builds _data, which feed the grid and the
 * two text box columns. Grid edits go into the _data entries, and SaveValues later moves them and
 * the total boxes into the copy. SaveForm runs both when the form closes and before the variant
 * group changes, and either checks and commits the copy to the bidder or resets it.
 */
using System.Data;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Selectors;
using AVAUI.Properties;


namespace AVAUI.Spiegel
{
    public partial class FormKontrollsummen : AvaForm
    {
        #region Private Fields

        /// <summary>
        /// Bidder whose control sums are edited; its Kontrollsummen are replaced only in
        /// CommitData.
        /// </summary>
        private readonly BieterClass _bieter;
        /// <summary>
        /// Working copy of the control sums; SaveForm compares it with the bidder's sums to detect
        /// unsaved changes.
        /// </summary>
        private KontrollpreisCollection _checkSumCol;
        /// <summary>
        /// Grid rows for the current variant group, keyed by the PosIndex that the grid's GetIndex
        /// returns; rebuilt whenever the variant group changes.
        /// </summary>
        private SortedDictionary<string, FormKontrollsummenData> _data;
        /// <summary>
        /// Offer calculation for the bidder, set in Load; SetForm reads its totals for the current
        /// variant group.
        /// </summary>
        private CalculatedLeistungsverzeichnisProjekt _clv;
        private readonly AvaError _ae;
        /// <summary>
        /// Variant group whose sums are shown; every GetValue and UpdateValue call on _checkSumCol
        /// uses it as a key.
        /// </summary>
        private Variantengruppe _currentVg;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// A null bidder falls back to the project's local bidder.
        /// </summary>
        public FormKontrollsummen(DataControl dc, BieterClass? bieter) : base(dc, "WsFormKontrollsumme", "310", false)
        {
            Dc = dc;
            _bieter = bieter ?? Dc.Project.LocalBieter;

            _checkSumCol = (KontrollpreisCollection)_bieter.Kontrollsummen.ItemCopy();
            _currentVg = dc.Project.CurrentVariantengruppe;
            _ae = new AvaError("Kontrollsummen");


            InitializeComponent();
            groupSelector.InitControl(dc.Project, GroupSelector.Mode.PreisGroupsAndMeta, false, true);
            groupSelector.SelectedPosChanged += GroupSelectorSelectedPosChanged;

            comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(Dc.Project, VarType.Spiegel, true, false), false, dc.Project.CurrentVariantengruppe);
            comboBoxVariante.ValueChanged += UpdateVg;
            // The rate is put into the tax label only when a single tax is defined; otherwise an
            // empty string goes into the format.
            labelUst.Text = string.Format(Resources.FormKontrollsummen_XxUmsatzsteuer,
                dc.Config.Taxes.IsSingleTaxDefined
                    ? dc.Config.Taxes[0].Value.DecimalToString(dc.ConfigPrg.UiP.NfpMengen, null) + @"% "
                    : "");
        }
        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Saves the sums of the old variant group before switching, because SaveValues writes
        /// under _currentVg. If the save is cancelled, the combo box goes back to the old group and
        /// nothing is reloaded.
        /// </summary>
        private void UpdateVg(object? sender, EventArgsTyped<Variantengruppe?> e)
        {
            bool cancelClosing = false;
            SaveForm(ref cancelClosing);

            if (cancelClosing)
            {
                comboBoxVariante.Value = _currentVg;
                return;
            }

            _currentVg = comboBoxVariante.Value;
            _data = FormKontrollsummenData.InitDataList(_clv, Dc.Project.Positions, _bieter, _currentVg);
            SetForm();
        }

        /// <summary>
        /// The calculation must come before InitDataList and SetForm, which both read _clv, and
        /// InitDataGrid must come before SetForm, whose SetDataGrid fills the columns defined
        /// there.
        /// </summary>
        private void FormKontrollsummen_Load(object sender, EventArgs e)
        {
            var calcSettings = new SettingsCalculation(Dc.Config.Taxes, Dc.Config.Mro, Dc.Config.Currency);
            _clv = LogicProject.CalculateAngebot(Dc.Project, Dc.Config, _bieter, calcSettings, _ae);
            _data = FormKontrollsummenData.InitDataList(_clv, Dc.Project.Positions, _bieter, _currentVg);
            SetLayout();
            InitDataGrid();
            SetForm();
            // Shows any errors that the calculation collected in _ae.
            _ae.ShowReportWhenError(Dc, Resources.FormKontrollsummen_CheckSumInitFail, true);
        }

        /// <summary>
        /// With no variants, the variant combo box is removed and the first layout row is collapsed
        /// to height 0.
        /// </summary>
        private void SetLayout()
        {
            if (Dc.Project.Varianten.Count != 0) return;

            tableLayoutPanel.Controls.Remove(comboBoxVariante);
            tableLayoutPanel.RowStyles[0].Height = 0;
        }

        /// <summary>
        /// The read-only boxes get the calculated totals, and the editable boxes get the stored
        /// control totals. A null position in GetValue selects the offer-level value.
        /// </summary>
        private void SetForm()
        {
            SetDataGrid();

            var calcZusammenstellung = _clv.GetCalculatedZusammenstellung(_currentVg);
            textBoxCalcSumWithoutDiscount.DecimalValue = calcZusammenstellung.AngebotspreisNetto.Gesamtpreis;
            textBoxCalcSumWithDiscount.DecimalValue = calcZusammenstellung.AngebotspreisNettoAfterEndDiscount.Gesamtpreis;
            textBoxCalcTax.DecimalValue = calcZusammenstellung.TotalTaxSum.Gesamtpreis;
            textBoxCalcSumWithTax.DecimalValue = calcZusammenstellung.AngebotspreisBrutto.Gesamtpreis;
            textBoxCalcSumWithSkonto.DecimalValue = calcZusammenstellung.AngebotspreisBruttoAfterSkonto.Gesamtpreis;

            textBoxSumWithoutDiscount.DecimalValue = _checkSumCol.GetValue(Kontrollpreis.SumType.TotalSumWithOutDiscount, null, _currentVg);
            textBoxSumWithDiscount.DecimalValue = _checkSumCol.GetValue(Kontrollpreis.SumType.TotalSumWithDiscount, null, _currentVg);
            textBoxTax.DecimalValue = _checkSumCol.GetValue(Kontrollpreis.SumType.Tax, null, _currentVg);
            textBoxSumWithTax.DecimalValue = _checkSumCol.GetValue(Kontrollpreis.SumType.TotalSumWithTax, null, _currentVg);
            textBoxSumWithSkonto.DecimalValue = _checkSumCol.GetValue(Kontrollpreis.SumType.TotalSumWithSkonto, null, _currentVg);
        }

        private void InitDataGrid()
        {
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridView.InitDataColumns("Position", "PosIndex", "Stichwort", "LV-Preis".AsDecimal(), "Kontrollpreis".AsDecimal(), "Typ");
            // The width of the position column comes from the display length of the project's
            // position numbers.
            dataGridView.SetColumn("Position", Resources.FormKontrollsummen_ColPosition, AvaDataType.Text, Dc.Project.Positions.GetPosNumberDisplayLength(Dc.ConfigPrg.UiP, PosTyp.Folgeposition, Resources.FormKontrollsummen_ColPosition), false, true, true, true);
            dataGridView.SetHiddenColumn("PosIndex");
            dataGridView.SetColumn("Stichwort", Resources.FormKontrollsummen_ColStichwort, AvaDataType.Text, 100, true, true, true);
            dataGridView.SetColumnNumber("LV-Preis", Resources.FormKontrollsummen_ColLvPreis, AvaDataType.AdjustableNumber, 12, false, true);
            dataGridView.SetColumnNumber("Kontrollpreis", Resources.FormKontrollsummen_ColKontrollpreis, AvaDataType.AdjustableNumber, 12, false, false);
            dataGridView.SetHiddenColumn("Typ");


            dataGridView.SetSingleSelect(@"PosIndex");
            // Rows are formatted by the hidden Typ column, using the configured headline
            // formatting.
            dataGridView.SetDgvFormatRules(@"Typ", Dc.ConfigPrg.UiP.GridFormattingHeadline);

            dataGridView.CellJumpInfo = new Dictionary<string, EditCellJumpInfo>
            {
                ["Kontrollpreis"] = new EditCellJumpInfo("Kontrollpreis", "Position")
            };
        }

        /// <summary>
        /// Shows only the _data entries whose PosIndexWithoutLb starts with the selected group's
        /// index. If nothing is selected, or the selection is not a LeistungsPosition, the prefix
        /// is "", so every row is shown.
        /// </summary>
        private void SetDataGrid()
        {
            var lg = groupSelector.SelectedPos as LeistungsPosition;
            var groupIndex = lg?.PosIndexWithoutLb ?? "";

            // The user state is stored by PosIndex and restored after the rows are rebuilt, so the
            // selection survives the reload.
            var states = dataGridView.StoreUserState(AvaDataGridUserState.RMode.PosIndex);
            dataGridView.DataTable.Rows.Clear();
            dataGridView.DataTable.BeginLoadData();
            var dataList = _data.Where(s => s.Value.PosIndexWithoutLb.StartsWith(groupIndex)).ToList();
            foreach (var data in dataList)
            {
                var dr = dataGridView.DataTable.NewRow();
                SetDataRow(dr, data.Value);
                dataGridView.DataTable.Rows.Add(dr);
            }
            dataGridView.DataTable.EndLoadData();
            dataGridView.PerformFormat();
            dataGridView.RestoreUserState(states);

            AvaError.ShowReportWhenError(Dc, "Fehler beim Laden der Positionen", _ae, true);
        }

        /// <summary>
        /// Pp must not be null here. A missing control price is written as DBNull, so the cell
        /// stays empty.
        /// </summary>
        private static void SetDataRow(DataRow dr, FormKontrollsummenData data)
        {
            dr.BeginEdit();
            dr["Position"] = data.Position;
            dr["PosIndex"] = data.PosIndex;
            dr["Stichwort"] = data.Stichwort;
            dr["Typ"] = data.Typ.ShortDisplay;
            dr["LV-Preis"] = data.Pp!.GetGesamtpreis();
            if (data.Kp != null)
                dr["Kontrollpreis"] = data.Kp.Value;
            else
                dr["Kontrollpreis"] = DBNull.Value;
            dr.EndEdit();
        }

        /// <summary>
        /// Checks a temporary bidder holding the edited sums, so _bieter stays untouched until
        /// CommitData. Returns true to commit, either on success or on Yes after errors. No returns
        /// false and leaves cancel unset, so the dialog closes without saving. Cancel also sets
        /// cancel.
        /// </summary>
        private bool CheckKontrollpreis(ref bool cancel)
        {
            // A separate error object keeps this check's report apart from _ae.
            var ae = new AvaError("Preiskontrolle");

            var checkedBieter = new BieterClass(_bieter)
            {
                Kontrollsummen = _checkSumCol
            };

            // Only checksum errors go into the protocol; the checks for empty prices, quantities
            // and gaps are turned off.
            var printParams = new DruckParamsPositionLvProtokoll
            {
                CheckEmptyBieterluecken = false,
                CheckEmptyMengen = false,
                CheckEmptyPrices = false,
                PrintDtrImportErrors = false,
                PrintPriceInputErrors = false,
                PrintChecksumErrors = true
            };
            ae.ErrorList = new BieterProtocol(Dc, Dc.Project, checkedBieter, _currentVg, printParams).ToErrorList();

            // A false return means the protocol reported errors, so the user decides whether to
            // save anyway.
            if (!ae.ShowReportConfirmationOrError(Dc, Resources.FormKontrollsummen_ChecksumCheckedSuccessfully, Resources.FormKontrollsummen_CheckSumCheckFailed, false))
            {
                var result = AvaMessageBox.Show(Resources.FormKontrollSummen_QSaveKontrollsummenDespiteError, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);

                if (result == DialogResult.Cancel)
                {
                    cancel = true;
                }

                return result == DialogResult.Yes;
            }

            return true;
        }

        /// <summary>
        /// DialogResult is set before Close so that SaveForm, called from FormClosing, checks and
        /// commits without asking first.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// With Cancel, SaveForm still offers to save if the copy differs from the bidder's sums.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Writes the grid's control prices and the five total boxes into the copy for the current
        /// variant group. Because SaveForm always calls this first, the comparison with the
        /// bidder's sums sees the latest edits.
        /// </summary>
        private void SaveValues()
        {
            FormKontrollsummenData.CommitKontrollpreise(_data, _checkSumCol, _currentVg);
            _checkSumCol.UpdateValue(Kontrollpreis.SumType.TotalSumWithOutDiscount, null, _currentVg, textBoxSumWithoutDiscount.DecimalValue);
            _checkSumCol.UpdateValue(Kontrollpreis.SumType.TotalSumWithDiscount, null, _currentVg, textBoxSumWithDiscount.DecimalValue);
            _checkSumCol.UpdateValue(Kontrollpreis.SumType.Tax, null, _currentVg, textBoxTax.DecimalValue);
            _checkSumCol.UpdateValue(Kontrollpreis.SumType.TotalSumWithTax, null, _currentVg, textBoxSumWithTax.DecimalValue);
            _checkSumCol.UpdateValue(Kontrollpreis.SumType.TotalSumWithSkonto, null, _currentVg, textBoxSumWithSkonto.DecimalValue);
        }


        private void CommitData()
        {
            // The bidder gets its own copy, so later edits in this form do not reach it directly.
            _bieter.Kontrollsummen = (KontrollpreisCollection)_checkSumCol.ItemCopy();
        }

        private void FormKontrollsummen_FormClosing(object sender, FormClosingEventArgs e)
        {
            var cancelClosing = false;
            SaveForm(ref cancelClosing);
            e.Cancel = cancelClosing;
        }

        /// <summary>
        /// On OK the copy is checked at once. Otherwise the check runs only if the copy differs
        /// from the bidder's sums and the user answers Yes to saving. A passed check, or Yes after
        /// errors, commits the copy and returns.
        /// </summary>
        private void SaveForm(ref bool cancelClosing)
        {
            SaveValues();

            if (DialogResult == DialogResult.OK
                || (!_checkSumCol.IsEqual(_bieter.Kontrollsummen)
                    && AvaMessageBox.Show(Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                // CheckKontrollpreis sets cancelClosing when the user picks Cancel; the form then
                // stays open with its edits kept.
                if (CheckKontrollpreis(ref cancelClosing))
                {
                    CommitData();
                    return;
                }
            }

            // Edits that were not saved are dropped, so the copy matches the bidder's sums again.
            if (!cancelClosing)
                _checkSumCol = (KontrollpreisCollection)_bieter.Kontrollsummen.ItemCopy();
        }

        // Kontrollpreis Liste wird nur beim Einzelabfrage geschrieben und an der Daten und ElementsListe angepasst. Speichern eines Kontrollpreises löst die Abfrage für das speichern von Änderungen
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Rows without an index, or with an index not found in _data, are ignored.
            var index = dataGridView.GetIndex(e.RowIndex);
            if (string.IsNullOrEmpty(index) || !_data.TryGetValue(index, out var kp)) return;

            // Replaces the entry's control price with a new GroupSum price holding the edited cell
            // value. It reaches _checkSumCol only when SaveValues runs.
            kp.Kp = new Kontrollpreis(kp.Pos, Kontrollpreis.SumType.GroupSum, dataGridView.GetDecimalValue(dataGridView.GetColumn("Kontrollpreis")!.Index, e.RowIndex), _currentVg);
        }

        /// <summary>
        /// Refilters the grid to the newly selected group.
        /// </summary>
        private void GroupSelectorSelectedPosChanged(object sender, EventArgs e)
        {
            SetDataGrid();
        }


        #endregion Private Methods
    }
}
