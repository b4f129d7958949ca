/*
 * A WinForms control that edits the print settings of a price-table printout: a grid of LG rows
 * with their price counts, next to checkboxes for content, price columns, table of contents and
 * header/footer. SetForm copies a DruckParamsPositionPreistabelle into the controls and SaveForm
 * copies them back. SetLeistungsbuch refills the grid on a worker task while the UI thread pumps
 * messages. The layout changes with the price type: calculated prices hide the minimum-price and
 * deviation rows. SetForm and InitPreistabellenSelector must run before SetLeistungsbuch, because
 * loading reads _dc and the price count reads _dp and _prtSel.
 */
using LanbeVio;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using AVALibrary.Properties;
using LanbeVio.Logics;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AVALibrary.PreistabelleUi;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using Type = LanbeVio.DataTypes.Preis.Preistabelle.Type;

namespace AVALibrary.PrintUi.TabPrint
{
    /// <summary>
    /// Implements IPrintOptionsInterface, so one settings object is loaded through SetForm and
    /// written back through SaveForm; any other DruckParams subtype is reported as a fatal error.
    /// </summary>
    public class TabPrintPreistabelle : AvaUserControl, IPrintOptionsInterface
    {
        /// <summary>
        /// Replaced by the caller's error object in SetForm; until then errors go to this locally
        /// created instance.
        /// </summary>
        private AvaError _ae = new AvaError(Resources.TabPrint_OptionsAusschreibung);
        private DataControl _dc;
        /// <summary>
        /// Assigned by both SetForm and SaveForm, and null before either runs, which
        /// ApplyCustomDpiLayout and FillDataGridLg check for.
        /// </summary>
        private DruckParamsPositionPreistabelle _dp;
        /// <summary>
        /// Read only by GetPreisCount, which casts its Value to the estimate or calculation table
        /// type depending on _dp.Type.
        /// </summary>
        private PreistabelleSelector _prtSel;

        /// <summary>
        /// Stays null here, so Dispose only reaches base.Dispose.
        /// </summary>
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanelMain;
        private GroupBox groupBoxPositionsdaten;
        private TableLayoutPanel tableLayoutPanelPrintOptionPositionData;
        private TableLayoutPanel tableLayoutPanelRightCol;
        private GroupBox groupBoxZusaetze;
        private TableLayoutPanel tableLayoutPanelZusaetze;
        private TableLayoutPanel tableLayoutPanelTableOfContent;
        private RadioButton radioButtonTableOfContentsEnd;
        private RadioButton radioButtonTableOfContentsStart;
        private CheckBox checkBoxTableOfContentsUlg;
        private CheckBox checkBoxTableOfContents;
        private GroupBox groupBoxHeaderFooter;
        private TableLayoutPanel tableLayoutPanelHeaderFooter;
        private CheckBox checkBoxTime;
        private CheckBox checkBoxDate;
        private CheckBox checkBoxSpaltenueberschrift;
        private AvaDataGridView dataGridView;
        private GroupBox groupBoxContent;
        private TableLayoutPanel tableLayoutPanelPrintOptionsContent;
        private CheckBox checkBoxZusatzpositionen;
        private CheckBox checkBoxErgaenzungspos;
        private CheckBox checkBoxStandardpos;
        private CheckBox checkBoxOnlyLvPos;
        private CheckBox checkBoxMinPreis;
        private CheckBox checkBoxPreisstreuung;
        private CheckBox checkBoxEinheitspreis;
        private CheckBox checkBoxPreisanteile;
        private CheckBox checkBoxOnlyExistingPreise;

        public TabPrintPreistabelle()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because it works on the controls that method
            // creates.
            CaptureDesignerLayoutBaseline();
        }

