/*
 * A WinForms options panel that moves the settings of a
 * DruckParamsPositionLvBieterLueckenVergleich into check boxes, radio buttons and embedded option
 * controls, and back again. SetForm first rebuilds the structure info from the project, the
 * current bidder and any group restriction, and refills the controls only when that info reports
 * an update. SaveForm writes the controls back into the parameters. It reads _dc, so SetForm must
 * have run successfully first. Changing the restriction or the group selection saves and then
 * reloads through ResetForm, with FormIsLoading stopping the handlers from re-entering while
 * SetForm sets the controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using AVALibrary.Properties;

namespace AVALibrary.PrintUi.TabPrint;

public class TabPrintBieterlueckenvergleich : AvaUserControl, IPrintOptionsInterface
{
    /// <summary>
    /// Starts with its own error context so the field is never null; SetForm replaces it with the
    /// caller's error object.
    /// </summary>
    private AvaError                             _ae = new AvaError("Druckoptionen Bieterlückenvergleich");
    private LanbeVio.DataControl                  _dc;
    private DruckParamsPositionLvBieterLueckenVergleich _dp;
    /// <summary>
    /// Reused across calls and filled by reference in SetForm; its UpdateRequired, HighestType,
    /// CanUniteOgs and Message decide what the panel shows and enables.
    /// </summary>
    private StructureInfoResult                  _sir = new StructureInfoResult();
    /// <summary>
    /// Passed as the only bidder in the collection given to SetStructureInfo, so callers must set
    /// it before SetForm.
    /// </summary>
    public  BieterSpiegel                        CurrentBieter;
    public  Variantengruppe                      CurrentVg;
    /// <summary>
    /// True only while SetForm runs; every change handler returns early while it is set, so filling
    /// the controls does not raise DataChanged or start a nested ResetForm.
    /// </summary>
    public  bool                                 FormIsLoading { get; set; }

    public TabPrintBieterlueckenvergleich()
    {
        InitializeComponent();
        // This runs before the baseline capture, so the captured designer layout already includes
        // this sub-control's layout.
        printOptionOgZusammengefasst.SetFormLayout(false);

        CaptureDesignerLayoutBaseline();
    }

    protected override void ApplyCustomDpiLayout()
    {
        // A DPI relayout can arrive before SetForm; until then there is no data control and
        // HighestType has not been computed, so the layout is left as designed.
        if (_dc == null || _sir == null) return;

        SetLayoutprintOptionPositionData();
    }

    public void SetForm(LanbeVio.DataControl dc, DruckParams dp, AvaError ae)
    {
        // On a wrong parameter type, the method reports an error and leaves every field and
        // control as it was.
        _dp = dp as DruckParamsPositionLvBieterLueckenVergleich;
        if (_dp == null)
        {
            ae.OnError("Tab Print", ErrorType.Error, Resources.Params_WrongParamLoaded);
            return;
        }

        _dc = dc;
        _ae = ae;
        CurrentVg = _dc.Project.CurrentVariantengruppe;
        FormIsLoading = true;

        // The restriction group index is passed only when the restriction is enabled; otherwise an
        // empty index means no restriction.
        LogicProject.SetStructureInfo(ref _sir, _dc.Config,
                                         _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "",
                                         _dc.Project, [CurrentBieter], null, _ae);

        // When no update is required, the controls keep their current values, but FormIsLoading is
        // still cleared below.
        if (_sir.UpdateRequired)
        {
            printOptionHgNumber.SetForm(_dp);
            printOptionOgNumber.SetForm(_dp);
            SetLayoutprintOptionPositionData();

            checkBoxMengeEinheit.Checked = _dp.PrintMenge;
            checkBoxLangtext.Checked = _dp.PrintModeLangtext == PrintContentLangtext.FullLangtext;

            printOptionOgZusammengefasst.SetFormLayout(false);
            printOptionOgZusammengefasst.SetForm(_dp, _sir.CanUniteOgs);
            printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
            // The union option is enabled only when the highest position type comes before Lg in
            // the PosTyp order.
            printOptionOgZusammengefasst.Enabled = _sir.HighestType < PosTyp.Lg;

            comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(_dc.Project, VarType.All, true, false), false, CurrentVg);
            // The handler only copies the chosen group into CurrentVg.
            comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;

            checkBoxUnusedPositions.Checked = _dp.PrintUnusedPositions;

            groupSelector.InitControl(dc.Project, Selectors.GroupSelector.Mode.PreisGroups);
            checkBoxEinschraenken.Checked = _dp.PosRestrictionEnabled;
            groupSelector.Enabled = checkBoxEinschraenken.Checked;

            // With no stored index, the selector keeps whatever InitControl selected.
            if (!string.IsNullOrEmpty(_dp.PosRestrictionGroupIndex))
            {
                groupSelector.SelectPosition(new PositionsIndexClass(dc.Project, _dp.PosRestrictionGroupIndex, ae));
            }

            // A numbering mode other than these three leaves the radio buttons unchanged; the
            // designer checks the position-number button by default.
            if (_dp.PrintModeNummer == PrintContentNummerierung.PosNumber)
            {
                radioButtonPosNummer.Checked = true;
            }
            else if (_dp.PrintModeNummer == PrintContentNummerierung.ForNummer)
            {
                radioButtonFortlaufendeNummer.Checked = true;
            }
            else if (_dp.PrintModeNummer == PrintContentNummerierung.PosNummerAndForNumber)
            {
                radioButtonPosnummerUndFortlaufendeNummer.Checked = true;
            }

            checkBoxSpaltenueberschrift.Checked = _dp.PrintSpaltenueberschrift;
            printOptionDate1.SetForm(_dp);

            checkBoxCalcDiscountsInPosition.Checked = _dp.CalculatePosWise;
        }

        FormIsLoading = false;
    }

    public void SaveForm(DruckParams dp, AvaError ae)
    {
        _dp = dp as DruckParamsPositionLvBieterLueckenVergleich;
        if (_dp == null)
        {
            ae.OnError("Tab Print", ErrorType.Error, Resources.Params_WrongParamLoaded);
            return;
        }

        printOptionHgNumber.SaveForm(_dp);
        printOptionOgNumber.SaveForm(_dp);

        _dp.PrintMenge             = checkBoxMengeEinheit.Checked;
        _dp.PrintModeLangtext      = checkBoxLangtext.Checked ? PrintContentLangtext.FullLangtext : PrintContentLangtext.NoLangtext;

        printOptionOgZusammengefasst.SaveForm(_dp);

        _dp.PrintUnusedPositions   = checkBoxUnusedPositions.Checked;

        _dp.PosRestrictionEnabled = checkBoxEinschraenken.Checked;
        // If the restriction is on but the selector holds no LeistungsPosition, the index saved
        // earlier is kept unchanged.
        if (checkBoxEinschraenken.Checked)
        {
            if (groupSelector.SelectedPos is LeistungsPosition selectedLp)
            {
                _dp.PosRestrictionGroupIndex = selectedLp.PosIndexWithoutLb;
            }
        }
        else
        {
            _dp.PosRestrictionGroupIndex = "";
        }

        // The buttons share one container and behave as a group, so at most one branch applies; if
        // none is checked, PrintModeNummer keeps its old value.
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

        _dp.CalculatePosWise = checkBoxCalcDiscountsInPosition.Checked;
        // The currency display text comes from the configured currency; if it is null or empty,
        // the currency code in the parameters is used instead.
        _dp.CurrencyPrint    = LocalizationManager.GetCurrencyById(_dc.Config.Currency).PrintAppearance;
        if (string.IsNullOrEmpty(_dp.CurrencyPrint))
            _dp.CurrencyPrint = _dp.Currency;
    }

    /// <summary>
    /// The order matters: saving first puts the user's latest choices into _dp. SetForm then
    /// recomputes the structure info from them, for example a new restriction group. Reloading
    /// without saving would bring back the old values.
    /// </summary>
    private void ResetForm()
    {
        SaveForm(_dp, _ae);
        SetForm(_dc, _dp, _ae);
    }

    private void SetLayoutprintOptionPositionData()
    {
        // Resetting the outer row to its baseline first keeps the subtractions in SetHgControl and
        // SetOgControl from piling up across calls. If the baselines equal the designer heights
        // 194, 56 and 56 and both rows are hidden, the row shrinks to 194 − 56 − 56 = 82.
        tableLayoutPanelLeftCol.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, groupBoxPositionsdaten);

        // The Hg row is shown only when the highest type is exactly Hg; the Og row is shown for
        // any highest type up to Og.
        SetHgControl(_sir.HighestType == PosTyp.Hg);
        SetOgControl(_sir.HighestType <= PosTyp.Og);
    }

    /// <summary>
    /// When shown, the first inner row gets its baseline height. When hidden, that row collapses to
    /// zero and the outer row loses the same height, so the group box closes the gap.
    /// </summary>
    private void SetHgControl(bool set)
    {
        printOptionHgNumber.Visible = set;

        if (set)
        {
            tableLayoutPanelPositionData.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionHgNumber);
            return;
        }

        tableLayoutPanelPositionData.RowStyles[0].Height = 0;
        tableLayoutPanelLeftCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionHgNumber);
    }

    /// <summary>
    /// Same pattern as SetHgControl, applied to the second inner row and the Og number control.
    /// </summary>
    private void SetOgControl(bool set)
    {
        printOptionOgNumber.Visible = set;

        if (set)
        {
            tableLayoutPanelPositionData.RowStyles[1].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionOgNumber);
            return;
        }

        tableLayoutPanelPositionData.RowStyles[1].Height = 0;
        tableLayoutPanelLeftCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionOgNumber);
    }

    private void ComboBoxVarianteOnValueChanged(object sender, EventArgsTyped<Variantengruppe> e)
    {
        CurrentVg = e.Value;
    }

    private void printOptionOgZusammengefasst_OgRestrictionChanged(object sender, System.EventArgs e)
    {
        // Changing the union option needs the structure info recomputed, so the form saves and
        // reloads. Unlike the other handlers, it raises no DataChanged.
        if (FormIsLoading) return;

        ResetForm();
    }

    private void checkBoxEinschraenken_CheckedChanged(object sender, EventArgs e)
    {
        if (FormIsLoading) return;

        // The selector follows the check box, and the reload then recomputes the structure info
        // with or without the group restriction.
        groupSelector.Enabled = checkBoxEinschraenken.Checked;
        ResetForm();

        // Raised after the reload, so listeners see parameters that already hold the new
        // restriction state.
        DataChanged?.Invoke(sender, e);
    }

    private void groupSelector_SelectedLpChanged(object sender, EventArgs e)
    {
        if (FormIsLoading) return;

        // A new group selection changes the restriction index that SaveForm stores, so the reload
        // rebuilds the structure info for that group.
        ResetForm();
        DataChanged?.Invoke(sender, e);
    }

    private void checkBoxCalcDiscountsInPosition_CheckedChanged(object sender, EventArgs e)
    {
        // The designer hides this check box, so the handler runs only if other code changes its
        // state; it passes the change on without reloading.
        if (FormIsLoading || DataChanged == null) return;
        DataChanged(sender, e);
    }

    public event EventHandler<EventArgs> DataChanged;

    protected override void Dispose(bool disposing)
    {
        // Only the designer container is disposed here; the child controls are disposed by the
        // base class through Controls.
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private IContainer components = null;

    private System.Windows.Forms.RadioButton                                    radioButtonPosNummer;
    private System.Windows.Forms.TableLayoutPanel                               tableLayoutPanelMiddleCol;
    private System.Windows.Forms.GroupBox                                       groupBoxContent;
    private System.Windows.Forms.TableLayoutPanel                               tableLayoutPanelContent;
    private System.Windows.Forms.CheckBox                                       checkBoxUnusedPositions;
    private Selectors.ComboBoxVariante                                          comboBoxVariante;
    private System.Windows.Forms.TableLayoutPanel                               tableLayoutPanelLeftCol;
    private System.Windows.Forms.GroupBox                                       groupBoxPositionsdaten;
    private System.Windows.Forms.TableLayoutPanel                               tableLayoutPanelPositionData;
    private TabPrintComponents.PrintOptionOgNumber                              printOptionOgNumber;
    private TabPrintComponents.PrintOptionHgNumber                              printOptionHgNumber;
    private System.Windows.Forms.RadioButton                                    radioButtonPosnummerUndFortlaufendeNummer;
    private System.Windows.Forms.TableLayoutPanel                               tableLayoutPanelMain;
    private System.Windows.Forms.TableLayoutPanel                               tableLayoutPanelRightCol;
    private System.Windows.Forms.GroupBox                                       groupBoxHeaderFooter;
    private System.Windows.Forms.TableLayoutPanel                               tableLayoutPanelHeaderFooter;
    private System.Windows.Forms.CheckBox                                       checkBoxSpaltenueberschrift;
    private System.Windows.Forms.GroupBox                                       groupBoxNummering;
    private System.Windows.Forms.TableLayoutPanel                               tableLayoutNumbering;
    private System.Windows.Forms.RadioButton                                    radioButtonFortlaufendeNummer;
    private Selectors.GroupSelector                                             groupSelector;
    private System.Windows.Forms.CheckBox                                       checkBoxEinschraenken;
    private System.Windows.Forms.CheckBox                                       checkBoxCalcDiscountsInPosition;
    private System.Windows.Forms.CheckBox                                       checkBoxMengeEinheit;
    private System.Windows.Forms.CheckBox                                       checkBoxLangtext;
    private TabPrintComponents.PrintOptionDate                                  printOptionDate1;
    private TabPrintComponents.PrintOptionOgZusammengefasst                     printOptionOgZusammengefasst;

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        this.radioButtonPosNummer = new System.Windows.Forms.RadioButton();
        this.tableLayoutPanelMiddleCol = new System.Windows.Forms.TableLayoutPanel();
        this.groupBoxContent = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxUnusedPositions = new System.Windows.Forms.CheckBox();
        this.printOptionOgZusammengefasst = new TabPrintComponents.PrintOptionOgZusammengefasst();
        this.checkBoxEinschraenken = new System.Windows.Forms.CheckBox();
        this.comboBoxVariante = new AVALibrary.Selectors.ComboBoxVariante();
        this.groupSelector = new AVALibrary.Selectors.GroupSelector();
        this.tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
        this.groupBoxPositionsdaten = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanelPositionData = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxLangtext = new System.Windows.Forms.CheckBox();
        this.printOptionOgNumber = new TabPrintComponents.PrintOptionOgNumber();
        this.printOptionHgNumber = new TabPrintComponents.PrintOptionHgNumber();
        this.checkBoxMengeEinheit = new System.Windows.Forms.CheckBox();
        this.radioButtonPosnummerUndFortlaufendeNummer = new System.Windows.Forms.RadioButton();
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanelRightCol = new System.Windows.Forms.TableLayoutPanel();
        this.groupBoxHeaderFooter = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanelHeaderFooter = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxSpaltenueberschrift = new System.Windows.Forms.CheckBox();
        this.printOptionDate1 = new TabPrintComponents.PrintOptionDate();
        this.groupBoxNummering = new System.Windows.Forms.GroupBox();
        this.tableLayoutNumbering = new System.Windows.Forms.TableLayoutPanel();
        this.radioButtonFortlaufendeNummer = new System.Windows.Forms.RadioButton();
        this.checkBoxCalcDiscountsInPosition = new System.Windows.Forms.CheckBox();
        this.tableLayoutPanelMiddleCol.SuspendLayout();
        this.groupBoxContent.SuspendLayout();
        this.tableLayoutPanelContent.SuspendLayout();
        this.tableLayoutPanelLeftCol.SuspendLayout();
        this.groupBoxPositionsdaten.SuspendLayout();
        this.tableLayoutPanelPositionData.SuspendLayout();
        this.tableLayoutPanelMain.SuspendLayout();
        this.tableLayoutPanelRightCol.SuspendLayout();
        this.groupBoxHeaderFooter.SuspendLayout();
        this.tableLayoutPanelHeaderFooter.SuspendLayout();
        this.groupBoxNummering.SuspendLayout();
        this.tableLayoutNumbering.SuspendLayout();
        this.SuspendLayout();
        // 
        // radioButtonPosNummer
        // 
        this.radioButtonPosNummer.AutoSize = true;
        this.radioButtonPosNummer.Checked = true;
        this.radioButtonPosNummer.ForeColor = System.Drawing.SystemColors.ControlText;
        this.radioButtonPosNummer.Location = new System.Drawing.Point(3, 2);
        this.radioButtonPosNummer.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        this.radioButtonPosNummer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.radioButtonPosNummer.Name = "radioButtonPosNummer";
        this.radioButtonPosNummer.Size = new System.Drawing.Size(241, 19);
        this.radioButtonPosNummer.TabIndex = 11;
        this.radioButtonPosNummer.TabStop = true;
        this.radioButtonPosNummer.Text = "Positionsnummer";
        this.radioButtonPosNummer.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelMiddleCol
        // 
        this.tableLayoutPanelMiddleCol.ColumnCount = 1;
        this.tableLayoutPanelMiddleCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelMiddleCol.Controls.Add(this.groupBoxContent, 0, 0);
        this.tableLayoutPanelMiddleCol.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelMiddleCol.Location = new System.Drawing.Point(243, 3);
        this.tableLayoutPanelMiddleCol.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
        this.tableLayoutPanelMiddleCol.RowCount = 2;
        this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 280F));
        this.tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelMiddleCol.Size = new System.Drawing.Size(231, 562);
        this.tableLayoutPanelMiddleCol.TabIndex = 1;
        // 
        // groupBoxContent
        // 
        this.groupBoxContent.Controls.Add(this.tableLayoutPanelContent);
        this.groupBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBoxContent.Location = new System.Drawing.Point(0, 0);
        this.groupBoxContent.Margin = new System.Windows.Forms.Padding(0);
        this.groupBoxContent.Name = "groupBoxContent";
        this.groupBoxContent.Padding = new System.Windows.Forms.Padding(0);
        this.groupBoxContent.Size = new System.Drawing.Size(231, 562);
        this.groupBoxContent.TabIndex = 21;
        this.groupBoxContent.TabStop = false;
        this.groupBoxContent.Text = "Inhalt";
        // 
        // tableLayoutPanelContent
        // 
        this.tableLayoutPanelContent.ColumnCount = 1;
        this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelContent.Controls.Add(this.checkBoxUnusedPositions, 0, 1);
        this.tableLayoutPanelContent.Controls.Add(this.printOptionOgZusammengefasst, 0, 4);
        this.tableLayoutPanelContent.Controls.Add(this.checkBoxEinschraenken, 0, 2);
        this.tableLayoutPanelContent.Controls.Add(this.comboBoxVariante, 0, 0);
        this.tableLayoutPanelContent.Controls.Add(this.groupSelector, 0, 3);
        this.tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelContent.Location = new System.Drawing.Point(0, 16);
        this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
        this.tableLayoutPanelContent.RowCount = 5;
        this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
        this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 118F));
        this.tableLayoutPanelContent.Size = new System.Drawing.Size(231, 546);
        this.tableLayoutPanelContent.TabIndex = 29;
        // 
        // checkBoxUnusedPositions
        // 
        this.checkBoxUnusedPositions.AutoSize = true;
        this.checkBoxUnusedPositions.Checked = true;
        this.checkBoxUnusedPositions.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxUnusedPositions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.checkBoxUnusedPositions.Location = new System.Drawing.Point(3, 33);
        this.checkBoxUnusedPositions.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        this.checkBoxUnusedPositions.Name = "checkBoxUnusedPositions";
        this.checkBoxUnusedPositions.Size = new System.Drawing.Size(226, 19);
        this.checkBoxUnusedPositions.TabIndex = 30;
        this.checkBoxUnusedPositions.Text = "Nicht berücksichtigte Positionen";
        this.checkBoxUnusedPositions.UseVisualStyleBackColor = true;
        // 
        // printOptionOgZusammengefasst
        // 
        this.printOptionOgZusammengefasst.Dock = System.Windows.Forms.DockStyle.Fill;
        this.printOptionOgZusammengefasst.Location = new System.Drawing.Point(0, 127);
        this.printOptionOgZusammengefasst.Margin = new System.Windows.Forms.Padding(0);
        this.printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
        this.printOptionOgZusammengefasst.Size = new System.Drawing.Size(231, 131);
        this.printOptionOgZusammengefasst.TabIndex = 17;
        this.printOptionOgZusammengefasst.OgRestrictionChanged += printOptionOgZusammengefasst_OgRestrictionChanged;
        // 
        // checkBoxEinschraenken
        // 
        this.checkBoxEinschraenken.AutoSize = true;
        this.checkBoxEinschraenken.Checked = true;
        this.checkBoxEinschraenken.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxEinschraenken.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.checkBoxEinschraenken.Location = new System.Drawing.Point(3, 56);
        this.checkBoxEinschraenken.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        this.checkBoxEinschraenken.Name = "checkBoxEinschraenken";
        this.checkBoxEinschraenken.Size = new System.Drawing.Size(226, 19);
        this.checkBoxEinschraenken.TabIndex = 27;
        this.checkBoxEinschraenken.Text = "Inhalt einschränken";
        this.checkBoxEinschraenken.UseVisualStyleBackColor = true;
        this.checkBoxEinschraenken.CheckedChanged += checkBoxEinschraenken_CheckedChanged;
        // 
        // comboBoxVariante
        // 
        this.comboBoxVariante.Dock = System.Windows.Forms.DockStyle.Fill;
        this.comboBoxVariante.Location = new System.Drawing.Point(3, 2);
        this.comboBoxVariante.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
        this.comboBoxVariante.MaximumSize = new System.Drawing.Size(0, 0);
        this.comboBoxVariante.MinimumSize = new System.Drawing.Size(0, 0);
        this.comboBoxVariante.Name = "comboBoxVariante";
        this.comboBoxVariante.Size = new System.Drawing.Size(226, 24);
        this.comboBoxVariante.TabIndex = 28;
        this.comboBoxVariante.Value = null;
        // 
        // groupSelector
        // 
        this.groupSelector.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupSelector.EnableUlg = false;
        this.groupSelector.HideStichwort = false;
        this.groupSelector.Location = new System.Drawing.Point(3, 77);
        this.groupSelector.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
        this.groupSelector.Name = "groupSelector";
        this.groupSelector.Size = new System.Drawing.Size(223, 46);
        this.groupSelector.TabIndex = 26;
        this.groupSelector.SelectedPosChanged += groupSelector_SelectedLpChanged;
        // 
        // tableLayoutPanelLeftCol
        // 
        this.tableLayoutPanelLeftCol.ColumnCount = 1;
        this.tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelLeftCol.Controls.Add(this.groupBoxPositionsdaten, 0, 0);
        this.tableLayoutPanelLeftCol.Location = new System.Drawing.Point(3, 3);
        this.tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
        this.tableLayoutPanelLeftCol.RowCount = 2;
        this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 194F));
        this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelLeftCol.Size = new System.Drawing.Size(231, 561);
        this.tableLayoutPanelLeftCol.TabIndex = 1;
        // 
        // groupBoxPositionsdaten
        // 
        this.groupBoxPositionsdaten.Controls.Add(this.tableLayoutPanelPositionData);
        this.groupBoxPositionsdaten.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBoxPositionsdaten.ForeColor = System.Drawing.SystemColors.ControlText;
        this.groupBoxPositionsdaten.Location = new System.Drawing.Point(0, 0);
        this.groupBoxPositionsdaten.Margin = new System.Windows.Forms.Padding(0);
        this.groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
        this.groupBoxPositionsdaten.Padding = new System.Windows.Forms.Padding(0);
        this.groupBoxPositionsdaten.Size = new System.Drawing.Size(231, 199);
        this.groupBoxPositionsdaten.TabIndex = 16;
        this.groupBoxPositionsdaten.TabStop = false;
        this.groupBoxPositionsdaten.Text = "Positionsdaten";
        // 
        // tableLayoutPanelPositionData
        // 
        this.tableLayoutPanelPositionData.ColumnCount = 1;
        this.tableLayoutPanelPositionData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxLangtext, 0, 3);
        this.tableLayoutPanelPositionData.Controls.Add(this.printOptionOgNumber, 0, 1);
        this.tableLayoutPanelPositionData.Controls.Add(this.printOptionHgNumber, 0, 0);
        this.tableLayoutPanelPositionData.Controls.Add(this.checkBoxMengeEinheit, 0, 2);
        this.tableLayoutPanelPositionData.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelPositionData.Location = new System.Drawing.Point(0, 16);
        this.tableLayoutPanelPositionData.Name = "tableLayoutPanelPositionData";
        this.tableLayoutPanelPositionData.RowCount = 4;
        this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
        this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
        this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelPositionData.Size = new System.Drawing.Size(231, 183);
        this.tableLayoutPanelPositionData.TabIndex = 11;
        // 
        // checkBoxLangtext
        // 
        this.checkBoxLangtext.AutoSize = true;
        this.checkBoxLangtext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.checkBoxLangtext.Location = new System.Drawing.Point(3, 159);
        this.checkBoxLangtext.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        this.checkBoxLangtext.Name = "checkBoxLangtext";
        this.checkBoxLangtext.Size = new System.Drawing.Size(226, 22);
        this.checkBoxLangtext.TabIndex = 22;
        this.checkBoxLangtext.Text = "Langtext";
        this.checkBoxLangtext.UseVisualStyleBackColor = true;
        // 
        // printOptionOgNumber
        // 
        this.printOptionOgNumber.Dock = System.Windows.Forms.DockStyle.Fill;
        this.printOptionOgNumber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        this.printOptionOgNumber.Location = new System.Drawing.Point(0, 44);
        this.printOptionOgNumber.Margin = new System.Windows.Forms.Padding(0);
        this.printOptionOgNumber.Name = "printOptionOgNumber";
        this.printOptionOgNumber.Size = new System.Drawing.Size(231, 44);
        this.printOptionOgNumber.TabIndex = 10;
        // 
        // printOptionHgNumber
        // 
        this.printOptionHgNumber.Dock = System.Windows.Forms.DockStyle.Fill;
        this.printOptionHgNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.printOptionHgNumber.Location = new System.Drawing.Point(0, 0);
        this.printOptionHgNumber.Margin = new System.Windows.Forms.Padding(0);
        this.printOptionHgNumber.Name = "printOptionHgNumber";
        this.printOptionHgNumber.Size = new System.Drawing.Size(231, 44);
        this.printOptionHgNumber.TabIndex = 9;
        // 
        // checkBoxMengeEinheit
        // 
        this.checkBoxMengeEinheit.AutoSize = true;
        this.checkBoxMengeEinheit.Location = new System.Drawing.Point(3, 90);
        this.checkBoxMengeEinheit.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        this.checkBoxMengeEinheit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.checkBoxMengeEinheit.Name = "checkBoxMengeEinheit";
        this.checkBoxMengeEinheit.Size = new System.Drawing.Size(105, 19);
        this.checkBoxMengeEinheit.TabIndex = 21;
        this.checkBoxMengeEinheit.Text = "Menge, Einheit";
        this.checkBoxMengeEinheit.UseVisualStyleBackColor = true;
        // 
        // radioButtonPosnummerUndFortlaufendeNummer
        // 
        this.radioButtonPosnummerUndFortlaufendeNummer.AutoSize = true;
        this.radioButtonPosnummerUndFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
        this.radioButtonPosnummerUndFortlaufendeNummer.Location = new System.Drawing.Point(3, 48);
        this.radioButtonPosnummerUndFortlaufendeNummer.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
        this.radioButtonPosnummerUndFortlaufendeNummer.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.radioButtonPosnummerUndFortlaufendeNummer.Name = "radioButtonPosnummerUndFortlaufendeNummer";
        this.radioButtonPosnummerUndFortlaufendeNummer.Size = new System.Drawing.Size(241, 38);
        this.radioButtonPosnummerUndFortlaufendeNummer.TabIndex = 12;
        this.radioButtonPosnummerUndFortlaufendeNummer.Text = "Positionsnummer und\r\nfortlaufende Nummer\r\n";
        this.radioButtonPosnummerUndFortlaufendeNummer.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelMain
        // 
        this.tableLayoutPanelMain.ColumnCount = 3;
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 239F));
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 239F));
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 252F));
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelRightCol, 2, 0);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelMiddleCol, 1, 0);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelLeftCol, 0, 0);
        this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        this.tableLayoutPanelMain.RowCount = 1;
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanelMain.Size = new System.Drawing.Size(724, 568);
        this.tableLayoutPanelMain.TabIndex = 1;
        // 
        // tableLayoutPanelRightCol
        // 
        this.tableLayoutPanelRightCol.ColumnCount = 1;
        this.tableLayoutPanelRightCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxHeaderFooter, 0, 1);
        this.tableLayoutPanelRightCol.Controls.Add(this.groupBoxNummering, 0, 0);
        this.tableLayoutPanelRightCol.Controls.Add(this.checkBoxCalcDiscountsInPosition, 0, 2);
        this.tableLayoutPanelRightCol.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelRightCol.Location = new System.Drawing.Point(481, 3);
        this.tableLayoutPanelRightCol.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
        this.tableLayoutPanelRightCol.RowCount = 3;
        this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 123F));
        this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 133F));
        this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
        this.tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelRightCol.Size = new System.Drawing.Size(246, 562);
        this.tableLayoutPanelRightCol.TabIndex = 1;
        // 
        // groupBoxHeaderFooter
        // 
        this.groupBoxHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBoxHeaderFooter.Controls.Add(this.tableLayoutPanelHeaderFooter);
        this.groupBoxHeaderFooter.Location = new System.Drawing.Point(0, 102);
        this.groupBoxHeaderFooter.Margin = new System.Windows.Forms.Padding(0);
        this.groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
        this.groupBoxHeaderFooter.Padding = new System.Windows.Forms.Padding(0);
        this.groupBoxHeaderFooter.Size = new System.Drawing.Size(244, 125);
        this.groupBoxHeaderFooter.TabIndex = 22;
        this.groupBoxHeaderFooter.TabStop = false;
        this.groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
        // 
        // tableLayoutPanelHeaderFooter
        // 
        this.tableLayoutPanelHeaderFooter.ColumnCount = 1;
        this.tableLayoutPanelHeaderFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelHeaderFooter.Controls.Add(this.checkBoxSpaltenueberschrift, 0, 0);
        this.tableLayoutPanelHeaderFooter.Controls.Add(this.printOptionDate1, 0, 1);
        this.tableLayoutPanelHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelHeaderFooter.Location = new System.Drawing.Point(0, 16);
        this.tableLayoutPanelHeaderFooter.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        this.tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
        this.tableLayoutPanelHeaderFooter.RowCount = 2;
        this.tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
        this.tableLayoutPanelHeaderFooter.Size = new System.Drawing.Size(244, 109);
        this.tableLayoutPanelHeaderFooter.TabIndex = 5;
        // 
        // checkBoxSpaltenueberschrift
        // 
        this.checkBoxSpaltenueberschrift.AutoSize = true;
        this.checkBoxSpaltenueberschrift.Checked = true;
        this.checkBoxSpaltenueberschrift.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxSpaltenueberschrift.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.checkBoxSpaltenueberschrift.ForeColor = System.Drawing.SystemColors.ControlText;
        this.checkBoxSpaltenueberschrift.Location = new System.Drawing.Point(3, 2);
        this.checkBoxSpaltenueberschrift.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        this.checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
        this.checkBoxSpaltenueberschrift.Size = new System.Drawing.Size(239, 20);
        this.checkBoxSpaltenueberschrift.TabIndex = 0;
        this.checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
        this.checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
        // 
        // printOptionDate1
        // 
        this.printOptionDate1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.printOptionDate1.Location = new System.Drawing.Point(0, 24);
        this.printOptionDate1.Margin = new System.Windows.Forms.Padding(0);
        this.printOptionDate1.Name = "printOptionDate1";
        this.printOptionDate1.Size = new System.Drawing.Size(244, 85);
        this.printOptionDate1.TabIndex = 1;
        // 
        // groupBoxNummering
        // 
        this.groupBoxNummering.Controls.Add(this.tableLayoutNumbering);
        this.groupBoxNummering.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBoxNummering.Location = new System.Drawing.Point(0, 0);
        this.groupBoxNummering.Margin = new System.Windows.Forms.Padding(0);
        this.groupBoxNummering.Name = "groupBoxNummering";
        this.groupBoxNummering.Padding = new System.Windows.Forms.Padding(0);
        this.groupBoxNummering.Size = new System.Drawing.Size(246, 102);
        this.groupBoxNummering.TabIndex = 20;
        this.groupBoxNummering.TabStop = false;
        this.groupBoxNummering.Text = "Nummerierung";
        // 
        // tableLayoutNumbering
        // 
        this.tableLayoutNumbering.ColumnCount = 1;
        this.tableLayoutNumbering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutNumbering.Controls.Add(this.radioButtonPosNummer, 0, 0);
        this.tableLayoutNumbering.Controls.Add(this.radioButtonPosnummerUndFortlaufendeNummer, 0, 2);
        this.tableLayoutNumbering.Controls.Add(this.radioButtonFortlaufendeNummer, 0, 1);
        this.tableLayoutNumbering.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutNumbering.Location = new System.Drawing.Point(0, 16);
        this.tableLayoutNumbering.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        this.tableLayoutNumbering.Name = "tableLayoutNumbering";
        this.tableLayoutNumbering.RowCount = 3;
        this.tableLayoutNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        this.tableLayoutNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
        this.tableLayoutNumbering.Size = new System.Drawing.Size(246, 86);
        this.tableLayoutNumbering.TabIndex = 13;
        // 
        // radioButtonFortlaufendeNummer
        // 
        this.radioButtonFortlaufendeNummer.AutoSize = true;
        this.radioButtonFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
        this.radioButtonFortlaufendeNummer.Location = new System.Drawing.Point(3, 25);
        this.radioButtonFortlaufendeNummer.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        this.radioButtonFortlaufendeNummer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.radioButtonFortlaufendeNummer.Name = "radioButtonFortlaufendeNummer";
        this.radioButtonFortlaufendeNummer.Size = new System.Drawing.Size(241, 19);
        this.radioButtonFortlaufendeNummer.TabIndex = 9;
        this.radioButtonFortlaufendeNummer.Text = "Fortlaufende Nummer";
        this.radioButtonFortlaufendeNummer.UseVisualStyleBackColor = true;
        // 
        // checkBoxCalcDiscountsInPosition
        // 
        this.checkBoxCalcDiscountsInPosition.AutoSize = true;
        this.checkBoxCalcDiscountsInPosition.Location = new System.Drawing.Point(3, 229);
        this.checkBoxCalcDiscountsInPosition.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
        this.checkBoxCalcDiscountsInPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.checkBoxCalcDiscountsInPosition.Name = "checkBoxCalcDiscountsInPosition";
        this.checkBoxCalcDiscountsInPosition.Size = new System.Drawing.Size(151, 34);
        this.checkBoxCalcDiscountsInPosition.TabIndex = 24;
        this.checkBoxCalcDiscountsInPosition.Text = "Nachlässe in Positionen\r\neinrechnen";
        this.checkBoxCalcDiscountsInPosition.UseVisualStyleBackColor = true;
        this.checkBoxCalcDiscountsInPosition.Visible = false;
        this.checkBoxCalcDiscountsInPosition.CheckedChanged += checkBoxCalcDiscountsInPosition_CheckedChanged;
        // 
        // TabPrintBieterlueckenvergleich
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        this.Name = "TabPrintBieterlueckenvergleich";
        this.Size = new System.Drawing.Size(724, 568);
        this.tableLayoutPanelMiddleCol.ResumeLayout(false);
        this.groupBoxContent.ResumeLayout(false);
        this.tableLayoutPanelContent.ResumeLayout(false);
        this.tableLayoutPanelContent.PerformLayout();
        this.tableLayoutPanelLeftCol.ResumeLayout(false);
        this.groupBoxPositionsdaten.ResumeLayout(false);
        this.tableLayoutPanelPositionData.ResumeLayout(false);
        this.tableLayoutPanelPositionData.PerformLayout();
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelRightCol.ResumeLayout(false);
        this.tableLayoutPanelRightCol.PerformLayout();
        this.groupBoxHeaderFooter.ResumeLayout(false);
        this.tableLayoutPanelHeaderFooter.ResumeLayout(false);
        this.tableLayoutPanelHeaderFooter.PerformLayout();
        this.groupBoxNummering.ResumeLayout(false);
        this.tableLayoutNumbering.ResumeLayout(false);
        this.tableLayoutNumbering.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
