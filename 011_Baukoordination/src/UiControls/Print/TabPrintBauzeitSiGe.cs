/*
 * Shows and edits the print options for a construction schedule print with its SiGe breakdown, as
 * a WinForms tab. SetForm copies a DruckParamsBauzeitplan into the check boxes, radio buttons,
 * Bauteil selector, date pickers and date sub-control, and SaveForm writes the controls back into
 * the same kind of object. Both report a wrong params type through AvaError and then change no
 * control or setting. The params object last passed to either is kept in _dp and read by
 * UpdateDateTime, so one of them must have succeeded first. ApplyCustomDpiLayout replaces the
 * designer's fixed row and column sizes with scaled ones.
 */
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using Baukoordination.DataTypes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Baukoordination.UiControls.Print;

/// <summary>
/// Print Tab user control
/// </summary>
public class TabPrintBauzeitSiGe : AvaUserControl, IPrintOptionsInterface
{
    /// <summary>Height of the bottom options row in device pixels at 100% scaling.</summary>
    public const int LogicalBottomOptionsRowHeight = 108;

    /// <summary>
    /// Unscaled heights and width matching the designer values for main rows 0 and 1 and the first
    /// time span column; ApplyCustomDpiLayout scales them.
    /// </summary>
    private const int ContentRowHeight = 224;

    private const int TimeSpanRowHeight = 110;

    private const int TimeSpanOptionColumnWidth = 130;

    #region Fields

    /// <summary>
    /// Params object of the last SetForm or SaveForm call; null after a call with a params object
    /// of another type.
    /// </summary>
    private DruckParamsBauzeitplan _dp;
    /// <summary>
    /// Project data whose Bauteile feed the multi-select control and the saved selection indices.
    /// </summary>
    private SiGeClass _sige;
    private IContainer components;
    private TableLayoutPanel tableLayoutPanelMain;
    private TableLayoutPanel tableLayoutPanelData;
    private TableLayoutPanel tableLayoutPanelTimeScale;
    private TableLayoutPanel tableLayoutPanelTimeSpan;
    private GroupBox groupBoxData;
    private CheckBox checkBoxPrintContentL4;
    private CheckBox checkBoxPrintContentL3;
    private CheckBox checkBoxPrintContentL2;
    private GroupBox groupBoxTimeSpan;
    private RadioButton radioButtonTotal;
    private RadioButton radioButtonLast;
    private Label labelTo;
    private Label labelFrom;
    private GroupBox groupBoxTimeScale;
    private CheckBox checkBoxPrintDay;
    private CheckBox checkBoxPrintWeek;
    private CheckBox checkBoxPrintMonth;
    private CheckBox checkBoxPrintYear;
    private GroupBox groupBoxHeaderFooter;
    private Label labelTotalTimeStart;
    private DateTimePicker dateTimePickerTo;
    private DateTimePicker dateTimePickerFrom;
    private Label labelTotalTimeEnd;
    private PrintOptionDate printOptionDate;
    private CheckBox checkBoxPrintContentL1;
    private GroupBox groupBoxContent;
    private TableLayoutPanel tableLayoutPanePrintOptionContent;
    private CheckBox checkBoxOnlyScheduledMassnahmen;
    private CheckBox checkBoxOnlyUnitedMassnahmen;
    private RadioButton radioButtonBauteileAll;
    private RadioButton radioButtonBauteileSpecific;
    private GroupBox groupBoxNummering;
    private TableLayoutPanel tableLayoutPanelNumbering;
    private RadioButton radioButtonContinuedNumbering;
    private RadioButton radioButtonNoNumbering;
    private RadioButton radioButtonHierachicalNumbering;
    private BauteilMultiSelectControl bauteilMultiSelectControl;
    private CheckBox checkBoxBauteileUnited;

    #endregion
    /// <summary>
    /// True only while SetForm copies stored values into the controls; reset to false at its end.
    /// </summary>
    public bool FormIsLoading { get; set; }

    /// <summary>
    /// Konstruktor
    /// </summary>
    public TabPrintBauzeitSiGe()
    {
        FormIsLoading = false;
        InitializeComponent();
        // Runs after InitializeComponent, once the designer-built controls exist.
        CaptureDesignerLayoutBaseline();
    }

    protected override void ApplyCustomDpiLayout()
    {
        base.ApplyCustomDpiLayout();

        // Overwrites the designer's absolute row heights of 224, 110 and 108 with values scaled
        // for this control.
        tableLayoutPanelMain.RowStyles[0].Height = AvaLayout.Scale(ContentRowHeight, this);
        tableLayoutPanelMain.RowStyles[1].Height = AvaLayout.Scale(TimeSpanRowHeight, this);
        tableLayoutPanelMain.RowStyles[2].SizeType = SizeType.Absolute;
        tableLayoutPanelMain.RowStyles[2].Height = AvaLayout.Scale(LogicalBottomOptionsRowHeight, this);
        // The last row takes whatever height the three fixed rows leave.
        tableLayoutPanelMain.RowStyles[3].SizeType = SizeType.Percent;
        tableLayoutPanelMain.RowStyles[3].Height = 100F;
        // Only the first time span column is fixed. The two date columns share the rest at 50%
        // each. It keeps room for its widest option: "Benutzerdefiniert" in Mono's font was cut.
        tableLayoutPanelTimeSpan.ColumnStyles[0].Width = Math.Max(AvaLayout.Scale(TimeSpanOptionColumnWidth, this),
            radioButtonLast.PreferredSize.Width + radioButtonLast.Margin.Horizontal);
        // The seventh row of the content table is the only row there that gets rescaled.
        tableLayoutPanePrintOptionContent.RowStyles[6].Height = AvaLayout.Scale(30, this);
    }