        /// <summary>
        /// Reapplies the price-type row heights whenever the DPI layout is recomputed; this is
        /// skipped until SetForm has supplied settings.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            if (_dp != null)
            {
                SetFormCalc(_dp.Type == Type.KalkuliertePreise);
            }
        }

        /// <summary>
        /// True only while SetForm copies values into the controls; nothing in this class reads it.
        /// </summary>
        public bool FormIsLoading { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> SelectedLgs
        {
            // Returns the LG cell of each selected row, so the result holds LG strings, not row
            // indexes.
            get
            {
                return dataGridView.SelectedRowsMulti.Cast<DataGridViewRow>()
                    .Select(row => dataGridView.GetSafeCellStringValue("LG", row.Index)).ToList();
            }
            set
            {
                // Clears the selection first, so a null or empty list leaves nothing selected
                // rather than the old selection.
                dataGridView.CleanSelection();

                if (value == null || value.Count == 0) return;

                dataGridView.SelectIndexes(value);
            }
        }

        /// <summary>
        /// Hides Control.Enabled: the setter switches the four group boxes and the grid but not the
        /// control itself, and the getter reports only the grid's state.
        /// </summary>
        public new bool Enabled { get => dataGridView.Enabled; set => groupBoxPositionsdaten.Enabled = groupBoxZusaetze.Enabled = groupBoxHeaderFooter.Enabled = groupBoxContent.Enabled = dataGridView.Enabled = value; }

        public event EventHandler RequestClose;

        /// <summary>
        /// On a wrong settings type this reports a fatal error and returns early, keeping the
        /// previous _dc and _ae.
        /// </summary>
        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            _dp = dp as DruckParamsPositionPreistabelle;
            if (_dp == null)
            {
                ae.OnError("Tab Print", ErrorType.Fatal, Resources.TabPrint_WrongConfigurationObjectLoaded);
                return;
            }

            _dc = dc;
            _ae = ae;
            FormIsLoading = true;

            // Adjusts the layout before the values are set, so the min-price and deviation
            // checkboxes are already removed or restored when they are filled.
            SetFormCalc(_dp.Type == Type.KalkuliertePreise);

            // The columns must exist before SelectedLgs is assigned; FillDataGridLg applies the
            // stored selection again after each refill.
            InitDataGridSelection();
            SelectedLgs = _dp.SelectedLgs;

            checkBoxStandardpos.Checked = _dp.PrintStandardpos;
            checkBoxErgaenzungspos.Checked = _dp.PrintErgaenzungspos;
            checkBoxZusatzpositionen.Checked = _dp.PrintZusatzpos;

            checkBoxOnlyLvPos.Checked = _dp.PrintOnlyLvPos;
            checkBoxOnlyExistingPreise.Checked = _dp.PrintOnlyExistingPreise;
            checkBoxEinheitspreis.Checked = _dp.PrintEinheitspreis;
            checkBoxPreisanteile.Checked = _dp.PrintPreisanteile;
            checkBoxMinPreis.Checked = _dp.PrintMinPreis;
            checkBoxPreisstreuung.Checked = _dp.PrintDevPreis;

            // Start checks the box and the Start radio, End checks the box and the End radio, and
            // any other value leaves all three unchecked; SaveForm reverses this mapping.
            checkBoxTableOfContents.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.Start || _dp.PrintToc == PrintInhaltsverzeichnis.End;
            radioButtonTableOfContentsStart.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.Start;
            radioButtonTableOfContentsEnd.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.End;
            checkBoxTableOfContentsUlg.Checked = _dp.PrintTocSecondLevel;

            checkBoxSpaltenueberschrift.Checked = _dp.PrintSpaltenueberschrift;
            checkBoxDate.Checked = _dp.PrintDate;
            checkBoxTime.Checked = _dp.PrintTime;


            FormIsLoading = false;
        }

        /// <summary>
        /// For calculated prices, removes the min-price and deviation checkboxes, sets their rows
        /// to 0 and shrinks the right column's row 1 by their heights. Example: with baselines of
        /// 107, 26 and 26 the row ends at 55.
        /// </summary>
        private void SetFormCalc(bool set)
        {
            // Resets to the baseline first, so repeated calls do not subtract the two rows twice.
            tableLayoutPanelRightCol.RowStyles[1].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelRightCol, groupBoxPositionsdaten);
            if (set)
            {
                var removeControls = new List<Control>
                    {checkBoxMinPreis, checkBoxPreisstreuung};

                foreach (var removeControl in removeControls)
                    tableLayoutPanelPrintOptionPositionData.Controls.Remove(removeControl);

                tableLayoutPanelPrintOptionPositionData.RowStyles[1].Height = 0;
                tableLayoutPanelPrintOptionPositionData.RowStyles[2].Height = 0;
                tableLayoutPanelRightCol.RowStyles[1].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPrintOptionPositionData, checkBoxMinPreis) + DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPrintOptionPositionData, checkBoxPreisstreuung);

                checkBoxEinheitspreis.Text = Resources.TabPrintPreistabelle_Einheitspreis;
            }
            else
            {
                // The Contains checks keep repeated calls from adding the checkboxes a second
                // time; row 1 and row 2 match the designer positions.
                if (!tableLayoutPanelPrintOptionPositionData.Controls.Contains(checkBoxMinPreis))
                    tableLayoutPanelPrintOptionPositionData.Controls.Add(checkBoxMinPreis, 0, 1);
                if (!tableLayoutPanelPrintOptionPositionData.Controls.Contains(checkBoxPreisstreuung))
                    tableLayoutPanelPrintOptionPositionData.Controls.Add(checkBoxPreisstreuung, 0, 2);

                tableLayoutPanelPrintOptionPositionData.RowStyles[1].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPrintOptionPositionData, checkBoxMinPreis);
                tableLayoutPanelPrintOptionPositionData.RowStyles[2].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPrintOptionPositionData, checkBoxPreisstreuung);

                checkBoxEinheitspreis.Text = Resources.TabPrintPreistabelle_Mittelpreis;
            }
        }

        public void InitPreistabellenSelector(PreistabelleSelector prtSel)
        {
            _prtSel = prtSel;
        }

        /// <summary>
        /// Like SetForm, a wrong settings type is reported as fatal and nothing is written.
        /// </summary>
        public void SaveForm(DruckParams dp, AvaError ae)
        {
            _dp = dp as DruckParamsPositionPreistabelle;
            if (_dp == null)
            {
                ae.OnError("Tab Print", ErrorType.Fatal, Resources.TabPrint_WrongConfigurationObjectLoaded);
                return;
            }

            _dp.SelectedLgs = SelectedLgs;

            _dp.PrintStandardpos = checkBoxStandardpos.Checked;
            _dp.PrintErgaenzungspos = checkBoxErgaenzungspos.Checked;
            _dp.PrintZusatzpos = checkBoxZusatzpositionen.Checked;

            _dp.PrintOnlyLvPos = checkBoxOnlyLvPos.Checked;
            _dp.PrintOnlyExistingPreise = checkBoxOnlyExistingPreise.Checked;
            _dp.PrintEinheitspreis = checkBoxEinheitspreis.Checked;
            _dp.PrintPreisanteile = checkBoxPreisanteile.Checked;
            _dp.PrintMinPreis = checkBoxMinPreis.Checked;
            _dp.PrintDevPreis = checkBoxPreisstreuung.Checked;

            // Starts at None, so a checked box with neither radio checked still saves None.
            _dp.PrintToc = PrintInhaltsverzeichnis.None;
            if (checkBoxTableOfContents.Checked)
            {
                if (radioButtonTableOfContentsStart.Checked)
                    _dp.PrintToc = PrintInhaltsverzeichnis.Start;
                else if (radioButtonTableOfContentsEnd.Checked)
                    _dp.PrintToc = PrintInhaltsverzeichnis.End;
            }
            // The second-level flag is saved only when a table of contents is actually printed.
            _dp.PrintTocSecondLevel = checkBoxTableOfContentsUlg.Checked && _dp.PrintToc != PrintInhaltsverzeichnis.None;

            _dp.PrintSpaltenueberschrift = checkBoxSpaltenueberschrift.Checked;
            _dp.PrintDate = checkBoxDate.Checked;
            _dp.PrintTime = checkBoxTime.Checked;
        }

        public void SetLeistungsbuch(Leistungsbuch lb)
        {
            FillDataGridLg(lb);
        }

        /// <summary>
        /// Rebuilds the grid's table with four columns; multi-selection is keyed on the LG column
        /// that SelectedLgs reads.
        /// </summary>
        private void InitDataGridSelection()
        {
            dataGridView.InitDataTable(_dc.ConfigPrg.UiP);
            dataGridView.InitDataColumns(new object[] { "LG", "Typ", "Stichwort", "Preise".AsDecimal() });
            dataGridView.SetColumn("LG", VersionSpecific.LgShort, AvaDataType.String, 40, false, true, false, false);
            dataGridView.SetColumn("Typ", Resources.TabPrintPreistabelle_ColTyp, AvaDataType.String, 25, false, true, false, false);
            dataGridView.SetColumn("Stichwort", Resources.TabPrintPreistabelle_ColStichwort, AvaDataType.String, 70, true, true, false, false);
            dataGridView.SetColumnNumber("Preise", Resources.TabPrintPreistabelle_ColPreise, AvaDataType.Int, 8, true);
            dataGridView.SetMultiSelect("LG");
        }

        /// <summary>
        /// A null book leaves the grid empty and skips the reselection below.
        /// </summary>
        private void FillDataGridLg(Leistungsbuch lb)
        {
            dataGridView.DataTable.Rows.Clear();
            if (lb == null)
                return;

            _ae.InitCancelPossibility();
            var wt = new LengthyOperation(_dc, _ae, "Lade Leistungsbuch");
            dataGridView.DataTable.BeginLoadData();
            // Starts the load with the cancellation token of _ae; a token already cancelled leaves
            // the task Canceled without running LoadLb.
            var task = Task.Run(() => LoadLb(lb), _ae.Ct);
            wt.Show();

            // Pumps messages instead of blocking, because LoadLb's Invoke calls need the UI thread
            // to stay free; a blocking wait here would deadlock.
            while (!task.IsCompleted && !task.IsCanceled)
                Application.DoEvents();

            wt.Close();

            // On cancel the load mode is ended and RequestClose is raised so the owner can close
            // the dialog.
            if (task.IsCanceled)
            {
                dataGridView.DataTable.EndLoadData();
                RequestClose?.Invoke(this, EventArgs.Empty);
                return;
            }

            // A failed load is reported, but the rows loaded so far are kept and the selection is
            // still applied.
            if (task.IsFaulted)
                _ae.OnError("Tab Print", ErrorType.Fatal, task.Exception.GetBaseException().Message);

            dataGridView.DataTable.EndLoadData();
            
            // Every refill selects the trade groups stored in the current settings.
            SelectedLgs = _dp?.SelectedLgs;
        }

        /// <summary>
        /// Runs on the worker thread; only the book load happens off the UI thread.
        /// </summary>
        private void LoadLb(Leistungsbuch lb)
        {
            var lvPositions = _dc.Ptm.LoadFullLeistungsbuch(lb, _ae);
            // Throwing with the task's own token makes the task end Canceled rather than Faulted.
            _ae.Ct.ThrowIfCancellationRequested();

            // Drops groups without quantities and keeps only entries of type Lg, so each grid row
            // is one LG.
            foreach (var poslg in LogicProject.RemoveNoMengenGroupsFromCollection(lvPositions).Where(pos => pos.Typ == PosTyp.Lg))
            {
                // The table is bound to the grid and the price count reads the selector, so each row
                // is made and added on the UI thread, which pumps messages while this task runs.
                Invoke((Action)(() =>
                {
                    var row = dataGridView.DataTable.NewRow();
                    row["LG"] = poslg.Leistungsgruppe;
                    row["Typ"] = poslg.Herkunft.ShortDisplay;
                    row["Stichwort"] = poslg.GetKurztext();
                    row["Preise"] = GetPreisCount(lb, poslg);
                    dataGridView.DataTable.Rows.Add(row);
                }));
            }
        }

        /// <summary>
        /// Counts the prices for one LG in the selected estimate or calculation table; any other
        /// price type gives 0.
        /// </summary>
        private int GetPreisCount(Leistungsbuch lb, Positionstext poslg)
        {
            if (_dp.Type == Type.Schaetzpreise)
            {
                return PreistabellenManager.GetSchaetzDatenPreisLgCollection(_prtSel.Value as PreistabelleEst, lb, poslg.Leistungsgruppe).Count;
            }
            else if (_dp.Type == Type.KalkuliertePreise)
            { 
                return PreistabellenManager.GetCalcPreisLgCollection(_prtSel.Value as PreistabelleCalc, lb, poslg.Leistungsgruppe).Count;
            }
            return 0;
        }

        /// <summary>
        /// The position and second-level options only matter with a table of contents, so they
        /// follow that checkbox.
        /// </summary>
        private void checkBoxTableOfContents_CheckedChanged(object sender, EventArgs e)
        {
            radioButtonTableOfContentsEnd.Enabled = radioButtonTableOfContentsStart.Enabled = checkBoxTableOfContentsUlg.Enabled = checkBoxTableOfContents.Checked;
        }

        /// <summary>
        /// Time is offered only when date is printed.
        /// </summary>
        private void checkBoxLVDatum_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxTime.Enabled = checkBoxDate.Checked;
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
        /// RowStyles[1] of tableLayoutPanelRightCol holds groupBoxPositionsdaten, and rows 1 and 2
        /// of tableLayoutPanelPrintOptionPositionData hold the min-price and deviation checkboxes
        /// that SetFormCalc resizes by index.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.tableLayoutPanelRightCol = new TableLayoutPanel();
            this.groupBoxPositionsdaten = new GroupBox();
            this.tableLayoutPanelPrintOptionPositionData = new TableLayoutPanel();
            this.checkBoxPreisstreuung = new CheckBox();
            this.checkBoxEinheitspreis = new CheckBox();
            this.checkBoxMinPreis = new CheckBox();
            this.checkBoxPreisanteile = new CheckBox();
            this.groupBoxHeaderFooter = new GroupBox();
            this.tableLayoutPanelHeaderFooter = new TableLayoutPanel();
            this.checkBoxTime = new CheckBox();
            this.checkBoxDate = new CheckBox();
            this.checkBoxSpaltenueberschrift = new CheckBox();
            this.groupBoxContent = new GroupBox();
            this.tableLayoutPanelPrintOptionsContent = new TableLayoutPanel();
            this.checkBoxOnlyExistingPreise = new CheckBox();
            this.checkBoxOnlyLvPos = new CheckBox();
            this.checkBoxStandardpos = new CheckBox();
            this.checkBoxZusatzpositionen = new CheckBox();
            this.checkBoxErgaenzungspos = new CheckBox();
            this.groupBoxZusaetze = new GroupBox();
            this.tableLayoutPanelZusaetze = new TableLayoutPanel();
            this.tableLayoutPanelTableOfContent = new TableLayoutPanel();
            this.radioButtonTableOfContentsEnd = new RadioButton();
            this.radioButtonTableOfContentsStart = new RadioButton();
            this.checkBoxTableOfContentsUlg = new CheckBox();
            this.checkBoxTableOfContents = new CheckBox();
            this.dataGridView = new AvaDataGridView();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelRightCol.SuspendLayout();
            this.groupBoxPositionsdaten.SuspendLayout();
            this.tableLayoutPanelPrintOptionPositionData.SuspendLayout();
            this.groupBoxHeaderFooter.SuspendLayout();
            this.tableLayoutPanelHeaderFooter.SuspendLayout();
            this.groupBoxContent.SuspendLayout();
            this.tableLayoutPanelPrintOptionsContent.SuspendLayout();
            this.groupBoxZusaetze.SuspendLayout();
            this.tableLayoutPanelZusaetze.SuspendLayout();
            this.tableLayoutPanelTableOfContent.SuspendLayout();
            ((ISupportInitialize)this.dataGridView).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 211F));
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelRightCol, 2, 0);
            this.tableLayoutPanelMain.Controls.Add(this.dataGridView, 0, 0);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.Size = new Size(621, 467);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // tableLayoutPanelRightCol
            // 
            this.tableLayoutPanelRightCol.ColumnCount = 1;
            this.tableLayoutPanelRightCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxPositionsdaten, 0, 1);
            this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxHeaderFooter, 0, 3);
            this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxContent, 0, 0);
            this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxZusaetze, 0, 2);
            this.tableLayoutPanelRightCol.Dock = DockStyle.Fill;
            this.tableLayoutPanelRightCol.Location = new Point(413, 3);
            this.tableLayoutPanelRightCol.Margin = new Padding(0);
            this.tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            this.tableLayoutPanelRightCol.RowCount = 5;
            this.tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 159F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 107F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 103F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 111F));
            this.tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelRightCol.Size = new Size(205, 461);
            this.tableLayoutPanelRightCol.TabIndex = 2;
            // 
            // groupBoxPositionsdaten
            // 
            this.groupBoxPositionsdaten.Controls.Add(this.tableLayoutPanelPrintOptionPositionData);
            this.groupBoxPositionsdaten.Dock = DockStyle.Fill;
            this.groupBoxPositionsdaten.ForeColor = SystemColors.ControlText;
            this.groupBoxPositionsdaten.Location = new Point(0, 160);
            this.groupBoxPositionsdaten.Margin = new Padding(0);
            this.groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
            this.groupBoxPositionsdaten.Padding = new Padding(0);
            this.groupBoxPositionsdaten.Size = new Size(205, 100);
            this.groupBoxPositionsdaten.TabIndex = 16;
            this.groupBoxPositionsdaten.TabStop = false;
            this.groupBoxPositionsdaten.Text = "Positionsdaten";
            // 
            // tableLayoutPanelPrintOptionPositionData
            // 
            this.tableLayoutPanelPrintOptionPositionData.ColumnCount = 2;
            this.tableLayoutPanelPrintOptionPositionData.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelPrintOptionPositionData.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelPrintOptionPositionData.Controls.Add(this.checkBoxPreisstreuung, 0, 2);
            this.tableLayoutPanelPrintOptionPositionData.Controls.Add(this.checkBoxEinheitspreis, 0, 0);
            this.tableLayoutPanelPrintOptionPositionData.Controls.Add(this.checkBoxMinPreis, 0, 1);
            this.tableLayoutPanelPrintOptionPositionData.Controls.Add(this.checkBoxPreisanteile, 1, 0);
            this.tableLayoutPanelPrintOptionPositionData.Dock = DockStyle.Fill;
            this.tableLayoutPanelPrintOptionPositionData.Location = new Point(0, 17);
            this.tableLayoutPanelPrintOptionPositionData.Name = "tableLayoutPanelPrintOptionPositionData";
            this.tableLayoutPanelPrintOptionPositionData.RowCount = 3;
            this.tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelPrintOptionPositionData.Size = new Size(205, 83);
            this.tableLayoutPanelPrintOptionPositionData.TabIndex = 12;
            // 
            // checkBoxPreisstreuung
            // 
            this.checkBoxPreisstreuung.AutoSize = true;
            this.tableLayoutPanelPrintOptionPositionData.SetColumnSpan(this.checkBoxPreisstreuung, 2);
            this.checkBoxPreisstreuung.Location = new Point(3, 50);
            this.checkBoxPreisstreuung.Margin = new Padding(3, 0, 3, 0);
            this.checkBoxPreisstreuung.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxPreisstreuung.Name = "checkBoxPreisstreuung";
            this.checkBoxPreisstreuung.Size = new Size(106, 21);
            this.checkBoxPreisstreuung.TabIndex = 9;
            this.checkBoxPreisstreuung.Text = "Preisstreuung";
            this.checkBoxPreisstreuung.UseVisualStyleBackColor = true;
            // 
            // checkBoxEinheitspreis
            // 
            this.checkBoxEinheitspreis.AutoSize = true;
            this.checkBoxEinheitspreis.Location = new Point(3, 2);
            this.checkBoxEinheitspreis.Margin = new Padding(3, 0, 3, 0);
            this.checkBoxEinheitspreis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxEinheitspreis.Name = "checkBoxEinheitspreis";
            this.checkBoxEinheitspreis.Size = new Size(89, 20);
            this.checkBoxEinheitspreis.TabIndex = 8;
            this.checkBoxEinheitspreis.Text = "Mittelpreis";
            this.checkBoxEinheitspreis.UseVisualStyleBackColor = true;
            // 
            // checkBoxMinPreis
            // 
            this.checkBoxMinPreis.AutoSize = true;
            this.tableLayoutPanelPrintOptionPositionData.SetColumnSpan(this.checkBoxMinPreis, 2);
            this.checkBoxMinPreis.Location = new Point(3, 26);
            this.checkBoxMinPreis.Margin = new Padding(3, 0, 3, 0);
            this.checkBoxMinPreis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxMinPreis.Name = "checkBoxMinPreis";
            this.checkBoxMinPreis.Size = new Size(103, 20);
            this.checkBoxMinPreis.TabIndex = 7;
            this.checkBoxMinPreis.Text = "Mindestpreis";
            this.checkBoxMinPreis.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreisanteile
            // 
            this.checkBoxPreisanteile.AutoSize = true;
            this.checkBoxPreisanteile.Location = new Point(105, 3);
            this.checkBoxPreisanteile.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxPreisanteile.Margin = new Padding(3, 0, 3, 0);
            this.checkBoxPreisanteile.Name = "checkBoxPreisanteile";
            this.checkBoxPreisanteile.Size = new Size(93, 18);
            this.checkBoxPreisanteile.TabIndex = 10;
            this.checkBoxPreisanteile.Text = "Preisanteile";
            this.checkBoxPreisanteile.UseVisualStyleBackColor = true;
            // 
            // groupBoxHeaderFooter
            // 
            this.groupBoxHeaderFooter.Controls.Add(this.tableLayoutPanelHeaderFooter);
            this.groupBoxHeaderFooter.Dock = DockStyle.Fill;
            this.groupBoxHeaderFooter.Location = new Point(0, 360);
            this.groupBoxHeaderFooter.Margin = new Padding(0);
            this.groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
            this.groupBoxHeaderFooter.Padding = new Padding(0);
            this.groupBoxHeaderFooter.Size = new Size(205, 70);
            this.groupBoxHeaderFooter.TabIndex = 22;
            this.groupBoxHeaderFooter.TabStop = false;
            this.groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
            // 
            // tableLayoutPanelHeaderFooter
            // 
            this.tableLayoutPanelHeaderFooter.ColumnCount = 2;
            this.tableLayoutPanelHeaderFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelHeaderFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelHeaderFooter.Controls.Add(this.checkBoxTime, 1, 1);
            this.tableLayoutPanelHeaderFooter.Controls.Add(this.checkBoxDate, 0, 1);
            this.tableLayoutPanelHeaderFooter.Controls.Add(this.checkBoxSpaltenueberschrift, 0, 0);
            this.tableLayoutPanelHeaderFooter.Dock = DockStyle.Fill;
            this.tableLayoutPanelHeaderFooter.Location = new Point(0, 17);
            this.tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
            this.tableLayoutPanelHeaderFooter.RowCount = 3;
            this.tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelHeaderFooter.Size = new Size(205, 53);
            this.tableLayoutPanelHeaderFooter.TabIndex = 5;
            // 
            // checkBoxTime
            // 
            this.checkBoxTime.AutoSize = true;
            this.checkBoxTime.ForeColor = SystemColors.ControlText;
            this.checkBoxTime.Location = new Point(105, 26);
            this.checkBoxTime.Margin = new Padding(3, 0, 2, 0);
            this.checkBoxTime.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxTime.Name = "checkBoxTime";
            this.checkBoxTime.Size = new Size(48, 20);
            this.checkBoxTime.TabIndex = 3;
            this.checkBoxTime.Text = "Zeit";
            this.checkBoxTime.UseVisualStyleBackColor = true;
            // 
            // checkBoxDate
            // 
            this.checkBoxDate.AutoSize = true;
            this.checkBoxDate.Checked = true;
            this.checkBoxDate.CheckState = CheckState.Checked;
            this.checkBoxDate.ForeColor = SystemColors.ControlText;
            this.checkBoxDate.Location = new Point(3, 26);
            this.checkBoxDate.Margin = new Padding(3, 0, 2, 0);
            this.checkBoxDate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxDate.Name = "checkBoxDate";
            this.checkBoxDate.Size = new Size(65, 20);
            this.checkBoxDate.TabIndex = 2;
            this.checkBoxDate.Text = "Datum";
            this.checkBoxDate.UseVisualStyleBackColor = true;
            this.checkBoxDate.CheckedChanged += new EventHandler(this.checkBoxLVDatum_CheckedChanged);
            // 
            // checkBoxSpaltenueberschrift
            // 
            this.checkBoxSpaltenueberschrift.AutoSize = true;
            this.checkBoxSpaltenueberschrift.Checked = true;
            this.checkBoxSpaltenueberschrift.CheckState = CheckState.Checked;
            this.tableLayoutPanelHeaderFooter.SetColumnSpan(this.checkBoxSpaltenueberschrift, 2);
            this.checkBoxSpaltenueberschrift.ForeColor = SystemColors.ControlText;
            this.checkBoxSpaltenueberschrift.Location = new Point(3, 2);
            this.checkBoxSpaltenueberschrift.Margin = new Padding(3, 0, 2, 0);
            this.checkBoxSpaltenueberschrift.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
            this.checkBoxSpaltenueberschrift.Size = new Size(132, 20);
            this.checkBoxSpaltenueberschrift.TabIndex = 0;
            this.checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
            this.checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
            // 
            // groupBoxContent
            // 
            this.groupBoxContent.Controls.Add(this.tableLayoutPanelPrintOptionsContent);
            this.groupBoxContent.Dock = DockStyle.Fill;
            this.groupBoxContent.Location = new Point(3, 3);
            this.groupBoxContent.Name = "groupBoxContent";
            this.groupBoxContent.Size = new Size(199, 154);
            this.groupBoxContent.TabIndex = 23;
            this.groupBoxContent.TabStop = false;
            this.groupBoxContent.Text = "Inhalt";
            // 
            // tableLayoutPanelPrintOptionsContent
            // 
            this.tableLayoutPanelPrintOptionsContent.ColumnCount = 1;
            this.tableLayoutPanelPrintOptionsContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelPrintOptionsContent.Controls.Add(this.checkBoxOnlyExistingPreise, 0, 4);
            this.tableLayoutPanelPrintOptionsContent.Controls.Add(this.checkBoxOnlyLvPos, 0, 3);
            this.tableLayoutPanelPrintOptionsContent.Controls.Add(this.checkBoxStandardpos, 0, 0);
            this.tableLayoutPanelPrintOptionsContent.Controls.Add(this.checkBoxZusatzpositionen, 0, 2);
            this.tableLayoutPanelPrintOptionsContent.Controls.Add(this.checkBoxErgaenzungspos, 0, 1);
            this.tableLayoutPanelPrintOptionsContent.Dock = DockStyle.Fill;
            this.tableLayoutPanelPrintOptionsContent.Location = new Point(3, 20);
            this.tableLayoutPanelPrintOptionsContent.Name = "tableLayoutPanelPrintOptionsContent";
            this.tableLayoutPanelPrintOptionsContent.RowCount = 5;
            this.tableLayoutPanelPrintOptionsContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanelPrintOptionsContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanelPrintOptionsContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanelPrintOptionsContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanelPrintOptionsContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanelPrintOptionsContent.Size = new Size(193, 131);
            this.tableLayoutPanelPrintOptionsContent.TabIndex = 0;
            // 
            // checkBoxOnlyExistingPreise
            // 
            this.checkBoxOnlyExistingPreise.AutoSize = true;
            this.checkBoxOnlyExistingPreise.Location = new Point(3, 98);
            this.checkBoxOnlyExistingPreise.Margin = new Padding(3, 0, 3, 0);
            this.checkBoxOnlyExistingPreise.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxOnlyExistingPreise.Name = "checkBoxOnlyExistingPreise";
            this.checkBoxOnlyExistingPreise.Size = new Size(161, 21);
            this.checkBoxOnlyExistingPreise.TabIndex = 7;
            this.checkBoxOnlyExistingPreise.Text = "Nur vorhandene Preise";
            this.checkBoxOnlyExistingPreise.UseVisualStyleBackColor = true;
            // 
            // checkBoxOnlyLvPos
            // 
            this.checkBoxOnlyLvPos.AutoSize = true;
            this.checkBoxOnlyLvPos.Location = new Point(3, 74);
            this.checkBoxOnlyLvPos.Margin = new Padding(3, 0, 3, 0);
            this.checkBoxOnlyLvPos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxOnlyLvPos.Name = "checkBoxOnlyLvPos";
            this.checkBoxOnlyLvPos.Size = new Size(131, 20);
            this.checkBoxOnlyLvPos.TabIndex = 6;
            this.checkBoxOnlyLvPos.Text = "Nur LV-Positionen";
            this.checkBoxOnlyLvPos.UseVisualStyleBackColor = true;
            // 
            // checkBoxStandardpos
            // 
            this.checkBoxStandardpos.AutoSize = true;
            this.checkBoxStandardpos.Location = new Point(3, 2);
            this.checkBoxStandardpos.Margin = new Padding(3, 0, 3, 0);
            this.checkBoxStandardpos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxStandardpos.Name = "checkBoxStandardpos";
            this.checkBoxStandardpos.Size = new Size(141, 20);
            this.checkBoxStandardpos.TabIndex = 3;
            this.checkBoxStandardpos.Text = "Standardpositionen";
            this.checkBoxStandardpos.UseVisualStyleBackColor = true;
            // 
            // checkBoxZusatzpositionen
            // 
            this.checkBoxZusatzpositionen.AutoSize = true;
            this.checkBoxZusatzpositionen.Location = new Point(3, 50);
            this.checkBoxZusatzpositionen.Margin = new Padding(3, 0, 3, 0);
            this.checkBoxZusatzpositionen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxZusatzpositionen.Name = "checkBoxZusatzpositionen";
            this.checkBoxZusatzpositionen.Size = new Size(125, 20);
            this.checkBoxZusatzpositionen.TabIndex = 5;
            this.checkBoxZusatzpositionen.Text = "Zusatzpositionen";
            this.checkBoxZusatzpositionen.UseVisualStyleBackColor = true;
            // 
            // checkBoxErgaenzungspos
            // 
            this.checkBoxErgaenzungspos.AutoSize = true;
            this.checkBoxErgaenzungspos.Location = new Point(3, 26);
            this.checkBoxErgaenzungspos.Margin = new Padding(3, 0, 3, 0);
            this.checkBoxErgaenzungspos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxErgaenzungspos.Name = "checkBoxErgaenzungspos";
            this.checkBoxErgaenzungspos.Size = new Size(156, 20);
            this.checkBoxErgaenzungspos.TabIndex = 4;
            this.checkBoxErgaenzungspos.Text = "Ergänzungspositionen";
            this.checkBoxErgaenzungspos.UseVisualStyleBackColor = true;
            // 
            // groupBoxZusaetze
            // 
            this.groupBoxZusaetze.Controls.Add(this.tableLayoutPanelZusaetze);
            this.groupBoxZusaetze.Dock = DockStyle.Fill;
            this.groupBoxZusaetze.Location = new Point(0, 260);
            this.groupBoxZusaetze.Margin = new Padding(0);
            this.groupBoxZusaetze.Name = "groupBoxZusaetze";
            this.groupBoxZusaetze.Padding = new Padding(0);
            this.groupBoxZusaetze.Size = new Size(205, 100);
            this.groupBoxZusaetze.TabIndex = 21;
            this.groupBoxZusaetze.TabStop = false;
            this.groupBoxZusaetze.Text = "Zusätze";
            // 
            // tableLayoutPanelZusaetze
            // 
            this.tableLayoutPanelZusaetze.ColumnCount = 1;
            this.tableLayoutPanelZusaetze.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelZusaetze.Controls.Add(this.tableLayoutPanelTableOfContent, 0, 1);
            this.tableLayoutPanelZusaetze.Controls.Add(this.checkBoxTableOfContents, 0, 0);
            this.tableLayoutPanelZusaetze.Dock = DockStyle.Fill;
            this.tableLayoutPanelZusaetze.Location = new Point(0, 17);
            this.tableLayoutPanelZusaetze.Name = "tableLayoutPanelZusaetze";
            this.tableLayoutPanelZusaetze.RowCount = 2;
            this.tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
            this.tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelZusaetze.Size = new Size(205, 83);
            this.tableLayoutPanelZusaetze.TabIndex = 1;
            // 
            // tableLayoutPanelTableOfContent
            // 
            this.tableLayoutPanelTableOfContent.ColumnCount = 3;
            this.tableLayoutPanelTableOfContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelTableOfContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelTableOfContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelTableOfContent.Controls.Add(this.radioButtonTableOfContentsEnd, 2, 1);
            this.tableLayoutPanelTableOfContent.Controls.Add(this.radioButtonTableOfContentsStart, 1, 1);
            this.tableLayoutPanelTableOfContent.Controls.Add(this.checkBoxTableOfContentsUlg, 1, 0);
            this.tableLayoutPanelTableOfContent.Dock = DockStyle.Fill;
            this.tableLayoutPanelTableOfContent.Location = new Point(0, 24);
            this.tableLayoutPanelTableOfContent.Margin = new Padding(0);
            this.tableLayoutPanelTableOfContent.Name = "tableLayoutPanelTableOfContent";
            this.tableLayoutPanelTableOfContent.RowCount = 3;
            this.tableLayoutPanelTableOfContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanelTableOfContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanelTableOfContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelTableOfContent.Size = new Size(205, 59);
            this.tableLayoutPanelTableOfContent.TabIndex = 18;
            // 
            // radioButtonTableOfContentsEnd
            // 
            this.radioButtonTableOfContentsEnd.AutoSize = true;
            this.radioButtonTableOfContentsEnd.Location = new Point(115, 26);
            this.radioButtonTableOfContentsEnd.Margin = new Padding(3, 0, 2, 0);
            this.radioButtonTableOfContentsEnd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButtonTableOfContentsEnd.Name = "radioButtonTableOfContentsEnd";
            this.radioButtonTableOfContentsEnd.Size = new Size(78, 20);
            this.radioButtonTableOfContentsEnd.TabIndex = 11;
            this.radioButtonTableOfContentsEnd.Text = "Am Ende";
            this.radioButtonTableOfContentsEnd.UseVisualStyleBackColor = true;
            // 
            // radioButtonTableOfContentsStart
            // 
            this.radioButtonTableOfContentsStart.AutoSize = true;
            this.radioButtonTableOfContentsStart.Checked = true;
            this.radioButtonTableOfContentsStart.Location = new Point(23, 26);
            this.radioButtonTableOfContentsStart.Margin = new Padding(3, 0, 2, 0);
            this.radioButtonTableOfContentsStart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.radioButtonTableOfContentsStart.Name = "radioButtonTableOfContentsStart";
            this.radioButtonTableOfContentsStart.Size = new Size(87, 20);
            this.radioButtonTableOfContentsStart.TabIndex = 10;
            this.radioButtonTableOfContentsStart.TabStop = true;
            this.radioButtonTableOfContentsStart.Text = "Am Anfang";
            this.radioButtonTableOfContentsStart.UseVisualStyleBackColor = true;
            // 
            // checkBoxTableOfContentsUlg
            // 
            this.checkBoxTableOfContentsUlg.AutoSize = true;
            this.checkBoxTableOfContentsUlg.Checked = true;
            this.checkBoxTableOfContentsUlg.CheckState = CheckState.Checked;
            this.tableLayoutPanelTableOfContent.SetColumnSpan(this.checkBoxTableOfContentsUlg, 2);
            this.checkBoxTableOfContentsUlg.ForeColor = SystemColors.ControlText;
            this.checkBoxTableOfContentsUlg.Location = new Point(23, 2);
            this.checkBoxTableOfContentsUlg.Margin = new Padding(3, 0, 2, 0);
            this.checkBoxTableOfContentsUlg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxTableOfContentsUlg.Name = "checkBoxTableOfContentsUlg";
            this.checkBoxTableOfContentsUlg.Size = new Size(160, 20);
            this.checkBoxTableOfContentsUlg.TabIndex = 13;
            this.checkBoxTableOfContentsUlg.Text = "Unterleistungsgruppen";
            this.checkBoxTableOfContentsUlg.UseVisualStyleBackColor = true;
            // 
            // checkBoxTableOfContents
            // 
            this.checkBoxTableOfContents.AutoSize = true;
            this.checkBoxTableOfContents.Checked = true;
            this.checkBoxTableOfContents.CheckState = CheckState.Checked;
            this.checkBoxTableOfContents.ForeColor = SystemColors.ControlText;
            this.checkBoxTableOfContents.Location = new Point(3, 2);
            this.checkBoxTableOfContents.Margin = new Padding(3, 0, 2, 0);
            this.checkBoxTableOfContents.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxTableOfContents.Name = "checkBoxTableOfContents";
            this.checkBoxTableOfContents.Size = new Size(127, 20);
            this.checkBoxTableOfContents.TabIndex = 5;
            this.checkBoxTableOfContents.Text = "Inhaltsverzeichnis";
            this.checkBoxTableOfContents.UseVisualStyleBackColor = true;
            this.checkBoxTableOfContents.CheckedChanged += new EventHandler(this.checkBoxTableOfContents_CheckedChanged);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLayoutPanelMain.SetColumnSpan(this.dataGridView, 2);
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.EnableCompactMode = false;
            this.dataGridView.Location = new Point(3, 3);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 24;
            this.dataGridView.SelectedIndex = "";
            this.dataGridView.SelectionMode = AvaSelectionMode.SingleSelection;
            this.dataGridView.ShowCellToolTips = false;
            this.dataGridView.Size = new Size(404, 461);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.VirtualMode = true;
            // 
            // TabPrintPreistabelle
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new Font("Segoe UI", 9.5F);
            this.Name = "TabPrintPreistabelle";
            this.Size = new Size(621, 467);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelRightCol.ResumeLayout(false);
            this.groupBoxPositionsdaten.ResumeLayout(false);
            this.tableLayoutPanelPrintOptionPositionData.ResumeLayout(false);
            this.tableLayoutPanelPrintOptionPositionData.PerformLayout();
            this.groupBoxHeaderFooter.ResumeLayout(false);
            this.tableLayoutPanelHeaderFooter.ResumeLayout(false);
            this.tableLayoutPanelHeaderFooter.PerformLayout();
            this.groupBoxContent.ResumeLayout(false);
            this.tableLayoutPanelPrintOptionsContent.ResumeLayout(false);
            this.tableLayoutPanelPrintOptionsContent.PerformLayout();
            this.groupBoxZusaetze.ResumeLayout(false);
            this.tableLayoutPanelZusaetze.ResumeLayout(false);
            this.tableLayoutPanelZusaetze.PerformLayout();
            this.tableLayoutPanelTableOfContent.ResumeLayout(false);
            this.tableLayoutPanelTableOfContent.PerformLayout();
            ((ISupportInitialize)this.dataGridView).EndInit();
            this.ResumeLayout(false);
        }
    }
}
