/*
 * Edits the print options for a SiGe checklist and produces a preview of it. The constructor
 * copies the stored print parameters and header/footer settings into working copies, and the tab
 * controls load from and save into those copies. The preview button saves the tabs into the
 * copies, validates the page format, writes the copies back to the config, then runs the report on
 * a worker thread behind a progress window and opens the preview. On closing, the tabs are saved
 * again, and the user is asked whether to keep changes when the copies differ from the stored
 * baseline.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using Baukoordination.DataTypes;
using Baukoordination.Properties;
using Baukoordination.Reporting;
using Baukoordination.UiControls.Print;

namespace Baukoordination
{
    public class FormSiGePrintPruefliste : AvaForm
    {
        public const string FormTitle = "SiGe-Prüfliste drucken";

        // Equal row height in the first print-mode row so both controls share the same visual start line.
        private const int PrintModeRowHeight = 67;
        /// <summary>
        /// Design-time widths in unscaled pixels, equal to the designer's 210/240/210 columns;
        /// ApplyCustomDpiLayout scales them for the current DPI.
        /// </summary>
        private const int PrintModeFirstColumnWidth = 210;
        private const int PrintModeSecondColumnWidth = 240;
        private const int PrintModeThirdColumnWidth = 210;

        private readonly DataControl _dc;
        private readonly ReportHandlerSiGe _reportHandler;
        private readonly SiGeClass _data;
        private readonly SiGeItemProjektCollection _posCol;
        private readonly ProjectConfig _settings;
        private readonly DruckParamsPositionSiGePruefliste _dp;
        /// <summary>
        /// Baseline for IsDirty; CommitChanges replaces it with a fresh copy of _dp, so the
        /// baseline is never the same object that the tabs edit.
        /// </summary>
        private DruckParamsPositionSiGePruefliste _dpOrg;
        private LengthyOperation _lengthyOp;
        /// <summary>
        /// True while SetForm fills the controls, so UpdateColWidth ignores change events raised by
        /// that loading.
        /// </summary>
        private bool _formIsLoading;
        private readonly HeaderFooterInfo _hfi;
        private readonly SiGePrintType _printType;

        private IContainer components;
        private AvaButton buttonCancel;
        private AvaButton buttonPdf;
        private TableLayoutPanel tableLayoutPanel;
        private Label labelDisplayableBieterCols;
        private BackgroundWorker backgroundWorkerDisplayableBieterCols;
        private TabControl tabControlPrintOptions;
        private TabPage tabPageContent;
        private TableLayoutPanel tableLayoutPanelContent;
        private TableLayoutPanel tableLayoutPanelPrintMode;
        private TabPage tabPageFormat;
        private TabPage tabPageSeite;
        private TabSeitenformat tabSeitenformat;
        private TabPage tabPageDrucktexte;
        private TabDrucktexte tabDrucktexte;
        private GroupBox groupBox1;
        private RadioButton radioButtonGewerke;
        private TabPage tabPageHeaderFooter;
        private TabKopfFusszeile tabKopfFusszeile;
        private RadioButton radioButton1;
        private RadioButton radioButtonMassnahme;
        private TabPrintPruefliste tabPrintPruefliste;
        private TabFormatSiGePruefliste tabFormatSiGePruefliste;

        /// <summary>
        /// Only reflects the user's edits after StorePrintOptions has pulled the current tab values
        /// into _dp and _hfi.
        /// </summary>
        private bool IsDirty => !_dpOrg.IsEqual(_dp) || !_hfi.IsEqual(_dc.Config.HeaderFooter);

        public FormSiGePrintPruefliste(DataControl dc, SiGeClass data, SiGePrintType printType) : base(dc, "4520", false)
        {
            _dc = dc;
            _settings = dc.Config;
            _data = data;
            _printType = printType;
            _hfi = new HeaderFooterInfo(_dc.Config.HeaderFooter);
            _dpOrg = _dc.Config.DpSiGePruefliste;
            // The SiGeCommon print type has no item collection and passes null to the report
            // handler; any other enum value throws, so the form cannot be created for it.
            _posCol = printType switch
            {
                SiGePrintType.SiGe => data.ProjectItems,
                SiGePrintType.SiGeCommon => null,
                SiGePrintType.Future => data.ProjectItemsFuture,
                _ => throw new ArgumentOutOfRangeException(nameof(printType), printType, null)
            };
            // Working copy: tabs write into it, and the config object stays untouched until
            // CommitChanges.
            _dp = new DruckParamsPositionSiGePruefliste(_dpOrg);
            _reportHandler = new ReportHandlerSiGe(Dc);
            HelpContext = HelpContext.FormSiGePruefliste;
            InitializeComponent();
        }

        protected override void ApplyCustomDpiLayout()
        {
            base.ApplyCustomDpiLayout();

            // Button columns and the button row are rescaled from their design values so the
            // buttons keep their proportions at higher DPI.
            tableLayoutPanel.ColumnStyles[1].Width = AvaLayout.Scale(AvaLayout.GetButtonCellWidth(ButtonRole.Primary), this);
            tableLayoutPanel.ColumnStyles[2].Width = AvaLayout.Scale(AvaLayout.GetButtonCellWidth(ButtonRole.Primary), this);
            tableLayoutPanel.RowStyles[1].Height = AvaLayout.Scale(30, this);

            // Uses the same constants as the designer, so the scaled print-mode row and columns
            // line up the way they do at design time.
            tableLayoutPanelContent.RowStyles[0].Height = AvaLayout.Scale(PrintModeRowHeight, this);
            tableLayoutPanelPrintMode.ColumnStyles[0].Width = AvaLayout.Scale(PrintModeFirstColumnWidth, this);
            tableLayoutPanelPrintMode.ColumnStyles[1].Width = AvaLayout.Scale(PrintModeSecondColumnWidth, this);
            tableLayoutPanelPrintMode.ColumnStyles[2].Width = AvaLayout.Scale(PrintModeThirdColumnWidth, this);
            tableLayoutPanelPrintMode.RowStyles[0].Height = AvaLayout.Scale(26, this);
        }

        #region Form

        private void SetForm()
        {
            AvaError ae = InitAvaError();
            _formIsLoading = true;
            tabPrintPruefliste.SetForm(Dc, _dp, ae);
            tabFormatSiGePruefliste.SetForm(Dc, _dp, ae);
            tabKopfFusszeile.SetForm(Dc, _hfi, false, ae);
            tabSeitenformat.SetForm(Dc, _dp, ae);
            tabDrucktexte.SetForm(Dc, _dp, ae);
            // The radios' CheckedChanged handlers fire here, but UpdateColWidth returns early
            // because the loading flag is set; the third, disabled radio is never checked.
            radioButtonMassnahme.Checked = _dp.PrintByMassnahmen;
            radioButtonGewerke.Checked = !_dp.PrintByMassnahmen;
            _formIsLoading = false;
            // Errors collected from all tabs during loading are reported together once.
            ae.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen", true);
        }

        /// <summary>
        /// Store general parameters
        /// </summary>
        private void StorePrintOptions(AvaError ae)
        {
            // Pulls every tab's values into _dp and _hfi, accumulating problems in ae; nothing is
            // written to the config here.
            tabSeitenformat.SaveForm(_dp, ae);
            tabKopfFusszeile.SaveForm(_hfi);
            tabPrintPruefliste.SaveForm(_dp, ae);
            tabFormatSiGePruefliste.SaveForm(_dp, ae);
            tabDrucktexte.SaveForm(_dp, ae);
            _dp.PrintByMassnahmen = radioButtonMassnahme.Checked;
        }

        private void CommitChanges()
        {
            TabDrucktexte.CommitData();
            // A new copy becomes the baseline, so IsDirty turns false, and later edits to _dp do
            // not reach the stored config.
            _dpOrg = new DruckParamsPositionSiGePruefliste(_dp);
            _settings.DpSiGePruefliste = _dpOrg;
            _dc.Config.HeaderFooter = new HeaderFooterInfo(_hfi);
        }

        #endregion

        #region Event Handlers

        private void FormPrintSiGe_Load(object sender, EventArgs e)
        {
            Text = FormTitle;
            SetForm();
            // Subscribed after SetForm, so page values set while loading do not trigger a store.
            tabSeitenformat.PageValuesChanged += UpdateColWidth;
        }
        /// <summary>
        /// Canceled Print/PDF
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Erstellt den Ausdruck und zeigt die Seitenansicht.
        /// </summary>
        private async void buttonPdf_Click(object sender, EventArgs e)
        {
            AvaError ae = InitAvaError();
            // InitAvaError gives null for print types outside the three handled ones.
            if (ae == null)
                return;
            StorePrintOptions(ae);
            var ok = ValidateInput(ae);
            // Messages are shown even when validation passed; only ok decides whether printing
            // continues.
            if (!ae.IsEmpty())
            {
                ae.ShowReportConfirmationOrError(Dc, "Probleme bei den Druckeinstellungen", "Fehler bei den Druckeinstellungen", true);
            }
            if (!ok)
                return;
            // Settings are saved before generation, so they persist even if the report fails.
            CommitChanges();
            _lengthyOp = new LengthyOperation(Dc, ae, "");
            _lengthyOp.Show();
            try
            {
                // The report runs off the UI thread while the progress window is shown; ae is
                // filled from the worker.
                await Task.Run(() =>
                {
                    _reportHandler.PrintSiGePruefliste(_data, _posCol, _data.Bauteile, _printType, _dp, ae);
                });
            }
            catch (Exception ex)
            {
                // An exception from the worker surfaces at the await and is recorded in ae, so
                // execution still reaches the line that closes the progress window.
                ae.OnError(ex, "Ausdruck generieren", true);
            }
            _lengthyOp.Close();
            if (ae.ShowReportWhenError(Dc, "Fehler bei der Erzeugung des Ausdrucks", true))
            {
                // The preview opens only when the error report call returns true.
                _reportHandler.LaunchReportPreview(GetPrintTypeString());
            }
        }

        /// <summary>
        /// Checks only the page format, tagging the error with the print type title.
        /// </summary>
        private bool ValidateInput(AvaError ae)
        {
            if (!_dp.IsPageFormatValid())
                ae.OnError(GetPrintTypeString(), ErrorType.Error, "Ungültiges Seitenformat!");
            return ae.IsSuccessful(false);
        }

        /// <summary>
        /// Builds the title used for validation errors and the preview, e.g. the SiGe resource
        /// title followed by " - Checkliste".
        /// </summary>
        private string GetPrintTypeString()
        {
            var printTypeString = _printType switch
            {
                SiGePrintType.SiGeCommon => Resources.FormSigePrint_Title_SiGeCommon,
                SiGePrintType.SiGe => Resources.FormSigePrint_Title_SiGe,
                SiGePrintType.Future => Resources.FormSigePrint_Title_Future,
                _ => ""
            };

            return $"{printTypeString} - Checkliste";
        }

        /// <summary>
        /// Runs for every close, including Cancel and Escape; the tabs are stored first so IsDirty
        /// compares the current values.
        /// </summary>
        private void FormPrintSiGe_FormClosing(object sender, FormClosingEventArgs e)
        {
            AvaError ae = InitAvaError();
            if (ae == null)
                return;
            StorePrintOptions(ae);
            ae.ShowReportWhenError(Dc, "Fehler beim Verarbeiten der Druckoptionen", false);
            if (IsDirty)
            {
                // Yes commits, No leaves the config unchanged, and Cancel aborts closing.
                DialogResult dr = AvaMessageBox.Show(Resources.QSaveChangesPrintOptions, ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes)
                {
                    CommitChanges();
                }
                else if (dr == DialogResult.Cancel)
                {
                    // Keeps the dialog open, so pending print-text edits are kept too.
                    e.Cancel = true;
                    return;
                }
            }
            // Reached after Yes, after No, and when nothing changed; on the Yes path it runs after
            // CommitChanges.
            TabDrucktexte.CancelCommitData();
        }

        /// <summary>
        /// Only re-stores the tab values into _dp, keeping it current when page values or the print
        /// mode change.
        /// </summary>
        private void UpdateColWidth(object sender, EventArgs e)
        {
            if (_formIsLoading)
                return;
            AvaError ae = InitAvaError();
            if (ae == null)
                return;
            StorePrintOptions(ae);
            ae.ShowReportWhenError(Dc, "Fehler bei Aktualisierung der Spaltenbreiten", false);
        }

        private void radioButtonGewerke_CheckedChanged(object sender, EventArgs e)
        {
            var rbutton = sender as RadioButton;
            // CheckedChanged fires for both the radio being unchecked and the one being checked;
            // ignoring the unchecked one stores once per switch.
            if (rbutton == null || !rbutton.Checked)
                return;
            UpdateColWidth(sender, e);
        }

        private AvaError InitAvaError()
        {
            // Each call creates a new AvaError titled by print type, so messages from one action
            // do not mix with another's.
            AvaError ae = _printType switch
            {
                SiGePrintType.SiGe => new AvaError(Resources.FormSigePrint_Title_SiGe),
                SiGePrintType.SiGeCommon => new AvaError(Resources.FormSigePrint_Title_SiGeCommon),
                SiGePrintType.Future => new AvaError(Resources.FormSigePrint_Title_Future),
                _ => null
            };
            return ae;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the tab control across all three columns of row 0 and the preview and cancel
        /// buttons in row 1; preview is the AcceptButton and cancel the CancelButton. The sizes set
        /// here are the design values that ApplyCustomDpiLayout later rescales.
        /// </summary>
        private void InitializeComponent()
        {
            buttonCancel = new AvaButton();
            buttonPdf = new AvaButton();
            tableLayoutPanel = new TableLayoutPanel();
            tabControlPrintOptions = new TabControl();
            tabPageContent = new TabPage();
            tableLayoutPanelContent = new TableLayoutPanel();
            tabPrintPruefliste = new TabPrintPruefliste();
            groupBox1 = new GroupBox();
            tableLayoutPanelPrintMode = new TableLayoutPanel();
            radioButton1 = new RadioButton();
            radioButtonMassnahme = new RadioButton();
            radioButtonGewerke = new RadioButton();
            tabPageFormat = new TabPage();
            tabFormatSiGePruefliste = new TabFormatSiGePruefliste();
            tabPageHeaderFooter = new TabPage();
            tabKopfFusszeile = new TabKopfFusszeile();
            tabPageSeite = new TabPage();
            tabSeitenformat = new TabSeitenformat();
            tabPageDrucktexte = new TabPage();
            tabDrucktexte = new TabDrucktexte();
            labelDisplayableBieterCols = new Label();
            backgroundWorkerDisplayableBieterCols = new BackgroundWorker();
            tableLayoutPanel.SuspendLayout();
            tabControlPrintOptions.SuspendLayout();
            tabPageContent.SuspendLayout();
            tableLayoutPanelContent.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanelPrintMode.SuspendLayout();
            tabPageFormat.SuspendLayout();
            tabPageHeaderFooter.SuspendLayout();
            tabPageSeite.SuspendLayout();
            tabPageDrucktexte.SuspendLayout();
            SuspendLayout();
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.ForeColor = SystemColors.ControlText;
            buttonCancel.Location = new Point(657, 695);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 32;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // buttonPdf
            // 
            buttonPdf.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonPdf.ForeColor = SystemColors.ControlText;
            buttonPdf.Location = new Point(551, 695);
            buttonPdf.Name = "buttonPdf";
            buttonPdf.TabIndex = 31;
            buttonPdf.Text = "Seitenansicht";
            buttonPdf.UseVisualStyleBackColor = true;
            buttonPdf.Click += buttonPdf_Click;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(buttonPdf, 1, 1);
            tableLayoutPanel.Controls.Add(buttonCancel, 2, 1);
            tableLayoutPanel.Controls.Add(tabControlPrintOptions, 0, 0);
            tableLayoutPanel.Controls.Add(labelDisplayableBieterCols, 0, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(760, 722);
            tableLayoutPanel.TabIndex = 33;
            // 
            // tabControlPrintOptions
            // 
            tableLayoutPanel.SetColumnSpan(tabControlPrintOptions, 3);
            tabControlPrintOptions.Controls.Add(tabPageContent);
            tabControlPrintOptions.Controls.Add(tabPageFormat);
            tabControlPrintOptions.Controls.Add(tabPageHeaderFooter);
            tabControlPrintOptions.Controls.Add(tabPageSeite);
            tabControlPrintOptions.Controls.Add(tabPageDrucktexte);
            tabControlPrintOptions.Dock = DockStyle.Fill;
            tabControlPrintOptions.Location = new Point(4, 3);
            tabControlPrintOptions.Margin = new Padding(3, 3, 3, 3);
            tabControlPrintOptions.Name = "tabControlPrintOptions";
            tabControlPrintOptions.SelectedIndex = 0;
            tabControlPrintOptions.Size = new Size(752, 686);
            tabControlPrintOptions.TabIndex = 1;
            // 
            // tabPageContent
            // 
            tabPageContent.Controls.Add(tableLayoutPanelContent);
            tabPageContent.Location = new Point(4, 24);
            tabPageContent.Margin = new Padding(3, 3, 3, 3);
            tabPageContent.Name = "tabPageContent";
            tabPageContent.Padding = new Padding(4, 3, 4, 3);
            tabPageContent.Size = new Size(744, 658);
            tabPageContent.TabIndex = 2;
            tabPageContent.Text = "Inhalt";
            tabPageContent.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelContent
            // 
            tableLayoutPanelContent.ColumnCount = 1;
            tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelContent.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanelContent.Controls.Add(tabPrintPruefliste, 0, 1);
            tableLayoutPanelContent.Dock = DockStyle.Fill;
            tableLayoutPanelContent.Location = new Point(4, 3);
            tableLayoutPanelContent.Margin = new Padding(0);
            tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            tableLayoutPanelContent.RowCount = 2;
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 67F));
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelContent.Size = new Size(736, 652);
            tableLayoutPanelContent.TabIndex = 0;
            // 
            // tabPrintPruefliste
            // 
            tabPrintPruefliste.Dock = DockStyle.Fill;
            tabPrintPruefliste.FormIsLoading = false;
            tabPrintPruefliste.Location = new Point(0, PrintModeRowHeight);
            tabPrintPruefliste.Margin = new Padding(0);
            tabPrintPruefliste.Name = "tabPrintPruefliste";
            tabPrintPruefliste.Size = new Size(736, 585);
            tabPrintPruefliste.TabIndex = 2;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tableLayoutPanelPrintMode);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(3);
            groupBox1.Size = new Size(730, 61);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            // 
            // tableLayoutPanelPrintMode
            // 
            tableLayoutPanelPrintMode.ColumnCount = 4;
            tableLayoutPanelPrintMode.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 210F));
            tableLayoutPanelPrintMode.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 240F));
            tableLayoutPanelPrintMode.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 210F));
            tableLayoutPanelPrintMode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelPrintMode.Controls.Add(radioButtonGewerke, 0, 0);
            tableLayoutPanelPrintMode.Controls.Add(radioButtonMassnahme, 1, 0);
            tableLayoutPanelPrintMode.Controls.Add(radioButton1, 2, 0);
            tableLayoutPanelPrintMode.Dock = DockStyle.Fill;
            tableLayoutPanelPrintMode.Location = new Point(3, 20);
            tableLayoutPanelPrintMode.Margin = new Padding(0);
            tableLayoutPanelPrintMode.Name = "tableLayoutPanelPrintMode";
            tableLayoutPanelPrintMode.RowCount = 2;
            tableLayoutPanelPrintMode.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPrintMode.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelPrintMode.Size = new Size(724, 38);
            tableLayoutPanelPrintMode.TabIndex = 0;
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButton1.Enabled = false;
            radioButton1.Location = new Point(453, 0);
            radioButton1.Margin = new Padding(3, 0, 3, 0);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new Size(144, 19);
            radioButton1.TabIndex = 2;
            radioButton1.TabStop = true;
            radioButton1.Text = "Ausdruck nach Firmen";
            radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButtonMassnahme
            // 
            radioButtonMassnahme.AutoSize = true;
            radioButtonMassnahme.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonMassnahme.Location = new Point(213, 0);
            radioButtonMassnahme.Margin = new Padding(3, 0, 3, 0);
            radioButtonMassnahme.Name = "radioButtonMassnahme";
            radioButtonMassnahme.Size = new Size(175, 19);
            radioButtonMassnahme.TabIndex = 1;
            radioButtonMassnahme.TabStop = true;
            radioButtonMassnahme.Text = "Ausdruck nach Maßnahmen";
            radioButtonMassnahme.UseVisualStyleBackColor = true;
            radioButtonMassnahme.CheckedChanged += radioButtonGewerke_CheckedChanged;
            // 
            // radioButtonGewerke
            // 
            radioButtonGewerke.AutoSize = true;
            radioButtonGewerke.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonGewerke.Location = new Point(3, 0);
            radioButtonGewerke.Margin = new Padding(3, 0, 3, 0);
            radioButtonGewerke.Name = "radioButtonGewerke";
            radioButtonGewerke.Size = new Size(159, 19);
            radioButtonGewerke.TabIndex = 0;
            radioButtonGewerke.TabStop = true;
            radioButtonGewerke.Text = "Ausdruck nach Gewerken";
            radioButtonGewerke.UseVisualStyleBackColor = true;
            radioButtonGewerke.CheckedChanged += radioButtonGewerke_CheckedChanged;
            // 
            // tabPageFormat
            // 
            tabPageFormat.Controls.Add(tabFormatSiGePruefliste);
            tabPageFormat.Location = new Point(4, 24);
            tabPageFormat.Margin = new Padding(3, 3, 3, 3);
            tabPageFormat.Name = "tabPageFormat";
            tabPageFormat.Padding = new Padding(4, 3, 4, 3);
            tabPageFormat.Size = new Size(744, 654);
            tabPageFormat.TabIndex = 0;
            tabPageFormat.Text = "Format";
            tabPageFormat.UseVisualStyleBackColor = true;
            // 
            // tabFormatSiGePruefliste
            // 
            tabFormatSiGePruefliste.Dock = DockStyle.Fill;
            tabFormatSiGePruefliste.FormIsLoading = false;
            tabFormatSiGePruefliste.Location = new Point(4, 3);
            tabFormatSiGePruefliste.Margin = new Padding(5, 3, 5, 3);
            tabFormatSiGePruefliste.Name = "tabFormatSiGePruefliste";
            tabFormatSiGePruefliste.Size = new Size(736, 648);
            tabFormatSiGePruefliste.TabIndex = 0;
            // 
            // tabPageHeaderFooter
            // 
            tabPageHeaderFooter.Controls.Add(tabKopfFusszeile);
            tabPageHeaderFooter.Location = new Point(4, 24);
            tabPageHeaderFooter.Margin = new Padding(3, 3, 3, 3);
            tabPageHeaderFooter.Name = "tabPageHeaderFooter";
            tabPageHeaderFooter.Size = new Size(744, 654);
            tabPageHeaderFooter.TabIndex = 4;
            tabPageHeaderFooter.Text = "Kopf- / Fußzeile";
            tabPageHeaderFooter.UseVisualStyleBackColor = true;
            // 
            // tabKopfFusszeile
            // 
            tabKopfFusszeile.Dock = DockStyle.Fill;
            tabKopfFusszeile.Location = new Point(0, 0);
            tabKopfFusszeile.Margin = new Padding(5, 3, 5, 3);
            tabKopfFusszeile.Name = "tabKopfFusszeile";
            tabKopfFusszeile.Size = new Size(744, 654);
            tabKopfFusszeile.TabIndex = 0;
            // 
            // tabPageSeite
            // 
            tabPageSeite.Controls.Add(tabSeitenformat);
            tabPageSeite.Location = new Point(4, 24);
            tabPageSeite.Margin = new Padding(3, 3, 3, 3);
            tabPageSeite.Name = "tabPageSeite";
            tabPageSeite.Padding = new Padding(4, 3, 4, 3);
            tabPageSeite.Size = new Size(744, 654);
            tabPageSeite.TabIndex = 1;
            tabPageSeite.Text = "Seite";
            tabPageSeite.UseVisualStyleBackColor = true;
            // 
            // tabSeitenformat
            // 
            tabSeitenformat.AllowMarginMirror = false;
            tabSeitenformat.FormIsLoading = false;
            tabSeitenformat.Location = new Point(-5, 0);
            tabSeitenformat.Margin = new Padding(5, 3, 5, 3);
            tabSeitenformat.Name = "tabSeitenformat";
            tabSeitenformat.Size = new Size(523, 466);
            tabSeitenformat.TabIndex = 0;
            // 
            // tabPageDrucktexte
            // 
            tabPageDrucktexte.Controls.Add(tabDrucktexte);
            tabPageDrucktexte.Location = new Point(4, 24);
            tabPageDrucktexte.Margin = new Padding(3, 3, 3, 3);
            tabPageDrucktexte.Name = "tabPageDrucktexte";
            tabPageDrucktexte.Size = new Size(744, 654);
            tabPageDrucktexte.TabIndex = 3;
            tabPageDrucktexte.Text = "Drucktexte";
            tabPageDrucktexte.UseVisualStyleBackColor = true;
            // 
            // tabDrucktexte
            // 
            tabDrucktexte.AutoSize = true;
            tabDrucktexte.Dock = DockStyle.Fill;
            tabDrucktexte.FormIsLoading = false;
            tabDrucktexte.Location = new Point(0, 0);
            tabDrucktexte.Margin = new Padding(5, 3, 5, 3);
            tabDrucktexte.Name = "tabDrucktexte";
            tabDrucktexte.Size = new Size(744, 654);
            tabDrucktexte.TabIndex = 0;
            // 
            // labelDisplayableBieterCols
            // 
            labelDisplayableBieterCols.AutoSize = true;
            labelDisplayableBieterCols.Location = new Point(10, 698);
            labelDisplayableBieterCols.Margin = new Padding(10, 6, 4, 0);
            labelDisplayableBieterCols.Name = "labelDisplayableBieterCols";
            labelDisplayableBieterCols.Size = new Size(0, 15);
            labelDisplayableBieterCols.TabIndex = 33;
            // 
            // FormSiGePrintPruefliste
            // 
            AcceptButton = buttonPdf;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(760, 722);
            Controls.Add(tableLayoutPanel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(3, 3, 3, 3);
            Name = "FormSiGePrintPruefliste";
            Text = FormTitle;
            FormClosing += FormPrintSiGe_FormClosing;
            Load += FormPrintSiGe_Load;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tabControlPrintOptions.ResumeLayout(false);
            tabPageContent.ResumeLayout(false);
            tableLayoutPanelContent.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            tableLayoutPanelPrintMode.ResumeLayout(false);
            tableLayoutPanelPrintMode.PerformLayout();
            tabPageFormat.ResumeLayout(false);
            tabPageHeaderFooter.ResumeLayout(false);
            tabPageSeite.ResumeLayout(false);
            tabPageDrucktexte.ResumeLayout(false);
            tabPageDrucktexte.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
