/*
 * Provides a dialog that edits the print options and header data for a calculation cost overview
 * and then opens a report preview. The form works on copies of the passed parameter and header
 * objects: SetForm fills the controls from these copies on Load, SaveForm writes the controls
 * back, and IsDirty compares the copies against their baselines. The preview button saves and
 * validates the options, then builds the report on a background task behind a progress window. If
 * that succeeds, it commits the copies to the project config and the caller's header, then shows
 * the preview. Closing the form saves the controls again and asks whether unsaved changes should
 * be kept.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVAKalkulation.Misc;
using AVAKalkulation.Reporting;
using AVALibrary;
using AVALibrary.PrintUi;
using AVALibrary.Selectors;

namespace AVAKalkulation.Auswertung
{
    public class FormCalcAuswertungPrint : AvaForm
    {
        /// <summary>
        /// Passed unchanged into CalcAuswertung.InitData when the report is built.
        /// </summary>
        private readonly KalkulationData _kalkData;

        /// <summary>
        /// Written on the thread pool by CreateReport and read on the UI thread after the await in
        /// buttonPdf_Click.
        /// </summary>
        private AvaReport _report;
        /// <summary>
        /// _dp is the working copy edited by the form; _dpOrg is the baseline for IsDirty, replaced
        /// by CommitChanges.
        /// </summary>
        private DruckParamsKalkulationAuswertung _dp;
        private DruckParamsKalkulationAuswertung _dpOrg;

        /// <summary>
        /// Non-null only while a report is being built, so it also serves as a guard against
        /// starting a second build.
        /// </summary>
        private LengthyOperation _lengthyOp;
        private CalcPrintHeaderData _cp;
        /// <summary>
        /// Holds the caller's own header object, which CopyHeaderToOriginal updates in place; _cp
        /// is the copy the form edits.
        /// </summary>
        private readonly CalcPrintHeaderData _headerOriginal;
        /// <summary>
        /// Resolved from _dp.ResPos just before each build; null means the report is not
        /// restricted.
        /// </summary>
        private PositionsIndexClass _reportRestriction;

        private IContainer components;
        private AvaButton buttonCancel;
        private AvaButton buttonPdf;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelDisplayableBieterCols;
        private TabControl tabControlPrintOptions;
        private TabPage tabPageContentAva;
        private CheckBox checkBoxPrintTabStunden;
        private CheckBox checkBoxPrintTabZuschlaege;
        private CheckBox checkBoxPrintTabLeistungsgruppen;
        private CalcPrintHeaderControl headerControl;
        private TabPage tabPageSeite;
        private TabSeitenformat tabSeitenformat;
        private CheckBox checkBoxRestrictPos;
        private GroupBox groupBoxPosRestriction;
        private GroupSelector groupSelectorResPos;
        private CheckBox checkBoxEventual;
        private CheckBox checkBoxPrintTabBetriebsmittel;
        private ComboBoxBmType comboBoxBmType;

        /// <summary>
        /// Only reflects the controls after SaveForm has pushed their values into _dp.
        /// </summary>
        private bool IsDirty
        {
            get { return !_dpOrg.IsEqual(_dp) || !_headerOriginal.IsEqual(_cp); }
        }


        public FormCalcAuswertungPrint(DataControl dc, KalkulationData kalkData, DruckParamsKalkulationAuswertung dp,
            CalcPrintHeaderData cp)
            : base(dc)
        {
            _headerOriginal = cp;
            _cp = new CalcPrintHeaderData(cp);
            _dpOrg = dp;
            _dp = new DruckParamsKalkulationAuswertung(dp);
            _kalkData = kalkData;

            InitializeComponent();

            // These handlers must be attached after InitializeComponent has created the controls;
            // Leistungsgruppen is already wired there to the same handler.
            checkBoxPrintTabBetriebsmittel.CheckedChanged += checkBoxPrintTabLeistungsgruppen_CheckedChanged;
            checkBoxPrintTabStunden.CheckedChanged += checkBoxPrintTabLeistungsgruppen_CheckedChanged;
            checkBoxPrintTabZuschlaege.CheckedChanged += checkBoxPrintTabLeistungsgruppen_CheckedChanged;

            //lese Textressource für Titel!
            ComponentResourceManager resources = new ComponentResourceManager(typeof (FormCalcAuswertungPrint));
            Text = resources.GetString("WindowTitle");
        }


        private void FormCalcPrintProtokoll_Load(object sender, EventArgs e)
        {
            SetForm();
        }

        private void SetForm()
        {
            AvaError e = new AvaError("Kostenübersicht Druckoptionen");

            // Setting Checked raises CheckedChanged, so the enabled states of the dependent
            // controls follow the loaded values.
            checkBoxPrintTabZuschlaege.Checked = _dp.PrintTabZuschlaege;
            checkBoxPrintTabBetriebsmittel.Checked = _dp.PrintTabBetriebsmittel;
            comboBoxBmType.InitializeComboBox(_dp.BetriebsmittelPrintMode, true);
            checkBoxPrintTabStunden.Checked = _dp.PrintTabStunden;
            checkBoxPrintTabLeistungsgruppen.Checked = _dp.PrintTabLeistungsgruppen;
            checkBoxEventual.Checked = _dp.PrintEventualpositionen;
            // An empty string counts as no restriction, the same as null.
            checkBoxRestrictPos.Checked = !string.IsNullOrEmpty(_dp.ResPos);

            groupSelectorResPos.InitControl(Dc.Project, GroupSelector.Mode.NodeDynamisch, false, false);
            if (checkBoxRestrictPos.Checked)
                groupSelectorResPos.SelectPosition(new PositionsIndexClass(Dc.Project, _dp.ResPos, new AvaError("silent")));

            headerControl.SetControl(_cp);

            tabSeitenformat.SetForm(Dc, _dp, e);

            // Reports any errors that tabSeitenformat.SetForm collected in e.
            e.ShowReportWhenError(Dc, "Fehler beim Laden!", true);
        }

        private void SaveForm()
        {
            AvaError e = new AvaError("Kostenübersicht Druckoptionen");

            _dp.PrintTabZuschlaege = checkBoxPrintTabZuschlaege.Checked;
            _dp.PrintTabBetriebsmittel = checkBoxPrintTabBetriebsmittel.Checked;
            _dp.BetriebsmittelPrintMode = comboBoxBmType.Value;
            _dp.PrintTabStunden = checkBoxPrintTabStunden.Checked;
            _dp.PrintTabLeistungsgruppen = checkBoxPrintTabLeistungsgruppen.Checked;
            _dp.PrintEventualpositionen = checkBoxEventual.Checked;
            // If the selection is not a Position, the cast yields null and no restriction is
            // stored, even when the box is checked.
            _dp.ResPos =
                checkBoxRestrictPos.Checked ? (groupSelectorResPos.SelectedPos as Position)?.PosIndex : null;

            headerControl.SaveControl();

            tabSeitenformat.SaveForm(_dp, e);

            e.ShowReportWhenError(Dc, "Fehler beim Speichern!", true);
        }


        /// <summary>
        /// Copies each header field into the caller's instance; Druckdatum gets a new AvaDateTime,
        /// so the two headers do not share the date object.
        /// </summary>
        private void CopyHeaderToOriginal()
        {
            //kopiere _cp nach _headerOriginal
            _headerOriginal.Projekt = _cp.Projekt;
            _headerOriginal.Unternehmen = _cp.Unternehmen;
            _headerOriginal.GzUn = _cp.GzUn;
            _headerOriginal.GzAg = _cp.GzAg;
            _headerOriginal.Preisinformation = _cp.Preisinformation;
            _headerOriginal.Druckdatum = new AvaDateTime(_cp.Druckdatum);
        }

        /// <summary>
        /// Baseline, stored config and working copy each end up as separate instances, so later
        /// edits to _dp change neither the baseline nor the config.
        /// </summary>
        private void CommitChanges()
        {
            _dpOrg = new DruckParamsKalkulationAuswertung(_dp);
            Dc.Config = new ProjectConfig(Dc.Config) { DpKalkulationAuswertung = new DruckParamsKalkulationAuswertung(_dp) };
            CopyHeaderToOriginal();
            _dp = new DruckParamsKalkulationAuswertung(_dp);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// This is an async void event handler, so the catch block is the only place where its
        /// exceptions are handled.
        /// </summary>
        private async void buttonPdf_Click(object sender, EventArgs e)
        {
            AvaError ae;

            try
            {
                ae = new AvaError("Kostenübersicht drucken");

                // Pulls the current control values into _dp before validation and before the
                // restriction is resolved.
                SaveForm();

                if (!ValidateInput())
                    return;

                // Resolved on the UI thread so that the background task only reads finished data.
                _reportRestriction = string.IsNullOrEmpty(_dp.ResPos)
                    ? null
                    : new PositionsIndexClass(Dc.Project, _dp.ResPos, ae);

                if (_lengthyOp != null)
                {
                    FormUtils.ShowMessageBoxError("Kostenübersicht wird bereits erzeugt");
                    return;
                }

                _lengthyOp = new LengthyOperation(Dc, ae, "");
                _lengthyOp.Show();

                // CreateReport runs on the thread pool; the await resumes on the UI thread, so
                // closing the progress window and launching the preview happen there.
                await Task.Run(() => { CreateReport(ae); });

                _lengthyOp.Close();
                _lengthyOp = null;
                // As in ValidateInput, a true result means the build may proceed, and only then
                // are the options committed and the preview launched.
                if (ae.ShowReportWhenError(Dc, "Fehler beim Drucken der Kostenübersicht", false))
                {
                    CommitChanges();
                    ReportHandler.LaunchReportPreview(Dc, _report, "Kostenübersicht");
                }
                ae.ShowReportWhenError(Dc, "Fehler beim Drucken der Kostenübersicht", false);
            }
            catch (Exception ex)
            {
                // Clears the guard so that a failed build does not block later clicks.
                _lengthyOp?.Close();
                _lengthyOp = null;

                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }

        /// <summary>
        /// Only the page format is checked; the method returns false when the error report is not
        /// accepted.
        /// </summary>
        private bool ValidateInput()
        {
            AvaError ae = new AvaError("Kostenübersicht drucken");
            if (!_dp.IsPageFormatValid())
                ae.OnError("Kostenübersicht Seitenformat", ErrorType.Missing,
                    Properties.Resources.FormK7PrintProtokoll_InvalidPageFormat);

            if (!ae.ShowReportWhenError(Dc, "Fehler beim Drucken der Kostenübersicht", true))
                return false;

            return true;
        }

        /// <summary>
        /// Runs off the UI thread, so it must not touch controls; it reads only _dp, _cp and
        /// _reportRestriction, which are set beforehand.
        /// </summary>
        private void CreateReport(AvaError ae)
        {
            CalcAuswertung ca = new CalcAuswertung();
            ca.InitData(Dc, Dc.Project, _kalkData, _reportRestriction, _dp.PrintEventualpositionen, ae);

            _report = ReportHandlerExtend.PrintCalcAuswertung(
                Dc,
                ca,
                _dp, ae, _cp);
        }


        /// <summary>
        /// SaveForm runs first so that IsDirty sees the latest control values; Yes commits, No
        /// discards, and Cancel keeps the dialog open.
        /// </summary>
        private void FormCalcPrintProtokoll_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveForm();

            if (IsDirty)
            {
                DialogResult result = AvaMessageBox.Show("Änderungen an den Kostenübersichtsdruckeinstellungen speichern?",
                    ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    AvaError ae = new AvaError("Kostenübersicht-Druckoptionen speichern");
                    CommitChanges();
                    ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Druckoptionen!", true);
                    return;
                }
                if (result == DialogResult.Cancel)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// The designer starts the combo box disabled; it is enabled only while the Betriebsmittel
        /// table is selected.
        /// </summary>
        private void CheckBoxPrintTabBetriebsmittelCheckedChanged(object sender, System.EventArgs e)
        {
            comboBoxBmType.Enabled = checkBoxPrintTabBetriebsmittel.Checked;
        }

        /// <summary>
        /// This handler is wired to both CheckedChanged and EnabledChanged, so disabling the
        /// checkbox also disables the group box even while it stays checked.
        /// </summary>
        private void checkBoxRestrictPos_CheckedEnabledChanged(object sender, System.EventArgs e)
        {
            groupBoxPosRestriction.Enabled = checkBoxRestrictPos.Checked && checkBoxRestrictPos.Enabled;
        }

        private void checkBoxPrintTabLeistungsgruppen_CheckedChanged(object sender, System.EventArgs e)
        {
            // Example: if all four tables are unchecked, both checkboxes are disabled, and the
            // EnabledChanged handler then disables the restriction group.
            checkBoxEventual.Enabled = checkBoxRestrictPos.Enabled = checkBoxPrintTabLeistungsgruppen.Checked || checkBoxPrintTabBetriebsmittel.Checked || checkBoxPrintTabStunden.Checked || checkBoxPrintTabZuschlaege.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is a three-column table: the tab control spans the fill row, and the preview
        /// and cancel buttons sit in the fixed 106-pixel columns of the bottom row; Enter triggers
        /// the preview and Escape triggers cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new AvaButton();
            this.buttonPdf = new AvaButton();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tabControlPrintOptions = new TabControl();
            this.tabPageContentAva = new TabPage();
            this.checkBoxPrintTabBetriebsmittel = new CheckBox();
            this.checkBoxRestrictPos = new CheckBox();
            this.groupBoxPosRestriction = new GroupBox();
            this.groupSelectorResPos = new GroupSelector();
            this.checkBoxEventual = new CheckBox();
            this.checkBoxPrintTabStunden = new CheckBox();
            this.checkBoxPrintTabZuschlaege = new CheckBox();
            this.checkBoxPrintTabLeistungsgruppen = new CheckBox();
            this.headerControl = new CalcPrintHeaderControl();
            this.tabPageSeite = new TabPage();
            this.tabSeitenformat = new TabSeitenformat();
            this.labelDisplayableBieterCols = new Label();
            this.comboBoxBmType = new ComboBoxBmType();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControlPrintOptions.SuspendLayout();
            this.tabPageContentAva.SuspendLayout();
            this.groupBoxPosRestriction.SuspendLayout();
            this.tabPageSeite.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.ForeColor = SystemColors.ControlText;
            this.buttonCancel.Location = new Point(597, 455);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 32;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonPdf
            // 
            this.buttonPdf.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonPdf.ForeColor = SystemColors.ControlText;
            this.buttonPdf.Location = new Point(491, 455);
            this.buttonPdf.Name = "buttonPdf";
            this.buttonPdf.TabIndex = 31;
            this.buttonPdf.Text = "Seitenansicht";
            this.buttonPdf.UseVisualStyleBackColor = true;
            this.buttonPdf.Click += new EventHandler(this.buttonPdf_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tabControlPrintOptions, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelDisplayableBieterCols, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonPdf, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new Size(797, 482);
            this.tableLayoutPanel1.TabIndex = 33;
            // 
            // tabControlPrintOptions
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.tabControlPrintOptions, 3);
            this.tabControlPrintOptions.Controls.Add(this.tabPageContentAva);
            this.tabControlPrintOptions.Controls.Add(this.tabPageSeite);
            this.tabControlPrintOptions.Dock = DockStyle.Fill;
            this.tabControlPrintOptions.Location = new Point(4, 3);
            this.tabControlPrintOptions.Margin = new Padding(3, 3, 3, 3);
            this.tabControlPrintOptions.Name = "tabControlPrintOptions";
            this.tabControlPrintOptions.SelectedIndex = 0;
            this.tabControlPrintOptions.Size = new Size(789, 446);
            this.tabControlPrintOptions.TabIndex = 1;
            // 
            // tabPageContentAva
            // 
            this.tabPageContentAva.Controls.Add(this.comboBoxBmType);
            this.tabPageContentAva.Controls.Add(this.checkBoxPrintTabBetriebsmittel);
            this.tabPageContentAva.Controls.Add(this.checkBoxRestrictPos);
            this.tabPageContentAva.Controls.Add(this.groupBoxPosRestriction);
            this.tabPageContentAva.Controls.Add(this.checkBoxEventual);
            this.tabPageContentAva.Controls.Add(this.checkBoxPrintTabStunden);
            this.tabPageContentAva.Controls.Add(this.checkBoxPrintTabZuschlaege);
            this.tabPageContentAva.Controls.Add(this.checkBoxPrintTabLeistungsgruppen);
            this.tabPageContentAva.Controls.Add(this.headerControl);
            this.tabPageContentAva.Location = new Point(4, 24);
            this.tabPageContentAva.Margin = new Padding(3, 3, 3, 3);
            this.tabPageContentAva.Name = "tabPageContentAva";
            this.tabPageContentAva.Padding = new Padding(4, 3, 4, 3);
            this.tabPageContentAva.Size = new Size(781, 418);
            this.tabPageContentAva.TabIndex = 2;
            this.tabPageContentAva.Text = "Inhalt";
            this.tabPageContentAva.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintTabBetriebsmittel
            // 
            this.checkBoxPrintTabBetriebsmittel.AutoSize = true;
            this.checkBoxPrintTabBetriebsmittel.Location = new Point(12, 65);
            this.checkBoxPrintTabBetriebsmittel.Name = "checkBoxPrintTabBetriebsmittel";
            this.checkBoxPrintTabBetriebsmittel.Size = new Size(99, 19);
            this.checkBoxPrintTabBetriebsmittel.TabIndex = 21;
            this.checkBoxPrintTabBetriebsmittel.Text = "Betriebsmittel";
            this.checkBoxPrintTabBetriebsmittel.UseVisualStyleBackColor = true;
            this.checkBoxPrintTabBetriebsmittel.CheckedChanged += new EventHandler(this.CheckBoxPrintTabBetriebsmittelCheckedChanged);
            // 
            // checkBoxRestrictPos
            // 
            this.checkBoxRestrictPos.AutoSize = true;
            this.checkBoxRestrictPos.Enabled = false;
            this.checkBoxRestrictPos.Location = new Point(36, 199);
            this.checkBoxRestrictPos.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxRestrictPos.Name = "checkBoxRestrictPos";
            this.checkBoxRestrictPos.Size = new Size(155, 19);
            this.checkBoxRestrictPos.TabIndex = 20;
            this.checkBoxRestrictPos.Text = "Positionen einschränken";
            this.checkBoxRestrictPos.UseVisualStyleBackColor = true;
            this.checkBoxRestrictPos.CheckedChanged += new EventHandler(this.checkBoxRestrictPos_CheckedEnabledChanged);
            this.checkBoxRestrictPos.EnabledChanged += new EventHandler(this.checkBoxRestrictPos_CheckedEnabledChanged);
            // 
            // groupBoxPosRestriction
            // 
            this.groupBoxPosRestriction.Controls.Add(this.groupSelectorResPos);
            this.groupBoxPosRestriction.Enabled = false;
            this.groupBoxPosRestriction.Location = new Point(8, 224);
            this.groupBoxPosRestriction.Margin = new Padding(3, 3, 3, 3);
            this.groupBoxPosRestriction.Name = "groupBoxPosRestriction";
            this.groupBoxPosRestriction.Padding = new Padding(4, 3, 4, 3);
            this.groupBoxPosRestriction.Size = new Size(330, 77);
            this.groupBoxPosRestriction.TabIndex = 19;
            this.groupBoxPosRestriction.TabStop = false;
            // 
            // groupSelectorResPos
            // 
            this.groupSelectorResPos.Dock = DockStyle.Top;
            this.groupSelectorResPos.EnableUlg = false;
            this.groupSelectorResPos.HideStichwort = false;
            this.groupSelectorResPos.Location = new Point(4, 19);
            this.groupSelectorResPos.Margin = new Padding(2);
            this.groupSelectorResPos.Name = "groupSelectorResPos";
            this.groupSelectorResPos.Size = new Size(322, 46);
            this.groupSelectorResPos.TabIndex = 18;
            // 
            // checkBoxEventual
            // 
            this.checkBoxEventual.AutoSize = true;
            this.checkBoxEventual.Enabled = false;
            this.checkBoxEventual.Location = new Point(36, 172);
            this.checkBoxEventual.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxEventual.Name = "checkBoxEventual";
            this.checkBoxEventual.Size = new Size(153, 19);
            this.checkBoxEventual.TabIndex = 17;
            this.checkBoxEventual.Text = "mit Eventual-Positionen";
            this.checkBoxEventual.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintTabStunden
            // 
            this.checkBoxPrintTabStunden.AutoSize = true;
            this.checkBoxPrintTabStunden.Location = new Point(12, 119);
            this.checkBoxPrintTabStunden.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxPrintTabStunden.Name = "checkBoxPrintTabStunden";
            this.checkBoxPrintTabStunden.Size = new Size(70, 19);
            this.checkBoxPrintTabStunden.TabIndex = 16;
            this.checkBoxPrintTabStunden.Text = "Stunden";
            this.checkBoxPrintTabStunden.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintTabZuschlaege
            // 
            this.checkBoxPrintTabZuschlaege.AutoSize = true;
            this.checkBoxPrintTabZuschlaege.Location = new Point(12, 40);
            this.checkBoxPrintTabZuschlaege.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxPrintTabZuschlaege.Name = "checkBoxPrintTabZuschlaege";
            this.checkBoxPrintTabZuschlaege.Size = new Size(80, 19);
            this.checkBoxPrintTabZuschlaege.TabIndex = 15;
            this.checkBoxPrintTabZuschlaege.Text = "Zuschläge";
            this.checkBoxPrintTabZuschlaege.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintTabLeistungsgruppen
            // 
            this.checkBoxPrintTabLeistungsgruppen.AutoSize = true;
            this.checkBoxPrintTabLeistungsgruppen.Location = new Point(12, 145);
            this.checkBoxPrintTabLeistungsgruppen.Margin = new Padding(3, 3, 3, 3);
            this.checkBoxPrintTabLeistungsgruppen.Name = "checkBoxPrintTabLeistungsgruppen";
            this.checkBoxPrintTabLeistungsgruppen.Size = new Size(121, 19);
            this.checkBoxPrintTabLeistungsgruppen.TabIndex = 8;
            this.checkBoxPrintTabLeistungsgruppen.Text = "Leistungsgruppen";
            this.checkBoxPrintTabLeistungsgruppen.UseVisualStyleBackColor = true;
            this.checkBoxPrintTabLeistungsgruppen.CheckedChanged += new EventHandler(this.checkBoxPrintTabLeistungsgruppen_CheckedChanged);
            // 
            // headerControl
            // 
            this.headerControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.headerControl.Location = new Point(343, 3);
            this.headerControl.Margin = new Padding(3, 3, 3, 3);
            this.headerControl.Name = "headerControl";
            this.headerControl.Size = new Size(425, 413);
            this.headerControl.TabIndex = 4;
            // 
            // tabPageSeite
            // 
            this.tabPageSeite.Controls.Add(this.tabSeitenformat);
            this.tabPageSeite.Location = new Point(4, 24);
            this.tabPageSeite.Margin = new Padding(3, 3, 3, 3);
            this.tabPageSeite.Name = "tabPageSeite";
            this.tabPageSeite.Padding = new Padding(4, 3, 4, 3);
            this.tabPageSeite.Size = new Size(192, 72);
            this.tabPageSeite.TabIndex = 1;
            this.tabPageSeite.Text = "Seite";
            this.tabPageSeite.UseVisualStyleBackColor = true;
            // 
            // tabSeitenformat
            // 
            this.tabSeitenformat.AllowMarginMirror = false;
            this.tabSeitenformat.FormIsLoading = false;
            this.tabSeitenformat.Location = new Point(-5, 0);
            this.tabSeitenformat.Margin = new Padding(5, 3, 5, 3);
            this.tabSeitenformat.Name = "tabSeitenformat";
            this.tabSeitenformat.Size = new Size(523, 333);
            this.tabSeitenformat.TabIndex = 0;
            // 
            // labelDisplayableBieterCols
            // 
            this.labelDisplayableBieterCols.AutoSize = true;
            this.labelDisplayableBieterCols.Location = new Point(10, 458);
            this.labelDisplayableBieterCols.Margin = new Padding(10, 6, 4, 0);
            this.labelDisplayableBieterCols.Name = "labelDisplayableBieterCols";
            this.labelDisplayableBieterCols.Size = new Size(0, 15);
            this.labelDisplayableBieterCols.TabIndex = 33;
            // 
            // comboBoxBmType
            // 
            this.comboBoxBmType.BackColor = SystemColors.Control;
            this.comboBoxBmType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBmType.Enabled = false;
            this.comboBoxBmType.FormattingEnabled = true;
            this.comboBoxBmType.HideArrowOnReadonly = true;
            this.comboBoxBmType.Location = new Point(36, 90);
            this.comboBoxBmType.Name = "comboBoxBmType";
            this.comboBoxBmType.ReadOnly = false;
            this.comboBoxBmType.Size = new Size(153, 23);
            this.comboBoxBmType.TabIndex = 22;
            // 
            // FormCalcAuswertungPrint
            // 
            this.AcceptButton = this.buttonPdf;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(797, 482);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(3, 3, 3, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCalcAuswertungPrint";
            this.FormClosing += new FormClosingEventHandler(this.FormCalcPrintProtokoll_FormClosing);
            this.Load += new EventHandler(this.FormCalcPrintProtokoll_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabControlPrintOptions.ResumeLayout(false);
            this.tabPageContentAva.ResumeLayout(false);
            this.tabPageContentAva.PerformLayout();
            this.groupBoxPosRestriction.ResumeLayout(false);
            this.tabPageSeite.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
