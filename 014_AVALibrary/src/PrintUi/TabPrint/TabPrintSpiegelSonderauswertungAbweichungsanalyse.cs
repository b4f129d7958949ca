/*
 * Loads the options of a DruckParamsPositionSpiegelSonderauswertung into checkboxes, radio buttons
 * and combo boxes through SetForm, and writes them back through SaveForm. SetForm computes
 * structure info over the active bidders. It refills most controls only when that info asks for an
 * update or the params were last used by another special-evaluation type, and it then stamps the
 * params as Abweichungsanalyse. Changing the content restriction, the group or the OG restriction
 * calls ResetForm, which saves, then reloads while keeping the chosen variant group. FormIsLoading
 * is held true while SetForm fills controls, so handlers fired by those assignments neither raise
 * DataChanged nor reset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using AVALibrary.Properties;
using AVALibrary.Selectors;
using LanbeVio.DataTypes.Pos.Structure;
namespace AVALibrary.PrintUi.TabPrint;
/// <summary>
/// Defines the tab for the print options of the spiegel auswertung.
/// </summary>
public class TabPrintSpiegelSonderauswertungAbweichungsanalyse : AvaUserControl, IPrintOptionsInterface
{
    #region Properties

    /// <summary>
    /// Built on the right-column panel in the constructor. SetForm passes it the params and project
    /// on every call, and SaveForm writes its state back into the params.
    /// </summary>
    private readonly SpiegelSharedPrintOptions _sharedOptions;
    public BieterSpiegel CurrentBieter;
    public Variantengruppe CurrentVg;
    /// <summary>
    /// Set only by ResetForm around its SetForm call, so the reload does not replace CurrentVg with
    /// the project's current variant group.
    /// </summary>
    private bool _keepCurrentVg;
    /// <summary>
    /// Stays null until the first SetForm; SaveForm and ApplyCustomDpiLayout check it to detect
    /// that nothing has been loaded yet.
    /// </summary>
    private DataControl _dc;
    private DruckParamsPositionSpiegelSonderauswertung _dp;

    /// <summary>
    /// The current print number structure.
    /// </summary>
    private StructureInfoResult _sir;

    /// <summary>
    /// Returns true when the form is loading.
    /// </summary>
    public bool FormIsLoading { get; set; }

    #endregion

    public event EventHandler<EventArgs> DataChanged;

   
    /// <summary>
    /// Fallback error sink until SetForm stores the caller's; ResetForm passes whichever is
    /// current.
    /// </summary>
    private AvaError _ae = new AvaError("Druckoptionen Spiegel-Abweichungsanalyse");

    #region Form events

    public TabPrintSpiegelSonderauswertungAbweichungsanalyse()
    {
        
        InitializeComponent();
        // Must follow InitializeComponent because it needs the right-column panel to exist.
        _sharedOptions = new SpiegelSharedPrintOptions(tableLayoutPanelRightCol, false, true,false);
        CaptureDesignerLayoutBaseline();
        _sir = new StructureInfoResult();
    }

    protected override void ApplyCustomDpiLayout()
    {
        // Row 1 of the left column holds the OG summary option. It gets its scaled required height
        // only when the highest structure type is below Lg, otherwise height 0 hides it; nothing
        // changes before SetForm has run.
        if (_dc != null && _sir?.HighestType != null)
        {
            tableLayoutPanelLeftCol.RowStyles[1].Height = _sir.HighestType < PosTyp.Lg ? DpiLayout.ScaleHeight(printOptionOgZusammengefasst.RequiredLogicalHeight) : 0;
        }
    }

    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
        _dc = dc;
        _dp = dp as DruckParamsPositionSpiegelSonderauswertung;
        if (_dp == null)
        {
            ae.OnError("Tab Print", ErrorType.Error, Resources.Params_WrongParamLoaded);
            return;
        }



        // Refreshed on every SetForm call, including calls that skip the refill, so the caption
        // follows the configured currency.
        checkBoxAbsDev.Text = string.Format(new ComponentResourceManager(typeof(TabPrintSpiegelSonderauswertungAbweichungsanalyse)).GetString("AbsoluteDeviationCaption"), LocalizationManager.GetCurrencyById(dc.Config.Currency).PrintAppearance);

        _ae = ae;
        // A plain SetForm resets the variant group to the project's current one; a reload from
        // ResetForm keeps the user's choice.
        if (!_keepCurrentVg)
            CurrentVg = _dc.Project.CurrentVariantengruppe;
        // Handlers such as checkBoxEinschraenken_CheckedChanged and
        // groupSelector_SelectedLpChanged check this flag, so setting controls below does not
        // trigger ResetForm recursively.
        FormIsLoading = true;


        // Only active bidders count. An empty index is passed when no restriction is enabled, and
        // _sir is passed by ref so the call can replace it.
        LogicProject.SetStructureInfo(ref _sir, dc.Config, _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "", dc.Project,
                dc.Project.Spiegel.BieterDictionary.Values.Where(b => b.IsActive).Select(b => (BieterClass)b).ToList(), null, ae);



        // Check if update is required
        if (_sir.UpdateRequired || _dp.SwType != SpiegelSonderauswertungType.Abweichungsanalyse)
        {

            checkBoxMengeEinheit.Checked = _dp.PrintMenge;
            // On if either share mode is stored. Its CheckedChanged handler may pick Absolut as a
            // default, so the two radio assignments that follow run afterwards to restore the
            // stored mode.
            checkBoxPreisanteile.Checked = _dp.PrintPreisanteileAbsolut || _dp.PrintPreisanteileRelative;
            radioButtonPaAbs.Checked = _dp.PrintPreisanteileAbsolut;
            radioButtonPaRel.Checked = _dp.PrintPreisanteileRelative;
            checkBoxEinheitspreis.Checked = _dp.PrintEinheitspreis;
            checkBoxPositionspreis.Checked = _dp.PrintPositionspreisAbsolut;
            checkBoxDeviationAbsolut.Checked = _dp.PrintPositionDeviationAbsolut;
            checkBoxDeviationRelative.Checked = _dp.PrintPositionDeviationRelative;

            printOptionOgZusammengefasst.SetFormLayout(false);
            printOptionOgZusammengefasst.SetForm(_dp, _sir.CanUniteOgs);
            printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
            // OG summarising is offered only for structures whose highest type is below Lg,
            // matching the row height set at the end of this block.
            printOptionOgZusammengefasst.Enabled = _sir.HighestType < PosTyp.Lg;



            CurrentBieter = (BieterSpiegel)comboBoxSpiegelBieter.InitializeComboBox(_dc.Project, dc.CurrentModule == ProgramModule.Spiegel);


#region Deviation

            checkBoxRelDev.Checked = _dp.DeviationFilterRelative;
            textBoxRelDev.DecimalValue = _dp.DeviationFilterRelativeValue;

            checkBoxAbsDev.Checked = _dp.DeviationFilterAbsolute;
            textBoxAbsDev.DecimalValue = _dp.DeviationFilterAbsoluteValue;
            radioButtonAnd.Checked = _dp.DeviationFilterAnd;
            // Or is set as the inverse of And, so exactly one of the pair ends up checked.
            radioButtonOr.Checked = !radioButtonAnd.Checked;


            // The reference list holds only active bidders, the same set used for the structure
            // info.
            comboBoxPercentReference.InitializeComboBox(_dc.Project.Spiegel.BieterDictionary.Values.Where(bs => bs.IsActive).ToList());
            comboBoxPercentReference.SetValue(_dp.DeviationFilterReference, _dp.DeviationFilterReferenceBieterNumber);

#endregion


            comboBoxVariante.InitializeComboBox((AvaCollection<Variantengruppe>)Variantengruppe.GetVariantenItems(
                    _dc.Project, VarType.Spiegel, true, false), false, CurrentVg);
            // Removing before adding keeps exactly one subscription however often SetForm runs.
            comboBoxVariante.ValueChanged -= ComboBoxVarianteOnValueChanged;
            comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;


            checkBoxUnusedPositions.Checked = _dp.PrintUnusedPositions;

            groupSelector.InitControl(dc.Project, GroupSelector.Mode.PreisGroups);
            checkBoxEinschraenken.Checked = _dp.PosRestrictionEnabled;
            // Set here explicitly because the checkbox handler returns early while FormIsLoading
            // is true.
            groupSelector.Enabled = checkBoxEinschraenken.Checked;
            // A group is preselected only when an index was saved.
            if (!string.IsNullOrEmpty(_dp.PosRestrictionGroupIndex))
            {
                
                groupSelector.SelectPosition(new PositionsIndexClass(dc.Project,_dp.PosRestrictionGroupIndex,ae,true));
            }

            // If the stored mode matches none of the three values, the radio buttons keep their
            // current state (PosNummer from the designer on the first load).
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
            checkBoxPreisbasis.Checked = _dp.PrintPreisbasisDate;

            // Shown only when the mirror has discounts, but the checked state is still loaded here
            // and saved by SaveForm.
            checkBoxCalcDiscountsInPosition.Visible = _dc.Project.Spiegel.IsAnyDiscountExisting;
            checkBoxCalcDiscountsInPosition.Checked = _dp.CalculatePosWise;

            tableLayoutPanelLeftCol.RowStyles[1].Height = _sir.HighestType < PosTyp.Lg ? DpiLayout.ScaleHeight(printOptionOgZusammengefasst.RequiredLogicalHeight) : 0;
        } 

        // Runs outside the refill condition, so shared options are reloaded on every call.
        _sharedOptions.SetControl(_dp, _dc.Project);
        FormIsLoading = false;
        // Stamped last, so a later SetForm with the same params refills the controls only when
        // _sir reports UpdateRequired.
        _dp.SwType = SpiegelSonderauswertungType.Abweichungsanalyse;
    }

    public void SaveForm(DruckParams dp, AvaError ae)
    {
        // Before the first SetForm the controls hold only designer defaults, so the params are
        // left untouched.
        if (_dc == null)
        {
            return;
        }
        _dp = dp as DruckParamsPositionSpiegelSonderauswertung;
        if (_dp == null)
        {
            ae.OnError("Tab Print", ErrorType.Error, Resources.Params_WrongParamLoaded);
            return;
        }

        // Always print the numbering for the ogs and hgs
        _dp.PrintOgInNumber = _dp.PrintHgInNumber = true;

        _dp.PrintMenge = checkBoxMengeEinheit.Checked;
        // Each share flag is true only when the parent checkbox is on as well, so turning
        // Preisanteile off stores both as false.
        _dp.PrintPreisanteileAbsolut = radioButtonPaAbs.Checked && checkBoxPreisanteile.Checked;
        _dp.PrintPreisanteileRelative = radioButtonPaRel.Checked && checkBoxPreisanteile.Checked;
        _dp.PrintEinheitspreis = checkBoxEinheitspreis.Checked;
        _dp.PrintPositionspreisAbsolut = checkBoxPositionspreis.Checked;
        _dp.PrintPositionDeviationAbsolut = checkBoxDeviationAbsolut.Checked;   
        _dp.PrintPositionDeviationRelative = checkBoxDeviationRelative.Checked;
        printOptionOgZusammengefasst.SaveForm(_dp);

        _dp.DeviationFilterRelative = checkBoxRelDev.Checked;
        _dp.DeviationFilterRelativeValue = textBoxRelDev.DecimalValue;
        _dp.DeviationFilterAbsolute = checkBoxAbsDev.Checked;
        _dp.DeviationFilterAbsoluteValue = textBoxAbsDev.DecimalValue;
        // And counts only while enabled, which means both filters are checked. Example: only the
        // relative filter is on, the radios are disabled, and false is stored even though And is
        // checked.
        _dp.DeviationFilterAnd = radioButtonAnd.Checked && radioButtonAnd.Enabled;
        comboBoxPercentReference.SaveValue(out _dp.DeviationFilterReference, out _dp.DeviationFilterReferenceBieterNumber);

        

        _dp.PrintUnusedPositions = checkBoxUnusedPositions.Checked;

        _dp.PosRestrictionEnabled = checkBoxEinschraenken.Checked;
        // If restriction is on but the selector holds no LeistungsPosition, the stored index stays
        // unchanged.
        if (checkBoxEinschraenken.Checked)
        {
            if (groupSelector.SelectedPos is LeistungsPosition pos)
            {
                _dp.PosRestrictionGroupIndex = pos.PosIndexWithoutLb;
            }
        }
        else
        {
            _dp.PosRestrictionGroupIndex = "";
        }

        // With no numbering radio checked, PrintModeNummer keeps its previous value.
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

    private void ResetForm()
    {
        // Saving first lets the reload read the user's current choices. SetForm then recomputes
        // structure info with the possibly new restriction index and refills controls only if that
        // reports an update.
        SaveForm(_dp, _ae);
        _keepCurrentVg = true;
        SetForm(_dc, _dp, _ae);
        _keepCurrentVg = false;
    }
    #endregion

    #region Private members

    /// <summary>
    /// Manages the states of the radio buttons for the price shares.
    /// </summary>
    private void checkBoxPreisanteile_CheckedChanged(object sender, EventArgs e)
    {
        // Both radios follow the checkbox, and Absolut is chosen when neither is checked, so
        // SaveForm always finds a selected mode.
        radioButtonPaAbs.Enabled = radioButtonPaRel.Enabled = checkBoxPreisanteile.Checked;
        if (!radioButtonPaAbs.Checked && !radioButtonPaRel.Checked)
        {
            radioButtonPaAbs.Checked = true;
        }
    }

    /// <summary>
    /// Reloads without raising DataChanged; while loading, the reload is skipped to avoid recursion
    /// from SetForm.
    /// </summary>
    private void printOptionOgZusammengefasst_OgRestrictionChanged(object sender, EventArgs e)
    {
        if (!FormIsLoading)
        {
            ResetForm();
        }
    }

    private void ComboBoxVarianteOnValueChanged(object sender, EventArgsTyped<Variantengruppe> e)
    {
        // CurrentVg follows the combo even during loading; only the notification is suppressed.
        CurrentVg = e.Value;
        if (!FormIsLoading && DataChanged != null)
        {
            DataChanged.Invoke(sender, e);
        }
    }


    /// <summary>
    /// Not guarded by FormIsLoading, so it also runs while SetForm sets the filter checkboxes.
    /// And/Or are enabled only when both filters are on, and Or is checked if And is not, so one of
    /// them stays selected.
    /// </summary>
    private void checkBoxAbsRel_CheckedChanged(object sender, EventArgs e)
    {
        radioButtonAnd.Enabled = radioButtonOr.Enabled = checkBoxAbsDev.Checked && checkBoxRelDev.Checked;
        if (radioButtonOr.Enabled && !radioButtonAnd.Checked)
        {
            radioButtonOr.Checked = true;
        }
        textBoxAbsDev.Enabled = checkBoxAbsDev.Checked;
        textBoxRelDev.Enabled = checkBoxRelDev.Checked;
    }

    /// <summary>
    /// Returning while loading prevents a ResetForm loop during SetForm, which then sets
    /// groupSelector.Enabled itself.
    /// </summary>
    private void checkBoxEinschraenken_CheckedChanged(object sender, EventArgs e)
    {
        if (FormIsLoading)
        {
            return;
        }
        groupSelector.Enabled = checkBoxEinschraenken.Checked;
        // Reset runs before the notification so listeners see the new restriction and recomputed
        // structure.
        ResetForm();
        if (DataChanged != null)
        {
            DataChanged.Invoke(sender, e);
        }
    }

    private void comboBoxSpiegelBieter_SelectedBieterChanged(object sender, EventArgsTyped<BieterClass> e)
    {
        // The bidder is tracked even during loading; only DataChanged waits until loading ends.
        CurrentBieter = (BieterSpiegel)e.Value;
        if (!FormIsLoading && DataChanged != null)
        {
            DataChanged.Invoke(sender, e);
        }
    }

    private void groupSelector_SelectedLpChanged(object sender, EventArgs e)
    {
        if (!FormIsLoading)
        {
            // Reloading first stores the newly selected group index before listeners are told.
            ResetForm();
            DataChanged?.Invoke(sender, e);
        }
    }

    private void checkBoxCalcDiscountsInPosition_CheckedChanged(object sender, EventArgs e)
    {
        // Only notifies; the value is read into the params by SaveForm.
        if (!FormIsLoading && DataChanged != null)
        {
            DataChanged.Invoke(sender, e);
        }
    }
    

    #endregion

    #region Designer

    private IContainer components;
    private RadioButton radioButtonPosNummer;
    private TableLayoutPanel tableLayoutPanelMiddleCol;
    private GroupBox groupBoxContent;
    private TableLayoutPanel tableLayoutPanelContent;
    private ComboBoxSpiegelBieter comboBoxSpiegelBieter;
    private CheckBox checkBoxUnusedPositions;
    private ComboBoxVariante comboBoxVariante;
    private TableLayoutPanel tableLayoutPanelLeftCol;
    private RadioButton radioButtonPosnummerUndFortlaufendeNummer;
    private TableLayoutPanel tableLayoutPanelMain;
    private TableLayoutPanel tableLayoutPanelRightCol;
    private GroupBox groupBoxHeaderFooter;
    private TableLayoutPanel tableLayoutPanelHeaderFooter;
    private CheckBox checkBoxPreisbasis;
    private CheckBox checkBoxSpaltenueberschrift;
    private GroupBox groupBoxNummering;
    private TableLayoutPanel tableLayoutNumbering;
    private RadioButton radioButtonFortlaufendeNummer;
    private GroupSelector groupSelector;
    private CheckBox checkBoxEinschraenken;
    private CheckBox checkBoxCalcDiscountsInPosition;
    private PrintOptionDate printOptionDate1;
    private PrintOptionOgZusammengefasst printOptionOgZusammengefasst;
    private GroupBox groupBoxPosData;
    private TableLayoutPanel tableLayoutPanelPositionsdaten;
    private RadioButton radioButtonPaRel;
    private CheckBox checkBoxEinheitspreis;
    private CheckBox checkBoxPreisanteile;
    private CheckBox checkBoxMengeEinheit;
    private RadioButton radioButtonPaAbs;
    private CheckBox checkBoxDeviationRelative;
    private CheckBox checkBoxDeviationAbsolut;
    private CheckBox checkBoxPositionspreis;
    private CheckBox checkBoxRelDev;
    private CheckBox checkBoxAbsDev;
    private SydanixMengenTextBox textBoxRelDev;
    private SydanixMengenTextBox textBoxAbsDev;
    private RadioButton radioButtonAnd;
    private RadioButton radioButtonOr;
    private Label label1;
    private Label label2;
    private Label labelAbw;
    private ComboBoxPercentReference comboBoxPercentReference;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer defaults: the relative filter is on with value 20 and four decimals, while the
    /// absolute filter and the And/Or pair start disabled with And preselected.
    /// </summary>
    private void InitializeComponent()
    {
        radioButtonPosNummer = new RadioButton();
        tableLayoutPanelMiddleCol = new TableLayoutPanel();
        groupBoxContent = new GroupBox();
        tableLayoutPanelContent = new TableLayoutPanel();
        checkBoxUnusedPositions = new CheckBox();
        checkBoxEinschraenken = new CheckBox();
        comboBoxVariante = new ComboBoxVariante();
        groupSelector = new GroupSelector();
        comboBoxSpiegelBieter = new ComboBoxSpiegelBieter();
        checkBoxRelDev = new CheckBox();
        checkBoxAbsDev = new CheckBox();
        textBoxRelDev = new SydanixMengenTextBox();
        textBoxAbsDev = new SydanixMengenTextBox();
        radioButtonAnd = new RadioButton();
        radioButtonOr = new RadioButton();
        label1 = new Label();
        label2 = new Label();
        comboBoxPercentReference = new ComboBoxPercentReference();
        tableLayoutPanelLeftCol = new TableLayoutPanel();
        groupBoxPosData = new GroupBox();
        tableLayoutPanelPositionsdaten = new TableLayoutPanel();
        radioButtonPaRel = new RadioButton();
        checkBoxEinheitspreis = new CheckBox();
        checkBoxPreisanteile = new CheckBox();
        checkBoxMengeEinheit = new CheckBox();
        radioButtonPaAbs = new RadioButton();
        checkBoxDeviationRelative = new CheckBox();
        checkBoxDeviationAbsolut = new CheckBox();
        checkBoxPositionspreis = new CheckBox();
        labelAbw = new Label();
        printOptionOgZusammengefasst = new PrintOptionOgZusammengefasst();
        radioButtonPosnummerUndFortlaufendeNummer = new RadioButton();
        tableLayoutPanelMain = new TableLayoutPanel();
        tableLayoutPanelRightCol = new TableLayoutPanel();
        groupBoxHeaderFooter = new GroupBox();
        tableLayoutPanelHeaderFooter = new TableLayoutPanel();
        checkBoxPreisbasis = new CheckBox();
        checkBoxSpaltenueberschrift = new CheckBox();
        printOptionDate1 = new PrintOptionDate();
        groupBoxNummering = new GroupBox();
        tableLayoutNumbering = new TableLayoutPanel();
        radioButtonFortlaufendeNummer = new RadioButton();
        checkBoxCalcDiscountsInPosition = new CheckBox();
        tableLayoutPanelMiddleCol.SuspendLayout();
        groupBoxContent.SuspendLayout();
        tableLayoutPanelContent.SuspendLayout();
        tableLayoutPanelLeftCol.SuspendLayout();
        groupBoxPosData.SuspendLayout();
        tableLayoutPanelPositionsdaten.SuspendLayout();
        tableLayoutPanelMain.SuspendLayout();
        tableLayoutPanelRightCol.SuspendLayout();
        groupBoxHeaderFooter.SuspendLayout();
        tableLayoutPanelHeaderFooter.SuspendLayout();
        groupBoxNummering.SuspendLayout();
        tableLayoutNumbering.SuspendLayout();
        SuspendLayout();
        // 
        // radioButtonPosNummer
        // 
        radioButtonPosNummer.AutoSize = true;
        radioButtonPosNummer.Checked = true;
        radioButtonPosNummer.ForeColor = SystemColors.ControlText;
        radioButtonPosNummer.Location = new Point(4, 2);
        radioButtonPosNummer.Margin = new Padding(4, 0, 2, 0);
        radioButtonPosNummer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonPosNummer.Name = "radioButtonPosNummer";
        radioButtonPosNummer.Size = new Size(119, 19);
        radioButtonPosNummer.TabIndex = 11;
        radioButtonPosNummer.TabStop = true;
        radioButtonPosNummer.Text = "Positionsnummer";
        radioButtonPosNummer.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelMiddleCol
        // 
        tableLayoutPanelMiddleCol.ColumnCount = 1;
        tableLayoutPanelMiddleCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelMiddleCol.Controls.Add(groupBoxContent, 0, 0);
        tableLayoutPanelMiddleCol.Dock = DockStyle.Fill;
        tableLayoutPanelMiddleCol.Location = new Point(242, 3);
        tableLayoutPanelMiddleCol.Margin = new Padding(0);
        tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
        tableLayoutPanelMiddleCol.RowCount = 2;
        tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 380F));
        tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelMiddleCol.Size = new Size(233, 562);
        tableLayoutPanelMiddleCol.TabIndex = 1;
        // 
        // groupBoxContent
        // 
        groupBoxContent.Controls.Add(tableLayoutPanelContent);
        groupBoxContent.Dock = DockStyle.Fill;
        groupBoxContent.Location = new Point(0, 0);
        groupBoxContent.Margin = new Padding(0);
        groupBoxContent.Name = "groupBoxContent";
        groupBoxContent.Padding = new Padding(0);
        groupBoxContent.Size = new Size(233, 317);
        groupBoxContent.TabIndex = 21;
        groupBoxContent.TabStop = false;
        groupBoxContent.Text = "Inhalt";
        // 
        // tableLayoutPanelContent
        // 
        tableLayoutPanelContent.ColumnCount = 2;
        tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
        tableLayoutPanelContent.Controls.Add(checkBoxUnusedPositions, 0, 8);
        tableLayoutPanelContent.Controls.Add(checkBoxEinschraenken, 0, 9);
        tableLayoutPanelContent.Controls.Add(comboBoxVariante, 0, 7);
        tableLayoutPanelContent.Controls.Add(groupSelector, 0, 10);
        tableLayoutPanelContent.Controls.Add(comboBoxSpiegelBieter, 0, 1);
        tableLayoutPanelContent.Controls.Add(checkBoxRelDev, 0, 2);
        tableLayoutPanelContent.Controls.Add(checkBoxAbsDev, 0, 4);
        tableLayoutPanelContent.Controls.Add(textBoxRelDev, 1, 2);
        tableLayoutPanelContent.Controls.Add(textBoxAbsDev, 1, 4);
        tableLayoutPanelContent.Controls.Add(radioButtonAnd, 0, 3);
        tableLayoutPanelContent.Controls.Add(radioButtonOr, 1, 3);
        tableLayoutPanelContent.Controls.Add(label1, 0, 0);
        tableLayoutPanelContent.Controls.Add(label2, 0, 5);
        tableLayoutPanelContent.Controls.Add(comboBoxPercentReference, 0, 6);
        tableLayoutPanelContent.Dock = DockStyle.Fill;
        tableLayoutPanelContent.Location = new Point(0, 16);
        tableLayoutPanelContent.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelContent.Name = "tableLayoutPanelContent";
        tableLayoutPanelContent.RowCount = 11;
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
        tableLayoutPanelContent.Size = new Size(233, 301);
        tableLayoutPanelContent.TabIndex = 29;
        // 
        // checkBoxUnusedPositions
        // 
        checkBoxUnusedPositions.AutoSize = true;
        checkBoxUnusedPositions.Checked = true;
        checkBoxUnusedPositions.CheckState = CheckState.Checked;
        tableLayoutPanelContent.SetColumnSpan(checkBoxUnusedPositions, 2);
        checkBoxUnusedPositions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxUnusedPositions.Location = new Point(3, 206);
        checkBoxUnusedPositions.Margin = new Padding(3, 0, 2, 0);
        checkBoxUnusedPositions.Name = "checkBoxUnusedPositions";
        checkBoxUnusedPositions.Size = new Size(228, 19);
        checkBoxUnusedPositions.TabIndex = 30;
        checkBoxUnusedPositions.Text = "Nicht berücksichtigte Positionen";
        checkBoxUnusedPositions.UseVisualStyleBackColor = true;
        // 
        // checkBoxEinschraenken
        // 
        checkBoxEinschraenken.AutoSize = true;
        checkBoxEinschraenken.Checked = true;
        checkBoxEinschraenken.CheckState = CheckState.Checked;
        tableLayoutPanelContent.SetColumnSpan(checkBoxEinschraenken, 2);
        checkBoxEinschraenken.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxEinschraenken.Location = new Point(3, 229);
        checkBoxEinschraenken.Margin = new Padding(3, 0, 2, 0);
        checkBoxEinschraenken.Name = "checkBoxEinschraenken";
        checkBoxEinschraenken.Size = new Size(228, 19);
        checkBoxEinschraenken.TabIndex = 27;
        checkBoxEinschraenken.Text = "Inhalt einschränken";
        checkBoxEinschraenken.UseVisualStyleBackColor = true;
        checkBoxEinschraenken.CheckedChanged += checkBoxEinschraenken_CheckedChanged;
        // 
        // comboBoxVariante
        // 
        tableLayoutPanelContent.SetColumnSpan(comboBoxVariante, 2);
        comboBoxVariante.Dock = DockStyle.Fill;
        comboBoxVariante.Location = new Point(5, 179);
        comboBoxVariante.Margin = new Padding(5, 3, 5, 3);
        comboBoxVariante.MaximumSize = new Size(0, 0);
        comboBoxVariante.MinimumSize = new Size(0, 0);
        comboBoxVariante.Name = "comboBoxVariante";
        comboBoxVariante.Size = new Size(223, 24);
        comboBoxVariante.TabIndex = 28;
        comboBoxVariante.Value = null;
        // 
        // groupSelector
        // 
        tableLayoutPanelContent.SetColumnSpan(groupSelector, 2);
        groupSelector.EnableUlg = false;
        groupSelector.HideStichwort = false;
        groupSelector.Location = new Point(2, 250);
        groupSelector.Margin = new Padding(2, 0, 2, 2);
        groupSelector.Name = "groupSelector";
        groupSelector.Size = new Size(223, 46);
        groupSelector.TabIndex = 26;
        groupSelector.SelectedPosChanged += groupSelector_SelectedLpChanged;
        // 
        // comboBoxSpiegelBieter
        // 
        tableLayoutPanelContent.SetColumnSpan(comboBoxSpiegelBieter, 2);
        comboBoxSpiegelBieter.Location = new Point(3, 25);
        comboBoxSpiegelBieter.Margin = new Padding(3, 2, 2, 2);
        comboBoxSpiegelBieter.MaximumSize = new Size(0, 0);
        comboBoxSpiegelBieter.MinimumSize = new Size(0, 0);
        comboBoxSpiegelBieter.Name = "comboBoxSpiegelBieter";
        comboBoxSpiegelBieter.Size = new Size(223, 24);
        comboBoxSpiegelBieter.TabIndex = 29;
        comboBoxSpiegelBieter.SelectedBieterChanged += comboBoxSpiegelBieter_SelectedBieterChanged;
        // 
        // checkBoxRelDev
        // 
        checkBoxRelDev.AutoSize = true;
        checkBoxRelDev.Checked = true;
        checkBoxRelDev.CheckState = CheckState.Checked;
        checkBoxRelDev.Anchor = AnchorStyles.Left;
        checkBoxRelDev.Location = new Point(3, 53);
        checkBoxRelDev.Margin = new Padding(3, 2, 2, 2);
        checkBoxRelDev.Name = "checkBoxRelDev";
        checkBoxRelDev.Size = new Size(158, 24);
        checkBoxRelDev.TabIndex = 31;
        checkBoxRelDev.Text = "Rel. Abweichung [%]";
        checkBoxRelDev.UseVisualStyleBackColor = true;
        checkBoxRelDev.CheckedChanged += checkBoxAbsRel_CheckedChanged;
        // 
        // checkBoxAbsDev
        // 
        checkBoxAbsDev.AutoSize = true;
        checkBoxAbsDev.Anchor = AnchorStyles.Left;
        checkBoxAbsDev.Location = new Point(3, 104);
        checkBoxAbsDev.Margin = new Padding(3, 2, 2, 2);
        checkBoxAbsDev.Name = "checkBoxAbsDev";
        checkBoxAbsDev.Size = new Size(158, 24);
        checkBoxAbsDev.TabIndex = 32;
        checkBoxAbsDev.Text = "Abs. Abweichung";
        checkBoxAbsDev.UseVisualStyleBackColor = true;
        checkBoxAbsDev.CheckedChanged += checkBoxAbsRel_CheckedChanged;
        // 
        // textBoxRelDev
        // 
        textBoxRelDev.DecimalDigits = 4;
        textBoxRelDev.DecimalValue = new decimal(new int[] { 20, 0, 0, 0 });
        textBoxRelDev.Location = new Point(166, 54);
        textBoxRelDev.Name = "textBoxRelDev";
        textBoxRelDev.Size = new Size(62, 24);
        textBoxRelDev.TabIndex = 35;
        textBoxRelDev.Text = "20";
        // 
        // textBoxAbsDev
        // 
        textBoxAbsDev.DecimalDigits = 2;
        textBoxAbsDev.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
        textBoxAbsDev.Enabled = false;
        textBoxAbsDev.Location = new Point(167, 105);
        textBoxAbsDev.Margin = new Padding(3, 3, 3, 3);
        textBoxAbsDev.Name = "textBoxAbsDev";
        textBoxAbsDev.Size = new Size(62, 24);
        textBoxAbsDev.TabIndex = 36;
        // 
        // radioButtonAnd
        // 
        radioButtonAnd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        radioButtonAnd.AutoSize = true;
        radioButtonAnd.Checked = true;
        radioButtonAnd.Enabled = false;
        radioButtonAnd.Location = new Point(114, 81);
        radioButtonAnd.Margin = new Padding(3, 0, 3, 0);
        radioButtonAnd.Name = "radioButtonAnd";
        radioButtonAnd.Size = new Size(46, 19);
        radioButtonAnd.TabIndex = 33;
        radioButtonAnd.TabStop = true;
        radioButtonAnd.Text = "und";
        radioButtonAnd.UseMnemonic = false;
        radioButtonAnd.UseVisualStyleBackColor = true;
        // 
        // radioButtonOr
        // 
        radioButtonOr.AutoSize = true;
        radioButtonOr.Enabled = false;
        radioButtonOr.Location = new Point(166, 81);
        radioButtonOr.Margin = new Padding(3, 0, 3, 0);
        radioButtonOr.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonOr.Name = "radioButtonOr";
        radioButtonOr.Size = new Size(49, 19);
        radioButtonOr.TabIndex = 34;
        radioButtonOr.Text = "oder";
        radioButtonOr.UseVisualStyleBackColor = true;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Dock = DockStyle.Fill;
        label1.Location = new Point(3, 2);
        label1.Margin = new Padding(3, 2, 2, 0);
        label1.Name = "label1";
        label1.Size = new Size(158, 21);
        label1.TabIndex = 38;
        label1.Text = "gewählter Bieter";
        label1.TextAlign = ContentAlignment.BottomLeft;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Dock = DockStyle.Fill;
        label2.Location = new Point(3, 132);
        label2.Margin = new Padding(3, 2, 2, 2);
        label2.Name = "label2";
        label2.Size = new Size(158, 19);
        label2.TabIndex = 39;
        label2.Text = "Abweichungsbezug";
        label2.TextAlign = ContentAlignment.BottomLeft;
        // 
        // comboBoxPercentReference
        // 
        tableLayoutPanelContent.SetColumnSpan(comboBoxPercentReference, 2);
        comboBoxPercentReference.Dock = DockStyle.Fill;
        comboBoxPercentReference.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxPercentReference.FormattingEnabled = true;
        comboBoxPercentReference.Location = new Point(4, 156);
        comboBoxPercentReference.Margin = new Padding(3, 3, 3, 3);
        comboBoxPercentReference.Name = "comboBoxPercentReference";
        comboBoxPercentReference.Size = new Size(225, 23);
        comboBoxPercentReference.TabIndex = 40;
        // 
        // tableLayoutPanelLeftCol
        // 
        tableLayoutPanelLeftCol.ColumnCount = 1;
        tableLayoutPanelLeftCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelLeftCol.Controls.Add(groupBoxPosData, 0, 0);
        tableLayoutPanelLeftCol.Controls.Add(printOptionOgZusammengefasst, 0, 1);
        tableLayoutPanelLeftCol.Location = new Point(3, 3);
        tableLayoutPanelLeftCol.Margin = new Padding(0);
        tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
        tableLayoutPanelLeftCol.RowCount = 3;
        tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 215F));
        tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 118F));
        tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelLeftCol.Size = new Size(232, 561);
        tableLayoutPanelLeftCol.TabIndex = 1;
        // 
        // groupBoxPosData
        // 
        groupBoxPosData.Controls.Add(tableLayoutPanelPositionsdaten);
        groupBoxPosData.Dock = DockStyle.Fill;
        groupBoxPosData.ForeColor = SystemColors.ControlText;
        groupBoxPosData.Location = new Point(0, 0);
        groupBoxPosData.Margin = new Padding(0);
        groupBoxPosData.Name = "groupBoxPosData";
        groupBoxPosData.Padding = new Padding(0);
        groupBoxPosData.Size = new Size(232, 176);
        groupBoxPosData.TabIndex = 18;
        groupBoxPosData.TabStop = false;
        groupBoxPosData.Text = "Positionsdaten";
        // 
        // tableLayoutPanelPositionsdaten
        // 
        tableLayoutPanelPositionsdaten.ColumnCount = 2;
        tableLayoutPanelPositionsdaten.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelPositionsdaten.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanelPositionsdaten.Controls.Add(radioButtonPaRel, 1, 2);
        tableLayoutPanelPositionsdaten.Controls.Add(checkBoxEinheitspreis, 0, 3);
        tableLayoutPanelPositionsdaten.Controls.Add(checkBoxPreisanteile, 0, 1);
        tableLayoutPanelPositionsdaten.Controls.Add(checkBoxMengeEinheit, 0, 0);
        tableLayoutPanelPositionsdaten.Controls.Add(radioButtonPaAbs, 1, 1);
        tableLayoutPanelPositionsdaten.Controls.Add(checkBoxDeviationRelative, 1, 6);
        tableLayoutPanelPositionsdaten.Controls.Add(checkBoxDeviationAbsolut, 1, 5);
        tableLayoutPanelPositionsdaten.Controls.Add(checkBoxPositionspreis, 0, 4);
        tableLayoutPanelPositionsdaten.Controls.Add(labelAbw, 0, 5);
        tableLayoutPanelPositionsdaten.Dock = DockStyle.Fill;
        tableLayoutPanelPositionsdaten.Location = new Point(0, 16);
        tableLayoutPanelPositionsdaten.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelPositionsdaten.Name = "tableLayoutPanelPositionsdaten";
        tableLayoutPanelPositionsdaten.RowCount = 7;
        tableLayoutPanelPositionsdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionsdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionsdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionsdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionsdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionsdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelPositionsdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelPositionsdaten.Size = new Size(232, 160);
        tableLayoutPanelPositionsdaten.TabIndex = 11;
        // 
        // radioButtonPaRel
        // 
        radioButtonPaRel.AutoSize = true;
        radioButtonPaRel.Enabled = false;
        radioButtonPaRel.Location = new Point(119, 48);
        radioButtonPaRel.Margin = new Padding(3, 0, 2, 0);
        radioButtonPaRel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonPaRel.Name = "radioButtonPaRel";
        radioButtonPaRel.Size = new Size(111, 19);
        radioButtonPaRel.TabIndex = 3;
        radioButtonPaRel.Text = "Prozentuell";
        radioButtonPaRel.UseVisualStyleBackColor = true;
        // 
        // checkBoxEinheitspreis
        // 
        checkBoxEinheitspreis.AutoSize = true;
        checkBoxEinheitspreis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxEinheitspreis.Location = new Point(3, 71);
        checkBoxEinheitspreis.Margin = new Padding(3, 0, 2, 0);
        checkBoxEinheitspreis.Name = "checkBoxEinheitspreis";
        checkBoxEinheitspreis.Size = new Size(111, 19);
        checkBoxEinheitspreis.TabIndex = 15;
        checkBoxEinheitspreis.Text = "Einheitspreis";
        checkBoxEinheitspreis.UseVisualStyleBackColor = true;
        // 
        // checkBoxPreisanteile
        // 
        checkBoxPreisanteile.AutoSize = true;
        checkBoxPreisanteile.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPreisanteile.Location = new Point(3, 25);
        checkBoxPreisanteile.Margin = new Padding(3, 0, 2, 0);
        checkBoxPreisanteile.Name = "checkBoxPreisanteile";
        checkBoxPreisanteile.Size = new Size(111, 19);
        checkBoxPreisanteile.TabIndex = 14;
        checkBoxPreisanteile.Text = "Preisanteile";
        checkBoxPreisanteile.UseVisualStyleBackColor = true;
        checkBoxPreisanteile.CheckedChanged += checkBoxPreisanteile_CheckedChanged;
        // 
        // checkBoxMengeEinheit
        // 
        checkBoxMengeEinheit.AutoSize = true;
        checkBoxMengeEinheit.Checked = true;
        checkBoxMengeEinheit.CheckState = CheckState.Checked;
        tableLayoutPanelPositionsdaten.SetColumnSpan(checkBoxMengeEinheit, 2);
        checkBoxMengeEinheit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxMengeEinheit.ForeColor = SystemColors.ControlText;
        checkBoxMengeEinheit.Location = new Point(3, 2);
        checkBoxMengeEinheit.Margin = new Padding(3, 0, 2, 0);
        checkBoxMengeEinheit.Name = "checkBoxMengeEinheit";
        checkBoxMengeEinheit.Size = new Size(227, 19);
        checkBoxMengeEinheit.TabIndex = 4;
        checkBoxMengeEinheit.Text = "Menge, Einheit";
        checkBoxMengeEinheit.UseVisualStyleBackColor = true;
        // 
        // radioButtonPaAbs
        // 
        radioButtonPaAbs.AutoSize = true;
        radioButtonPaAbs.Checked = true;
        radioButtonPaAbs.Enabled = false;
        radioButtonPaAbs.Location = new Point(119, 25);
        radioButtonPaAbs.Margin = new Padding(3, 0, 2, 0);
        radioButtonPaAbs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonPaAbs.Name = "radioButtonPaAbs";
        radioButtonPaAbs.Size = new Size(111, 19);
        radioButtonPaAbs.TabIndex = 4;
        radioButtonPaAbs.TabStop = true;
        radioButtonPaAbs.Text = "Absolut";
        radioButtonPaAbs.UseVisualStyleBackColor = true;
        // 
        // checkBoxDeviationRelative
        // 
        checkBoxDeviationRelative.AutoSize = true;
        checkBoxDeviationRelative.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxDeviationRelative.ForeColor = SystemColors.ControlText;
        checkBoxDeviationRelative.ImageAlign = ContentAlignment.TopRight;
        checkBoxDeviationRelative.Location = new Point(119, 140);
        checkBoxDeviationRelative.Margin = new Padding(3, 0, 2, 0);
        checkBoxDeviationRelative.Name = "checkBoxDeviationRelative";
        checkBoxDeviationRelative.Size = new Size(111, 19);
        checkBoxDeviationRelative.TabIndex = 45;
        checkBoxDeviationRelative.Text = "Prozentuell";
        checkBoxDeviationRelative.UseVisualStyleBackColor = true;
        // 
        // checkBoxDeviationAbsolut
        // 
        checkBoxDeviationAbsolut.AutoSize = true;
        checkBoxDeviationAbsolut.Anchor = AnchorStyles.Left;
        checkBoxDeviationAbsolut.ForeColor = SystemColors.ControlText;
        checkBoxDeviationAbsolut.ImageAlign = ContentAlignment.TopRight;
        checkBoxDeviationAbsolut.Location = new Point(119, 117);
        checkBoxDeviationAbsolut.Margin = new Padding(3, 2, 2, 2);
        checkBoxDeviationAbsolut.Name = "checkBoxDeviationAbsolut";
        checkBoxDeviationAbsolut.Size = new Size(111, 19);
        checkBoxDeviationAbsolut.TabIndex = 47;
        checkBoxDeviationAbsolut.Text = "Absolut";
        checkBoxDeviationAbsolut.UseVisualStyleBackColor = true;
        // 
        // checkBoxPositionspreis
        // 
        tableLayoutPanelPositionsdaten.SetColumnSpan(checkBoxPositionspreis, 2);
        checkBoxPositionspreis.AutoSize = true;
        checkBoxPositionspreis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPositionspreis.Location = new Point(3, 94);
        checkBoxPositionspreis.Margin = new Padding(3, 0, 2, 0);
        checkBoxPositionspreis.Name = "checkBoxPositionspreis";
        checkBoxPositionspreis.Size = new Size(111, 19);
        checkBoxPositionspreis.TabIndex = 48;
        checkBoxPositionspreis.Text = "Positionspreis";
        checkBoxPositionspreis.UseVisualStyleBackColor = true;
        // 
        // labelAbw
        // 
        labelAbw.AutoSize = true;
        labelAbw.Dock = DockStyle.Fill;
        labelAbw.Location = new Point(27, 117);
        labelAbw.Margin = new Padding(3, 2, 2, 2);
        labelAbw.Name = "labelAbw";
        labelAbw.Size = new Size(87, 19);
        labelAbw.TabIndex = 49;
        labelAbw.Text = "Abweichung";
        labelAbw.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // printOptionOgZusammengefasst
        // 
        printOptionOgZusammengefasst.Dock = DockStyle.Fill;
        printOptionOgZusammengefasst.Location = new Point(0, 176);
        printOptionOgZusammengefasst.Margin = new Padding(0);
        printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
        printOptionOgZusammengefasst.Size = new Size(232, 111);
        printOptionOgZusammengefasst.TabIndex = 17;
        printOptionOgZusammengefasst.OgRestrictionChanged += printOptionOgZusammengefasst_OgRestrictionChanged;
        // 
        // radioButtonPosnummerUndFortlaufendeNummer
        // 
        radioButtonPosnummerUndFortlaufendeNummer.AutoSize = true;
        radioButtonPosnummerUndFortlaufendeNummer.ForeColor = SystemColors.ControlText;
        radioButtonPosnummerUndFortlaufendeNummer.Location = new Point(3, 50);
        radioButtonPosnummerUndFortlaufendeNummer.Margin = new Padding(3, 2, 2, 2);
        radioButtonPosnummerUndFortlaufendeNummer.Anchor = AnchorStyles.Left;
        radioButtonPosnummerUndFortlaufendeNummer.Name = "radioButtonPosnummerUndFortlaufendeNummer";
        radioButtonPosnummerUndFortlaufendeNummer.Size = new Size(241, 36);
        radioButtonPosnummerUndFortlaufendeNummer.TabIndex = 12;
        radioButtonPosnummerUndFortlaufendeNummer.Text = "Positionsnummer und\r\nfortlaufende Nummer\r\n";
        radioButtonPosnummerUndFortlaufendeNummer.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelMain
        // 
        tableLayoutPanelMain.ColumnCount = 3;
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 239F));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 239F));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 252F));
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightCol, 2, 0);
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelMiddleCol, 1, 0);
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
        tableLayoutPanelMain.Dock = DockStyle.Fill;
        tableLayoutPanelMain.Location = new Point(0, 0);
        tableLayoutPanelMain.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 1;
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
        tableLayoutPanelMain.Size = new Size(730, 568);
        tableLayoutPanelMain.TabIndex = 1;
        // 
        // tableLayoutPanelRightCol
        // 
        tableLayoutPanelRightCol.ColumnCount = 1;
        tableLayoutPanelRightCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelRightCol.Controls.Add(groupBoxHeaderFooter, 0, 1);
        tableLayoutPanelRightCol.Controls.Add(groupBoxNummering, 0, 0);
        tableLayoutPanelRightCol.Controls.Add(checkBoxCalcDiscountsInPosition, 0, 2);
        tableLayoutPanelRightCol.Dock = DockStyle.Fill;
        tableLayoutPanelRightCol.Location = new Point(481, 3);
        tableLayoutPanelRightCol.Margin = new Padding(0);
        tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
        tableLayoutPanelRightCol.RowCount = 4;
        tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 123F));
        tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 159F));
        tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
        tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelRightCol.Size = new Size(246, 562);
        tableLayoutPanelRightCol.TabIndex = 1;
        // 
        // groupBoxHeaderFooter
        // 
        groupBoxHeaderFooter.Controls.Add(tableLayoutPanelHeaderFooter);
        groupBoxHeaderFooter.Dock = DockStyle.Fill;
        groupBoxHeaderFooter.Location = new Point(0, 100);
        groupBoxHeaderFooter.Margin = new Padding(0);
        groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
        groupBoxHeaderFooter.Padding = new Padding(0);
        groupBoxHeaderFooter.Size = new Size(246, 139);
        groupBoxHeaderFooter.TabIndex = 22;
        groupBoxHeaderFooter.TabStop = false;
        groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
        // 
        // tableLayoutPanelHeaderFooter
        // 
        tableLayoutPanelHeaderFooter.ColumnCount = 1;
        tableLayoutPanelHeaderFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelHeaderFooter.Controls.Add(checkBoxPreisbasis, 0, 2);
        tableLayoutPanelHeaderFooter.Controls.Add(checkBoxSpaltenueberschrift, 0, 0);
        tableLayoutPanelHeaderFooter.Controls.Add(printOptionDate1, 0, 1);
        tableLayoutPanelHeaderFooter.Dock = DockStyle.Fill;
        tableLayoutPanelHeaderFooter.Location = new Point(0, 16);
        tableLayoutPanelHeaderFooter.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
        tableLayoutPanelHeaderFooter.RowCount = 3;
        tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 78F));
        tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelHeaderFooter.Size = new Size(246, 123);
        tableLayoutPanelHeaderFooter.TabIndex = 5;
        // 
        // checkBoxPreisbasis
        // 
        checkBoxPreisbasis.AutoSize = true;
        checkBoxPreisbasis.ForeColor = SystemColors.ControlText;
        checkBoxPreisbasis.Location = new Point(4, 99);
        checkBoxPreisbasis.Margin = new Padding(4, 0, 2, 0);
        checkBoxPreisbasis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxPreisbasis.Name = "checkBoxPreisbasis";
        checkBoxPreisbasis.Size = new Size(77, 19);
        checkBoxPreisbasis.TabIndex = 4;
        checkBoxPreisbasis.Text = "Preisbasis - Datum";
        checkBoxPreisbasis.UseVisualStyleBackColor = true;
        // 
        // checkBoxSpaltenueberschrift
        // 
        checkBoxSpaltenueberschrift.AutoSize = true;
        checkBoxSpaltenueberschrift.Checked = true;
        checkBoxSpaltenueberschrift.CheckState = CheckState.Checked;
        checkBoxSpaltenueberschrift.ForeColor = SystemColors.ControlText;
        checkBoxSpaltenueberschrift.Location = new Point(4, 2);
        checkBoxSpaltenueberschrift.Margin = new Padding(4, 0, 2, 0);
        checkBoxSpaltenueberschrift.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
        checkBoxSpaltenueberschrift.Size = new Size(122, 19);
        checkBoxSpaltenueberschrift.TabIndex = 0;
        checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
        checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
        // 
        // printOptionDate1
        // 
        printOptionDate1.Dock = DockStyle.Fill;
        printOptionDate1.Location = new Point(0, 24);
        printOptionDate1.Margin = new Padding(0);
        printOptionDate1.Name = "printOptionDate1";
        printOptionDate1.Size = new Size(246, 73);
        printOptionDate1.TabIndex = 5;
        // 
        // groupBoxNummering
        // 
        groupBoxNummering.Controls.Add(tableLayoutNumbering);
        groupBoxNummering.Dock = DockStyle.Fill;
        groupBoxNummering.Location = new Point(0, 0);
        groupBoxNummering.Margin = new Padding(0);
        groupBoxNummering.Name = "groupBoxNummering";
        groupBoxNummering.Padding = new Padding(0);
        groupBoxNummering.Size = new Size(246, 100);
        groupBoxNummering.TabIndex = 20;
        groupBoxNummering.TabStop = false;
        groupBoxNummering.Text = "Nummerierung";
        // 
        // tableLayoutNumbering
        // 
        tableLayoutNumbering.ColumnCount = 1;
        tableLayoutNumbering.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutNumbering.Controls.Add(radioButtonPosNummer, 0, 0);
        tableLayoutNumbering.Controls.Add(radioButtonPosnummerUndFortlaufendeNummer, 0, 2);
        tableLayoutNumbering.Controls.Add(radioButtonFortlaufendeNummer, 0, 1);
        tableLayoutNumbering.Dock = DockStyle.Fill;
        tableLayoutNumbering.Location = new Point(0, 16);
        tableLayoutNumbering.Margin = new Padding(3, 3, 3, 3);
        tableLayoutNumbering.Name = "tableLayoutNumbering";
        tableLayoutNumbering.RowCount = 3;
        tableLayoutNumbering.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutNumbering.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutNumbering.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
        tableLayoutNumbering.Size = new Size(246, 84);
        tableLayoutNumbering.TabIndex = 13;
        // 
        // radioButtonFortlaufendeNummer
        // 
        radioButtonFortlaufendeNummer.AutoSize = true;
        radioButtonFortlaufendeNummer.ForeColor = SystemColors.ControlText;
        radioButtonFortlaufendeNummer.Location = new Point(4, 26);
        radioButtonFortlaufendeNummer.Margin = new Padding(4, 0, 2, 0);
        radioButtonFortlaufendeNummer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        radioButtonFortlaufendeNummer.Name = "radioButtonFortlaufendeNummer";
        radioButtonFortlaufendeNummer.Size = new Size(143, 19);
        radioButtonFortlaufendeNummer.TabIndex = 9;
        radioButtonFortlaufendeNummer.Text = "Fortlaufende Nummer";
        radioButtonFortlaufendeNummer.UseVisualStyleBackColor = true;
        // 
        // checkBoxCalcDiscountsInPosition
        // 
        checkBoxCalcDiscountsInPosition.AutoSize = true;
        checkBoxCalcDiscountsInPosition.Checked = true;
        checkBoxCalcDiscountsInPosition.CheckState = CheckState.Checked;
        checkBoxCalcDiscountsInPosition.Location = new Point(6, 248);
        checkBoxCalcDiscountsInPosition.Margin = new Padding(6, 2, 4, 2);
        checkBoxCalcDiscountsInPosition.Anchor = AnchorStyles.Left;
        checkBoxCalcDiscountsInPosition.Name = "checkBoxCalcDiscountsInPosition";
        checkBoxCalcDiscountsInPosition.Size = new Size(151, 34);
        checkBoxCalcDiscountsInPosition.TabIndex = 24;
        checkBoxCalcDiscountsInPosition.Text = "Nachlässe in Positionen\r\neinrechnen";
        checkBoxCalcDiscountsInPosition.UseVisualStyleBackColor = true;
        checkBoxCalcDiscountsInPosition.CheckedChanged += checkBoxCalcDiscountsInPosition_CheckedChanged;
        // 
        // TabPrintSpiegelSonderauswertungAbweichungsanalyse
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanelMain);
        Margin = new Padding(3, 3, 3, 3);
        Name = "TabPrintSpiegelSonderauswertungAbweichungsanalyse";
        Size = new Size(730, 568);
        tableLayoutPanelMiddleCol.ResumeLayout(false);
        groupBoxContent.ResumeLayout(false);
        tableLayoutPanelContent.ResumeLayout(false);
        tableLayoutPanelContent.PerformLayout();
        tableLayoutPanelLeftCol.ResumeLayout(false);
        groupBoxPosData.ResumeLayout(false);
        tableLayoutPanelPositionsdaten.ResumeLayout(false);
        tableLayoutPanelPositionsdaten.PerformLayout();
        tableLayoutPanelMain.ResumeLayout(false);
        tableLayoutPanelRightCol.ResumeLayout(false);
        tableLayoutPanelRightCol.PerformLayout();
        groupBoxHeaderFooter.ResumeLayout(false);
        tableLayoutPanelHeaderFooter.ResumeLayout(false);
        tableLayoutPanelHeaderFooter.PerformLayout();
        groupBoxNummering.ResumeLayout(false);
        tableLayoutNumbering.ResumeLayout(false);
        tableLayoutNumbering.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
}
