/*
 * Edits the print options for the unit-filter variant of a special price-comparison evaluation by
 * moving values between a DruckParamsPositionSpiegelSonderauswertung and WinForms controls.
 * SetForm computes structure info for the project and its active bidders, loads the controls from
 * the parameters and marks them as unit-filter parameters. SaveForm writes the control state back.
 * Changing the OG option, the restriction checkbox or the selected group runs ResetForm, which
 * saves and then reloads so the structure info matches the new restriction. FormIsLoading stops
 * those handlers from starting that round trip while SetForm is still filling the controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using AVALibrary.Selectors;
using AVALibrary.Selectors.Print;
using PrintContentNummerierung = LanbeVio.Config.Datatypes.PrintEnums.PrintContentNummerierung;
using SpiegelSonderauswertungType = LanbeVio.Config.Datatypes.PrintEnums.SpiegelSonderauswertungType;
using VarType = LanbeVio.DataTypes.Pos.Attributes.VarType;

namespace AVALibrary.PrintUi.TabPrint;

public class TabPrintSpiegelSonderauswertungEinheitFilter : AvaUserControl, IPrintOptionsInterface
{
    /// <summary>
    /// Hosted in the right column; SetForm refreshes it on every call, even when the other controls
    /// are not reloaded, and SaveForm saves it last.
    /// </summary>
    private readonly SpiegelSharedPrintOptions _sharedOptions;

    /// <summary>
    /// True only while SetForm fills controls; the restriction, group and OG handlers return early
    /// while it is set, so loading cannot start ResetForm again.
    /// </summary>
    public bool FormIsLoading { get; set; }

    /// <summary>
    /// SetForm replaces this with the caller's error sink, and ResetForm passes it back to both
    /// calls.
    /// </summary>
    private AvaError _ae = new("Druckoptionen Einheit-Filter");
    /// <summary>
    /// Null until a SetForm call succeeds; ResetForm uses it with the null-forgiving operator, so
    /// it assumes SetForm has already run.
    /// </summary>
    private DataControl? _dc;
    private DruckParamsPositionSpiegelSonderauswertung? _dp;

    /// <summary>
    /// Variant group shown in comboBoxVariante, kept current by ComboBoxVarianteOnValueChanged;
    /// SaveForm does not write it into the parameters.
    /// </summary>
    public Variantengruppe? CurrentVg;
    /// <summary>
    /// Set only for the length of ResetForm, so the reload keeps the user's variant instead of
    /// taking the project's current one.
    /// </summary>
    private bool _keepCurrentVg;

    /// <summary>
    /// Passed by ref to LogicProject.SetStructureInfo on each SetForm; its HighestType decides
    /// whether the OG row is shown, and UpdateRequired decides whether the controls are reloaded.
    /// </summary>
    private StructureInfoResult? _sir;

    public TabPrintSpiegelSonderauswertungEinheitFilter()
    {
        InitializeComponent();

        _sharedOptions = new SpiegelSharedPrintOptions(tableLayoutPanelRightCol, true, true, false);

        // Called after InitializeComponent so the baseline is taken from the controls it creates.
        CaptureDesignerLayoutBaseline();

        // Starts non-null, so before SetForm it is the _dc check in ApplyCustomDpiLayout that
        // skips the layout.
        _sir = new StructureInfoResult();
    }


    /// <summary>
    /// Row 1 of the left column holds printOptionOgZusammengefasst; it gets its baseline height
    /// only when the highest type is below PosTyp.Lg and collapses to 0 otherwise, the same rule
    /// SetForm uses.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        if (_dc is null || _sir?.HighestType == null)
        {
            return;
        }

        tableLayoutPanelLeftCol.RowStyles[1].Height = _sir.HighestType < PosTyp.Lg
            ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, printOptionOgZusammengefasst)
            : 0.0f;
    }

    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
        // A parameter object of the wrong type is reported and leaves every field unchanged.
        if (dp is not DruckParamsPositionSpiegelSonderauswertung dp2)
        {
            ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.TabPrint_WrongConfigurationObjectLoaded);
            return;
        }

        _dp = dp2;
        _dc = dc;
        _ae = ae;
        if (!_keepCurrentVg)
            CurrentVg = dc.Project.CurrentVariantengruppe;

        FormIsLoading = true;

        // The restriction index is passed only when the restriction is enabled and is empty
        // otherwise; only active bidders count.
        LogicProject.SetStructureInfo(ref _sir, dc.Config, _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "", dc.Project,
            dc.Project.Spiegel.BieterDictionary.Values.Where(b => b.IsActive).Select(b => (BieterClass)b).ToList(), null, ae);

        if (_sir.UpdateRequired || _dp.SwType != SpiegelSonderauswertungType.EinheitFilter)
        {
            comboBoxEinheitFilter.InitializeComboBox(_dp.EhFilter, false);

            var bList = _dc.Project.Spiegel.BieterDictionary.Values.Where(bs => bs.IsActive).ToList();

            comboBoxPercentReferenceValue.InitializeComboBox(bList);
            comboBoxPercentReferenceDeviation.InitializeComboBox(bList);

            checkBoxPositionen.Checked = _dp.PrintPositionen;
            checkBoxHeadline.Checked = _dp.PrintGroupHeadlines;
            checkBoxMengeEinheit.Checked = _dp.PrintMenge;

            checkBoxAvgMinMax.Checked = _dp.PrintMittelMinMax;
            // Setting Checked can raise checkBoxPreisanteile_CheckedChanged, which checks Absolut
            // unless Relative is checked; the next two lines then apply the stored flags.
            checkBoxPreisanteile.Checked = _dp.PrintPreisanteileAbsolut || _dp.PrintPreisanteileRelative;
            radioButtonPaAbs.Checked = _dp.PrintPreisanteileAbsolut;
            radioButtonPaRel.Checked = _dp.PrintPreisanteileRelative;
            checkBoxEinheitspreis.Checked = _dp.PrintEinheitspreis;

            checkBoxValuePercentual.Checked = _dp.PrintPositionspreisRelative;
            checkBoxValueAbsolut.Checked = _dp.PrintPositionspreisAbsolut;
            checkBoxValueGraphical.Checked = _dp.PrintPositionspreisGraphical;
            comboBoxPercentReferenceValue.SetValue(_dp.PositionspreisPercentReference, _dp.PositionspreisPercentReferenceBieterNumber);

            checkBoxDeviationPercentual.Checked = _dp.PrintPositionDeviationRelative;
            checkBoxDeviationAbsolut.Checked = _dp.PrintPositionDeviationAbsolut;
            comboBoxPercentReferenceDeviation.SetValue(_dp.DeviationPercentReference, _dp.DeviationPercentReferenceBieterNumber);

            printOptionOgZusammengefasst.SetFormLayout(true);
            printOptionOgZusammengefasst.SetForm(_dp, _sir.CanUniteOgs);
            printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
            // The OG option is enabled under the same rule that sizes its row; the message set
            // above explains the disabled state.
            printOptionOgZusammengefasst.Enabled = _sir.HighestType < PosTyp.Lg;

            comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(dc.Project, VarType.Spiegel, true, false), false, CurrentVg);
            comboBoxVariante.Enabled = _dc.Project.Varianten.Count > 0;
            // Removing the handler before adding it keeps one subscription across repeated SetForm
            // calls.
            comboBoxVariante.ValueChanged -= ComboBoxVarianteOnValueChanged;
            comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;

            checkBoxNotUsedPositions.Checked = _dp.PrintUnusedPositions;
            groupSelector.InitControl(dc.Project, GroupSelector.Mode.PreisGroups);


            checkBoxEinschraenken.Checked = _dp.PosRestrictionEnabled;
            // The CheckedChanged handler returns early while loading, so the selector's Enabled
            // state has to be set here.
            groupSelector.Enabled = checkBoxEinschraenken.Checked;
            if (!string.IsNullOrEmpty(_dp.PosRestrictionGroupIndex))
            {
                groupSelector.SelectPosition(new PositionsIndexClass(dc.Project, _dp.PosRestrictionGroupIndex, ae));
            }

            // An unmatched value leaves the numbering radio buttons as they were.
            switch (_dp.PrintModeNummer)
            {
                case PrintContentNummerierung.PosNumber:
                    radioButtonPosNummer.Checked = true;
                    break;
                case PrintContentNummerierung.ForNummer:
                    radioButtonFortlaufendeNummer.Checked = true;
                    break;
                case PrintContentNummerierung.PosNummerAndForNumber:
                    radioButtonPosnummerUndFortlaufendeNummer.Checked = true;
                    break;
            }

            checkBoxSpaltenueberschrift.Checked = _dp.PrintSpaltenueberschrift;

            printOptionDate1.SetForm(_dp);
            checkBoxPreisbasis.Checked = _dp.PrintPreisbasisDate;

            checkBoxCalcDiscountsInPosition.Checked = _dp.CalculatePosWise;

            tableLayoutPanelLeftCol.RowStyles[1].Height =
                _sir.HighestType < PosTyp.Lg ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, printOptionOgZusammengefasst) : 0.0f;
        }

        // Placed outside the reload block, so the shared options are refreshed on every call.
        _sharedOptions.SetControl(_dp, _dc.Project);

        FormIsLoading = false;
        _dp.SwType = SpiegelSonderauswertungType.EinheitFilter;
    }

    public void SaveForm(DruckParams dp, AvaError ae)
    {
        _dp = dp as DruckParamsPositionSpiegelSonderauswertung;
        if (_dp is null)
        {
            ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.TabPrint_WrongConfigurationObjectLoaded);
            return;
        }

        _dp.PrintPositionen = checkBoxPositionen.Checked;
        _dp.PrintGroupHeadlines = checkBoxHeadline.Checked;
        _dp.PrintMenge = checkBoxMengeEinheit.Checked;

        _dp.PrintMittelMinMax = checkBoxAvgMinMax.Checked;
        // The two flags are exclusive and both stay false when the checkbox is off; for example,
        // checked with Prozentuell selected gives Absolut false and Relative true.
        _dp.PrintPreisanteileAbsolut = checkBoxPreisanteile.Checked && radioButtonPaAbs.Checked;
        _dp.PrintPreisanteileRelative = checkBoxPreisanteile.Checked && radioButtonPaRel.Checked;
        _dp.PrintEinheitspreis = checkBoxEinheitspreis.Checked;

        _dp.PrintPositionspreisRelative = checkBoxValuePercentual.Checked;
        _dp.PrintPositionspreisAbsolut = checkBoxValueAbsolut.Checked;
        _dp.PrintPositionspreisGraphical = checkBoxValueGraphical.Checked;
        // The combo writes the reference kind and bidder number straight into the parameter fields
        // through out arguments.
        comboBoxPercentReferenceValue.SaveValue(out _dp.PositionspreisPercentReference, out _dp.PositionspreisPercentReferenceBieterNumber);

        _dp.PrintPositionDeviationRelative = checkBoxDeviationPercentual.Checked;
        _dp.PrintPositionDeviationAbsolut = checkBoxDeviationAbsolut.Checked;
        comboBoxPercentReferenceDeviation.SaveValue(out _dp.DeviationPercentReference, out _dp.DeviationPercentReferenceBieterNumber);

        printOptionOgZusammengefasst.SaveForm(_dp);

        _dp.EhFilter = comboBoxEinheitFilter.Value;
        _dp.PosRestrictionEnabled = checkBoxEinschraenken.Checked;
        if (checkBoxEinschraenken.Checked)
        {
            // If the restriction is on but the selection is not a LeistungsPosition, the previous
            // index stays.
            if (groupSelector.SelectedPos is LeistungsPosition lp)
            {
                _dp.PosRestrictionGroupIndex = lp.PosIndexWithoutLb;
            }
        }
        else
        {
            // An empty index is what SetForm passes to SetStructureInfo when there is no
            // restriction.
            _dp.PosRestrictionGroupIndex = "";
        }

        _dp.PrintUnusedPositions = checkBoxNotUsedPositions.Checked;

        // If no radio button is checked, PrintModeNummer keeps its old value.
        if (radioButtonPosNummer.Checked)
        {
            _dp.PrintModeNummer = PrintContentNummerierung.PosNumber;
        }
        else if (radioButtonFortlaufendeNummer.Checked)
        {
            _dp.PrintModeNummer = PrintContentNummerierung.ForNummer;
        }
        else if (radioButtonPosnummerUndFortlaufendeNummer.Checked)
        {
            _dp.PrintModeNummer = PrintContentNummerierung.PosNummerAndForNumber;
        }

        _dp.PrintSpaltenueberschrift = checkBoxSpaltenueberschrift.Checked;

        printOptionDate1.SaveForm(_dp);
        _dp.PrintPreisbasisDate = checkBoxPreisbasis.Checked;

        _dp.CalculatePosWise = checkBoxCalcDiscountsInPosition.Checked;
        _sharedOptions.SaveControl(_dp);
    }


    /// <summary>
    /// Saves first so the user's edits survive, then reloads so the structure info is computed
    /// again for the new restriction or OG setting.
    /// </summary>
    private void ResetForm()
    {
        SaveForm(_dp!, _ae);
        _keepCurrentVg = true;
        SetForm(_dc!, _dp!, _ae);
        _keepCurrentVg = false;
    }


    private void ComboBoxVarianteOnValueChanged(object? sender, EventArgsTyped<Variantengruppe?> e)
    {
        CurrentVg = e.Value;
    }
    
    /// <summary>
    /// The radio buttons are usable only while the checkbox is checked; Absolut is forced on
    /// whenever Relative is not checked, so one choice stays selected in every case.
    /// </summary>
    private void checkBoxPreisanteile_CheckedChanged(object? sender, EventArgs e)
    {
        radioButtonPaAbs.Enabled = radioButtonPaRel.Enabled = checkBoxPreisanteile.Checked;

        if (!radioButtonPaRel.Checked)
        {
            radioButtonPaAbs.Checked = true;
        }
    }

    /// <summary>
    /// Wired to OgPrintChanged in InitializeComponent.
    /// </summary>
    private void printOptionOgZusammengefasst_OgRestrictionChanged(object? sender, EventArgs e)
    {
        if (FormIsLoading)
        {
            return;
        }

        ResetForm();
    }


    private void checkBoxEinschraenken_CheckedChanged(object? sender, EventArgs e)
    {
        if (FormIsLoading)
        {
            return;
        }

        // The selector follows the checkbox before the reset, and the reset recomputes the
        // structure with or without the restriction.
        groupSelector.Enabled = checkBoxEinschraenken.Checked;
        ResetForm();
    }

    private void groupSelector_SelectedLpChanged(object? sender, EventArgs e)
    {
        if (FormIsLoading)
        {
            return;
        }

        ResetForm();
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
    /// Designer layout: three fixed-width columns (position data and OG option; content filter;
    /// numbering, header and footer, and shared options) plus the four event subscriptions used by
    /// this control.
    /// </summary>
    private void InitializeComponent()
    {
        tableLayoutPanelMain = new TableLayoutPanel();
        tableLayoutPanelLeftCol = new TableLayoutPanel();
        groupBoxPositionsdaten = new GroupBox();
        tableLayoutPanelPositionData = new TableLayoutPanel();
        radioButtonPaRel = new RadioButton();
        checkBoxDeviationPercentual = new CheckBox();
        checkBoxDeviationAbsolut = new CheckBox();
        labelPercentualPriceBezug = new Label();
        checkBoxValuePercentual = new CheckBox();
        checkBoxValueGraphical = new CheckBox();
        checkBoxValueAbsolut = new CheckBox();
        checkBoxEinheitspreis = new CheckBox();
        checkBoxPreisanteile = new CheckBox();
        checkBoxAvgMinMax = new CheckBox();
        checkBoxMengeEinheit = new CheckBox();
        labelDeviationBezug = new Label();
        radioButtonPaAbs = new RadioButton();
        checkBoxPositionen = new CheckBox();
        checkBoxHeadline = new CheckBox();
        label1 = new Label();
        comboBoxPercentReferenceValue = new ComboBoxPercentReference();
        comboBoxPercentReferenceDeviation = new ComboBoxPercentReference();
        printOptionOgZusammengefasst = new PrintOptionOgZusammengefasst();
        tableLayoutPanelMiddleCol = new TableLayoutPanel();
        groupBoxContent = new GroupBox();
        tableLayoutPanelContent = new TableLayoutPanel();
        groupSelector = new GroupSelector();
        checkBoxEinschraenken = new CheckBox();
        checkBoxNotUsedPositions = new CheckBox();
        comboBoxVariante = new ComboBoxVariante();
        comboBoxEinheitFilter = new ComboBoxEinheitFilter();
        tableLayoutPanelRightCol = new TableLayoutPanel();
        groupBoxHeaderFooter = new GroupBox();
        tableLayoutPanelHeaderFooter = new TableLayoutPanel();
        checkBoxSpaltenueberschrift = new CheckBox();
        checkBoxPreisbasis = new CheckBox();
        printOptionDate1 = new PrintOptionDate();
        groupBoxNummering = new GroupBox();
        tableLayoutPanelNumbering = new TableLayoutPanel();
        radioButtonPosNummer = new RadioButton();
        radioButtonPosnummerUndFortlaufendeNummer = new RadioButton();
        radioButtonFortlaufendeNummer = new RadioButton();
        checkBoxCalcDiscountsInPosition = new CheckBox();
        tableLayoutPanelMain.SuspendLayout();
        tableLayoutPanelLeftCol.SuspendLayout();
        groupBoxPositionsdaten.SuspendLayout();
        tableLayoutPanelPositionData.SuspendLayout();
        tableLayoutPanelMiddleCol.SuspendLayout();
        groupBoxContent.SuspendLayout();
        tableLayoutPanelContent.SuspendLayout();
        tableLayoutPanelRightCol.SuspendLayout();
        groupBoxHeaderFooter.SuspendLayout();
        tableLayoutPanelHeaderFooter.SuspendLayout();
        groupBoxNummering.SuspendLayout();
        tableLayoutPanelNumbering.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        tableLayoutPanelMain.ColumnCount = 3;
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 239F));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 239F));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 246F));
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelMiddleCol, 1, 0);
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightCol, 2, 0);
        tableLayoutPanelMain.Dock = DockStyle.Fill;
        tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelMain.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 1;
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
        tableLayoutPanelMain.Size = new System.Drawing.Size(724, 673);
        tableLayoutPanelMain.TabIndex = 0;
        // 
        // tableLayoutPanelLeftCol
        // 
        tableLayoutPanelLeftCol.ColumnCount = 1;
        tableLayoutPanelLeftCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelLeftCol.Controls.Add(groupBoxPositionsdaten, 0, 0);
        tableLayoutPanelLeftCol.Controls.Add(printOptionOgZusammengefasst, 0, 1);
        tableLayoutPanelLeftCol.Dock = DockStyle.Fill;
        tableLayoutPanelLeftCol.Location = new System.Drawing.Point(3, 3);
        tableLayoutPanelLeftCol.Margin = new Padding(0);
        tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
        tableLayoutPanelLeftCol.RowCount = 3;
        tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 383F));
        tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 118F));
        tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelLeftCol.Size = new System.Drawing.Size(233, 667);
        tableLayoutPanelLeftCol.TabIndex = 1;
        // 
        // groupBoxPositionsdaten
        // 
        groupBoxPositionsdaten.Controls.Add(tableLayoutPanelPositionData);
        groupBoxPositionsdaten.Dock = DockStyle.Fill;
        groupBoxPositionsdaten.ForeColor = System.Drawing.SystemColors.ControlText;
        groupBoxPositionsdaten.Location = new System.Drawing.Point(0, 0);
        groupBoxPositionsdaten.Margin = new Padding(0);
        groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
        groupBoxPositionsdaten.Padding = new Padding(0);
        groupBoxPositionsdaten.Size = new System.Drawing.Size(232, 325);
        groupBoxPositionsdaten.TabIndex = 16;
        groupBoxPositionsdaten.TabStop = false;
        groupBoxPositionsdaten.Text = "Positionsdaten";
        // 
        // tableLayoutPanelPositionData
        // 
        tableLayoutPanelPositionData.ColumnCount = 2;
        tableLayoutPanelPositionData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelPositionData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelPositionData.Controls.Add(radioButtonPaRel, 1, 4);
        tableLayoutPanelPositionData.Controls.Add(checkBoxDeviationPercentual, 1, 10);
        tableLayoutPanelPositionData.Controls.Add(checkBoxDeviationAbsolut, 1, 9);
        tableLayoutPanelPositionData.Controls.Add(labelPercentualPriceBezug, 0, 8);
        tableLayoutPanelPositionData.Controls.Add(checkBoxValuePercentual, 1, 7);
        tableLayoutPanelPositionData.Controls.Add(checkBoxValueGraphical, 1, 6);
        tableLayoutPanelPositionData.Controls.Add(checkBoxValueAbsolut, 0, 6);
        tableLayoutPanelPositionData.Controls.Add(checkBoxEinheitspreis, 0, 5);
        tableLayoutPanelPositionData.Controls.Add(checkBoxPreisanteile, 0, 3);
        tableLayoutPanelPositionData.Controls.Add(checkBoxAvgMinMax, 0, 2);
        tableLayoutPanelPositionData.Controls.Add(checkBoxMengeEinheit, 0, 1);
        tableLayoutPanelPositionData.Controls.Add(labelDeviationBezug, 0, 11);
        tableLayoutPanelPositionData.Controls.Add(radioButtonPaAbs, 1, 3);
        tableLayoutPanelPositionData.Controls.Add(checkBoxPositionen, 0, 0);
        tableLayoutPanelPositionData.Controls.Add(checkBoxHeadline, 1, 0);
        tableLayoutPanelPositionData.Controls.Add(label1, 0, 9);
        tableLayoutPanelPositionData.Controls.Add(comboBoxPercentReferenceValue, 1, 8);
        tableLayoutPanelPositionData.Controls.Add(comboBoxPercentReferenceDeviation, 1, 11);
        tableLayoutPanelPositionData.Dock = DockStyle.Fill;
        tableLayoutPanelPositionData.Location = new System.Drawing.Point(0, 16);
        tableLayoutPanelPositionData.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelPositionData.Name = "tableLayoutPanelPositionData";
        tableLayoutPanelPositionData.RowCount = 13;
        tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelPositionData.Size = new System.Drawing.Size(232, 309);
        tableLayoutPanelPositionData.TabIndex = 11;
        // 
        // radioButtonPaRel
        // 
        radioButtonPaRel.AutoSize = true;
        radioButtonPaRel.Enabled = false;
        radioButtonPaRel.Location = new System.Drawing.Point(120, 94);
        radioButtonPaRel.Margin = new Padding(4, 0, 2, 0);
        radioButtonPaRel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonPaRel.Name = "radioButtonPaRel";
        radioButtonPaRel.Size = new System.Drawing.Size(110, 19);
        radioButtonPaRel.TabIndex = 3;
        radioButtonPaRel.Text = "Prozentuell";
        radioButtonPaRel.UseVisualStyleBackColor = true;
        // 
        // checkBoxDeviationPercentual
        // 
        checkBoxDeviationPercentual.AutoSize = true;
        checkBoxDeviationPercentual.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxDeviationPercentual.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxDeviationPercentual.ImageAlign = System.Drawing.ContentAlignment.TopRight;
        checkBoxDeviationPercentual.Location = new System.Drawing.Point(119, 236);
        checkBoxDeviationPercentual.Margin = new Padding(3, 0, 2, 0);
        checkBoxDeviationPercentual.Name = "checkBoxDeviationPercentual";
        checkBoxDeviationPercentual.Size = new System.Drawing.Size(111, 19);
        checkBoxDeviationPercentual.TabIndex = 45;
        checkBoxDeviationPercentual.Text = "Prozentuell";
        checkBoxDeviationPercentual.UseVisualStyleBackColor = true;
        // 
        // checkBoxDeviationAbsolut
        // 
        checkBoxDeviationAbsolut.AutoSize = true;
        checkBoxDeviationAbsolut.Anchor = AnchorStyles.Left;
        checkBoxDeviationAbsolut.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxDeviationAbsolut.ImageAlign = System.Drawing.ContentAlignment.TopRight;
        checkBoxDeviationAbsolut.Location = new System.Drawing.Point(119, 213);
        checkBoxDeviationAbsolut.Margin = new Padding(3, 2, 2, 2);
        checkBoxDeviationAbsolut.Name = "checkBoxDeviationAbsolut";
        checkBoxDeviationAbsolut.Size = new System.Drawing.Size(111, 19);
        checkBoxDeviationAbsolut.TabIndex = 47;
        checkBoxDeviationAbsolut.Text = "Absolut";
        checkBoxDeviationAbsolut.UseVisualStyleBackColor = true;
        // 
        // labelPercentualPriceBezug
        // 
        labelPercentualPriceBezug.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        labelPercentualPriceBezug.AutoSize = true;
        labelPercentualPriceBezug.Location = new System.Drawing.Point(70, 190);
        labelPercentualPriceBezug.Margin = new Padding(4, 6, 4, 3);
        labelPercentualPriceBezug.Name = "labelPercentualPriceBezug";
        labelPercentualPriceBezug.Size = new System.Drawing.Size(42, 15);
        labelPercentualPriceBezug.TabIndex = 41;
        labelPercentualPriceBezug.Text = "Bezug:";
        // 
        // checkBoxValuePercentual
        // 
        checkBoxValuePercentual.AutoSize = true;
        checkBoxValuePercentual.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxValuePercentual.Location = new System.Drawing.Point(119, 163);
        checkBoxValuePercentual.Margin = new Padding(3, 0, 2, 0);
        checkBoxValuePercentual.Name = "checkBoxValuePercentual";
        checkBoxValuePercentual.Size = new System.Drawing.Size(111, 19);
        checkBoxValuePercentual.TabIndex = 18;
        checkBoxValuePercentual.Text = "Prozentuell";
        checkBoxValuePercentual.UseVisualStyleBackColor = true;
        // 
        // checkBoxValueGraphical
        // 
        checkBoxValueGraphical.AutoSize = true;
        checkBoxValueGraphical.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxValueGraphical.Location = new System.Drawing.Point(119, 140);
        checkBoxValueGraphical.Margin = new Padding(3, 0, 2, 0);
        checkBoxValueGraphical.Name = "checkBoxValueGraphical";
        checkBoxValueGraphical.Size = new System.Drawing.Size(111, 19);
        checkBoxValueGraphical.TabIndex = 17;
        checkBoxValueGraphical.Text = "Graphisch";
        checkBoxValueGraphical.UseVisualStyleBackColor = true;
        // 
        // checkBoxValueAbsolut
        // 
        checkBoxValueAbsolut.AutoSize = true;
        checkBoxValueAbsolut.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxValueAbsolut.Location = new System.Drawing.Point(3, 140);
        checkBoxValueAbsolut.Margin = new Padding(3, 0, 2, 0);
        checkBoxValueAbsolut.Name = "checkBoxValueAbsolut";
        checkBoxValueAbsolut.Size = new System.Drawing.Size(111, 19);
        checkBoxValueAbsolut.TabIndex = 16;
        checkBoxValueAbsolut.Text = "Positionspreis";
        checkBoxValueAbsolut.UseVisualStyleBackColor = true;
        // 
        // checkBoxEinheitspreis
        // 
        checkBoxEinheitspreis.AutoSize = true;
        checkBoxEinheitspreis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxEinheitspreis.Location = new System.Drawing.Point(3, 117);
        checkBoxEinheitspreis.Margin = new Padding(3, 0, 2, 0);
        checkBoxEinheitspreis.Name = "checkBoxEinheitspreis";
        checkBoxEinheitspreis.Size = new System.Drawing.Size(111, 19);
        checkBoxEinheitspreis.TabIndex = 15;
        checkBoxEinheitspreis.Text = "Einheitspreis";
        checkBoxEinheitspreis.UseVisualStyleBackColor = true;
        // 
        // checkBoxPreisanteile
        // 
        checkBoxPreisanteile.AutoSize = true;
        checkBoxPreisanteile.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPreisanteile.Location = new System.Drawing.Point(3, 71);
        checkBoxPreisanteile.Margin = new Padding(3, 0, 2, 0);
        checkBoxPreisanteile.Name = "checkBoxPreisanteile";
        checkBoxPreisanteile.Size = new System.Drawing.Size(111, 19);
        checkBoxPreisanteile.TabIndex = 14;
        checkBoxPreisanteile.Text = "Preisanteile";
        checkBoxPreisanteile.UseVisualStyleBackColor = true;
        checkBoxPreisanteile.CheckedChanged += checkBoxPreisanteile_CheckedChanged;
        // 
        // checkBoxAvgMinMax
        // 
        checkBoxAvgMinMax.AutoSize = true;
        tableLayoutPanelPositionData.SetColumnSpan(checkBoxAvgMinMax, 2);
        checkBoxAvgMinMax.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxAvgMinMax.Location = new System.Drawing.Point(3, 48);
        checkBoxAvgMinMax.Margin = new Padding(3, 0, 2, 0);
        checkBoxAvgMinMax.Name = "checkBoxAvgMinMax";
        checkBoxAvgMinMax.Size = new System.Drawing.Size(227, 19);
        checkBoxAvgMinMax.TabIndex = 13;
        checkBoxAvgMinMax.Text = "Mittelpreis, Min, Max";
        checkBoxAvgMinMax.UseVisualStyleBackColor = true;
        // 
        // checkBoxMengeEinheit
        // 
        checkBoxMengeEinheit.AutoSize = true;
        checkBoxMengeEinheit.Checked = true;
        checkBoxMengeEinheit.CheckState = CheckState.Checked;
        tableLayoutPanelPositionData.SetColumnSpan(checkBoxMengeEinheit, 2);
        checkBoxMengeEinheit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxMengeEinheit.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxMengeEinheit.Location = new System.Drawing.Point(3, 25);
        checkBoxMengeEinheit.Margin = new Padding(3, 0, 2, 0);
        checkBoxMengeEinheit.Name = "checkBoxMengeEinheit";
        checkBoxMengeEinheit.Size = new System.Drawing.Size(227, 19);
        checkBoxMengeEinheit.TabIndex = 4;
        checkBoxMengeEinheit.Text = "Menge, Einheit";
        checkBoxMengeEinheit.UseVisualStyleBackColor = true;
        // 
        // labelDeviationBezug
        // 
        labelDeviationBezug.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        labelDeviationBezug.AutoSize = true;
        labelDeviationBezug.Location = new System.Drawing.Point(69, 259);
        labelDeviationBezug.Margin = new Padding(3, 2, 2, 2);
        labelDeviationBezug.Name = "labelDeviationBezug";
        labelDeviationBezug.Size = new System.Drawing.Size(45, 15);
        labelDeviationBezug.TabIndex = 48;
        labelDeviationBezug.Text = "Bezug :";
        // 
        // radioButtonPaAbs
        // 
        radioButtonPaAbs.AutoSize = true;
        radioButtonPaAbs.Checked = true;
        radioButtonPaAbs.Enabled = false;
        radioButtonPaAbs.Location = new System.Drawing.Point(119, 71);
        radioButtonPaAbs.Margin = new Padding(3, 0, 2, 0);
        radioButtonPaAbs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonPaAbs.Name = "radioButtonPaAbs";
        radioButtonPaAbs.Size = new System.Drawing.Size(111, 19);
        radioButtonPaAbs.TabIndex = 4;
        radioButtonPaAbs.TabStop = true;
        radioButtonPaAbs.Text = "Absolut";
        radioButtonPaAbs.UseVisualStyleBackColor = true;
        // 
        // checkBoxPositionen
        // 
        checkBoxPositionen.AutoSize = true;
        checkBoxPositionen.Checked = true;
        checkBoxPositionen.CheckState = CheckState.Checked;
        checkBoxPositionen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPositionen.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxPositionen.Location = new System.Drawing.Point(3, 2);
        checkBoxPositionen.Margin = new Padding(3, 0, 2, 0);
        checkBoxPositionen.Name = "checkBoxPositionen";
        checkBoxPositionen.Size = new System.Drawing.Size(111, 19);
        checkBoxPositionen.TabIndex = 43;
        checkBoxPositionen.Text = "Positionen";
        checkBoxPositionen.UseVisualStyleBackColor = true;
        // 
        // checkBoxHeadline
        // 
        checkBoxHeadline.AutoSize = true;
        checkBoxHeadline.Checked = true;
        checkBoxHeadline.CheckState = CheckState.Checked;
        checkBoxHeadline.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxHeadline.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxHeadline.Location = new System.Drawing.Point(119, 2);
        checkBoxHeadline.Margin = new Padding(3, 0, 2, 0);
        checkBoxHeadline.Name = "checkBoxHeadline";
        checkBoxHeadline.Size = new System.Drawing.Size(111, 19);
        checkBoxHeadline.TabIndex = 49;
        checkBoxHeadline.Text = "Überschriften";
        checkBoxHeadline.UseVisualStyleBackColor = true;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Dock = DockStyle.Fill;
        label1.Location = new System.Drawing.Point(3, 213);
        label1.Margin = new Padding(3, 2, 2, 2);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(111, 19);
        label1.TabIndex = 50;
        label1.Text = "Abweichung";
        label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // comboBoxPercentReferenceValue
        // 
        comboBoxPercentReferenceValue.Dock = DockStyle.Fill;
        comboBoxPercentReferenceValue.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxPercentReferenceValue.FormattingEnabled = true;
        comboBoxPercentReferenceValue.Location = new System.Drawing.Point(119, 186);
        comboBoxPercentReferenceValue.Margin = new Padding(3, 2, 2, 2);
        comboBoxPercentReferenceValue.Name = "comboBoxPercentReferenceValue";
        comboBoxPercentReferenceValue.Size = new System.Drawing.Size(111, 23);
        comboBoxPercentReferenceValue.TabIndex = 51;
        // 
        // comboBoxPercentReferenceDeviation
        // 
        comboBoxPercentReferenceDeviation.Dock = DockStyle.Fill;
        comboBoxPercentReferenceDeviation.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxPercentReferenceDeviation.FormattingEnabled = true;
        comboBoxPercentReferenceDeviation.Location = new System.Drawing.Point(119, 259);
        comboBoxPercentReferenceDeviation.Margin = new Padding(3, 2, 2, 2);
        comboBoxPercentReferenceDeviation.Name = "comboBoxPercentReferenceDeviation";
        comboBoxPercentReferenceDeviation.Size = new System.Drawing.Size(111, 23);
        comboBoxPercentReferenceDeviation.TabIndex = 52;
        // 
        // printOptionOgZusammengefasst
        // 
        printOptionOgZusammengefasst.Dock = DockStyle.Fill;
        printOptionOgZusammengefasst.Location = new System.Drawing.Point(0, 325);
        printOptionOgZusammengefasst.Margin = new Padding(0);
        printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
        printOptionOgZusammengefasst.Size = new System.Drawing.Size(232, 111);
        printOptionOgZusammengefasst.TabIndex = 17;
        printOptionOgZusammengefasst.OgPrintChanged += printOptionOgZusammengefasst_OgRestrictionChanged;
        // 
        // tableLayoutPanelMiddleCol
        // 
        tableLayoutPanelMiddleCol.ColumnCount = 1;
        tableLayoutPanelMiddleCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelMiddleCol.Controls.Add(groupBoxContent, 0, 0);
        tableLayoutPanelMiddleCol.Dock = DockStyle.Fill;
        tableLayoutPanelMiddleCol.Location = new System.Drawing.Point(242, 3);
        tableLayoutPanelMiddleCol.Margin = new Padding(0);
        tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
        tableLayoutPanelMiddleCol.RowCount = 2;
        tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 187F));
        tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelMiddleCol.Size = new System.Drawing.Size(233, 667);
        tableLayoutPanelMiddleCol.TabIndex = 2;
        // 
        // groupBoxContent
        // 
        groupBoxContent.Controls.Add(tableLayoutPanelContent);
        groupBoxContent.Dock = DockStyle.Fill;
        groupBoxContent.Location = new System.Drawing.Point(0, 0);
        groupBoxContent.Margin = new Padding(0);
        groupBoxContent.Name = "groupBoxContent";
        groupBoxContent.Padding = new Padding(0);
        groupBoxContent.Size = new System.Drawing.Size(233, 181);
        groupBoxContent.TabIndex = 21;
        groupBoxContent.TabStop = false;
        groupBoxContent.Text = "Inhalt";
        // 
        // tableLayoutPanelContent
        // 
        tableLayoutPanelContent.ColumnCount = 1;
        tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelContent.Controls.Add(groupSelector, 0, 4);
        tableLayoutPanelContent.Controls.Add(checkBoxEinschraenken, 0, 3);
        tableLayoutPanelContent.Controls.Add(checkBoxNotUsedPositions, 0, 2);
        tableLayoutPanelContent.Controls.Add(comboBoxVariante, 0, 1);
        tableLayoutPanelContent.Controls.Add(comboBoxEinheitFilter, 0, 0);
        tableLayoutPanelContent.Dock = DockStyle.Fill;
        tableLayoutPanelContent.Location = new System.Drawing.Point(0, 16);
        tableLayoutPanelContent.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelContent.Name = "tableLayoutPanelContent";
        tableLayoutPanelContent.RowCount = 5;
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
        tableLayoutPanelContent.Size = new System.Drawing.Size(233, 165);
        tableLayoutPanelContent.TabIndex = 29;
        // 
        // groupSelector
        // 
        groupSelector.Dock = DockStyle.Fill;
        groupSelector.EnableUlg = false;
        groupSelector.HideStichwort = false;
        groupSelector.Location = new System.Drawing.Point(3, 94);
        groupSelector.Margin = new Padding(3, 0, 3, 3);
        groupSelector.Name = "groupSelector";
        groupSelector.Size = new System.Drawing.Size(227, 68);
        groupSelector.TabIndex = 26;
        groupSelector.SelectedPosChanged += groupSelector_SelectedLpChanged;
        // 
        // checkBoxEinschraenken
        // 
        checkBoxEinschraenken.AutoSize = true;
        checkBoxEinschraenken.Checked = true;
        checkBoxEinschraenken.CheckState = CheckState.Checked;
        checkBoxEinschraenken.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxEinschraenken.Location = new System.Drawing.Point(3, 73);
        checkBoxEinschraenken.Margin = new Padding(3, 0, 2, 0);
        checkBoxEinschraenken.Name = "checkBoxEinschraenken";
        checkBoxEinschraenken.Size = new System.Drawing.Size(228, 19);
        checkBoxEinschraenken.TabIndex = 27;
        checkBoxEinschraenken.Text = "Inhalt einschränken";
        checkBoxEinschraenken.UseVisualStyleBackColor = true;
        checkBoxEinschraenken.CheckedChanged += checkBoxEinschraenken_CheckedChanged;
        // 
        // checkBoxNotUsedPositions
        // 
        checkBoxNotUsedPositions.AutoSize = true;
        checkBoxNotUsedPositions.Checked = true;
        checkBoxNotUsedPositions.CheckState = CheckState.Checked;
        checkBoxNotUsedPositions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxNotUsedPositions.Location = new System.Drawing.Point(3, 50);
        checkBoxNotUsedPositions.Margin = new Padding(3, 0, 2, 0);
        checkBoxNotUsedPositions.Name = "checkBoxNotUsedPositions";
        checkBoxNotUsedPositions.Size = new System.Drawing.Size(228, 19);
        checkBoxNotUsedPositions.TabIndex = 29;
        checkBoxNotUsedPositions.Text = "Nicht berücksichtigte Positionen";
        checkBoxNotUsedPositions.UseVisualStyleBackColor = true;
        // 
        // comboBoxVariante
        // 
        comboBoxVariante.Dock = DockStyle.Fill;
        comboBoxVariante.Location = new System.Drawing.Point(3, 26);
        comboBoxVariante.Margin = new Padding(3, 2, 2, 2);
        comboBoxVariante.MaximumSize = new System.Drawing.Size(0, 0);
        comboBoxVariante.MinimumSize = new System.Drawing.Size(0, 0);
        comboBoxVariante.Name = "comboBoxVariante";
        comboBoxVariante.Size = new System.Drawing.Size(228, 24);
        comboBoxVariante.TabIndex = 28;
        comboBoxVariante.Value = null;
        // 
        // comboBoxEinheitFilter
        // 
        comboBoxEinheitFilter.BackColor = System.Drawing.SystemColors.Control;
        comboBoxEinheitFilter.Dock = DockStyle.Fill;
        comboBoxEinheitFilter.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxEinheitFilter.HideArrowOnReadonly = true;
        comboBoxEinheitFilter.Location = new System.Drawing.Point(3, 2);
        comboBoxEinheitFilter.Margin = new Padding(3, 2, 2, 2);
        comboBoxEinheitFilter.MaximumSize = new System.Drawing.Size(0, 0);
        comboBoxEinheitFilter.Name = "comboBoxEinheitFilter";
        comboBoxEinheitFilter.ReadOnly = false;
        comboBoxEinheitFilter.Size = new System.Drawing.Size(228, 23);
        comboBoxEinheitFilter.TabIndex = 30;
        // 
        // tableLayoutPanelRightCol
        // 
        tableLayoutPanelRightCol.ColumnCount = 1;
        tableLayoutPanelRightCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelRightCol.Controls.Add(groupBoxHeaderFooter, 0, 1);
        tableLayoutPanelRightCol.Controls.Add(groupBoxNummering, 0, 0);
        tableLayoutPanelRightCol.Controls.Add(checkBoxCalcDiscountsInPosition, 0, 2);
        tableLayoutPanelRightCol.Dock = DockStyle.Fill;
        tableLayoutPanelRightCol.Location = new System.Drawing.Point(481, 3);
        tableLayoutPanelRightCol.Margin = new Padding(0);
        tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
        tableLayoutPanelRightCol.RowCount = 4;
        tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 123F));
        tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 159F));
        tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
        tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelRightCol.Size = new System.Drawing.Size(240, 667);
        tableLayoutPanelRightCol.TabIndex = 3;
        // 
        // groupBoxHeaderFooter
        // 
        groupBoxHeaderFooter.Controls.Add(tableLayoutPanelHeaderFooter);
        groupBoxHeaderFooter.Dock = DockStyle.Fill;
        groupBoxHeaderFooter.Location = new System.Drawing.Point(0, 100);
        groupBoxHeaderFooter.Margin = new Padding(0);
        groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
        groupBoxHeaderFooter.Padding = new Padding(0);
        groupBoxHeaderFooter.Size = new System.Drawing.Size(239, 139);
        groupBoxHeaderFooter.TabIndex = 22;
        groupBoxHeaderFooter.TabStop = false;
        groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
        // 
        // tableLayoutPanelHeaderFooter
        // 
        tableLayoutPanelHeaderFooter.ColumnCount = 1;
        tableLayoutPanelHeaderFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelHeaderFooter.Controls.Add(checkBoxSpaltenueberschrift, 0, 0);
        tableLayoutPanelHeaderFooter.Controls.Add(checkBoxPreisbasis, 0, 2);
        tableLayoutPanelHeaderFooter.Controls.Add(printOptionDate1, 0, 1);
        tableLayoutPanelHeaderFooter.Dock = DockStyle.Fill;
        tableLayoutPanelHeaderFooter.Location = new System.Drawing.Point(0, 16);
        tableLayoutPanelHeaderFooter.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
        tableLayoutPanelHeaderFooter.RowCount = 3;
        tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 78F));
        tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelHeaderFooter.Size = new System.Drawing.Size(239, 123);
        tableLayoutPanelHeaderFooter.TabIndex = 4;
        // 
        // checkBoxSpaltenueberschrift
        // 
        checkBoxSpaltenueberschrift.AutoSize = true;
        checkBoxSpaltenueberschrift.Checked = true;
        checkBoxSpaltenueberschrift.CheckState = CheckState.Checked;
        checkBoxSpaltenueberschrift.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxSpaltenueberschrift.Location = new System.Drawing.Point(4, 2);
        checkBoxSpaltenueberschrift.Margin = new Padding(4, 0, 2, 0);
        checkBoxSpaltenueberschrift.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
        checkBoxSpaltenueberschrift.Size = new System.Drawing.Size(122, 19);
        checkBoxSpaltenueberschrift.TabIndex = 0;
        checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
        checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
        // 
        // checkBoxPreisbasis
        // 
        checkBoxPreisbasis.AutoSize = true;
        checkBoxPreisbasis.Checked = true;
        checkBoxPreisbasis.CheckState = CheckState.Checked;
        checkBoxPreisbasis.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxPreisbasis.Location = new System.Drawing.Point(3, 99);
        checkBoxPreisbasis.Margin = new Padding(3, 0, 2, 0);
        checkBoxPreisbasis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPreisbasis.Name = "checkBoxPreisbasis";
        checkBoxPreisbasis.Size = new System.Drawing.Size(124, 19);
        checkBoxPreisbasis.TabIndex = 3;
        checkBoxPreisbasis.Text = "Preisbasis - Datum";
        checkBoxPreisbasis.UseVisualStyleBackColor = true;
        // 
        // printOptionDate1
        // 
        printOptionDate1.Dock = DockStyle.Fill;
        printOptionDate1.Location = new System.Drawing.Point(0, 24);
        printOptionDate1.Margin = new Padding(0);
        printOptionDate1.Name = "printOptionDate1";
        printOptionDate1.Size = new System.Drawing.Size(239, 73);
        printOptionDate1.TabIndex = 4;
        // 
        // groupBoxNummering
        // 
        groupBoxNummering.Controls.Add(tableLayoutPanelNumbering);
        groupBoxNummering.Dock = DockStyle.Fill;
        groupBoxNummering.Location = new System.Drawing.Point(0, 0);
        groupBoxNummering.Margin = new Padding(0);
        groupBoxNummering.Name = "groupBoxNummering";
        groupBoxNummering.Padding = new Padding(0);
        groupBoxNummering.Size = new System.Drawing.Size(240, 100);
        groupBoxNummering.TabIndex = 20;
        groupBoxNummering.TabStop = false;
        groupBoxNummering.Text = "Nummerierung";
        // 
        // tableLayoutPanelNumbering
        // 
        tableLayoutPanelNumbering.ColumnCount = 1;
        tableLayoutPanelNumbering.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelNumbering.Controls.Add(radioButtonPosNummer, 0, 0);
        tableLayoutPanelNumbering.Controls.Add(radioButtonPosnummerUndFortlaufendeNummer, 0, 2);
        tableLayoutPanelNumbering.Controls.Add(radioButtonFortlaufendeNummer, 0, 1);
        tableLayoutPanelNumbering.Dock = DockStyle.Fill;
        tableLayoutPanelNumbering.Location = new System.Drawing.Point(0, 16);
        tableLayoutPanelNumbering.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelNumbering.Name = "tableLayoutPanelNumbering";
        tableLayoutPanelNumbering.RowCount = 3;
        tableLayoutPanelNumbering.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelNumbering.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelNumbering.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
        tableLayoutPanelNumbering.Size = new System.Drawing.Size(240, 84);
        tableLayoutPanelNumbering.TabIndex = 13;
        // 
        // radioButtonPosNummer
        // 
        radioButtonPosNummer.AutoSize = true;
        radioButtonPosNummer.Checked = true;
        radioButtonPosNummer.ForeColor = System.Drawing.SystemColors.ControlText;
        radioButtonPosNummer.Location = new System.Drawing.Point(3, 2);
        radioButtonPosNummer.Margin = new Padding(3, 0, 2, 0);
        radioButtonPosNummer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonPosNummer.Name = "radioButtonPosNummer";
        radioButtonPosNummer.Size = new System.Drawing.Size(235, 19);
        radioButtonPosNummer.TabIndex = 11;
        radioButtonPosNummer.TabStop = true;
        radioButtonPosNummer.Text = "Positionsnummer";
        radioButtonPosNummer.UseVisualStyleBackColor = true;
        // 
        // radioButtonPosnummerUndFortlaufendeNummer
        // 
        radioButtonPosnummerUndFortlaufendeNummer.AutoSize = true;
        radioButtonPosnummerUndFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
        radioButtonPosnummerUndFortlaufendeNummer.Location = new System.Drawing.Point(3, 48);
        radioButtonPosnummerUndFortlaufendeNummer.Margin = new Padding(3, 2, 2, 2);
        radioButtonPosnummerUndFortlaufendeNummer.Anchor = AnchorStyles.Left;
        radioButtonPosnummerUndFortlaufendeNummer.Name = "radioButtonPosnummerUndFortlaufendeNummer";
        radioButtonPosnummerUndFortlaufendeNummer.Size = new System.Drawing.Size(235, 38);
        radioButtonPosnummerUndFortlaufendeNummer.TabIndex = 12;
        radioButtonPosnummerUndFortlaufendeNummer.Text = "Positionsnummer und\r\nfortlaufende Nummer\r\n";
        radioButtonPosnummerUndFortlaufendeNummer.UseVisualStyleBackColor = true;
        // 
        // radioButtonFortlaufendeNummer
        // 
        radioButtonFortlaufendeNummer.AutoSize = true;
        radioButtonFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
        radioButtonFortlaufendeNummer.Location = new System.Drawing.Point(3, 25);
        radioButtonFortlaufendeNummer.Margin = new Padding(3, 0, 2, 0);
        radioButtonFortlaufendeNummer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonFortlaufendeNummer.Name = "radioButtonFortlaufendeNummer";
        radioButtonFortlaufendeNummer.Size = new System.Drawing.Size(235, 19);
        radioButtonFortlaufendeNummer.TabIndex = 9;
        radioButtonFortlaufendeNummer.Text = "Fortlaufende Nummer";
        radioButtonFortlaufendeNummer.UseVisualStyleBackColor = true;
        // 
        // checkBoxCalcDiscountsInPosition
        // 
        checkBoxCalcDiscountsInPosition.AutoSize = true;
        checkBoxCalcDiscountsInPosition.Location = new System.Drawing.Point(3, 241);
        checkBoxCalcDiscountsInPosition.Margin = new Padding(3, 2, 2, 2);
        checkBoxCalcDiscountsInPosition.Anchor = AnchorStyles.Left;
        checkBoxCalcDiscountsInPosition.Name = "checkBoxCalcDiscountsInPosition";
        checkBoxCalcDiscountsInPosition.Size = new System.Drawing.Size(144, 34);
        checkBoxCalcDiscountsInPosition.TabIndex = 23;
        checkBoxCalcDiscountsInPosition.Text = "Nachlässe direkt in \r\nPositionen einrechnen";
        checkBoxCalcDiscountsInPosition.UseVisualStyleBackColor = true;
        // 
        // TabPrintSpiegelSonderauswertungEinheitFilter
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanelMain);
        Margin = new Padding(3, 3, 3, 3);
        Name = "TabPrintSpiegelSonderauswertungEinheitFilter";
        Size = new System.Drawing.Size(724, 673);
        tableLayoutPanelMain.ResumeLayout(false);
        tableLayoutPanelLeftCol.ResumeLayout(false);
        groupBoxPositionsdaten.ResumeLayout(false);
        tableLayoutPanelPositionData.ResumeLayout(false);
        tableLayoutPanelPositionData.PerformLayout();
        tableLayoutPanelMiddleCol.ResumeLayout(false);
        groupBoxContent.ResumeLayout(false);
        tableLayoutPanelContent.ResumeLayout(false);
        tableLayoutPanelContent.PerformLayout();
        tableLayoutPanelRightCol.ResumeLayout(false);
        tableLayoutPanelRightCol.PerformLayout();
        groupBoxHeaderFooter.ResumeLayout(false);
        tableLayoutPanelHeaderFooter.ResumeLayout(false);
        tableLayoutPanelHeaderFooter.PerformLayout();
        groupBoxNummering.ResumeLayout(false);
        tableLayoutPanelNumbering.ResumeLayout(false);
        tableLayoutPanelNumbering.PerformLayout();
        ResumeLayout(false);
    }

    /// <summary>
    /// Stays null unless the designer adds components; Dispose checks for that.
    /// </summary>
    private System.ComponentModel.IContainer? components = null;
    private TableLayoutPanel tableLayoutPanelMain;
    private TableLayoutPanel tableLayoutPanelLeftCol;
    private TableLayoutPanel tableLayoutPanelMiddleCol;
    private TableLayoutPanel tableLayoutPanelRightCol;
    private GroupBox groupBoxNummering;
    private TableLayoutPanel tableLayoutPanelNumbering;
    private RadioButton radioButtonPosNummer;
    private RadioButton radioButtonPosnummerUndFortlaufendeNummer;
    private RadioButton radioButtonFortlaufendeNummer;
    private GroupBox groupBoxHeaderFooter;
    private TableLayoutPanel tableLayoutPanelHeaderFooter;
    private CheckBox checkBoxSpaltenueberschrift;
    private CheckBox checkBoxPreisbasis;
    private GroupBox groupBoxPositionsdaten;
    private TableLayoutPanel tableLayoutPanelPositionData;
    private RadioButton radioButtonPaRel;
    private CheckBox checkBoxDeviationPercentual;
    private CheckBox checkBoxDeviationAbsolut;
    private Label labelPercentualPriceBezug;
    private CheckBox checkBoxValuePercentual;
    private CheckBox checkBoxValueGraphical;
    private CheckBox checkBoxValueAbsolut;
    private CheckBox checkBoxEinheitspreis;
    private CheckBox checkBoxPreisanteile;
    private CheckBox checkBoxAvgMinMax;
    private CheckBox checkBoxMengeEinheit;
    private CheckBox checkBoxPositionen;
    private Label labelDeviationBezug;
    private RadioButton radioButtonPaAbs;
    private GroupBox groupBoxContent;
    private CheckBox checkBoxHeadline;
    private CheckBox checkBoxCalcDiscountsInPosition;
    private PrintOptionDate printOptionDate1;
    private PrintOptionOgZusammengefasst printOptionOgZusammengefasst;
    private TableLayoutPanel tableLayoutPanelContent;
    private GroupSelector groupSelector;
    private CheckBox checkBoxEinschraenken;
    private CheckBox checkBoxNotUsedPositions;
    private ComboBoxVariante comboBoxVariante;
    private ComboBoxEinheitFilter comboBoxEinheitFilter;
    private Label label1;
    private ComboBoxPercentReference comboBoxPercentReferenceValue;
    private ComboBoxPercentReference comboBoxPercentReferenceDeviation;
}
