/*
 * Shows a tabbed dialog that configures and previews one of three SiGe print types, chosen by the
 * SiGePrintType passed to the constructor. The constructor picks the stored print parameters and
 * item collection for that type. It then edits copies of them: _dp and a copy of the header/footer
 * info. The tab controls fill themselves from these copies in SetForm and write back to them in
 * StorePrintOptions. The preview button stores, validates and commits the settings, builds the
 * report on a worker thread and opens the preview. Closing compares the copies with the stored
 * configuration and asks whether to save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using Baukoordination.DataTypes;
using Baukoordination.Properties;
using Baukoordination.Reporting;
using Baukoordination.UiControls.Print;

namespace Baukoordination;

public class FormSiGePrint : AvaForm
{
    private readonly ReportHandlerSiGe _reportHandler;

    /// <summary>
    /// Source data passed to the report handler together with its Bauteile.
    /// </summary>
    private readonly SiGeClass _data;
    /// <summary>
    /// Item collection chosen by print type: MassnahmenFuture uses ProjectItemsFuture, the other
    /// two types use ProjectItems.
    /// </summary>
    private readonly SiGeItemProjektCollection _posCol;

    private readonly LanbeVio.Config.ProjectConfig _settings;
    /// <summary>
    /// Working copy that the tabs edit. It is built from _dpOrg, so edits do not reach the
    /// configuration until CommitChanges.
    /// </summary>
    private readonly DruckParamsPositionSiGeMassnahmen _dp;
    /// <summary>
    /// Working copy of the header/footer settings. CommitChanges copies it back into
    /// Dc.Config.HeaderFooter.
    /// </summary>
    private readonly LanbeVio.Config.HeaderFooterInfo _hfi;
    /// <summary>
    /// Snapshot of the last stored parameters for this print type. CommitChanges replaces it with a
    /// fresh copy of _dp, which makes IsDirty false again until the next edit.
    /// </summary>
    private DruckParamsPositionSiGeMassnahmen _dpOrg;

    private readonly SiGePrintType _printType;
    /// <summary>
    /// Progress window for the preview run. It is created in buttonPdf_Click and closed there after
    /// the report task ends.
    /// </summary>
    private LengthyOperation? _lengthyOp;

    /// <summary>
    /// Detects unsaved edits in either the print parameters or the header/footer. It is only
    /// meaningful after StorePrintOptions has pulled the current control values into the copies.
    /// </summary>
    private bool IsDirty => !_dpOrg.IsEqual(_dp) || !_hfi.IsEqual(Dc.Config.HeaderFooter);

    /// <summary>
    /// True while SetForm fills the controls, so that UpdateColWidth ignores the change events this
    /// raises.
    /// </summary>
    private bool _formIsLoading;

    /// <summary>
    /// These three constants match the designer's absolute sizes (67, 210, 220) and are rescaled
    /// for DPI in ApplyCustomDpiLayout.
    /// </summary>
    private const int PrintModeRowHeight = 67;
    private const int PrintModeFirstColumnWidth = 210;
    private const int PrintModeSecondColumnWidth = 220;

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
    private TabPrintSiGeMassnahmen tabPrintSiGeMassnahmen;
    private TabPage tabPageFormat;
    private TabFormatSiGeMassnahmen tabFormatSiGeMassnahmen;
    private TabPage tabPageSeite;
    private TabSeitenformat tabSeitenformat;
    private TabPage tabPageDrucktexte;
    private TabDrucktexte tabDrucktexte;
    private GroupBox groupBox1;
    private RadioButton radioButtonMassnahme;
    private RadioButton radioButtonGewerke;
    private TabPage tabPageHeaderFooter;
    private TabKopfFusszeile tabKopfFusszeile;

    /// <summary>
    /// The switch must run before _dp is created, because _dp is copied from the _dpOrg it selects.
    /// InitializeComponent runs last, after all data fields are set.
    /// </summary>
    public FormSiGePrint(DataControl dc, SiGeClass data, SiGePrintType printType) : base(dc,
        FormModeToHelpIndex(printType), false)
    {
        _settings = dc.Config;
        _data = data;
        _printType = printType;
        _hfi = new LanbeVio.Config.HeaderFooterInfo(dc.Config.HeaderFooter);
        switch (printType)
        {
            case SiGePrintType.Massnahmenplan:
                _dpOrg = dc.Config.DpSiGeMassnahmenplan;
                _posCol = data.ProjectItems;
                break;
            case SiGePrintType.MassnahmenCommon:
                _dpOrg = dc.Config.DpSiGeMassnahmenCommon;
                _posCol = data.ProjectItems;
                break;
            case SiGePrintType.MassnahmenFuture:
                _dpOrg = dc.Config.DpSiGeMassnahmenFuture;
                _posCol = data.ProjectItemsFuture;
                break;
        }

        _dp = new DruckParamsPositionSiGeMassnahmen(_dpOrg);
        _reportHandler = new ReportHandlerSiGe(Dc);
        HelpContext = LanbeVio.HelpContext.SiGeTexteErfassen;
        InitializeComponent();
    }

    /// <summary>
    /// Rescales every absolute row and column size set in InitializeComponent to the form's DPI.
    /// Both button columns get the width of an Ok button cell.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        base.ApplyCustomDpiLayout();
        tableLayoutPanel.ColumnStyles[1].Width = AvaLayout.Scale(AvaLayout.GetButtonCellWidth(ButtonRole.Ok), this);
        tableLayoutPanel.ColumnStyles[2].Width = AvaLayout.Scale(AvaLayout.GetButtonCellWidth(ButtonRole.Ok), this);
        tableLayoutPanel.RowStyles[1].Height = AvaLayout.Scale(30, this);
        tableLayoutPanelContent.RowStyles[0].Height = AvaLayout.Scale(PrintModeRowHeight, this);
        tableLayoutPanelPrintMode.ColumnStyles[0].Width =
            AvaLayout.Scale(PrintModeFirstColumnWidth, this);
        tableLayoutPanelPrintMode.ColumnStyles[1].Width =
            AvaLayout.Scale(PrintModeSecondColumnWidth, this);
        tableLayoutPanelPrintMode.RowStyles[0].Height = AvaLayout.Scale(26, this);
    }

    /// <summary>
    /// Fills all tabs and the radio buttons from the working copies. Load errors are collected in
    /// one AvaError and shown at the end.
    /// </summary>
    private void SetForm()
    {
        var ae = InitAvaError();
        if (ae is null )
            return;
        
        _formIsLoading = true;
        
        tabPrintSiGeMassnahmen.SetForm(Dc, _dp, ae);
        tabFormatSiGeMassnahmen.SetForm(Dc, _dp, ae);
        tabKopfFusszeile.SetForm(Dc, _hfi, false, ae);
        tabSeitenformat.SetForm(Dc, _dp, ae);
        tabDrucktexte.SetForm(Dc, _dp, ae);

        // Setting Checked raises CheckedChanged. UpdateColWidth then returns early because
        // _formIsLoading is still true, but UpdateCheckboxEnabled in the handler still runs.
        radioButtonMassnahme.Checked = _dp.PrintByMassnahmen;
        radioButtonGewerke.Checked = !_dp.PrintByMassnahmen;
        
        _formIsLoading = false;

        ae.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen");
    }

    /// <summary>
    /// Returns null for an unknown print type. Every caller treats null as a signal to do nothing.
    /// </summary>
    private AvaError? InitAvaError()
    {
        return _printType switch
        {
            SiGePrintType.Massnahmenplan => new AvaError(Resources.FormSigePrint_Title_SiGe),
            SiGePrintType.MassnahmenCommon => new AvaError(Resources.FormSigePrint_Title_SiGeCommon),
            SiGePrintType.MassnahmenFuture => new AvaError(Resources.FormSigePrint_Title_Future),
            _ => null
        };
    }

    /// <summary>
    /// Adjusts the content and format tabs for the common and future variants. Massnahmenplan keeps
    /// the default layout.
    /// </summary>
    private void SetFormToMode()
    {
        switch (_printType)
        {
            case SiGePrintType.Massnahmenplan:
                break;
            case SiGePrintType.MassnahmenCommon:
                tabPrintSiGeMassnahmen.SetControlToCommonMassnahmen();
                break;
            case SiGePrintType.MassnahmenFuture:

                tabPrintSiGeMassnahmen.SetControlToFutureMassnahmen();
                tabFormatSiGeMassnahmen.SetControlToFutureMassnahmen();
                break;
        }
    }

    /// <summary>
    /// Copies the current control values into _dp and _hfi. The print mode comes from the radio
    /// buttons: radioButtonMassnahme checked means PrintByMassnahmen is true.
    /// </summary>
    private void StorePrintOptions(AvaError ae)
    {
        tabSeitenformat.SaveForm(_dp, ae);
        tabKopfFusszeile.SaveForm(_hfi);
        tabPrintSiGeMassnahmen.SaveForm(_dp, ae);
        tabFormatSiGeMassnahmen.SaveForm(_dp, ae);
        tabDrucktexte.SaveForm(_dp, ae);

        _dp.PrintByMassnahmen = radioButtonMassnahme.Checked;
    }

    /// <summary>
    /// Stores a new copy of _dp, not _dp itself, so that later edits in the dialog do not change
    /// the stored configuration.
    /// </summary>
    private void CommitChanges()
    {
        AVALibrary.PrintUi.TabDrucktexte.CommitData();
        _dpOrg = new DruckParamsPositionSiGeMassnahmen(_dp);
        switch (_printType)
        {
            case SiGePrintType.Massnahmenplan:
                _settings.DpSiGeMassnahmenplan = _dpOrg;
                break;
            case SiGePrintType.MassnahmenCommon:
                _settings.DpSiGeMassnahmenCommon = _dpOrg;
                break;
            case SiGePrintType.MassnahmenFuture:
                _settings.DpSiGeMassnahmenFuture = _dpOrg;
                break;
        }

        Dc.Config.HeaderFooter = new LanbeVio.Config.HeaderFooterInfo(_hfi);
    }

    /// <summary>
    /// SetFormToMode runs before SetForm so the controls are adjusted before values are loaded. The
    /// handlers are attached only after SetForm, so loading does not trigger column-width updates.
    /// </summary>
    private void FormPrintSiGe_Load(object sender, EventArgs e)
    {
        Text = _printType switch
        {
            SiGePrintType.Massnahmenplan => Resources.FormSigePrint_Title_SiGe,
            SiGePrintType.MassnahmenCommon => Resources.FormSigePrint_Title_SiGeCommon,
            SiGePrintType.MassnahmenFuture => Resources.FormSigePrint_Title_Future,
            _ => this.Text
        };

        SetFormToMode();
        SetForm();

        tabSeitenformat.PageValuesChanged += UpdateColWidth;
        tabPrintSiGeMassnahmen.ColCalcOptionChanged += UpdateColWidth;
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Commits the settings before printing, so they stay saved even if report generation fails. If
    /// validation fails, the method returns before committing.
    /// </summary>
    private async void buttonPdf_Click(object sender, EventArgs e)
    {
        var ae = InitAvaError();
        if (ae is null)
            return;
        StorePrintOptions(ae);
        bool valid = ValidateInput(ae);
        // Non-error findings such as the missing-cover warning are shown here as well, before the
        // validity check decides whether to go on.
        if (!ae.IsEmpty())
            ae.ShowReportConfirmationOrError(Dc, "Probleme bei den Druckeinstellungen", "Fehler bei den Druckeinstellungen");
        if (!valid)
            return;

        CommitChanges();
        _lengthyOp = new LengthyOperation(Dc, ae, "");
        _lengthyOp.Show();
        try
        {
            // The report runs on a thread-pool thread while the progress window stays open.
            // Exceptions thrown by the task are recorded in ae instead of propagating.
            await Task.Run(() =>
            {
                _reportHandler.PrintSiGeMassnahmenplan(_data, _posCol, _data.Bauteile,
                    SiGeClass.GetDeckblattPath(RtDocumentTargetFromDataType(_printType)), _printType, _dp, ae);
            });
        }
        catch (Exception ex)
        {
            ae.OnError(ex, "Ausdruck erzeugen");
        }

        _lengthyOp.Close();
        // The preview is launched only when ShowReportWhenError returns true.
        if (ae.ShowReportWhenError(Dc, "Fehler bei der Erzeugung des Ausdrucks"))
            _reportHandler.LaunchReportPreview(GetPrintTypeString());
    }

    /// <summary>
    /// Adds an error for an invalid page format and a warning for a missing cover file. The cover
    /// check runs only when PrintDeckblatt is set. The format tab then adds its own column-width
    /// findings.
    /// </summary>
    private bool ValidateInput(AvaError ae)
    {
        //Validate 
        if (!_dp.IsPageFormatValid())

            ae.OnError(GetPrintTypeString(), ErrorType.Error, "Ungültiges Seitenformat!");

        if (_dp.PrintDeckblatt && !File.Exists(SiGeClass.GetDeckblattPath( RtDocumentTargetFromDataType(_printType))))
            ae.OnError(GetPrintTypeString(), ErrorType.Warning, "Es wurden bisher kein Deckblatt erstellt!");


        tabFormatSiGeMassnahmen.ValidateColWidths(ae);

        return ae.IsSuccessful(false);
    }

    private string GetPrintTypeString()
    {
        return _printType switch
        {
            SiGePrintType.Massnahmenplan => Resources.FormSigePrint_Title_SiGe,
            SiGePrintType.MassnahmenCommon => Resources.FormSigePrint_Title_SiGeCommon,
            SiGePrintType.MassnahmenFuture => Resources.FormSigePrint_Title_Future,
            _ => ""
        };
    }


    /// <summary>
    /// Stores the control values first, so IsDirty compares what the user currently sees. Yes
    /// commits, No discards, and Cancel keeps the form open and skips CancelCommitData.
    /// </summary>
    private void FormPrintSiGe_FormClosing(object sender, FormClosingEventArgs e)
    {
        var ae = InitAvaError();
        if (ae is null )
            return;
        StorePrintOptions(ae);
        ae.ShowReportWhenError(Dc, "Fehler beim Verarbeiten der Druckoptionen", false);

        if (IsDirty)
        {
            var result = AvaMessageBox.Show(Resources.QSaveChangesPrintOptions,
                ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);

            if (result == DialogResult.Yes)
                CommitChanges();
            else if (result == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
        }

        AVALibrary.PrintUi.TabDrucktexte.CancelCommitData();
    }

    /// <summary>
    /// Saves the options before recalculating, so the format tab works from the current page and
    /// column settings.
    /// </summary>
    private void UpdateColWidth(object sender, EventArgs e)
    {
        if (_formIsLoading)
            return;

        var ae = InitAvaError();
        if (ae is null )
            return;

        StorePrintOptions(ae);

        tabFormatSiGeMassnahmen.SetColWidthsEnabled();
        tabFormatSiGeMassnahmen.UpdateColWidths();

        ae.ShowReportWhenError(Dc, "Fehler bei Aktualisierung der Spaltenbreiten", false);
    }

    /// <summary>
    /// Both radio buttons share this handler. The button being unchecked returns early, so each
    /// mode switch is handled once.
    /// </summary>
    private void radioButtonGewerke_CheckedChanged(object sender, EventArgs e)
    {
        if (sender is not RadioButton rb)
            return;

        if (!rb.Checked)
            return;

        UpdateColWidth(sender, e);
        tabPrintSiGeMassnahmen.UpdateCheckboxEnabled(radioButtonMassnahme.Checked);
    }

    /// <summary>
    /// Maps the print type to the rich-text document target used to locate the cover file. Unknown
    /// values fall back to SiGeMassnahmenplan.
    /// </summary>
    private static LanbeVio.AvaText.Documents.RichTextDocumentTarget RtDocumentTargetFromDataType(
        SiGePrintType siGePrint)
    {
        return siGePrint switch
        {
            SiGePrintType.Massnahmenplan => LanbeVio.AvaText.Documents.RichTextDocumentTarget.SiGeMassnahmenplan,
            SiGePrintType.MassnahmenCommon => LanbeVio.AvaText.Documents.RichTextDocumentTarget.SiGeMassnahmenGemeinsam,
            SiGePrintType.MassnahmenFuture => LanbeVio.AvaText.Documents.RichTextDocumentTarget.SiGeMassnahmenZukunft,
            _ => LanbeVio.AvaText.Documents.RichTextDocumentTarget.SiGeMassnahmenplan
        };
    }

    /// <summary>
    /// MassnahmenCommon has no entry of its own and gets the default "0".
    /// </summary>
    private static string FormModeToHelpIndex(SiGePrintType siGePrintType)
    {
        return siGePrintType switch
        {
            SiGePrintType.Massnahmenplan => "4510",
            SiGePrintType.MassnahmenFuture => "25",
            _ => "0"
        };
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: two 106-pixel button columns and a 30-pixel button row, later rescaled by
    /// ApplyCustomDpiLayout. The preview button is the AcceptButton, so Enter triggers it. The
    /// cancel button handles Escape, and closing that way still runs the save prompt.
    /// </summary>
    private void InitializeComponent()
    {
        buttonCancel = new AvaButton();
        buttonPdf = new AvaButton();
        tableLayoutPanel = new TableLayoutPanel();
        tabControlPrintOptions = new TabControl();
        tabPageContent = new TabPage();
        tableLayoutPanelContent = new TableLayoutPanel();
        groupBox1 = new GroupBox();
        tableLayoutPanelPrintMode = new TableLayoutPanel();
        radioButtonMassnahme = new RadioButton();
        radioButtonGewerke = new RadioButton();
        tabPrintSiGeMassnahmen = new TabPrintSiGeMassnahmen();
        tabPageFormat = new TabPage();
        tabFormatSiGeMassnahmen = new TabFormatSiGeMassnahmen();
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
        tableLayoutPanelContent.Controls.Add(tabPrintSiGeMassnahmen, 0, 1);
        tableLayoutPanelContent.Dock = DockStyle.Fill;
        tableLayoutPanelContent.Location = new Point(4, 3);
        tableLayoutPanelContent.Margin = new Padding(0);
        tableLayoutPanelContent.Name = "tableLayoutPanelContent";
        tableLayoutPanelContent.RowCount = 2;
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 67F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelContent.Size = new Size(736, 652);
        tableLayoutPanelContent.TabIndex = 2;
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
        tableLayoutPanelPrintMode.ColumnCount = 3;
        tableLayoutPanelPrintMode.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 210F));
        tableLayoutPanelPrintMode.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220F));
        tableLayoutPanelPrintMode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelPrintMode.Controls.Add(radioButtonGewerke, 0, 0);
        tableLayoutPanelPrintMode.Controls.Add(radioButtonMassnahme, 1, 0);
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
        // tabPrintSiGeMassnahmen
        // 
        tabPrintSiGeMassnahmen.Dock = DockStyle.Fill;
        tabPrintSiGeMassnahmen.FormIsLoading = false;
        tabPrintSiGeMassnahmen.Location = new Point(0, 67);
        tabPrintSiGeMassnahmen.Margin = new Padding(0);
        tabPrintSiGeMassnahmen.Name = "tabPrintSiGeMassnahmen";
        tabPrintSiGeMassnahmen.Size = new Size(736, 585);
        tabPrintSiGeMassnahmen.TabIndex = 0;
        // 
        // tabPageFormat
        // 
        tabPageFormat.Controls.Add(tabFormatSiGeMassnahmen);
        tabPageFormat.Location = new Point(4, 24);
        tabPageFormat.Margin = new Padding(3, 3, 3, 3);
        tabPageFormat.Name = "tabPageFormat";
        tabPageFormat.Padding = new Padding(4, 3, 4, 3);
        tabPageFormat.Size = new Size(744, 654);
        tabPageFormat.TabIndex = 0;
        tabPageFormat.Text = "Format";
        tabPageFormat.UseVisualStyleBackColor = true;
        // 
        // tabFormatSiGeMassnahmen
        // 
        tabFormatSiGeMassnahmen.Dock = DockStyle.Fill;
        tabFormatSiGeMassnahmen.FormIsLoading = false;
        tabFormatSiGeMassnahmen.Location = new Point(4, 3);
        tabFormatSiGeMassnahmen.Margin = new Padding(5, 3, 5, 3);
        tabFormatSiGeMassnahmen.Name = "tabFormatSiGeMassnahmen";
        tabFormatSiGeMassnahmen.Size = new Size(736, 648);
        tabFormatSiGeMassnahmen.TabIndex = 0;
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
        tabSeitenformat.AllowMarginMirror = true;
        tabSeitenformat.FormIsLoading = false;
        tabSeitenformat.Location = new Point(-5, 0);
        tabSeitenformat.Margin = new Padding(5, 3, 5, 3);
        tabSeitenformat.Name = "tabSeitenformat";
        tabSeitenformat.Size = new Size(523, 522);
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
        // FormSiGePrint
        // 
        AcceptButton = buttonPdf;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(760, 722);
        Controls.Add(tableLayoutPanel);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Margin = new Padding(3, 3, 3, 3);
        Name = "FormSiGePrint";
        Text = "SiGe-Maßnahmenplan drucken";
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
}
