/*
 * Lets the user pick a Leistungsbuch and a data version, loads the matching Standardkalkulation
 * prices through an EurobauHandler, lists them in a checkbox grid beside any price already stored,
 * and writes the checked ones into a calculated or an estimated price table. The Load handler
 * creates the handler, fills the version combo, the price table selector and the Leistungsbuch
 * selector, then starts SetForm without awaiting it. A change of version, Leistungsbuch or price
 * table, or a refresh, reruns the same chain: load prices into _dataCalc, reset their selection,
 * rebuild the grid. _dataCalc, _preisTable and _lb are shared by the grid builder and the OK
 * handler, which copies checked rows into the target dictionary. During a load the status strip
 * shows a marquee and the form's controls are disabled.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AVAUI.Preistabellen;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.External.Eurobau;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.PreistabelleUi;

namespace AVAUI.Preistabellen
{
    public class FormPreistabellenImportStandardkalkulationsdaten : AvaForm
    {
        // S E T T I N G S ==========================================================================================================================

        private EurobauHandler? _eh;

        /// <summary>
        /// Target table for the import. It may be null at construction; Load then takes the
        /// project's selected table of _type, and later the price table selector replaces it.
        /// </summary>
        private Preistabelle? _preisTable;
        /// <summary>
        /// Current Leistungsbuch. It is replaced on every lbSelector change and passed to
        /// ToKalkuliertePreise when prices are built.
        /// </summary>
        private Leistungsbuch? _lb;

        private readonly Preistabelle.Type _type;
        /// <summary>
        /// Prices from the last load. They are replaced on each reload and read by
        /// SetDataGridPosition, the selection menus and ApplySelectedPreiseToPreistabelle; the grid
        /// rows are built from this collection.
        /// </summary>
        private KalkulierterPreisCollection? _dataCalc;

        /// <summary>
        /// Optional dictionaries given by the caller. When one is non-null it is used instead of
        /// the selected table's own PreisDictionary, both for the "vorhanden" column and as the
        /// write target on OK.
        /// </summary>
        private readonly KalkulierterPreisCollection? _preisDictionaryCalc;
        private readonly SchaetzDatenPreisCollection? _preisDictionaryEst;

        // M E T H O D S  (plain) ===================================================================================================================

        // methods ..................................................................................................................................

        protected virtual Task<EurobauHandler> CreateEurobauHandlerAsync(EurobauLoginInfo login, AvaError ae)
        {
            // Delegate an vorhandene async Factory
            return EurobauHandler.CreateAsync(login, ae);
        }

       
        // constructor, init, setup .................................................................................................................

        public FormPreistabellenImportStandardkalkulationsdaten(DataControl dc, Preistabelle.Type prtType, Preistabelle? prt, KalkulierterPreisCollection? preisDictionaryCalc, SchaetzDatenPreisCollection? preisDictionaryEst, Leistungsbuch? lb)
            : base(dc, ("WsFormPreistabellenImportStandardkalkulationsdaten"), ("6202"), false)
        {
            // InitializeComponent wires buttonOK, buttonCancel, buttonRefresh, the three menu
            // items and Load. Data-dependent handlers are attached later in the Load handler.
            InitializeComponent();

            _type = prtType;
            _preisTable = prt;
            _lb = lb;

            _preisDictionaryCalc = preisDictionaryCalc;
            _preisDictionaryEst = preisDictionaryEst;
        }

        /// <summary>
        /// Builds the prices for the selected Leistungsbuch and data version. It contacts the web
        /// only when forceReload is set or the cached data set does not match the login user,
        /// Leistungsbuch id and version. It requires _eh, so it can only run after the Load handler
        /// has created it.
        /// </summary>
        private async Task<KalkulierterPreisCollection> LoadDataKalkuliertePreiseAsync(bool forceReload = false)
        {
            AvaError ae = new AvaError("Standardkalkulation laden");

            // With no Leistungsbuch selected, an empty collection is returned and nothing is
            // loaded. The grid then shows its no-data label.
            if (lbSelector.Value == null)
            {
                return new KalkulierterPreisCollection();
            }

            string lbKennung = _eh.FromLbKenndaten(lbSelector.Value).ToString();
            string dataVersion = comboBoxDataVersion.SelectedItem.ToString();

            // Example: switching back to a version that is already cached skips the download and
            // only converts the data again.
            if (forceReload || !_eh.Data.IsCorrectDataSet(Dc.ConfigPrg.EbwsLogin.Username, lbKennung, dataVersion))
            {
                await _eh.Data.LoadEurobauDataFromWeb(Dc.ConfigPrg.EbwsLogin, lbKennung, dataVersion, ae);
            }

            KalkulierterPreisCollection result = _eh.ToKalkuliertePreise(Dc, _lb, ae);
            // Errors from both the download and the conversion collect in ae and are shown once
            // here, after the result is built. Failures are reported, not thrown.
            ae.ShowReportWhenError(Dc, new ComponentResourceManager(typeof(FormPreistabellenImportStandardkalkulationsdaten)).GetString("LoadStandardCalculationError"), false);
            return result;
        }
        
        #region Events __________________________________________________________________________________________________________________________

        /// <summary>
        /// Order matters: the handler must exist before the version list and the Leistungsbuch
        /// restriction can be read from it.
        /// </summary>
        private async void FormPreistabellenExport_Load(object sender, EventArgs e)
        {
            try
            {
                AvaError ae = new AvaError(new ComponentResourceManager(typeof(FormPreistabellenImportStandardkalkulationsdaten)).GetString("LoadStandardCalculation"));
                ShowLoadingMode("Lade Standardkalkulation");
                _eh = await CreateEurobauHandlerAsync(Dc.ConfigPrg.EbwsLogin, ae);

                comboBoxDataVersion.DataSource = _eh.Header.DataVersionList.ToList();
                // The last entry of DataVersionList is preselected. The handler is attached only
                // after this assignment, so setting the initial value does not start a second load
                // next to SetForm.
                comboBoxDataVersion.SelectedItem = _eh.Header.DataVersionList.Last();
                comboBoxDataVersion.SelectedIndexChanged += ComboBoxDataVersion_SelectedIndexChanged;

                InitDataGridPosition();

                if (_preisTable == null)
                {
                    _preisTable = Dc.Prt.GetSelectedPreistabelle(_type);
                }

                priceTableSelector.InitControl(Dc, _type, _preisTable);
                priceTableSelector.UpdatePreistabelle += PriceTableSelectorOnUpdatePreistabelle;

                //--- Load lb selector
                lbSelector.InitializeLbSelector(Dc, Dc.Project, _lb);
                // Restricts the Leistungsbuch selector using the project's current Leistungsbuch
                // collection, as converted by the handler.
                List<string> restriction = _eh.GetEurobauRestrictionFromLbCol(LogicItemLoad.GetCurrentLeistungsbuchCol(Dc.Project, true));
                lbSelector.SetRestriction(restriction);
                lbSelector.ValueChanged += LbSelectorOnValueChanged;


                // SetForm is not awaited. The lines below run as soon as it first awaits. SetForm
                // ends the loading mode itself once the data is shown.
                SetForm();

                // Only errors collected before SetForm's first await are shown here; SetForm
                // reports its own load errors inside LoadDataKalkuliertePreiseAsync.
                ae.ShowReportWhenError(Dc, new ComponentResourceManager(typeof(FormPreistabellenImportStandardkalkulationsdaten)).GetString("LoadStandardCalculationError"), false);
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }

        /// <summary>
        /// Triggered only by user changes after Load has attached it. It reloads prices for the new
        /// version and resets the selection before redrawing.
        /// </summary>
        private async void ComboBoxDataVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ShowLoadingMode("Lade Standardkalkulation");
                _dataCalc = await LoadDataKalkuliertePreiseAsync();

                // The grid's checkbox column is filled from each price's Selected flag, so any
                // selection this sets must be in place before SetDataGridPosition runs.
                LogicPreistabelle.SetSelectionToNewPrices(_dataCalc, _preisTable, _preisDictionaryCalc, _preisDictionaryEst);

                SetDataGridPosition();
                HideLoadingMode();
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }

        /// <summary>
        /// Listeners get the new Leistungsbuch before the prices are reloaded. It may be null, in
        /// which case the load returns an empty collection.
        /// </summary>
        private async void LbSelectorOnValueChanged(object? sender, EventArgs e)
        {
            try
            {
                _lb = lbSelector.Value;
                UpdateLeistungsbuch?.Invoke(this, new EventArgsTyped<Leistungsbuch?>(_lb));

                ShowLoadingMode("Lade Standardkalkulation");
                _dataCalc = await LoadDataKalkuliertePreiseAsync();

                LogicPreistabelle.SetSelectionToNewPrices(_dataCalc, _preisTable, _preisDictionaryCalc, _preisDictionaryEst);

                SetDataGridPosition();
                HideLoadingMode();
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }

        /// <summary>
        /// No reload happens here: the already loaded prices are only compared against the newly
        /// chosen table. The selection is reset and the "vorhanden" column is rebuilt.
        /// </summary>
        private void PriceTableSelectorOnUpdatePreistabelle(object sender, EventArgsTyped<Preistabelle> e)
        {
            _preisTable = e.Value;
            UpdatePreistabelle?.Invoke(this, new EventArgsTyped<Preistabelle>(_preisTable));

            LogicPreistabelle.SetSelectionToNewPrices(_dataCalc, _preisTable, _preisDictionaryCalc, _preisDictionaryEst);

            SetDataGridPosition();
        }

        #endregion

        #region Basic Init and Handling of data grid __________________________________________________________________________________________________

        /// <summary>
        /// Defines the grid columns. The names used here must match the keys AddDataRow writes and
        /// the "Cb" lookup in ApplySelectedPreiseToPreistabelle.
        /// </summary>
        private void InitDataGridPosition()
        {
            dataGridViewPosition.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridViewPosition.InitDataColumns( "Cb".AsBool(), "Position", "TextIndex", "Stichwort", "Einheit", "Preisanteil1".AsDecimal(), "Preisanteil2".AsDecimal(), "Einheitspreis".AsDecimal(), "EinheitspreisVorhanden".AsDecimal());

            dataGridViewPosition.SetCheckboxColumn("Cb", enabled: true, width: 40, allowSort: false);
            dataGridViewPosition.SetColumn("Position", "Position", AvaDataType.String, 90);
            // TextIndex stays hidden. It is given to SetSingleSelect as the key column, and
            // GetIndex later returns a row's key when the checked rows are applied.
            dataGridViewPosition.SetHiddenColumn("TextIndex");
            dataGridViewPosition.SetColumn("Stichwort", "Stichwort", AvaDataType.String, 80, true);
            dataGridViewPosition.SetColumn("Einheit", "E", AvaDataType.String, 55);

            // The headers of the two price share columns come from configuration, so
            // PreisanteilNames must hold at least two entries.
            dataGridViewPosition.SetColumnNumber("Preisanteil1", Dc.Config.PreisanteilNames[0], AvaDataType.NumberDecimal, 11, true, DataGridViewContentAlignment.MiddleRight);
            dataGridViewPosition.SetColumnNumber("Preisanteil2", Dc.Config.PreisanteilNames[1], AvaDataType.NumberDecimal, 11, true, DataGridViewContentAlignment.MiddleRight);
            dataGridViewPosition.SetColumnNumber("Einheitspreis", "Einheitspreis", AvaDataType.NumberDecimal, 11, true, DataGridViewContentAlignment.MiddleRight);
            dataGridViewPosition.SetColumnNumber("EinheitspreisVorhanden", "Einheitspreis - vorhanden", AvaDataType.NumberDecimal, 11, true, DataGridViewContentAlignment.MiddleRight);

            dataGridViewPosition.SetSingleSelect("TextIndex", true);
            dataGridViewPosition.SetNoDataLabel("Keine Standardkalkulationspreise vorhanden!");
        }

        /// <summary>
        /// Runs once from Load. It takes the value the price table selector settled on during
        /// InitControl, which may differ from the table passed to the constructor.
        /// </summary>
        private async void SetForm()
        {
            try
            {
                _preisTable = priceTableSelector.Value;
                _dataCalc = await LoadDataKalkuliertePreiseAsync();

                LogicPreistabelle.SetSelectionToNewPrices(_dataCalc, _preisTable, _preisDictionaryCalc, _preisDictionaryEst);

                SetDataGridPosition();
                HideLoadingMode();
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }

        /// <summary>
        /// The old rows are cleared before the table enters load mode. Only
        /// KalkulierterPreisSelectable entries become rows; other price types in _dataCalc are not
        /// listed.
        /// </summary>
        private void SetDataGridPosition()
        {
            dataGridViewPosition.DataTable.Rows.Clear();
            dataGridViewPosition.DataTable.BeginLoadData();

            foreach (KalkulierterPreis preis in _dataCalc!)
            {
                if (preis is KalkulierterPreisSelectable kps)
                {
                    AddDataRow(kps);
                }
            }

            dataGridViewPosition.DataTable.EndLoadData();
            dataGridViewPosition.PerformFormat();
        }

        /// <summary>
        /// Adds one row per price that has a parent Positionstext. Prices without one are skipped,
        /// so they can never be checked or applied.
        /// </summary>
        private void AddDataRow(KalkulierterPreisSelectable kp)
        {
            Positionstext? pt = kp.ParentPt;
            if (pt == null)
            {
                return;
            }

            DataRow dr = dataGridViewPosition.DataTable.NewRow();

            // Position number, short text and unit come from the Positionstext; the price shares
            // and the total come from the loaded price.
            dr["Position"] = pt.PrintPosNumber(false, "Z", false);
            dr["TextIndex"] = pt.TextIndex;
            dr["Stichwort"] = pt.GetKurztext(0);
            dr["Einheit"] = EinheitClass.ToString(pt.GetEinheit(0), Dc.ConfigPrg.EhAntiSuperscript);
            dr["Preisanteil1"] = kp.GetPreisanteil(1);
            dr["Preisanteil2"] = kp.GetPreisanteil(2);
            dr["Einheitspreis"] = kp.GetGesamtpreis(1);

            if (_preisTable is PreistabelleCalc calcTable)
            {
                // Looks up the price already stored under the same TextIndex in the override
                // dictionary or the table's own dictionary.
                KalkulierterPreis? existing = (_preisDictionaryCalc ?? calcTable.PreisDictionary).Contains(pt.TextIndex) ? (_preisDictionaryCalc ?? calcTable.PreisDictionary)[pt.TextIndex] : null;
                // A stored total of 0 counts as no existing price. Example: an entry with
                // Gesamtpreis 0 leaves "Einheitspreis - vorhanden" empty, the same as a missing
                // entry.
                if (existing?.Gesamtpreis == 0)
                {
                    existing = null;
                }

                dr["Cb"] = kp.Selected;
                if (existing != null)
                {
                    dr["EinheitspreisVorhanden"] = existing.GetGesamtpreis(1);
                }
            }
            else if (_preisTable is PreistabelleEst estTable)
            {
                SchaetzDatenPreis? existing = (_preisDictionaryEst ?? estTable.PreisDictionary).Contains(pt.TextIndex) ? (_preisDictionaryEst ?? estTable.PreisDictionary)[pt.TextIndex] : null;
                // For estimate tables, the compared value is the total of the entry's MittelPreis,
                // again treating 0 as absent.
                if (existing?.MittelPreis.GetGesamtpreis(1) == 0)
                {
                    existing = null;
                }

                // The checkbox only gets a value when the target is a calc or estimate table. For
                // any other table type, Cb and the existing price stay unset.
                dr["Cb"] = kp.Selected;
                if (existing != null)
                {
                    dr["EinheitspreisVorhanden"] = existing.MittelPreis.GetGesamtpreis(1);
                }
            }

            dataGridViewPosition.DataTable.Rows.Add(dr);
        }
        
        #endregion

        #region Events _____________________________________________________________________________________________________________________________

        /// <summary>
        /// Without a target table nothing is written and the form stays open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (_preisTable == null)
            {
                FormUtils.ShowMessageBoxWarning("Es muss eine Preistabelle ausgewählt werden, in die die Preise gespeichert werden sollen!");
                return;
            }


            AvaError ae = new AvaError("Standardkalkulation übernehmen");
            // The returned count is the number of rows actually written. Rows skipped in the
            // estimate branch are not counted.
            int count = ApplySelectedPreiseToPreistabelle(ae);

            //--- Show information
            if (count > 0)
            {
                UpdateFormMain?.Invoke(this, EventArgs.Empty);
                ae.ShowReportConfirmationOrError(Dc, string.Format("Es wurden {0} Preise in die Tabelle eingefügt!", count), "Fehler beim Übernehmen der Preise!", true);
                Close();
            }
            else
            {
                if (ae.IsEmpty())
                {
                    FormUtils.ShowMessageBoxWarning("Es wurden keine Preise übertragen!");
                }
                else
                {
                    ae.ShowReportWhenError(Dc, "Preise übernehmen", true);
                }
            }
        }

        /// <summary>
        /// Walks the grid rows, maps each checked row back to its price through the row key, and
        /// writes it into the target dictionary. Returns how many prices were stored.
        /// </summary>
        private int ApplySelectedPreiseToPreistabelle(AvaError ae)
        {
            int count = 0;
            foreach (DataGridViewRow dgvr in dataGridViewPosition.Rows)
            {
                if (AvaDataGridView.CellValueToBool(dgvr.Cells["Cb"].Value) != false)
                {
                    string index = dataGridViewPosition.GetIndex(dgvr.Index);
                    KalkulierterPreis? p = _dataCalc?[index];

                    // Calc tables: the loaded price is stored under the row's key, replacing any
                    // existing entry.
                    if (_preisTable is PreistabelleCalc calcTable)
                    {
                        (_preisDictionaryCalc ?? calcTable.PreisDictionary)[index] = p! ;
                    }
                    else if (_preisTable is PreistabelleEst estTable)
                    {
                        // Estimate tables: an empty template entry is created for the
                        // Positionstext first, when none exists yet.
                        if ((_preisDictionaryEst ?? estTable.PreisDictionary).Contains(p!.ParentPt!.Index) == false)
                        {
                            (_preisDictionaryEst ?? estTable.PreisDictionary).Add(new SchaetzDatenPreisVorlage(p.ParentPt));
                        }

                        // An existing entry that is not a SchaetzDatenPreisVorlage cannot take
                        // history; the row is skipped and not counted.
                        if ((_preisDictionaryEst ?? estTable.PreisDictionary)[p.Index] is not SchaetzDatenPreisVorlage preis)
                        {
                            continue;
                        }

                        // The import is stored as one history record. Its project name is fixed,
                        // and its LV name is the data version selected in the combo.
                        PreisHistory ph = new PreisHistory(p, Dc.Config.PreisIndexes)
                        {
                            ProjektName = "Standardkalkulation Hochbau",
                            LvName = comboBoxDataVersion.SelectedItem.ToString()
                        };
                        // When TryAddSafe returns false, the row is not counted; any problem is
                        // left in ae for the report in buttonOK_Click.
                        if (preis.History.TryAddSafe(ph, ae, p.Index) == false)
                        {
                            continue;
                        }
                    }

                    count += 1;
                }
            }

            return count;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Checks every loaded price and redraws. The existing price table is not consulted.
        /// </summary>
        private void menuAuswahlAlles_Click(object sender, EventArgs e)
        {
            LogicPreistabelle.SetSelectionAll(_dataCalc);
            SetDataGridPosition();
        }

        private void menuAuswahlNichtVorhandenePreise_Click(object sender, EventArgs e)
        {
            LogicPreistabelle.SetSelectionToNewPrices(_dataCalc, _preisTable, _preisDictionaryCalc, _preisDictionaryEst);
            SetDataGridPosition();
        }

        /// <summary>
        /// Like the default selection, but it also runs the variant that includes updated prices.
        /// Which prices count as changed is decided inside LogicPreistabelle.
        /// </summary>
        private void menuAuswahlGeaendertePreise_Click(object sender, EventArgs e)
        {
            LogicPreistabelle.SetSelectionToNewAndUpdatedPrices(_dataCalc, _preisTable, _preisDictionaryCalc, _preisDictionaryEst);
            SetDataGridPosition();
        }

        /// <summary>
        /// Forces a new download even when the cached data set already matches the current
        /// Leistungsbuch and version, then applies the default selection.
        /// </summary>
        private async void buttonRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                ShowLoadingMode("Lade Standardkalkulationsdaten");
                _dataCalc = await LoadDataKalkuliertePreiseAsync(forceReload: true);

                LogicPreistabelle.SetSelectionToNewPrices(_dataCalc, _preisTable, _preisDictionaryCalc, _preisDictionaryEst);

                SetDataGridPosition();
                HideLoadingMode();
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }

        #endregion

        #region Loading ______________________________________________________________________________________________________________________________

        /// <summary>
        /// Shows the marquee and status text and locks the form's controls. Every caller pairs this
        /// with HideLoadingMode after the grid is rebuilt.
        /// </summary>
        private void ShowLoadingMode(string statusText)
        {
            toolStripProgressBar.Visible = true;
            toolStripProgressBar.Style = ProgressBarStyle.Marquee;

            toolStripStatusLabel.Text = statusText;
            toolStripStatusLabel.Visible = true;

            SetControlsEnabled(false);
        }

        private void HideLoadingMode()
        {
            toolStripStatusLabel.Visible = false;
            toolStripProgressBar.Visible = false;

            SetControlsEnabled(true);
        }

        /// <summary>
        /// Only the form's direct child controls are visited. In WinForms, disabling a container
        /// also disables every control placed in it.
        /// </summary>
        private void SetControlsEnabled(bool enabled)
        {
            foreach (Control? control in Controls)
            {
                if (control != statusStrip1)
                {
                    control.Enabled = enabled;
                }
            }
        }
        
        #endregion


        #region Dispose ______________________________________________________________________________________________________________________________

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox2 = new GroupBox();
            dataGridViewPosition = new AvaDataGridView();
            labelInfo = new Label();
            buttonOK = new AvaButton();
            buttonCancel = new AvaButton();
            priceTableSelector = new PreistabelleSelector();
            tableLayoutPanel1 = new TableLayoutPanel();
            buttonRefresh = new AvaButton();
            statusStrip1 = new StatusStrip();
            toolStripProgressBar = new ToolStripProgressBar();
            toolStripStatusLabel = new ToolStripStatusLabel();
            lbSelector = new AVALibrary.LbUi.LbSelector();
            menuStrip = new AvaMenuStrip();
            auswahlToolStripMenuItem = new ToolStripMenuItem();
            menuAuswahlAlles = new ToolStripMenuItem();
            menuAuswahlNichtVorhandenePreise = new ToolStripMenuItem();
            menuAuswahlGeandertePreise = new ToolStripMenuItem();
            comboBoxDataVersion = new AvaComboBox();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewPosition).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            statusStrip1.SuspendLayout();
            menuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox2
            // 
            tableLayoutPanel1.SetColumnSpan(groupBox2, 4);
            groupBox2.Controls.Add(dataGridViewPosition);
            groupBox2.Dock = DockStyle.Fill;
            groupBox2.Location = new System.Drawing.Point(4, 83);
            groupBox2.Margin = new Padding(3);
            groupBox2.Name = "groupBox2";
            groupBox2.Padding = new Padding(4);
            groupBox2.Size = new System.Drawing.Size(786, 313);
            groupBox2.TabIndex = 3;
            groupBox2.TabStop = false;
            // 
            // dataGridViewPosition
            // 
            dataGridViewPosition.AllowUserToAddRows = false;
            dataGridViewPosition.AllowUserToDeleteRows = false;
            dataGridViewPosition.AllowUserToResizeColumns = false;
            dataGridViewPosition.AllowUserToResizeRows = false;
            dataGridViewPosition.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewPosition.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewPosition.Dock = DockStyle.Fill;
            dataGridViewPosition.EnableCompactMode = false;
            dataGridViewPosition.Location = new System.Drawing.Point(4, 23);
            dataGridViewPosition.Margin = new Padding(3);
            dataGridViewPosition.MultiSelect = false;
            dataGridViewPosition.Name = "dataGridViewPosition";
            dataGridViewPosition.RowHeadersVisible = false;
            dataGridViewPosition.SelectedIndex = "";
            dataGridViewPosition.SelectionMode = AvaSelectionMode.FullRowSelect;
            dataGridViewPosition.ShowCellToolTips = false;
            dataGridViewPosition.Size = new System.Drawing.Size(778, 287);
            dataGridViewPosition.TabIndex = 24;
            dataGridViewPosition.VirtualMode = true;
            // 
            // labelInfo
            // 
            labelInfo.AutoSize = true;
            labelInfo.Location = new System.Drawing.Point(9, 103);
            labelInfo.Margin = new Padding(3, 0, 3, 0);
            labelInfo.MaximumSize = new System.Drawing.Size(0, 31);
            labelInfo.Name = "labelInfo";
            labelInfo.Size = new System.Drawing.Size(0, 15);
            labelInfo.TabIndex = 4;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonOK.Location = (new System.Drawing.Point(585, 402));
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = AVAUI.Properties.Resources.Okay;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            tableLayoutPanel1.SetColumnSpan(buttonCancel, 2);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(691, 402);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = AVAUI.Properties.Resources.Cancel;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // priceTableSelector
            // 
            this.priceTableSelector.AllowCreateNew = true;
            this.priceTableSelector.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tableLayoutPanel1.SetColumnSpan(priceTableSelector, 4);
            priceTableSelector.Dock = DockStyle.Fill;
            priceTableSelector.Enabled = false;
            priceTableSelector.Location = new System.Drawing.Point(3, 23);
            priceTableSelector.MinimumSize = new System.Drawing.Size(0, 24);
            priceTableSelector.Name = "priceTableSelector";
            priceTableSelector.Size = new System.Drawing.Size(788, 24);
            priceTableSelector.TabIndex = 16;
            priceTableSelector.Value = null;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 74F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
            tableLayoutPanel1.Controls.Add(buttonRefresh, 3, 2);
            tableLayoutPanel1.Controls.Add(groupBox2, 0, 3);
            tableLayoutPanel1.Controls.Add(buttonCancel, 2, 4);
            tableLayoutPanel1.Controls.Add(priceTableSelector, 0, 1);
            tableLayoutPanel1.Controls.Add(statusStrip1, 0, 4);
            tableLayoutPanel1.Controls.Add(lbSelector, 0, 2);
            tableLayoutPanel1.Controls.Add(menuStrip, 0, 0);
            tableLayoutPanel1.Controls.Add(comboBoxDataVersion, 2, 2);
            tableLayoutPanel1.Controls.Add(buttonOK, 1, 4);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(794, 429);
            tableLayoutPanel1.TabIndex = 17;
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right); ;
            this.buttonRefresh.Image = global::AVAUI.Properties.Resources.refresh;
            this.buttonRefresh.Location = new System.Drawing.Point(765, 53);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Role = ButtonRole.Form;
            this.buttonRefresh.TabIndex = 20;
            this.buttonRefresh.TabStop = false;
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripProgressBar, toolStripStatusLabel });
            statusStrip1.Location = new System.Drawing.Point(0, 407);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(582, 22);
            statusStrip1.TabIndex = 22;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar
            // 
            toolStripProgressBar.Name = "toolStripProgressBar";
            toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            toolStripProgressBar.Visible = false;
            // 
            // toolStripStatusLabel
            // 
            toolStripStatusLabel.Name = "toolStripStatusLabel";
            toolStripStatusLabel.Size = new System.Drawing.Size(118, 17);
            toolStripStatusLabel.Text = "toolStripStatusLabel1";
            toolStripStatusLabel.Visible = false;
            // 
            // lbSelector
            // 
            this.lbSelector.AllowCreateNew = true;
            this.lbSelector.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            tableLayoutPanel1.SetColumnSpan(lbSelector, 2);
            lbSelector.Dock = DockStyle.Fill;
            lbSelector.Location = new System.Drawing.Point(3, 53);
            lbSelector.Name = "lbSelector";
            lbSelector.SelectorMode = AVALibrary.LbUi.LbSelector.LbSelectorMode.Select;
            lbSelector.Size = new System.Drawing.Size(682, 24);
            lbSelector.TabIndex = 17;
            // 
            // menuStrip
            // 
            tableLayoutPanel1.SetColumnSpan(menuStrip, 4);
            menuStrip.Items.AddRange(new ToolStripItem[] { auswahlToolStripMenuItem });
            menuStrip.Location = new System.Drawing.Point(0, 0);
            menuStrip.Name = "menuStrip";
            menuStrip.Padding = new Padding(7, 2, 0, 2);
            menuStrip.Size = new System.Drawing.Size(794, 20);
            menuStrip.TabIndex = 19;
            menuStrip.Text = "menuStrip1";
            // 
            // auswahlToolStripMenuItem
            // 
            auswahlToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { menuAuswahlAlles, menuAuswahlNichtVorhandenePreise, menuAuswahlGeandertePreise });
            auswahlToolStripMenuItem.Name = "auswahlToolStripMenuItem";
            auswahlToolStripMenuItem.Size = new System.Drawing.Size(64, 16);
            auswahlToolStripMenuItem.Text = "Auswahl";
            // 
            // menuAuswahlAlles
            // 
            menuAuswahlAlles.Name = "menuAuswahlAlles";
            menuAuswahlAlles.Size = new System.Drawing.Size(197, 22);
            menuAuswahlAlles.Text = "Alles";
            menuAuswahlAlles.Click += menuAuswahlAlles_Click;
            // 
            // menuAuswahlNichtVorhandenePreise
            // 
            menuAuswahlNichtVorhandenePreise.Name = "menuAuswahlNichtVorhandenePreise";
            menuAuswahlNichtVorhandenePreise.Size = new System.Drawing.Size(197, 22);
            menuAuswahlNichtVorhandenePreise.Text = "Nicht vorhandene Preise";
            menuAuswahlNichtVorhandenePreise.Click += menuAuswahlNichtVorhandenePreise_Click;
            // 
            // menuAuswahlGeandertePreise
            // 
            menuAuswahlGeandertePreise.Name = "menuAuswahlGeandertePreise";
            menuAuswahlGeandertePreise.Size = new System.Drawing.Size(197, 22);
            menuAuswahlGeandertePreise.Text = "Geänderte Preise";
            menuAuswahlGeandertePreise.Click += menuAuswahlGeaendertePreise_Click;
            // 
            // comboBoxDataVersion
            // 
            this.comboBoxDataVersion.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right); ;
            this.comboBoxDataVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDataVersion.FormattingEnabled = true;
            this.comboBoxDataVersion.Location = (new System.Drawing.Point(691, 53));
            this.comboBoxDataVersion.Name = "comboBoxDataVersion";
            this.comboBoxDataVersion.TabIndex = 21;
            // 
            // FormPreistabellenExport
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(794, 429);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(labelInfo);
            MainMenuStrip = menuStrip;
            Margin = new Padding(3);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(810, 468);
            Name = "FormPreistabellenImportStandardkalkulationsdaten";
            Text = AVAUI.Properties.Resources.FormTitleStandardCalculationHousebuilding;
            Load += FormPreistabellenExport_Load;
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewPosition).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private IContainer components;
        private GroupBox groupBox2;
        private Label labelInfo;
        private AvaButton buttonOK;
        private AvaButton buttonCancel;
        private PreistabelleSelector priceTableSelector;
        private TableLayoutPanel tableLayoutPanel1;
        private AvaDataGridView dataGridViewPosition;
        private AVALibrary.LbUi.LbSelector lbSelector;
        private AvaMenuStrip menuStrip;
        private ToolStripMenuItem auswahlToolStripMenuItem;
        private ToolStripMenuItem menuAuswahlAlles;
        private ToolStripMenuItem menuAuswahlNichtVorhandenePreise;
        private ToolStripMenuItem menuAuswahlGeandertePreise;
        private AvaButton buttonRefresh;
        private AvaComboBox comboBoxDataVersion;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar toolStripProgressBar;
        private ToolStripStatusLabel toolStripStatusLabel;
        /// <summary>
        /// Raised when the price table selector switches tables, so the owner can follow the new
        /// target.
        /// </summary>
        public  event EventHandler<EventArgsTyped<Preistabelle>>? UpdatePreistabelle;
        /// <summary>
        /// Raised on every Leistungsbuch change, before the prices for it are loaded; the value can
        /// be null.
        /// </summary>
        public event EventHandler<EventArgsTyped<Leistungsbuch?>>? UpdateLeistungsbuch;
        /// <summary>
        /// Raised only after at least one price was written by OK.
        /// </summary>
        public event EventHandler? UpdateFormMain;

    }
}
