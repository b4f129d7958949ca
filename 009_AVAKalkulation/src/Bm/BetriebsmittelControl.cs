/*
 * Shows the four resource lists of the calculation data (Lohn, Material, Geraet, Nachunternehmer)
 * in one grid per tab, with New, Copy, Edit and Delete commands plus a K2-line selector and Apply
 * button for each. InitControl must run first: it stores the DataControl and KalkulationData that
 * every lookup, grid load and command uses, and it builds the columns, but it loads no rows;
 * UpdateControl or AllDataToDataGrid does that. Add, copy and edit open a modal detail form
 * through ShowDetailForm. That method first records the affected type in _updatedTable. The form's
 * DataUpdated event then supplies the row index to reselect, and DataToDataGrid reloads only that
 * one grid. Deletion writes the same two fields, through SelectPrevRowIndex and RemoveItem, before
 * the reload. Apply writes the chosen K2 line into the references of every selected item and
 * reloads that grid.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAKalkulation.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace AVAKalkulation.Bm
{
    using LanbeVio.DataTypes.Kalkulation;

    public partial class BetriebsmittelControl : UserControl
    {
        /// <summary>
        /// Raised after a detail form reports an update (forwarding the form as sender and its
        /// typed args) and after each Apply (with this control and EventArgs.Empty), so the host
        /// can refresh its own views.
        /// </summary>
        public event EventHandler UpdateFormMain;

        /// <summary>
        /// Column names of each grid's DataTable. The hidden Index column holds the key passed to
        /// _cd.Bm.GetBm. SelectPrevRowIndex and the Apply handlers read that cell through the
        /// literal "Index", so a change here must be matched there.
        /// </summary>
        private const string IndexRow = "Index";
        private const string NameRow = "Name";
        private const string EinheitRow = "Einheit";
        private const string BezeichnungRow = "Bezeichnung";
        private const string LohnRow = "Lohn";
        private const string SonstigesRow = "Sonstiges";
        private const string PreisRow = "Preis";
        private const string ZuschlagLohnRow = "ZuschlagLohn";
        private const string ZuschlagSonstigesRow = "ZuschlagSonstiges";
        private const string PreisGesamtRow = "PositionsPreis";
        private const string EurobaunummerRow = "EurobauNr";

        /// <summary>
        /// Set only by InitControl and null before it; the SelectedValue getter, the grid loaders,
        /// InitDataGrid and all commands dereference these.
        /// </summary>
        private DataControl _dc;
        private KalkulationData _cd;
        /// <summary>
        /// Index of the row to select at the next single-grid reload. OnDataUpdated sets it from
        /// the form, SelectPrevRowIndex sets it to the row above a deleted one, and
        /// InitSelectedIndexAndTableType resets it to "".
        /// </summary>
        private string _selectedIndex;
        /// <summary>
        /// Which grid DataToDataGrid reloads; written by ShowDetailForm before a dialog opens and
        /// by RemoveItem before deletion.
        /// </summary>
        private BmType _updatedTable;

        /// <summary>
        /// Passed to the detail forms; New comes with a null Bm, while Copy and Edit come with the
        /// selected item.
        /// </summary>
        public enum DetailFormMode { New, Copy, Edit };

        /// <summary>
        /// Initializes a new instance of the <see cref="BetriebsmittelControl"/> class.
        /// </summary>
        public BetriebsmittelControl()
        {
            // Must precede the subscriptions below, because the selectors are created there.
            InitializeComponent();
            // Any selector change re-evaluates all four Apply buttons, not only the one beside it.
            kRefSelectorLohn.SelectedValueChanged += (_, _) =>
            {
                UpdateApplyButtons();
            };
            kRefSelectorMaterial.SelectedValueChanged += (_, _) =>
            {
                UpdateApplyButtons();
            };
            kRefSelectorGeraet.SelectedValueChanged += (_, _) =>
            {
                UpdateApplyButtons();
            };
            kRefSelectorNachunternehmer.SelectedValueChanged += (_, _) =>
            {
                UpdateApplyButtons();
            };

            // The designer leaves every selector Value at null, which is not a K2Line, so all
            // Apply buttons start disabled.
            UpdateApplyButtons();

            // BmType.None, so DataToDataGrid reloads nothing until a command records a type.
            InitSelectedIndexAndTableType(BmType.None);
        }

        /// <summary>
        /// Gets or sets the selected value property (Bm)
        /// </summary>
        public Bm SelectedValue
        {
            // Picks the grid of the active tab and resolves its SelectedIndex through
            // _cd.Bm.GetBm; if the active tab is none of the four, the result is null. Needs
            // InitControl first, since _cd is used.
            get
            {
                if (tabControlBm.SelectedTab == tabPageLohn)
                {
                    string row = dataGridViewLohn.SelectedIndex;
                    return _cd.Bm.GetBm(row);
                }
                else if (tabControlBm.SelectedTab == tabPageMaterial)
                {
                    string row = dataGridViewMaterial.SelectedIndex;
                    return _cd.Bm.GetBm(row);
                }
                else if (tabControlBm.SelectedTab == tabPageGeraet)
                {
                    string row = dataGridViewGeraet.SelectedIndex;
                    return _cd.Bm.GetBm(row);
                }
                else if (tabControlBm.SelectedTab == tabPageNachunternehmer)
                {
                    string row = dataGridViewNachunternehmer.SelectedIndex;
                    return _cd.Bm.GetBm(row);
                }
                else
                {
                    return null;
                }
            }

            // A null value is ignored. Otherwise the tab for value.Typ is activated and its grid
            // row is selected by value.Index. A Typ outside the four cases, such as None, changes
            // nothing.
            set
            {
                if (value == null)
                {
                    return;
                }

                switch (value.Typ)
                {
                    case BmType.Lohn:
                        tabControlBm.SelectedTab = tabPageLohn;
                        dataGridViewLohn.SelectedIndex = value.Index;

                        break;

                    case BmType.Material:
                        tabControlBm.SelectedTab = tabPageMaterial;
                        dataGridViewMaterial.SelectedIndex = value.Index;

                        break;

                    case BmType.Geraet:
                        tabControlBm.SelectedTab = tabPageGeraet;
                        dataGridViewGeraet.SelectedIndex = value.Index;

                        break;

                    case BmType.Nachunternehmer:
                        tabControlBm.SelectedTab = tabPageNachunternehmer;
                        dataGridViewNachunternehmer.SelectedIndex = value.Index;

                        break;
                }
            }
        }

        /// <summary>
        /// Stores the data references, fills all four selectors in K2 mode from _cd and defines the
        /// grid columns. Rows are not loaded here; call AllDataToDataGrid or UpdateControl
        /// afterwards.
        /// </summary>
        public void InitControl(DataControl dc, KalkulationData cd)
        {
            _dc = dc;
            _cd = cd;

            kRefSelectorLohn.InitSelector(KRefSelector.Mode.K2, _cd);
            kRefSelectorMaterial.InitSelector(KRefSelector.Mode.K2, _cd);
            kRefSelectorGeraet.InitSelector(KRefSelector.Mode.K2, _cd);
            kRefSelectorNachunternehmer.InitSelector(KRefSelector.Mode.K2, _cd);

            InitDataGrids();

            UpdateApplyButtons();
        }

        /// <summary>
        /// Refills the selectors from the current _cd, so their choices follow the K2 lines present
        /// now, then reloads every grid and re-evaluates the Apply buttons. Requires a prior
        /// InitControl.
        /// </summary>
        public void UpdateControl()
        {
            kRefSelectorLohn.InitSelector(KRefSelector.Mode.K2, _cd);
            kRefSelectorMaterial.InitSelector(KRefSelector.Mode.K2, _cd);
            kRefSelectorGeraet.InitSelector(KRefSelector.Mode.K2, _cd);
            kRefSelectorNachunternehmer.InitSelector(KRefSelector.Mode.K2, _cd);

            AllDataToDataGrid();

            UpdateApplyButtons();
        }

        /// <summary>
        /// An Apply button is enabled exactly when its selector currently holds a K2Line; any other
        /// value, null included, disables it.
        /// </summary>
        private void UpdateApplyButtons()
        {
            buttonLohnApply.Enabled = kRefSelectorLohn.Value is K2Line;
            buttonMaterialApply.Enabled = kRefSelectorMaterial.Value is K2Line;
            buttonGereatApply.Enabled = kRefSelectorGeraet.Value is K2Line;
            buttonNachunternehmerApply.Enabled = kRefSelectorNachunternehmer.Value is K2Line;
        }

        /// <summary>
        /// Update Data grid after detail where changed
        /// </summary>
        public void DataToDataGrid()
        {

            // Only the grid recorded by the last dialog or deletion is reloaded. BmType.None,
            // which is set at construction, matches no case and refreshes nothing.
            switch (_updatedTable)
            {
                case BmType.Lohn:
                    {
                        LohnListToGrid(_selectedIndex);
                        break;
                    }
                case BmType.Material:
                    {
                        MaterialListToGrid(_selectedIndex);
                        break;
                    }
                case BmType.Geraet:
                    {
                        GeraetListToGrid(_selectedIndex);
                        break;
                    }
                case BmType.Nachunternehmer:
                    {
                        NachunternehmerListToGrid(_selectedIndex);
                        break;
                    }
            }
        }

        /// <summary>
        /// Each loader is called without an index, so every grid keeps the selection it had before
        /// the reload.
        /// </summary>
        public void AllDataToDataGrid()
        {
            LohnListToGrid();
            MaterialListToGrid();
            GeraetListToGrid();
            NachunternehmerListToGrid();
        }

        /// <summary>
        /// Clears the pending selection and records which grid the next DataToDataGrid call
        /// reloads.
        /// </summary>
        private void InitSelectedIndexAndTableType(BmType type)
        {
            _selectedIndex = "";
            _updatedTable = type;
        }

        private void InitDataGrids()
        {
            InitDataGrid(dataGridViewLohn);
            InitDataGrid(dataGridViewMaterial);
            InitDataGrid(dataGridViewGeraet);
            InitDataGrid(dataGridViewNachunternehmer);
        }

        /// <summary>
        /// Builds the column set per grid. Starting from all ten columns, the Lohn grid drops
        /// Sonstiges, ZuschlagSonstiges and Preis, leaving seven. The Material grid drops Lohn,
        /// ZuschlagLohn and Preis and adds EurobauNr, giving eight. Geraet and Nachunternehmer keep
        /// all ten. The removals match entries by equality with the values created in the list.
        /// </summary>
        private void InitDataGrid(AvaDataGridView dgv)
        {
            dgv.InitDataTable(_dc.ConfigPrg.UiP);

            List<object> cols =
            [
                IndexRow,
                NameRow,
                BezeichnungRow,
                EinheitRow,
                LohnRow.AsDecimal(),
                SonstigesRow.AsDecimal(),
                PreisRow.AsDecimal(),
                ZuschlagLohnRow.AsDecimal(),
                ZuschlagSonstigesRow.AsDecimal(),
                PreisGesamtRow.AsDecimal()
            ];

            if (dgv == dataGridViewLohn)
            {
                cols.Remove(SonstigesRow.AsDecimal());
                cols.Remove(ZuschlagSonstigesRow.AsDecimal());
                cols.Remove(PreisRow.AsDecimal());
            }

            if (dgv == dataGridViewMaterial)
            {
                cols.Remove(LohnRow.AsDecimal());
                cols.Remove(ZuschlagLohnRow.AsDecimal()); 
                cols.Remove(PreisRow.AsDecimal());
                cols.Add(EurobaunummerRow);
            }

            // The conditions below mirror the removals above, so each SetColumn or SetColumnNumber
            // call runs only for grids that actually contain that column.
            dgv.InitDataColumns([.. cols]);
            dgv.SetHiddenColumn(IndexRow);
            // This Name width is a starting value; each ListToGrid call resets it from the loaded
            // list's display length.
            dgv.SetColumn(NameRow, Resources.BetriebsmittelControl_ColName, AvaDataType.String, 80, false, true, true);
            dgv.SetColumn(BezeichnungRow, Resources.BetriebsmittelControl_ColBezeichnung, AvaDataType.String, 120, true, true, true);
            dgv.SetColumn(EinheitRow, Resources.BetriebsmittelControl_ColEinheit, AvaDataType.String, 50, false, true, true);

            if (dgv != dataGridViewMaterial)
            {
                dgv.SetColumnNumber(LohnRow, Resources.BetriebsmittelControl_ColLohn, GetDigitDataType(false, dgv), 12);
            }

            if (dgv != dataGridViewLohn)
            {
                dgv.SetColumnNumber(SonstigesRow, Resources.BetriebsmittelControl_ColSonstiges, GetDigitDataType(false, dgv), 12);
            }

            if (dgv != dataGridViewLohn && dgv != dataGridViewMaterial)
            {
                dgv.SetColumnNumber(PreisRow, Resources.BetriebsmittelControl_ColGesamt, GetDigitDataType(false, dgv), 12);
            }

            if (dgv != dataGridViewMaterial)
            {
                dgv.SetColumnNumber(ZuschlagLohnRow, Resources.BetriebsmittelControl_ColZuschlagLohn, GetDigitDataType(true, dgv), 12);
            }

            if (dgv != dataGridViewLohn)
            {
                dgv.SetColumnNumber(ZuschlagSonstigesRow, Resources.BetriebsmittelControl_ColZuschlagSonstiges, GetDigitDataType(true, dgv), 12);
            }

            if (dgv == dataGridViewMaterial)
            {
                dgv.SetColumn(EurobaunummerRow, Resources.BetriebsmittelControl_ColEurobauNr, AvaDataType.String, 90, false, true, true);
            }

            dgv.SetColumnNumber(PreisGesamtRow, Resources.BetriebsmittelControl_ColPreis, GetDigitDataType(false, dgv), 12);
            // Sets up multi-selection on the Index column; the Apply handlers iterate the result
            // through SelectedRowsMulti.
            dgv.SetMultiSelect(IndexRow, true);
        }

        /// <summary>
        /// Chooses the digit count from the grid and from whether the column holds a surcharge.
        /// Lohn and Nachunternehmer share the K3 settings, Material uses K4 and Geraet uses K6; any
        /// other grid keeps 0. For example, a surcharge column in the Material grid takes
        /// DigitsK4Zuschlag and calls DigitsToDataType(digits, false, true).
        /// </summary>
        private AvaDataType GetDigitDataType(bool zuschlag, AvaDataGridView dgv)
        {
            int digits = 0;

            if(zuschlag)
            {
                if (dgv == dataGridViewLohn || dgv == dataGridViewNachunternehmer)
                {
                    digits = KalkGlobals.DigitsK3Zuschlag;
                }

                if (dgv == dataGridViewMaterial)
                {
                    digits = KalkGlobals.DigitsK4Zuschlag;
                }

                if (dgv == dataGridViewGeraet)
                {
                    digits = KalkGlobals.DigitsK6Zuschlag;
                }
            }
            else
            {
                if (dgv == dataGridViewLohn || dgv == dataGridViewNachunternehmer)
                {
                    digits = KalkGlobals.DigitsK3Preis;
                }

                if (dgv == dataGridViewMaterial)
                {
                    digits = KalkGlobals.DigitsK4Preis;
                }

                if (dgv == dataGridViewGeraet)
                {
                    digits = KalkGlobals.DigitsK6Preis;
                }
            }

            return AvaDataGridView.DigitsToDataType(digits, !zuschlag, zuschlag);
        }

        /// <summary>
        /// Index, Name, Einheit, Bezeichnung and PositionsPreis are always written; every other
        /// value is written only when the table has that column, so one method serves all four
        /// column layouts.
        /// </summary>
        private static void SetRow(DataTable dt, DataRow dr, Bm data)
        {
            dr[IndexRow] = data.Index;
            dr[NameRow] = data.Name;

            dr[EinheitRow] = data.Einheit;
            dr[BezeichnungRow] = data.Bezeichnung;

            if (dt.Columns.Contains(LohnRow))
            {
                dr[LohnRow] = data.KostenLohn;
            }

            if (dt.Columns.Contains(SonstigesRow))
            {
                dr[SonstigesRow] = data.KostenSonstiges;
            }

            if (dt.Columns.Contains(PreisRow))
            {
                dr[PreisRow] = data.KostenGesamt;
            }

            if (dt.Columns.Contains(ZuschlagLohnRow))
            {
                dr[ZuschlagLohnRow] = data.ZuschlagLohn;
            }

            if (dt.Columns.Contains(ZuschlagSonstigesRow))
            {
                dr[ZuschlagSonstigesRow] = data.ZuschlagSonstiges;
            }

            dr[PreisGesamtRow] = data.PreisGesamt;

            // Only the Material grid has this column. The cast therefore relies on every item in
            // MaterialList being a BmMaterial, because `as` yields null for any other type.
            if (dt.Columns.Contains(EurobaunummerRow))
            {
                dr[EurobaunummerRow] = (data as BmMaterial).EurobauNr;
            }
        }

        /// <summary>
        /// The row is created from the grid's own DataTable so it carries that grid's column schema
        /// before SetRow fills it.
        /// </summary>
        private static void AddDataRow(AvaDataGridView dataGridView, Bm bm)
        {
            DataRow dr = dataGridView.DataTable.NewRow();
            SetRow(dataGridView.DataTable, dr, bm);
            dataGridView.DataTable.Rows.Add(dr);
        }

        /// <summary>
        /// Captures the grid's selected index and column state, optionally replaces the stored
        /// index, reloads all rows and restores the state. A null index keeps the previous
        /// selection; any non-null value, "" included, replaces it. If the restore leaves nothing
        /// selected, the first row is chosen.
        /// </summary>
        private void LohnListToGrid(string index = null)
        {
            AvaDataGridUserState dgUserParams
                = dataGridViewLohn.StoreUserState(AvaDataGridUserState.RMode.IndexAndColumn);

            if (index != null)
            {
                dgUserParams.StoredIndex = index;
            }

            dataGridViewLohn.CleanSelection();
            dataGridViewLohn.DataTable.Rows.Clear();
            // DataTable.BeginLoadData turns off notifications, index maintenance and constraints
            // until EndLoadData, which makes the bulk add cheaper.
            dataGridViewLohn.DataTable.BeginLoadData();

            // The Name column width is recomputed from the current list using the main window
            // font, so it follows the longest entries after each reload.
            dataGridViewLohn.SetColumn(NameRow, Resources.BetriebsmittelControl_ColName, AvaDataType.String,
                _cd.Bm.LohnList.GetDisplayLength(_dc.ConfigPrg.UiP.FMainWindow.Font), false, true, true, true);

            foreach (Bm bm in _cd.Bm.LohnList)
            {
                // Each item is refreshed through UpdateValuesFromRef before its row is built, so
                // the row shows the values as they stand after that call, e.g. after an Apply
                // changed its K2 references.
                bm.UpdateValuesFromRef();
                AddDataRow(dataGridViewLohn, bm);
            }

            dataGridViewLohn.DataTable.EndLoadData();
            dataGridViewLohn.RestoreUserState(dgUserParams);

            if (string.IsNullOrEmpty(dataGridViewLohn.SelectedIndex))
            {
                dataGridViewLohn.SelectFirstRow();
            }
        }

        /// <summary>
        /// Same sequence as LohnListToGrid, applied to MaterialList and the Material grid.
        /// </summary>
        private void MaterialListToGrid(string index = null)
        {
            AvaDataGridUserState dgUserParams
                = dataGridViewMaterial.StoreUserState(AvaDataGridUserState.RMode.IndexAndColumn);

            if (index != null)
            {
                dgUserParams.StoredIndex = index;
            }

            dataGridViewMaterial.CleanSelection();
            dataGridViewMaterial.DataTable.Rows.Clear();
            dataGridViewMaterial.DataTable.BeginLoadData();

            dataGridViewMaterial.SetColumn(NameRow, Resources.BetriebsmittelControl_ColName, AvaDataType.String,
                _cd.Bm.MaterialList.GetDisplayLength(_dc.ConfigPrg.UiP.FMainWindow.Font), false, true, true, true);

            foreach (Bm bm in _cd.Bm.MaterialList)
            {
                bm.UpdateValuesFromRef();
                AddDataRow(dataGridViewMaterial, bm);
            }

            dataGridViewMaterial.DataTable.EndLoadData();
            dataGridViewMaterial.RestoreUserState(dgUserParams);

            if (string.IsNullOrEmpty(dataGridViewMaterial.SelectedIndex))
            {
                dataGridViewMaterial.SelectFirstRow();
            }
        }

        /// <summary>
        /// Same sequence as LohnListToGrid, applied to GeraetList and the Geraet grid.
        /// </summary>
        private void GeraetListToGrid(string index = null)
        {
            AvaDataGridUserState dgUserParams
                = dataGridViewGeraet.StoreUserState(AvaDataGridUserState.RMode.IndexAndColumn);

            if (index != null)
            {
                dgUserParams.StoredIndex = index;
            }

            dataGridViewGeraet.CleanSelection();
            dataGridViewGeraet.DataTable.Rows.Clear();
            dataGridViewGeraet.DataTable.BeginLoadData();

            dataGridViewGeraet.SetColumn(NameRow, Resources.BetriebsmittelControl_ColName, AvaDataType.String,
                _cd.Bm.GeraetList.GetDisplayLength(_dc.ConfigPrg.UiP.FMainWindow.Font), false, true, true, true);

            foreach (Bm bm in _cd.Bm.GeraetList)
            {
                bm.UpdateValuesFromRef();
                AddDataRow(dataGridViewGeraet, bm);
            }

            dataGridViewGeraet.DataTable.EndLoadData();
            dataGridViewGeraet.RestoreUserState(dgUserParams);

            if (string.IsNullOrEmpty(dataGridViewGeraet.SelectedIndex))
            {
                dataGridViewGeraet.SelectFirstRow();
            }
        }

        /// <summary>
        /// Same sequence as LohnListToGrid, applied to NachunternehmerList and the Nachunternehmer
        /// grid.
        /// </summary>
        private void NachunternehmerListToGrid(string index = null)
        {
            AvaDataGridUserState dgUserParams
                = dataGridViewNachunternehmer.StoreUserState(AvaDataGridUserState.RMode.IndexAndColumn);

            if (index != null)
            {
                dgUserParams.StoredIndex = index;
            }

            dataGridViewNachunternehmer.CleanSelection();
            dataGridViewNachunternehmer.DataTable.Rows.Clear();
            dataGridViewNachunternehmer.DataTable.BeginLoadData();

            dataGridViewNachunternehmer.SetColumn(NameRow, Resources.BetriebsmittelControl_ColName, AvaDataType.String,
                _cd.Bm.NachunternehmerList.GetDisplayLength(_dc.ConfigPrg.UiP.FMainWindow.Font), false, true, true, true);

            foreach (Bm bm in _cd.Bm.NachunternehmerList)
            {
                bm.UpdateValuesFromRef();
                AddDataRow(dataGridViewNachunternehmer, bm);
            }

            dataGridViewNachunternehmer.DataTable.EndLoadData();
            dataGridViewNachunternehmer.RestoreUserState(dgUserParams);

            if (string.IsNullOrEmpty(dataGridViewNachunternehmer.SelectedIndex))
            {
                dataGridViewNachunternehmer.SelectFirstRow();
            }
        }

        #region --- Commands ---

        private void AddItem(BmType type)
        {
            // New mode passes no item; the detail form receives null.
            ShowDetailForm(null, DetailFormMode.New, type);
        }

        private void EditItem(Bm bm, BmType type)
        {
            // A null item, e.g. when GetBm finds nothing for the current selection, opens no
            // dialog.
            if (bm == null)
            {
                return;
            }

            ShowDetailForm(bm, DetailFormMode.Edit, type);
        }

        private void CopyItem(Bm bm, BmType type)
        {
            if (bm == null)
            {
                return;
            }

            ShowDetailForm(bm, DetailFormMode.Copy, type);
        }

        /// <summary>
        /// Set by the host and passed to TryRemoveBetriebsmittel during deletion.
        /// </summary>
        public LanbeVio.DataTypes.Kalkulation.K7Calc.CalcLineCol WorkingCalculation { get; set; }

        private void RemoveItem(Bm bm)
        {
            if (bm == null)
            {
                return;
            }
            // Recorded before the confirmation so the later DataToDataGrid reloads the grid of the
            // deleted item's own type; _selectedIndex was already set by SelectPrevRowIndex in the
            // click handler.
            _updatedTable = bm.Typ;

            DialogResult dr = AvaMessageBox.Show(
                string.Format(Resources.BmControl_QConfirmDeletionOfX, bm.Bezeichnung),
                ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

            // On Cancel nothing is removed and no grid is reloaded.
            if (dr == DialogResult.OK)
            {
                // The title and the blocked message come from this control's own resources.
                System.ComponentModel.ComponentResourceManager resources
                    = new(typeof(BetriebsmittelControl));

                AvaError err = new(resources.GetString("DeleteResourceTitle"));
                // If removal is refused, the collected error report is shown and the method
                // returns without reloading, so the grid still lists the item.
                if (!KalkulationReferences.TryRemoveBetriebsmittel(_cd, bm, err, WorkingCalculation))
                {
                    err.ShowReportWhenError(_dc, resources.GetString("DeleteResourceBlocked"), false);
                    return;
                }

                // Reloads only the grid of bm.Typ and selects the row above the deleted one, or
                // falls back to the first row when none was stored.
                DataToDataGrid();
            }
        }

        private void ShowDetailForm(Bm bm, DetailFormMode mode, BmType type)
        {
            System.Windows.Forms.Form frmDetail = null;

            // Must run before the dialog opens: OnDataUpdated fires while the modal form is
            // showing, and its DataToDataGrid call reads both fields.
            InitSelectedIndexAndTableType(type);

            switch (type)
            {
                case BmType.Lohn:
                    // Each form receives the mode and the item, which is null in New mode; a new
                    // form instance is created and subscribed on every call.
                    frmDetail = new FormLohnGehalt(_dc, _cd, mode, bm);
                    (frmDetail as FormLohnGehalt).DataUpdated += OnDataUpdated;
                    break;

                case BmType.Material:
                    frmDetail = new FormMaterial(_dc, _cd, mode, bm);
                    (frmDetail as FormMaterial).DataUpdated += OnDataUpdated;
                    break;

                case BmType.Geraet:
                    frmDetail = new FormGeraet(_dc, _cd, mode, bm);
                    (frmDetail as FormGeraet).DataUpdated += OnDataUpdated;
                    break;

                case BmType.Nachunternehmer:
                    frmDetail = new FormNachunternehmer(_dc, _cd, mode, bm);
                    (frmDetail as FormNachunternehmer).DataUpdated += OnDataUpdated;
                    break;
            }

            // For a type outside the four cases, frmDetail stays null and no dialog is shown.
            // ShowDialog blocks until the form closes.
            frmDetail?.ShowDialog();
        }

        /// <summary>
        /// The form's value becomes the row to reselect. The K7 calculation is then reassembled and
        /// its errors are reported, the recorded grid is reloaded, and the host is notified with
        /// the form's own sender and args.
        /// </summary>
        private void OnDataUpdated(object sender, EventArgsTyped<string> e)
        {
            _selectedIndex = e.Value;

            AvaError err = new("K7-Kalkulation aktualisieren");
            _cd.K7Col.ReassembleAll(err);
            err.ShowReportWhenError(_dc, "Fehler beim Aktualisieren der K7-Kalkulation", true);

            DataToDataGrid();
            UpdateFormMain?.Invoke(sender, e);
        }

        /// <summary>
        /// Add new Lohn resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonLohnNew_Click(object sender, EventArgs e)
        {
            AddItem(BmType.Lohn);
        }

        /// <summary>
        /// Add new Material resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonMaterialNew_Click(object sender, EventArgs e)
        {
            AddItem(BmType.Material);
        }

        /// <summary>
        /// Add new Geraet resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonGeraetNew_Click(object sender, EventArgs e)
        {
            AddItem(BmType.Geraet);
        }

        /// <summary>
        /// Add new Nachunternehmer resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonNachunternehmerNew_Click(object sender, EventArgs e)
        {
            AddItem(BmType.Nachunternehmer);
        }

        /// <summary>
        /// Copy Lohn resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonLohnCopy_Click(object sender, EventArgs e)
        {
            // Copy and Edit resolve the selection of their own grid, whichever tab is active; a
            // null result is ignored by CopyItem and EditItem.
            CopyItem(_cd.Bm.GetBm(dataGridViewLohn.SelectedIndex), BmType.Lohn);
        }

        /// <summary>
        /// Copy Material resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonMaterialCopy_Click(object sender, EventArgs e)
        {
            CopyItem(_cd.Bm.GetBm(dataGridViewMaterial.SelectedIndex), BmType.Material);
        }

        /// <summary>
        /// Copy Geraet resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonGeraetCopy_Click(object sender, EventArgs e)
        {
            CopyItem(_cd.Bm.GetBm(dataGridViewGeraet.SelectedIndex), BmType.Geraet);
        }

        /// <summary>
        /// Copy Nachunternehmer resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonNachunternehmerCopy_Click(object sender, EventArgs e)
        {
            CopyItem(_cd.Bm.GetBm(dataGridViewNachunternehmer.SelectedIndex), BmType.Nachunternehmer);
        }

        /// <summary>
        /// Edit Lohn resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonLohnEdit_Click(object sender, EventArgs e)
        {
            EditItem(_cd.Bm.GetBm(dataGridViewLohn.SelectedIndex), BmType.Lohn);
        }

        /// <summary>
        /// Edit Material resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonMaterialEdit_Click(object sender, EventArgs e)
        {
            EditItem(_cd.Bm.GetBm(dataGridViewMaterial.SelectedIndex), BmType.Material);
        }


        /// <summary>
        /// Edit Geraet resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonGeraetEdit_Click(object sender, EventArgs e)
        {
            EditItem(_cd.Bm.GetBm(dataGridViewGeraet.SelectedIndex), BmType.Geraet);
        }

        /// <summary>
        /// Edit Nachunternehmer resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonNachunternehmerEdit_Click(object sender, EventArgs e)
        {
            EditItem(_cd.Bm.GetBm(dataGridViewNachunternehmer.SelectedIndex), BmType.Nachunternehmer);
        }

        /// <summary>
        /// Remove selected Lohn resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonLohDelete_Click(object sender, EventArgs e)
        {
            // Must run before RemoveItem: it reads the currently selected row, whose position is
            // needed to pick the neighbour that the reload will select.
            SelectPrevRowIndex(dataGridViewLohn);
            RemoveItem(_cd.Bm.GetBm(dataGridViewLohn.SelectedIndex));
        }

        /// <summary>
        /// Remove selected Material resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonMatDelete_Click(object sender, EventArgs e)
        {
            SelectPrevRowIndex(dataGridViewMaterial);
            RemoveItem(_cd.Bm.GetBm(dataGridViewMaterial.SelectedIndex));
        }

        /// <summary>
        /// Remove selected Geraet resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonGerDelete_Click(object sender, EventArgs e)
        {
            SelectPrevRowIndex(dataGridViewGeraet);
            RemoveItem(_cd.Bm.GetBm(dataGridViewGeraet.SelectedIndex));
        }

        /// <summary>
        /// Remove selected Nachunternehmer resource
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Calling params</param>
        private void buttonNachunternehmerDelete_Click(object sender, EventArgs e)
        {
            SelectPrevRowIndex(dataGridViewNachunternehmer);
            RemoveItem(_cd.Bm.GetBm(dataGridViewNachunternehmer.SelectedIndex));
        }

        /// <summary>
        /// Stores the Index key of the row displayed above the selected one. Example: selection at
        /// row 3 gives prevRowIndex 2, and that row's Index cell is stored. Selection at row 0
        /// gives -1, so "" stays and the reload falls back to the first row. No selection also
        /// leaves "".
        /// </summary>
        private void SelectPrevRowIndex(AvaDataGridView dataGridView)
        {
            _selectedIndex = "";

            if (dataGridView.SelectedRows.Count == 0)
            {
                return;
            }

            // Uses the displayed row order, so after the user sorts the grid this is the row shown
            // above, not the previous list entry.
            int prevRowIndex = dataGridView.SelectedRows[0].Index - 1;

            if (prevRowIndex >= 0)
            {
                _selectedIndex = dataGridView.Rows[prevRowIndex].Cells["Index"].Value.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Writes the chosen K2 line into the Lohn reference of every selected item, then reloads
        /// this grid; UpdateValuesFromRef in the loader recomputes the shown values.
        /// </summary>
        private void buttonLohnApply_Click(object sender, EventArgs e)
        {
            if (kRefSelectorLohn.Value is not K2Line k2)
            {
                return;
            }

            // Each selected row is mapped back to its Bm through the hidden Index cell.
            foreach (var item in dataGridViewLohn.SelectedRowsMulti)
            {
                var bm = _cd.Bm.GetBm(item.Cells["Index"].Value.ToString());
                bm.K2RefLohn = k2;
            }

            LohnListToGrid(_selectedIndex);

            UpdateFormMain?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Material items receive only the Sonstiges reference, matching the Sonstiges columns that
        /// the Material grid shows.
        /// </summary>
        private void buttonMaterialApply_Click(object sender, EventArgs e)
        {
            if (kRefSelectorMaterial.Value is not K2Line k2)
            {
                return;
            }

            foreach (var item in dataGridViewMaterial.SelectedRowsMulti)
            {
                var bm = _cd.Bm.GetBm(item.Cells["Index"].Value.ToString());
                bm.K2RefSonstiges = k2;
            }

            MaterialListToGrid(_selectedIndex);

            UpdateFormMain?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Geraet items get the same K2 line for both the Lohn and the Sonstiges reference.
        /// </summary>
        private void buttonGeraetApply_Click(object sender, EventArgs e)
        {
            if (kRefSelectorGeraet.Value is not K2Line k2)
            {
                return;
            }

            foreach (var item in dataGridViewGeraet.SelectedRowsMulti)
            {
                var bm = _cd.Bm.GetBm(item.Cells["Index"].Value.ToString());
                bm.K2RefLohn = k2;
                bm.K2RefSonstiges = k2;
            }

            GeraetListToGrid(_selectedIndex);

            UpdateFormMain?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// As with Geraet, both references of each selected Nachunternehmer item are set to the
        /// same K2 line before the grid reloads.
        /// </summary>
        private void buttonNachunternehmerApply_Click(object sender, EventArgs e)
        {
            if (kRefSelectorNachunternehmer.Value is not K2Line k2)
            {
                return;
            }

            foreach (var item in dataGridViewNachunternehmer.SelectedRowsMulti)
            {
                var bm = _cd.Bm.GetBm(item.Cells["Index"].Value.ToString());
                bm.K2RefLohn = k2;
                bm.K2RefSonstiges = k2;
            }

            NachunternehmerListToGrid(_selectedIndex);

            UpdateFormMain?.Invoke(this, EventArgs.Empty);
        }
    }
}