    #region Methods
    /// <summary>
    /// Sets all ui elements based on the give print params.
    /// </summary>
    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
        // The as-cast yields null for any other params type, so the error branch runs and no
        // control is touched.
        _dp = dp as DruckParamsBauzeitplan;
        if (_dp == null)
            ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.TabPrint_WrongConfigurationObjectLoaded, Array.Empty<object>());
        else
        {
            // Direct cast: dc.SiGe must be a SiGeClass here or the cast throws.
            _sige = (SiGeClass)dc.SiGe;
            FormIsLoading = true;

            SetSettingSpecificTexts();

            // content
            checkBoxPrintContentL1.Checked = _dp.PrintContentL1;
            checkBoxPrintContentL2.Checked = _dp.PrintContentL2;
            checkBoxPrintContentL3.Checked = _dp.PrintContentL3;
            checkBoxPrintContentL4.Checked = _dp.PrintContentL4;

            // bauteil
            bauteilMultiSelectControl.InitControl(dc, _sige.Bauteile, _sige.SelectedBauteil);
            // The stored selection is restored only with more than one index; with zero or one,
            // the selection made by InitControl from _sige.SelectedBauteil stays.
            if (_dp.SelectedBauteile.Count > 1)
            {
                // Keeps the Bauteile whose Index is stored, in the order of _sige.Bauteile; stored
                // indices with no matching Bauteil are dropped.
                List<SiGeBauteil> selected = [.. _sige.Bauteile.Where((SiGeBauteil bt) => _dp.SelectedBauteile.Contains(bt.Index))];
                // If no stored index matches, the control keeps the selection from InitControl.
                if (selected.Count > 0)
                {
                    SiGeBauteilCollection selectedBauteile = [];
                    foreach (SiGeBauteil item in selected)
                    {
                        selectedBauteile.Add(item);
                    }

                    bauteilMultiSelectControl.SelectedBauteile = selectedBauteile;
                }
            }

            // With an empty Bauteil list, all four Bauteil controls are disabled together.
            radioButtonBauteileSpecific.Enabled = checkBoxBauteileUnited.Enabled = bauteilMultiSelectControl.Enabled = radioButtonBauteileAll.Enabled = _sige.Bauteile.Count > 0;
            // Both radio buttons are set explicitly so the state follows the stored flag in either
            // direction.
            radioButtonBauteileSpecific.Checked = _dp.PrintOnlySelectedBauteile;
            radioButtonBauteileAll.Checked = !_dp.PrintOnlySelectedBauteile;
            checkBoxBauteileUnited.Checked = _dp.PrintBauteileUnited;

            checkBoxOnlyScheduledMassnahmen.Checked = _dp.OnlyScheduledMassnahmen;
            checkBoxOnlyUnitedMassnahmen.Checked = _dp.OnlyUnitedMassnahmen;

            // numbering
            if (_dp.PrintModeNummer == PrintEnums.PrintContentNummerierung.Hierachisch)
            {
                // A stored mode matching none of the three branches leaves the numbering radio
                // buttons as they were, the designer default being hierarchical.
                radioButtonHierachicalNumbering.Checked = true;
            }
            else if (_dp.PrintModeNummer == PrintEnums.PrintContentNummerierung.Keine)
            {
                radioButtonNoNumbering.Checked = true;
            }
            else if (_dp.PrintModeNummer == PrintEnums.PrintContentNummerierung.Fortlaufend)
            {
                radioButtonContinuedNumbering.Checked = true;
            }

            // time span
            if (_dp.ShowUserDefinedDuration)
            {
                // Checking this button raises its CheckedChanged handler, which enables the date
                // pickers; checking radioButtonTotal instead unchecks it and disables them.
                radioButtonLast.Checked = true;
            }
            else
            {
                radioButtonTotal.Checked = true;
            }

            // time scale
            checkBoxPrintYear.Checked = _dp.PrintYear;
            checkBoxPrintMonth.Checked = _dp.PrintMonth;
            checkBoxPrintWeek.Checked = _dp.PrintWeek;
            checkBoxPrintDay.Checked = _dp.PrintDay;

            // date
            printOptionDate.SetForm(_dp);

            FormIsLoading = false;
        }
    }

    /// <summary>
    /// Needs _dp from a prior successful SetForm or SaveForm. Fills the pickers with the stored
    /// user-defined dates and the labels with the schedule's own overall span.
    /// </summary>
    public void UpdateDateTime(List<BauzeitData.ZeitAbschnitt> bzData, AvaError ae)
    {
        // Each picker shows the stored date when it is valid, otherwise the start or end computed
        // from bzData, with the pickers' MinDate and MaxDate passed as bounds.
        DateTime userFrom = (_dp.UserDefinedStartDate.IsValid() ? _dp.UserDefinedStartDate.ToDateTime() : BauzeitData.GetStartDate(bzData, dateTimePickerFrom.MinDate, dateTimePickerFrom.MaxDate, ae).ToDateTime());
        DateTime userTo = (_dp.UserDefinedEndDate.IsValid() ? _dp.UserDefinedEndDate.ToDateTime() : BauzeitData.GetEndDate(bzData, dateTimePickerTo.MinDate, dateTimePickerTo.MaxDate, ae).ToDateTime());
        dateTimePickerFrom.Value = userFrom;
        dateTimePickerTo.Value = userTo;

        // When a stored date was used for the picker, the label value is recomputed from bzData,
        // so both labels always show the computed span.
        if (_dp.UserDefinedStartDate.IsValid())
        {
            userFrom = BauzeitData.GetStartDate(bzData, dateTimePickerFrom.MinDate, dateTimePickerFrom.MaxDate, ae).ToDateTime();
        }
        if (_dp.UserDefinedEndDate.IsValid())
        {
            userTo = BauzeitData.GetEndDate(bzData, dateTimePickerTo.MinDate, dateTimePickerTo.MaxDate, ae).ToDateTime();
        }

        labelTotalTimeStart.Text = userFrom.ToLongDateString();
        labelTotalTimeEnd.Text = userTo.ToLongDateString();
    }

    private void SetSettingSpecificTexts()
    {
        // Uses the setting-specific plural names, replacing the designer's fixed German captions.
        checkBoxPrintContentL1.Text = VersionSpecific.SiGeBauteilPlural;
        checkBoxPrintContentL2.Text = VersionSpecific.SiGeLeistungPlural;
        checkBoxPrintContentL3.Text = VersionSpecific.SiGeGefahrPlural;
        checkBoxPrintContentL4.Text = VersionSpecific.SiGeMassnahmePlural;
    }

    /// <summary>
    /// Saves a set print parameters based on the options set ionto ui elements.
    /// </summary>
    public void SaveForm(DruckParams dp, AvaError ae)
    {
        _dp = dp as DruckParamsBauzeitplan;
        if (_dp == null)
            ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.TabPrint_WrongConfigurationObjectLoaded, Array.Empty<object>());
        else
        {
            // content
            _dp.PrintContentL1 = checkBoxPrintContentL1.Checked;
            _dp.PrintContentL2 = checkBoxPrintContentL2.Checked;
            _dp.PrintContentL3 = checkBoxPrintContentL3.Checked;
            _dp.PrintContentL4 = checkBoxPrintContentL4.Checked;

            // Indices of all currently selected Bauteile are saved even when "all Bauteile" is
            // chosen, so the selection survives for later use.
            _dp.SelectedBauteile = bauteilMultiSelectControl.SelectedBauteile.Select(x => x.Index).ToList();
            _dp.PrintOnlySelectedBauteile = radioButtonBauteileSpecific.Checked;
            _dp.PrintBauteileUnited = checkBoxBauteileUnited.Checked;

            _dp.OnlyScheduledMassnahmen = checkBoxOnlyScheduledMassnahmen.Checked;
            _dp.OnlyUnitedMassnahmen = checkBoxOnlyUnitedMassnahmen.Checked;

            // numbering
            if (radioButtonHierachicalNumbering.Checked)
            {
                // If no numbering radio button is checked, PrintModeNummer keeps its previous
                // value.
                _dp.PrintModeNummer = PrintEnums.PrintContentNummerierung.Hierachisch;
            }
            else if (radioButtonNoNumbering.Checked)
            {
                _dp.PrintModeNummer = PrintEnums.PrintContentNummerierung.Keine;
            }
            else if (radioButtonContinuedNumbering.Checked)
            {
                _dp.PrintModeNummer = PrintEnums.PrintContentNummerierung.Fortlaufend;
            }

            // time span
            _dp.ShowUserDefinedDuration = radioButtonLast.Checked;
            // Only a chosen range is stored: with the overall range the pickers show the
            // schedule's span, which the stored dates must not replace (they are then kept).
            if (radioButtonLast.Checked)
            {
                // With the overall range chosen, the earlier stored start and end dates stay as
                // they were.
                _dp.UserDefinedStartDate = new AvaDateTime(dateTimePickerFrom.Value, false);
                _dp.UserDefinedEndDate = new AvaDateTime(dateTimePickerTo.Value, false);
            }

            // time scale
            _dp.PrintYear = checkBoxPrintYear.Checked;
            _dp.PrintMonth = checkBoxPrintMonth.Checked;
            _dp.PrintWeek = checkBoxPrintWeek.Checked;
            _dp.PrintDay = checkBoxPrintDay.Checked;

            // date
            printOptionDate.SaveForm(_dp);
        }
    }
    #endregion

    #region EventHandling
    private void radioButtonLast_CheckedChanged(object sender, EventArgs e)
    {
        // Both pickers are editable only while the user-defined range is selected.
        dateTimePickerTo.Enabled = dateTimePickerFrom.Enabled = radioButtonLast.Checked;
    }
    #endregion

    #region IDisposable Unterstützung
    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        // Only managed disposal releases the component container; base.Dispose then runs in every
        // case.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region Vom Komponenten-Designer generierter Code
    /// <summary>
    /// Designer code. The main table places data at column 0 row 0, content across columns 1 and 2
    /// of row 0, time span across all three columns of row 1, time scale at column 1 row 2, and
    /// header/footer at column 2 row 2. The defaults set here (user-defined range, hierarchical
    /// numbering, all Bauteile, every scale but year) show until SetForm runs. Its fixed sizes are
    /// the unscaled ones that ApplyCustomDpiLayout later overwrites.
    /// </summary>
    private void InitializeComponent()
    {
        SiGeBauteilCollection siGeBauteilCollection1 = new SiGeBauteilCollection();
        tableLayoutPanelMain = new TableLayoutPanel();
        groupBoxTimeScale = new GroupBox();
        tableLayoutPanelTimeScale = new TableLayoutPanel();
        checkBoxPrintDay = new CheckBox();
        checkBoxPrintWeek = new CheckBox();
        checkBoxPrintMonth = new CheckBox();
        checkBoxPrintYear = new CheckBox();
        groupBoxData = new GroupBox();
        tableLayoutPanelData = new TableLayoutPanel();
        checkBoxPrintContentL4 = new CheckBox();
        checkBoxPrintContentL3 = new CheckBox();
        checkBoxPrintContentL2 = new CheckBox();
        checkBoxPrintContentL1 = new CheckBox();
        groupBoxTimeSpan = new GroupBox();
        tableLayoutPanelTimeSpan = new TableLayoutPanel();
        labelTotalTimeEnd = new Label();
        dateTimePickerTo = new DateTimePicker();
        dateTimePickerFrom = new DateTimePicker();
        labelTotalTimeStart = new Label();
        radioButtonTotal = new RadioButton();
        radioButtonLast = new RadioButton();
        labelTo = new Label();
        labelFrom = new Label();
        groupBoxHeaderFooter = new GroupBox();
        printOptionDate = new PrintOptionDate();
        groupBoxContent = new GroupBox();
        tableLayoutPanePrintOptionContent = new TableLayoutPanel();
        checkBoxOnlyScheduledMassnahmen = new CheckBox();
        checkBoxOnlyUnitedMassnahmen = new CheckBox();
        radioButtonBauteileSpecific = new RadioButton();
        radioButtonBauteileAll = new RadioButton();
        bauteilMultiSelectControl = new BauteilMultiSelectControl();
        groupBoxNummering = new GroupBox();
        tableLayoutPanelNumbering = new TableLayoutPanel();
        radioButtonContinuedNumbering = new RadioButton();
        radioButtonNoNumbering = new RadioButton();
        radioButtonHierachicalNumbering = new RadioButton();
        checkBoxBauteileUnited = new CheckBox();
        tableLayoutPanelMain.SuspendLayout();
        groupBoxTimeScale.SuspendLayout();
        tableLayoutPanelTimeScale.SuspendLayout();
        groupBoxData.SuspendLayout();
        tableLayoutPanelData.SuspendLayout();
        groupBoxTimeSpan.SuspendLayout();
        tableLayoutPanelTimeSpan.SuspendLayout();
        groupBoxHeaderFooter.SuspendLayout();
        groupBoxContent.SuspendLayout();
        tableLayoutPanePrintOptionContent.SuspendLayout();
        groupBoxNummering.SuspendLayout();
        tableLayoutPanelNumbering.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        tableLayoutPanelMain.ColumnCount = 3;
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.Controls.Add(groupBoxTimeScale, 1, 2);
        tableLayoutPanelMain.Controls.Add(groupBoxData, 0, 0);
        tableLayoutPanelMain.Controls.Add(groupBoxTimeSpan, 0, 1);
        tableLayoutPanelMain.Controls.Add(groupBoxHeaderFooter, 2, 2);
        tableLayoutPanelMain.Controls.Add(groupBoxContent, 1, 0);
        tableLayoutPanelMain.Dock = DockStyle.Fill;
        tableLayoutPanelMain.Location = new Point(0, 0);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 4;
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 224F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 110F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 108F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.Size = new Size(575, 442);
        tableLayoutPanelMain.TabIndex = 0;
        // 
        // groupBoxTimeScale
        // 
        groupBoxTimeScale.Controls.Add(tableLayoutPanelTimeScale);
        groupBoxTimeScale.Dock = DockStyle.Fill;
        groupBoxTimeScale.Location = new Point(143, 337);
        groupBoxTimeScale.Name = "groupBoxTimeScale";
        groupBoxTimeScale.Padding = new Padding(3);
        groupBoxTimeScale.Size = new Size(244, 102);
        groupBoxTimeScale.TabIndex = 35;
        groupBoxTimeScale.TabStop = false;
        groupBoxTimeScale.Text = "Zeitskalen";
        // 
        // tableLayoutPanelTimeScale
        // 
        tableLayoutPanelTimeScale.ColumnCount = 2;
        tableLayoutPanelTimeScale.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelTimeScale.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelTimeScale.Controls.Add(checkBoxPrintYear, 0, 0);
        tableLayoutPanelTimeScale.Controls.Add(checkBoxPrintWeek, 1, 0);
        tableLayoutPanelTimeScale.Controls.Add(checkBoxPrintMonth, 0, 1);
        tableLayoutPanelTimeScale.Controls.Add(checkBoxPrintDay, 1, 1);
        tableLayoutPanelTimeScale.Dock = DockStyle.Fill;
        tableLayoutPanelTimeScale.Location = new Point(3, 20);
        tableLayoutPanelTimeScale.Margin = new Padding(0);
        tableLayoutPanelTimeScale.Name = "tableLayoutPanelTimeScale";
        tableLayoutPanelTimeScale.RowCount = 3;
        tableLayoutPanelTimeScale.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelTimeScale.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelTimeScale.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelTimeScale.Size = new Size(238, 79);
        tableLayoutPanelTimeScale.TabIndex = 0;
        // 
        // checkBoxPrintDay
        // 
        checkBoxPrintDay.AutoSize = true;
        checkBoxPrintDay.Checked = true;
        checkBoxPrintDay.CheckState = CheckState.Checked;
        checkBoxPrintDay.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPrintDay.Location = new Point(122, 26);
        checkBoxPrintDay.Margin = new Padding(3, 0, 3, 0);
        checkBoxPrintDay.Name = "checkBoxPrintDay";
        checkBoxPrintDay.Size = new Size(45, 26);
        checkBoxPrintDay.TabIndex = 3;
        checkBoxPrintDay.Text = "Tag";
        checkBoxPrintDay.UseVisualStyleBackColor = true;
        // 
        // checkBoxPrintWeek
        // 
        checkBoxPrintWeek.AutoSize = true;
        checkBoxPrintWeek.Checked = true;
        checkBoxPrintWeek.CheckState = CheckState.Checked;
        checkBoxPrintWeek.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPrintWeek.Location = new Point(122, 0);
        checkBoxPrintWeek.Margin = new Padding(3, 0, 3, 0);
        checkBoxPrintWeek.Name = "checkBoxPrintWeek";
        checkBoxPrintWeek.Size = new Size(61, 26);
        checkBoxPrintWeek.TabIndex = 2;
        checkBoxPrintWeek.Text = "Woche";
        checkBoxPrintWeek.UseVisualStyleBackColor = true;
        // 
        // checkBoxPrintMonth
        // 
        checkBoxPrintMonth.AutoSize = true;
        checkBoxPrintMonth.Checked = true;
        checkBoxPrintMonth.CheckState = CheckState.Checked;
        checkBoxPrintMonth.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPrintMonth.Location = new Point(3, 26);
        checkBoxPrintMonth.Margin = new Padding(3, 0, 3, 0);
        checkBoxPrintMonth.Name = "checkBoxPrintMonth";
        checkBoxPrintMonth.Size = new Size(56, 26);
        checkBoxPrintMonth.TabIndex = 1;
        checkBoxPrintMonth.Text = "Monat";
        checkBoxPrintMonth.UseVisualStyleBackColor = true;
        // 
        // checkBoxPrintYear
        // 
        checkBoxPrintYear.AutoSize = true;
        checkBoxPrintYear.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPrintYear.Location = new Point(3, 0);
        checkBoxPrintYear.Margin = new Padding(3, 0, 3, 0);
        checkBoxPrintYear.Name = "checkBoxPrintYear";
        checkBoxPrintYear.Size = new Size(46, 26);
        checkBoxPrintYear.TabIndex = 0;
        checkBoxPrintYear.Text = "Jahr";
        checkBoxPrintYear.UseVisualStyleBackColor = true;
        // 
        // groupBoxData
        // 
        groupBoxData.Controls.Add(tableLayoutPanelData);
        groupBoxData.Dock = DockStyle.Fill;
        groupBoxData.ForeColor = SystemColors.ControlText;
        groupBoxData.Location = new Point(3, 3);
        groupBoxData.Name = "groupBoxData";
        groupBoxData.Padding = new Padding(3);
        groupBoxData.Size = new Size(134, 218);
        groupBoxData.TabIndex = 16;
        groupBoxData.TabStop = false;
        groupBoxData.Text = "Daten";
        // 
        // tableLayoutPanelData
        // 
        tableLayoutPanelData.ColumnCount = 1;
        tableLayoutPanelData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelData.Controls.Add(checkBoxPrintContentL1, 0, 0);
        tableLayoutPanelData.Controls.Add(checkBoxPrintContentL2, 0, 1);
        tableLayoutPanelData.Controls.Add(checkBoxPrintContentL3, 0, 2);
        tableLayoutPanelData.Controls.Add(checkBoxPrintContentL4, 0, 3);
        tableLayoutPanelData.Dock = DockStyle.Fill;
        tableLayoutPanelData.Location = new Point(3, 20);
        tableLayoutPanelData.Margin = new Padding(0);
        tableLayoutPanelData.Name = "tableLayoutPanelData";
        tableLayoutPanelData.RowCount = 5;
        tableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelData.Size = new Size(128, 195);
        tableLayoutPanelData.TabIndex = 0;
        // 
        // checkBoxPrintContentL4
        // 
        checkBoxPrintContentL4.AutoSize = true;
        checkBoxPrintContentL4.Checked = true;
        checkBoxPrintContentL4.CheckState = CheckState.Checked;
        checkBoxPrintContentL4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPrintContentL4.Location = new Point(3, 78);
        checkBoxPrintContentL4.Margin = new Padding(3, 0, 3, 0);
        checkBoxPrintContentL4.Name = "checkBoxPrintContentL4";
        checkBoxPrintContentL4.Size = new Size(85, 26);
        checkBoxPrintContentL4.TabIndex = 3;
        checkBoxPrintContentL4.Text = "Maßnahmen";
        checkBoxPrintContentL4.UseVisualStyleBackColor = true;
        // 
        // checkBoxPrintContentL3
        // 
        checkBoxPrintContentL3.AutoSize = true;
        checkBoxPrintContentL3.Checked = true;
        checkBoxPrintContentL3.CheckState = CheckState.Checked;
        checkBoxPrintContentL3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPrintContentL3.Location = new Point(3, 52);
        checkBoxPrintContentL3.Margin = new Padding(3, 0, 3, 0);
        checkBoxPrintContentL3.Name = "checkBoxPrintContentL3";
        checkBoxPrintContentL3.Size = new Size(70, 26);
        checkBoxPrintContentL3.TabIndex = 2;
        checkBoxPrintContentL3.Text = "Gefahren";
        checkBoxPrintContentL3.UseVisualStyleBackColor = true;
        // 
        // checkBoxPrintContentL2
        // 
        checkBoxPrintContentL2.AutoSize = true;
        checkBoxPrintContentL2.Checked = true;
        checkBoxPrintContentL2.CheckState = CheckState.Checked;
        checkBoxPrintContentL2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPrintContentL2.Location = new Point(3, 26);
        checkBoxPrintContentL2.Margin = new Padding(3, 0, 3, 0);
        checkBoxPrintContentL2.Name = "checkBoxPrintContentL2";
        checkBoxPrintContentL2.Size = new Size(78, 26);
        checkBoxPrintContentL2.TabIndex = 1;
        checkBoxPrintContentL2.Text = "Leistungen";
        checkBoxPrintContentL2.UseVisualStyleBackColor = true;
        // 
        // checkBoxPrintContentL1
        // 
        checkBoxPrintContentL1.AutoSize = true;
        checkBoxPrintContentL1.Checked = true;
        checkBoxPrintContentL1.CheckState = CheckState.Checked;
        checkBoxPrintContentL1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPrintContentL1.Location = new Point(3, 0);
        checkBoxPrintContentL1.Margin = new Padding(3, 0, 3, 0);
        checkBoxPrintContentL1.Name = "checkBoxPrintContentL1";
        checkBoxPrintContentL1.Size = new Size(58, 26);
        checkBoxPrintContentL1.TabIndex = 0;
        checkBoxPrintContentL1.Text = "Bauteil";
        checkBoxPrintContentL1.UseVisualStyleBackColor = true;
        // 
        // groupBoxTimeSpan
        // 
        tableLayoutPanelMain.SetColumnSpan(groupBoxTimeSpan, 3);
        groupBoxTimeSpan.Controls.Add(tableLayoutPanelTimeSpan);
        groupBoxTimeSpan.Dock = DockStyle.Fill;
        groupBoxTimeSpan.Location = new Point(3, 227);
        groupBoxTimeSpan.Name = "groupBoxTimeSpan";
        groupBoxTimeSpan.Padding = new Padding(3);
        groupBoxTimeSpan.Size = new Size(569, 104);
        groupBoxTimeSpan.TabIndex = 17;
        groupBoxTimeSpan.TabStop = false;
        groupBoxTimeSpan.Text = "Zeitraum";
        // 
        // tableLayoutPanelTimeSpan
        // 
        tableLayoutPanelTimeSpan.ColumnCount = 3;
        tableLayoutPanelTimeSpan.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
        tableLayoutPanelTimeSpan.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelTimeSpan.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelTimeSpan.Controls.Add(labelFrom, 1, 0);
        tableLayoutPanelTimeSpan.Controls.Add(labelTo, 2, 0);
        tableLayoutPanelTimeSpan.Controls.Add(radioButtonLast, 0, 1);
        tableLayoutPanelTimeSpan.Controls.Add(dateTimePickerFrom, 1, 1);
        tableLayoutPanelTimeSpan.Controls.Add(dateTimePickerTo, 2, 1);
        tableLayoutPanelTimeSpan.Controls.Add(radioButtonTotal, 0, 2);
        tableLayoutPanelTimeSpan.Controls.Add(labelTotalTimeStart, 1, 2);
        tableLayoutPanelTimeSpan.Controls.Add(labelTotalTimeEnd, 2, 2);
        tableLayoutPanelTimeSpan.Dock = DockStyle.Fill;
        tableLayoutPanelTimeSpan.Location = new Point(3, 20);
        tableLayoutPanelTimeSpan.Margin = new Padding(0);
        tableLayoutPanelTimeSpan.Name = "tableLayoutPanelTimeSpan";
        tableLayoutPanelTimeSpan.RowCount = 3;
        tableLayoutPanelTimeSpan.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        tableLayoutPanelTimeSpan.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelTimeSpan.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelTimeSpan.Size = new Size(563, 81);
        tableLayoutPanelTimeSpan.TabIndex = 0;
        // 
        // labelTotalTimeEnd
        // 
        labelTotalTimeEnd.AutoSize = true;
        labelTotalTimeEnd.Anchor = AnchorStyles.Left;
        labelTotalTimeEnd.Location = new Point(348, 56);
        labelTotalTimeEnd.Margin = new Padding(3, 0, 3, 0);
        labelTotalTimeEnd.Name = "labelTotalTimeEnd";
        labelTotalTimeEnd.Size = new Size(61, 13);
        labelTotalTimeEnd.TabIndex = 9;
        labelTotalTimeEnd.Text = "01.01.2001";
        // 
        // dateTimePickerTo
        // 
        dateTimePickerTo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        dateTimePickerTo.Location = new Point(348, 23);
        dateTimePickerTo.Margin = new Padding(3);
        dateTimePickerTo.MaxDate = new DateTime(2100, 12, 31, 0, 0, 0, 0);
        dateTimePickerTo.MinDate = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        dateTimePickerTo.Name = "dateTimePickerTo";
        dateTimePickerTo.Size = new Size(209, 24);
        dateTimePickerTo.TabIndex = 8;
        // 
        // dateTimePickerFrom
        // 
        dateTimePickerFrom.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        dateTimePickerFrom.Location = new Point(133, 23);
        dateTimePickerFrom.Margin = new Padding(3);
        dateTimePickerFrom.MaxDate = new DateTime(2100, 12, 31, 0, 0, 0, 0);
        dateTimePickerFrom.MinDate = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        dateTimePickerFrom.Name = "dateTimePickerFrom";
        dateTimePickerFrom.Size = new Size(209, 24);
        dateTimePickerFrom.TabIndex = 7;
        // 
        // labelTotalTimeStart
        // 
        labelTotalTimeStart.AutoSize = true;
        labelTotalTimeStart.Anchor = AnchorStyles.Left;
        labelTotalTimeStart.Location = new Point(133, 56);
        labelTotalTimeStart.Margin = new Padding(3, 0, 3, 0);
        labelTotalTimeStart.Name = "labelTotalTimeStart";
        labelTotalTimeStart.Size = new Size(61, 13);
        labelTotalTimeStart.TabIndex = 6;
        labelTotalTimeStart.Text = "01.01.2001";
        // 
        // radioButtonTotal
        // 
        radioButtonTotal.AutoSize = true;
        radioButtonTotal.Anchor = AnchorStyles.Left;
        radioButtonTotal.Location = new Point(3, 56);
        radioButtonTotal.Margin = new Padding(3, 2, 3, 2);
        radioButtonTotal.Name = "radioButtonTotal";
        radioButtonTotal.Size = new Size(61, 17);
        radioButtonTotal.TabIndex = 3;
        radioButtonTotal.Text = "Gesamt";
        radioButtonTotal.UseVisualStyleBackColor = true;
        // 
        // radioButtonLast
        // 
        radioButtonLast.AutoSize = true;
        radioButtonLast.Checked = true;
        radioButtonLast.Anchor = AnchorStyles.Left;
        radioButtonLast.Location = new Point(3, 26);
        radioButtonLast.Margin = new Padding(3, 2, 3, 2);
        radioButtonLast.Name = "radioButtonLast";
        radioButtonLast.Size = new Size(104, 17);
        radioButtonLast.TabIndex = 2;
        radioButtonLast.TabStop = true;
        radioButtonLast.Text = "Benutzerdefiniert";
        radioButtonLast.UseVisualStyleBackColor = true;
        radioButtonLast.CheckedChanged += new EventHandler(radioButtonLast_CheckedChanged);
        // 
        // labelTo
        // 
        labelTo.AutoSize = true;
        labelTo.Anchor = AnchorStyles.Left;
        labelTo.Location = new Point(348, 2);
        labelTo.Margin = new Padding(3, 0, 3, 0);
        labelTo.Name = "labelTo";
        labelTo.Size = new Size(21, 13);
        labelTo.TabIndex = 1;
        labelTo.Text = "Bis";
        // 
        // labelFrom
        // 
        labelFrom.AutoSize = true;
        labelFrom.Anchor = AnchorStyles.Left;
        labelFrom.Location = new Point(133, 2);
        labelFrom.Margin = new Padding(3, 0, 3, 0);
        labelFrom.Name = "labelFrom";
        labelFrom.Size = new Size(26, 13);
        labelFrom.TabIndex = 0;
        labelFrom.Text = "Von";
        // 
        // groupBoxHeaderFooter
        // 
        groupBoxHeaderFooter.Controls.Add(printOptionDate);
        groupBoxHeaderFooter.Dock = DockStyle.Fill;
        groupBoxHeaderFooter.Location = new Point(393, 337);
        groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
        groupBoxHeaderFooter.Size = new Size(179, 102);
        groupBoxHeaderFooter.TabIndex = 38;
        groupBoxHeaderFooter.TabStop = false;
        groupBoxHeaderFooter.Text = "Kopf - und Fußzeile";
        // 
        // printOptionDate
        // 
        printOptionDate.Dock = DockStyle.Fill;
        printOptionDate.Location = new Point(3, 16);
        printOptionDate.Margin = new Padding(0);
        printOptionDate.Name = "printOptionDate";
        printOptionDate.Size = new Size(173, 83);
        printOptionDate.TabIndex = 0;
        // 
        // groupBoxContent
        // 
        tableLayoutPanelMain.SetColumnSpan(groupBoxContent, 2);
        groupBoxContent.Controls.Add(tableLayoutPanePrintOptionContent);
        groupBoxContent.Dock = DockStyle.Fill;
        groupBoxContent.Location = new Point(143, 3);
        groupBoxContent.Margin = new Padding(3);
        groupBoxContent.Name = "groupBoxContent";
        groupBoxContent.Padding = new Padding(3);
        groupBoxContent.Size = new Size(429, 218);
        groupBoxContent.TabIndex = 39;
        groupBoxContent.TabStop = false;
        groupBoxContent.Text = "Inhalt";
        // 
        // tableLayoutPanePrintOptionContent
        // 
        tableLayoutPanePrintOptionContent.ColumnCount = 3;
        tableLayoutPanePrintOptionContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 105F));
        tableLayoutPanePrintOptionContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanePrintOptionContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
        tableLayoutPanePrintOptionContent.Controls.Add(checkBoxOnlyScheduledMassnahmen, 0, 4);
        tableLayoutPanePrintOptionContent.Controls.Add(checkBoxOnlyUnitedMassnahmen, 0, 5);
        tableLayoutPanePrintOptionContent.Controls.Add(radioButtonBauteileSpecific, 0, 1);
        tableLayoutPanePrintOptionContent.Controls.Add(radioButtonBauteileAll, 0, 0);
        tableLayoutPanePrintOptionContent.Controls.Add(bauteilMultiSelectControl, 1, 0);
        tableLayoutPanePrintOptionContent.Controls.Add(groupBoxNummering, 2, 3);
        tableLayoutPanePrintOptionContent.Controls.Add(checkBoxBauteileUnited, 0, 3);
        tableLayoutPanePrintOptionContent.Dock = DockStyle.Fill;
        tableLayoutPanePrintOptionContent.Location = new Point(3, 20);
        tableLayoutPanePrintOptionContent.Margin = new Padding(0);
        tableLayoutPanePrintOptionContent.Name = "tableLayoutPanePrintOptionContent";
        tableLayoutPanePrintOptionContent.RowCount = 7;
        tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanePrintOptionContent.Size = new Size(423, 195);
        tableLayoutPanePrintOptionContent.TabIndex = 29;
        // 
        // checkBoxOnlyScheduledMassnahmen
        // 
        checkBoxOnlyScheduledMassnahmen.AutoSize = true;
        tableLayoutPanePrintOptionContent.SetColumnSpan(checkBoxOnlyScheduledMassnahmen, 2);
        checkBoxOnlyScheduledMassnahmen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxOnlyScheduledMassnahmen.Location = new Point(3, 112);
        checkBoxOnlyScheduledMassnahmen.Margin = new Padding(3, 0, 3, 0);
        checkBoxOnlyScheduledMassnahmen.Name = "checkBoxOnlyScheduledMassnahmen";
        checkBoxOnlyScheduledMassnahmen.Size = new Size(249, 17);
        checkBoxOnlyScheduledMassnahmen.TabIndex = 2;
        checkBoxOnlyScheduledMassnahmen.Text = "Nur Maßnahmen mit Zeitplan";
        checkBoxOnlyScheduledMassnahmen.UseVisualStyleBackColor = true;
        // 
        // checkBoxOnlyUnitedMassnahmen
        // 
        checkBoxOnlyUnitedMassnahmen.AutoSize = true;
        tableLayoutPanePrintOptionContent.SetColumnSpan(checkBoxOnlyUnitedMassnahmen, 2);
        checkBoxOnlyUnitedMassnahmen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxOnlyUnitedMassnahmen.Location = new Point(3, 135);
        checkBoxOnlyUnitedMassnahmen.Margin = new Padding(3, 0, 3, 0);
        checkBoxOnlyUnitedMassnahmen.Name = "checkBoxOnlyUnitedMassnahmen";
        checkBoxOnlyUnitedMassnahmen.Size = new Size(249, 17);
        checkBoxOnlyUnitedMassnahmen.TabIndex = 22;
        checkBoxOnlyUnitedMassnahmen.Text = "nur gemeinsame Maßnahmen";
        checkBoxOnlyUnitedMassnahmen.UseVisualStyleBackColor = true;
        // 
        // radioButtonBauteileSpecific
        // 
        radioButtonBauteileSpecific.AutoSize = true;
        radioButtonBauteileSpecific.Location = new Point(3, 30);
        radioButtonBauteileSpecific.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonBauteileSpecific.Margin = new Padding(3, 0, 3, 0);
        radioButtonBauteileSpecific.Name = "radioButtonBauteileSpecific";
        radioButtonBauteileSpecific.Size = new Size(99, 21);
        radioButtonBauteileSpecific.TabIndex = 25;
        radioButtonBauteileSpecific.Text = "Gewählte(s)";
        radioButtonBauteileSpecific.UseVisualStyleBackColor = true;
        // 
        // radioButtonBauteileAll
        // 
        radioButtonBauteileAll.AutoSize = true;
        radioButtonBauteileAll.Checked = true;
        radioButtonBauteileAll.Location = new Point(3, 3);
        radioButtonBauteileAll.Anchor = AnchorStyles.Left;
        radioButtonBauteileAll.Margin = new Padding(3, 2, 3, 2);
        radioButtonBauteileAll.Name = "radioButtonBauteileAll";
        radioButtonBauteileAll.Size = new Size(99, 21);
        radioButtonBauteileAll.TabIndex = 24;
        radioButtonBauteileAll.TabStop = true;
        radioButtonBauteileAll.Text = "Alle Bauteile";
        radioButtonBauteileAll.UseVisualStyleBackColor = true;
        // 
        // bauteilMultiSelectControl
        // 
        tableLayoutPanePrintOptionContent.SetColumnSpan(bauteilMultiSelectControl, 2);
        bauteilMultiSelectControl.Dock = DockStyle.Fill;
        bauteilMultiSelectControl.Location = new Point(108, 3);
        bauteilMultiSelectControl.Name = "bauteilMultiSelectControl";
        tableLayoutPanePrintOptionContent.SetRowSpan(bauteilMultiSelectControl, 3);
        bauteilMultiSelectControl.SelectedBauteile = siGeBauteilCollection1;
        bauteilMultiSelectControl.Size = new Size(312, 80);
        bauteilMultiSelectControl.TabIndex = 27;
        // 
        // groupBoxNummering
        // 
        groupBoxNummering.Controls.Add(tableLayoutPanelNumbering);
        groupBoxNummering.Dock = DockStyle.Fill;
        groupBoxNummering.Location = new Point(226, 89);
        groupBoxNummering.Margin = new Padding(3);
        groupBoxNummering.Name = "groupBoxNummering";
        groupBoxNummering.Padding = new Padding(3);
        tableLayoutPanePrintOptionContent.SetRowSpan(groupBoxNummering, 4);
        groupBoxNummering.Size = new Size(194, 102);
        groupBoxNummering.TabIndex = 40;
        groupBoxNummering.TabStop = false;
        groupBoxNummering.Text = "Nummerierung";
        // 
        // tableLayoutPanelNumbering
        // 
        tableLayoutPanelNumbering.ColumnCount = 1;
        tableLayoutPanelNumbering.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelNumbering.Controls.Add(radioButtonContinuedNumbering, 0, 0);
        tableLayoutPanelNumbering.Controls.Add(radioButtonNoNumbering, 0, 2);
        tableLayoutPanelNumbering.Controls.Add(radioButtonHierachicalNumbering, 0, 1);
        tableLayoutPanelNumbering.Dock = DockStyle.Fill;
        tableLayoutPanelNumbering.Location = new Point(3, 20);
        tableLayoutPanelNumbering.Margin = new Padding(0);
        tableLayoutPanelNumbering.Name = "tableLayoutPanelNumbering";
        tableLayoutPanelNumbering.RowCount = 4;
        tableLayoutPanelNumbering.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelNumbering.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelNumbering.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelNumbering.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelNumbering.Size = new Size(188, 79);
        tableLayoutPanelNumbering.TabIndex = 13;
        // 
        // radioButtonContinuedNumbering
        // 
        radioButtonContinuedNumbering.AutoSize = true;
        radioButtonContinuedNumbering.ForeColor = SystemColors.ControlText;
        radioButtonContinuedNumbering.Location = new Point(3, 1);
        radioButtonContinuedNumbering.Margin = new Padding(3, 0, 2, 0);
        radioButtonContinuedNumbering.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonContinuedNumbering.Name = "radioButtonContinuedNumbering";
        radioButtonContinuedNumbering.Size = new Size(155, 17);
        radioButtonContinuedNumbering.TabIndex = 13;
        radioButtonContinuedNumbering.Text = "Fortlaufende Nummerierung";
        radioButtonContinuedNumbering.UseVisualStyleBackColor = true;
        // 
        // radioButtonNoNumbering
        // 
        radioButtonNoNumbering.AutoSize = true;
        radioButtonNoNumbering.ForeColor = SystemColors.ControlText;
        radioButtonNoNumbering.Location = new Point(3, 43);
        radioButtonNoNumbering.Margin = new Padding(3, 0, 2, 0);
        radioButtonNoNumbering.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonNoNumbering.Name = "radioButtonNoNumbering";
        radioButtonNoNumbering.Size = new Size(123, 17);
        radioButtonNoNumbering.TabIndex = 12;
        radioButtonNoNumbering.Text = "Keine Nummerierung";
        radioButtonNoNumbering.UseVisualStyleBackColor = true;
        // 
        // radioButtonHierachicalNumbering
        // 
        radioButtonHierachicalNumbering.AutoSize = true;
        radioButtonHierachicalNumbering.Checked = true;
        radioButtonHierachicalNumbering.ForeColor = SystemColors.ControlText;
        radioButtonHierachicalNumbering.Location = new Point(3, 23);
        radioButtonHierachicalNumbering.Margin = new Padding(3, 0, 2, 0);
        radioButtonHierachicalNumbering.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonHierachicalNumbering.Name = "radioButtonHierachicalNumbering";
        radioButtonHierachicalNumbering.Size = new Size(158, 17);
        radioButtonHierachicalNumbering.TabIndex = 11;
        radioButtonHierachicalNumbering.TabStop = true;
        radioButtonHierachicalNumbering.Text = "Hierachische Nummerierung";
        radioButtonHierachicalNumbering.UseVisualStyleBackColor = true;
        // 
        // checkBoxBauteileUnited
        // 
        checkBoxBauteileUnited.AutoSize = true;
        tableLayoutPanePrintOptionContent.SetColumnSpan(checkBoxBauteileUnited, 2);
        checkBoxBauteileUnited.Location = new Point(3, 89);
        checkBoxBauteileUnited.Anchor = AnchorStyles.Left;
        checkBoxBauteileUnited.Margin = new Padding(3, 2, 3, 2);
        checkBoxBauteileUnited.Name = "checkBoxBauteileUnited";
        checkBoxBauteileUnited.Size = new Size(151, 17);
        checkBoxBauteileUnited.TabIndex = 28;
        checkBoxBauteileUnited.Text = "Bauteile zusammengefasst";
        checkBoxBauteileUnited.UseVisualStyleBackColor = true;
        // 
        // TabPrintBauzeitSiGe
        // 
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanelMain);
        Font = new Font("Segoe UI", 9.5F);
        Name = "TabPrintBauzeitSiGe";
        Size = new Size(575, 442);
        tableLayoutPanelMain.ResumeLayout(false);
        groupBoxTimeScale.ResumeLayout(false);
        tableLayoutPanelTimeScale.ResumeLayout(false);
        tableLayoutPanelTimeScale.PerformLayout();
        groupBoxData.ResumeLayout(false);
        tableLayoutPanelData.ResumeLayout(false);
        tableLayoutPanelData.PerformLayout();
        groupBoxTimeSpan.ResumeLayout(false);
        tableLayoutPanelTimeSpan.ResumeLayout(false);
        tableLayoutPanelTimeSpan.PerformLayout();
        groupBoxHeaderFooter.ResumeLayout(false);
        groupBoxContent.ResumeLayout(false);
        tableLayoutPanePrintOptionContent.ResumeLayout(false);
        tableLayoutPanePrintOptionContent.PerformLayout();
        groupBoxNummering.ResumeLayout(false);
        tableLayoutPanelNumbering.ResumeLayout(false);
        tableLayoutPanelNumbering.PerformLayout();
        ResumeLayout(false);
    }
    #endregion
}
