/*
 * Shows the print options of the price-range special evaluation as a WinForms panel and copies
 * them between the controls and a DruckParamsPositionSpiegelSonderauswertung object. SetForm first
 * computes structure info for the project (in _sir) and then fills the controls. SaveForm writes
 * the controls back into the parameters. Both hand the right column to a SpiegelSharedPrintOptions
 * helper at the end. Changes to the restriction checkbox, the group selector or the
 * summarised-group option call ResetForm, which saves and then reloads. FormIsLoading keeps those
 * handlers from firing while SetForm itself sets the controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.UiControls;

namespace AVALibrary.PrintUi.TabPrint
{
    /// <summary>
    /// Options tab that keeps the current parameters, data control and error sink in fields, so the
    /// event handlers can reload without arguments.
    /// </summary>
    public class TabPrintSpiegelPreisbereich : AvaUserControl, IPrintOptionsInterface
    {
        /// <summary>
        /// Owns the controls in the right column; SetForm and SaveForm delegate to it after their
        /// own fields are handled.
        /// </summary>
        private readonly SpiegelSharedPrintOptions _sharedOptions;
        /// <summary>
        /// Set from the project's current variant group on each SetForm unless _keepCurrentVg is
        /// true; the variant combo's ValueChanged handler overwrites it with the user's choice.
        /// </summary>
        public LanbeVio.DataTypes.Project.Spiegel.Variantengruppe CurrentVg;
        /// <summary>
        /// True only while ResetForm reloads the form, so the variant the user picked survives the
        /// reload.
        /// </summary>
        private bool _keepCurrentVg;
        /// <summary>
        /// Default error sink until SetForm replaces it with the caller's.
        /// </summary>
        private LanbeVio.DataTypes.Error.AvaError _ae = new AvaError("Druckoptionen Preisspiegel-Sonderauswertung");
        private LanbeVio.DataControl _dc;
        private DruckParamsPositionSpiegelSonderauswertung _dp;
        /// <summary>
        /// Filled by LogicProject.SetStructureInfo; its HighestType, UpdateRequired, CanUniteOgs
        /// and Message decide what SetForm refills and how the left column is laid out.
        /// </summary>
        private StructureInfoResult _sir;

        private IContainer components = null;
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
        private TableLayoutPanel tableLayoutPanelContent;
        private Selectors.GroupSelector groupSelector;
        private CheckBox checkBoxEinschraenken;
        private CheckBox checkBoxNotUsedPositions;
        private Selectors.ComboBoxVariante comboBoxVariante;
        private CheckBox checkBoxHeadline;
        private CheckBox checkBoxCalcDiscountsInPosition;
        private TabPrintComponents.PrintOptionDate printOptionDate1;
        private TabPrintComponents.PrintOptionOgZusammengefasst printOptionOgZusammengefasst;
        private SydanixCheckTextBox _sydanixCheckTextBoxMaxPreis;
        private SydanixCheckTextBox _sydanixCheckTextBoxMinPreis;
        private Label labelAbw;
        private Selectors.ComboBoxPercentReference comboBoxPercentReferenceValue;
        private Selectors.ComboBoxPercentReference comboBoxPercentReferenceDeviation;

        /// <summary>
        /// True for the duration of SetForm; the change handlers check it so setting controls
        /// during a load does not start ResetForm again.
        /// </summary>
        public bool FormIsLoading { get; set; }

        public TabPrintSpiegelPreisbereich()
        {
            InitializeComponent();
            // Created after InitializeComponent because it needs the right column panel to exist
            // already.
            _sharedOptions = new SpiegelSharedPrintOptions(tableLayoutPanelRightCol, true, true, false);
            // Called after all controls have their designer sizes, so that the baseline is
            // captured from them.
            CaptureDesignerLayoutBaseline();
            // An empty result here makes ApplyCustomDpiLayout return early until SetForm has
            // filled it.
            _sir = new LanbeVio.Logics.StructureInfoResult();
        }

        protected override void ApplyCustomDpiLayout()
        {
            // Does nothing before SetForm has stored a data control or when no highest position
            // type is known.
            if (_dc == null || _sir?.HighestType == null)
            {
                return;
            }

            // Row 1 of the left column holds the summarised-group option; it gets its baseline
            // height only when the highest type ranks below Lg, otherwise height 0 hides it.
            // SetForm applies the same rule.
            tableLayoutPanelLeftCol.RowStyles[1].Height =
                (_sir.HighestType < LanbeVio.DataTypes.Pos.Enums.PosTyp.Lg
                    ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, printOptionOgZusammengefasst)
                    : 0);
        }

        public void SetForm(LanbeVio.DataControl dc, LanbeVio.Config.Output.DruckParams dp,
            LanbeVio.DataTypes.Error.AvaError ae)
        {
            // A parameter object of another type becomes null here; the error is reported and _dc,
            // _ae and the controls stay unchanged.
            _dp = dp as DruckParamsPositionSpiegelSonderauswertung;

            if (_dp == null)
            {
                ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.TabPrint_WrongConfigurationObjectLoaded);
                return;
            }

            _dc = dc;
            _ae = ae;

            // During ResetForm the variant chosen in the combo is kept instead of resetting to the
            // project's current group.
            if (!_keepCurrentVg)
                CurrentVg = dc.Project.CurrentVariantengruppe;

            FormIsLoading = true;

            // The restriction group index is passed only when the restriction is enabled,
            // otherwise an empty string; only active bidders are taken into account.
            LogicProject.SetStructureInfo(ref _sir, dc.Config,
                _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "", dc.Project,
                dc.Project.Spiegel.BieterDictionary.Values.Where(b => b.IsActive).Select(b => (BieterClass)b).ToList(),
                null, ae);


            if (_sir.UpdateRequired || _dp.SwType != SpiegelSonderauswertungType.Preisbereich)
            {
                // The same active-bidder list feeds both percent-reference combos so that they
                // offer the same choices.
                var bl = dc.Project.Spiegel.BieterDictionary.Values.Where(bs => bs.IsActive).ToList();

                comboBoxPercentReferenceValue.InitializeComboBox(bl);
                comboBoxPercentReferenceDeviation.InitializeComboBox(bl);

                // Kap_Content
                // Button_Content_Mu_E
                checkBoxPositionen.Checked = _dp.PrintPositionen;
                checkBoxHeadline.Checked = _dp.PrintGroupHeadlines;
                checkBoxMengeEinheit.Checked = _dp.PrintMenge;
                checkBoxAvgMinMax.Checked = _dp.PrintMittelMinMax;
                // Setting this checkbox fires its CheckedChanged handler, which may select the
                // absolute radio; the next two lines then restore the stored choice.
                checkBoxPreisanteile.Checked = _dp.PrintPreisanteileAbsolut || _dp.PrintPreisanteileRelative;
                radioButtonPaAbs.Checked = _dp.PrintPreisanteileAbsolut;
                radioButtonPaRel.Checked = _dp.PrintPreisanteileRelative;
                checkBoxEinheitspreis.Checked = _dp.PrintEinheitspreis;
                // Kap_Value
                // Button_Content_Value
                checkBoxValuePercentual.Checked = _dp.PrintPositionspreisRelative;
                checkBoxValueAbsolut.Checked = _dp.PrintPositionspreisAbsolut;
                checkBoxValueGraphical.Checked = _dp.PrintPositionspreisGraphical;
                // ComboBox_Value_Bezug
                comboBoxPercentReferenceValue.SetValue(_dp.PositionspreisPercentReference, _dp.PositionspreisPercentReferenceBieterNumber);
                // Kap_Deviation
                // Button_Deviation_Prozent
                // Button_Deviation_Abs
                checkBoxDeviationPercentual.Checked = _dp.PrintPositionDeviationRelative;
                checkBoxDeviationAbsolut.Checked = _dp.PrintPositionDeviationAbsolut;
                // ComboBox_Deviation_Bezug
                comboBoxPercentReferenceDeviation.SetValue(_dp.DeviationPercentReference, _dp.DeviationPercentReferenceBieterNumber);
                
                printOptionOgZusammengefasst.SetFormLayout(true);
                printOptionOgZusammengefasst.SetForm(_dp, _sir.CanUniteOgs);
                printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
                printOptionOgZusammengefasst.Enabled = _sir.HighestType < LanbeVio.DataTypes.Pos.Enums.PosTyp.Lg;
                    
            
                // Grp_Filter
                // Label_Min_Preis
                // Label_Max_Preis
                _sydanixCheckTextBoxMinPreis.CheckBoxTitle = "Min. Preis";
                // Zero stands for "no filter": a stored minimum of 0 loads unchecked, while 12.50
                // loads checked and shows 12.50.
                _sydanixCheckTextBoxMinPreis.Checked = _dp.PreisbereichFilterMinPreis != 0;
                _sydanixCheckTextBoxMinPreis.DecimalValue = _dp.PreisbereichFilterMinPreis;

                _sydanixCheckTextBoxMaxPreis.CheckBoxTitle = "Max. Preis";
                _sydanixCheckTextBoxMaxPreis.Checked = _dp.PreisbereichFilterMaxPreis != 0;
                _sydanixCheckTextBoxMaxPreis.DecimalValue = _dp.PreisbereichFilterMaxPreis;

                comboBoxVariante.InitializeComboBox(
                    LanbeVio.DataTypes.Project.Spiegel.Variantengruppe.GetVariantenItems(dc.Project,
                        LanbeVio.DataTypes.Pos.Attributes.VarType.All, true, false), false, CurrentVg);
                // The variant combo is disabled when the project has no variants.
                comboBoxVariante.Enabled = dc.Project.Varianten.Count > 0;
            
                // Removing the handler before adding it keeps repeated SetForm calls from
                // attaching it twice.
                comboBoxVariante.ValueChanged -= ComboBoxVarianteOnValueChanged;
                comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;
                // Zusätzliche Inhalte
                checkBoxNotUsedPositions.Checked =
                    _dp.PrintUnusedPositions; // Positionen ohne Massen und Preise (Eventual-Positionen)

                // Perimeter-Auswahl
                groupSelector.InitControl(dc.Project, Selectors.GroupSelector.Mode.PreisGroups, false, false);
                checkBoxEinschraenken.Checked = _dp.PosRestrictionEnabled;
                // The group selector can only be used while the restriction checkbox is checked.
                groupSelector.Enabled = checkBoxEinschraenken.Checked;

                // A group is selected only when an index is stored; an empty index leaves the
                // selector as InitControl set it.
                if (!string.IsNullOrEmpty(_dp.PosRestrictionGroupIndex))
                {
                    groupSelector.SelectPosition(new PositionsIndexClass(dc.Project, _dp.PosRestrictionGroupIndex, ae,
                        true));
                }

                // Nummerierung
                if (_dp.PrintModeNummer == PrintContentNummerierung.PosNumber)
                    radioButtonPosNummer.Checked = true;
                else if (_dp.PrintModeNummer == PrintContentNummerierung.ForNummer)
                    radioButtonFortlaufendeNummer.Checked = true;
                else if (_dp.PrintModeNummer == PrintContentNummerierung.PosNummerAndForNumber)
                    radioButtonPosnummerUndFortlaufendeNummer.Checked = true;


                // Kopf/Fußzeile
                checkBoxSpaltenueberschrift.Checked = _dp.PrintSpaltenueberschrift;

                printOptionDate1.SetForm(_dp);

                checkBoxPreisbasis.Checked = _dp.PrintPreisbasisDate;

                checkBoxCalcDiscountsInPosition.Checked = _dp.CalculatePosWise;

                tableLayoutPanelLeftCol.RowStyles[1].Height =
                    (_sir.HighestType < LanbeVio.DataTypes.Pos.Enums.PosTyp.Lg
                        ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, printOptionOgZusammengefasst)
                        : 0);
            }

            // Runs on every successful call, even when the refill above was skipped.
            _sharedOptions.SetControl(_dp, _dc.Project);

            FormIsLoading = false;

            _dp.SwType = SpiegelSonderauswertungType.Preisbereich;
        }

        public void SaveForm(LanbeVio.Config.Output.DruckParams dp, LanbeVio.DataTypes.Error.AvaError ae)
        {
            // As in SetForm, a wrong parameter type is reported and nothing is written.
            _dp = dp as DruckParamsPositionSpiegelSonderauswertung;

            if (_dp == null)
            {
                ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.TabPrint_WrongConfigurationObjectLoaded);
                return;
            }

            // Kap_Content
            // Button_Content_Mu_E
            _dp.PrintPositionen = checkBoxPositionen.Checked;
            _dp.PrintGroupHeadlines = checkBoxHeadline.Checked;
            _dp.PrintMenge = checkBoxMengeEinheit.Checked;
            _dp.PrintMittelMinMax = checkBoxAvgMinMax.Checked;
            // The radio choice counts only while the checkbox is checked; unchecked writes false
            // to both flags.
            _dp.PrintPreisanteileAbsolut = checkBoxPreisanteile.Checked && radioButtonPaAbs.Checked;
            _dp.PrintPreisanteileRelative = checkBoxPreisanteile.Checked && radioButtonPaRel.Checked;
            _dp.PrintEinheitspreis = checkBoxEinheitspreis.Checked;
            // Kap_Value
            // Button_Content_Value
            _dp.PrintPositionspreisRelative = checkBoxValuePercentual.Checked;
            _dp.PrintPositionspreisAbsolut = checkBoxValueAbsolut.Checked;
            _dp.PrintPositionspreisGraphical = checkBoxValueGraphical.Checked;
            // Writes the reference kind and the bidder number directly into the fields of _dp
            // through out parameters.
            comboBoxPercentReferenceValue.SaveValue(out _dp.PositionspreisPercentReference, out _dp.PositionspreisPercentReferenceBieterNumber);
            // Kap_Deviation
            // Button_Deviation_Prozent
            // Button_Deviation_Abs
            _dp.PrintPositionDeviationRelative = checkBoxDeviationPercentual.Checked;
            _dp.PrintPositionDeviationAbsolut = checkBoxDeviationAbsolut.Checked;
            // ComboBox_Deviation_Bezug
            comboBoxPercentReferenceDeviation.SaveValue(out _dp.DeviationPercentReference, out _dp.DeviationPercentReferenceBieterNumber);

            printOptionOgZusammengefasst.SaveForm(_dp);

            // Grp_Filter
            // Label_Min_Preis
            // Label_Max_Preis
            _dp.PreisbereichFilterMinPreis = _sydanixCheckTextBoxMinPreis.Checked ? _sydanixCheckTextBoxMinPreis.DecimalValue : 0;
            _dp.PreisbereichFilterMaxPreis = _sydanixCheckTextBoxMaxPreis.Checked ? _sydanixCheckTextBoxMaxPreis.DecimalValue : 0;

            // CheckBox_Einschraenken und GroupBox_Inhalt
            _dp.PosRestrictionEnabled = checkBoxEinschraenken.Checked;

            // If the restriction is on but the selector holds no LeistungsPosition, the index
            // already stored is kept.
            if (checkBoxEinschraenken.Checked)
            {
                if (groupSelector.SelectedPos is LeistungsPosition p)
                {
                    _dp.PosRestrictionGroupIndex = p.PosIndexWithoutLb;
                }
            }
            else
            {
                // Clearing the index keeps the structure info in SetForm from using a stale group.
                _dp.PosRestrictionGroupIndex = "";
            }

            _dp.PrintUnusedPositions = checkBoxNotUsedPositions.Checked;
            // Zusätzliche Inhalte
            // Positionen ohne Massen und Preise (Eventual-Positionen)

            // Nummerierung
            if (radioButtonPosNummer.Checked)
                _dp.PrintModeNummer = PrintContentNummerierung.PosNumber;
            else if (radioButtonFortlaufendeNummer.Checked)
                _dp.PrintModeNummer = PrintContentNummerierung.ForNummer;
            else if (radioButtonPosnummerUndFortlaufendeNummer.Checked)
                _dp.PrintModeNummer = PrintContentNummerierung.PosNummerAndForNumber;


            // Kopf/Fußzeile
            _dp.PrintSpaltenueberschrift = checkBoxSpaltenueberschrift.Checked;

            printOptionDate1.SaveForm(_dp);

            _dp.PrintPreisbasisDate = checkBoxPreisbasis.Checked;
            _dp.CalculatePosWise = checkBoxCalcDiscountsInPosition.Checked;

            // Lets the shared options write their own settings last, mirroring SetForm.
            _sharedOptions.SaveControl(_dp);
        }

        private void ResetForm()
        {
            // Saving first puts the user's current edits into _dp, so that the reload, which
            // recomputes the structure info from the new restriction, does not discard them.
            SaveForm(_dp, _ae);
            // Keeps CurrentVg for the reload and is reset directly after, so outside calls to
            // SetForm take the project's group again.
            _keepCurrentVg = true;
            SetForm(_dc, _dp, _ae);
            _keepCurrentVg = false;
        }

        private void ComboBoxVarianteOnValueChanged(object sender,
            LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Project.Spiegel.Variantengruppe> e)
        {
            // Keeps the chosen variant group so a later ResetForm can preserve it.
            CurrentVg = e.Value;
        }

        private void checkBoxPreisanteile_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios follow the checkbox's enabled state.
            radioButtonPaAbs.Enabled = radioButtonPaRel.Enabled = checkBoxPreisanteile.Checked;

            // Guarantees that one of the two radios is selected; absolute is used unless relative
            // is already chosen.
            if (!radioButtonPaRel.Checked)
            {
                radioButtonPaAbs.Checked = true;
            }
        }

        private void printOptionOgZusammengefasst_OgRestrictionChanged(object sender, EventArgs e)
        {
            // Ignored while SetForm is running, since the option's own SetForm can raise this
            // event.
            if (FormIsLoading == false)
            {
                ResetForm();
            }
        }

        private void checkBoxEinschraenken_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored while SetForm sets the checkbox, which would otherwise call ResetForm from
            // inside SetForm.
            if (FormIsLoading)
                return;

            // The selector follows the checkbox before the reload so that SaveForm reads the new
            // state.
            groupSelector.Enabled = checkBoxEinschraenken.Checked;
            ResetForm();
        }

        private void groupSelector_SelectedLpChanged(object sender, EventArgs e)
        {
            // A new group selection is saved and the form reloaded, which recomputes the structure
            // info for that group.
            if (FormIsLoading == false)
            {
                ResetForm();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on explicit disposal, then lets the
            // base class clean up the controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three fixed-width columns and all controls; the checked states set here are
        /// defaults that SetForm overwrites whenever it refills, and the 118-pixel row for the
        /// summarised-group option is recalculated at runtime.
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
            labelAbw = new Label();
            comboBoxPercentReferenceValue = new Selectors.ComboBoxPercentReference();
            comboBoxPercentReferenceDeviation = new Selectors.ComboBoxPercentReference();
            printOptionOgZusammengefasst = new TabPrintComponents.PrintOptionOgZusammengefasst();
            tableLayoutPanelMiddleCol = new TableLayoutPanel();
            groupBoxContent = new GroupBox();
            tableLayoutPanelContent = new TableLayoutPanel();
            _sydanixCheckTextBoxMaxPreis = new SydanixCheckTextBox();
            groupSelector = new Selectors.GroupSelector();
            checkBoxEinschraenken = new CheckBox();
            comboBoxVariante = new Selectors.ComboBoxVariante();
            checkBoxNotUsedPositions = new CheckBox();
            _sydanixCheckTextBoxMinPreis = new SydanixCheckTextBox();
            tableLayoutPanelRightCol = new TableLayoutPanel();
            groupBoxHeaderFooter = new GroupBox();
            tableLayoutPanelHeaderFooter = new TableLayoutPanel();
            checkBoxSpaltenueberschrift = new CheckBox();
            checkBoxPreisbasis = new CheckBox();
            printOptionDate1 = new TabPrintComponents.PrintOptionDate();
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
            tableLayoutPanelMain.Location = new Point(0, 0);
            tableLayoutPanelMain.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 1;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelMain.Size = new Size(724, 673);
            tableLayoutPanelMain.TabIndex = 0;
            // 
            // tableLayoutPanelLeftCol
            // 
            tableLayoutPanelLeftCol.ColumnCount = 1;
            tableLayoutPanelLeftCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Controls.Add(groupBoxPositionsdaten, 0, 0);
            tableLayoutPanelLeftCol.Controls.Add(printOptionOgZusammengefasst, 0, 1);
            tableLayoutPanelLeftCol.Dock = DockStyle.Fill;
            tableLayoutPanelLeftCol.Location = new Point(3, 3);
            tableLayoutPanelLeftCol.Margin = new Padding(0);
            tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            tableLayoutPanelLeftCol.RowCount = 3;
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 413F));
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 118F));
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Size = new Size(233, 667);
            tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // groupBoxPositionsdaten
            // 
            groupBoxPositionsdaten.Controls.Add(tableLayoutPanelPositionData);
            groupBoxPositionsdaten.Dock = DockStyle.Fill;
            groupBoxPositionsdaten.ForeColor = SystemColors.ControlText;
            groupBoxPositionsdaten.Location = new Point(0, 0);
            groupBoxPositionsdaten.Margin = new Padding(0);
            groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
            groupBoxPositionsdaten.Padding = new Padding(0);
            groupBoxPositionsdaten.Size = new Size(232, 337);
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
            tableLayoutPanelPositionData.Controls.Add(labelAbw, 0, 9);
            tableLayoutPanelPositionData.Controls.Add(comboBoxPercentReferenceValue, 1, 8);
            tableLayoutPanelPositionData.Controls.Add(comboBoxPercentReferenceDeviation, 1, 11);
            tableLayoutPanelPositionData.Dock = DockStyle.Fill;
            tableLayoutPanelPositionData.Location = new Point(0, 16);
            tableLayoutPanelPositionData.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanelPositionData.Name = "tableLayoutPanelPositionData";
            tableLayoutPanelPositionData.RowCount = 14;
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
            tableLayoutPanelPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelPositionData.Size = new Size(232, 321);
            tableLayoutPanelPositionData.TabIndex = 11;
            // 
            // radioButtonPaRel
            // 
            radioButtonPaRel.AutoSize = true;
            radioButtonPaRel.Enabled = false;
            radioButtonPaRel.Location = new Point(119, 94);
            radioButtonPaRel.Margin = new Padding(3, 0, 2, 0);
            radioButtonPaRel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPaRel.Name = "radioButtonPaRel";
            radioButtonPaRel.Size = new Size(111, 19);
            radioButtonPaRel.TabIndex = 3;
            radioButtonPaRel.Text = "Prozentuell";
            radioButtonPaRel.UseVisualStyleBackColor = true;
            // 
            // checkBoxDeviationPercentual
            // 
            checkBoxDeviationPercentual.AutoSize = true;
            checkBoxDeviationPercentual.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxDeviationPercentual.ForeColor = SystemColors.ControlText;
            checkBoxDeviationPercentual.ImageAlign = ContentAlignment.TopRight;
            checkBoxDeviationPercentual.Location = new Point(119, 240);
            checkBoxDeviationPercentual.Margin = new Padding(3, 0, 2, 0);
            checkBoxDeviationPercentual.Name = "checkBoxDeviationPercentual";
            checkBoxDeviationPercentual.Size = new Size(111, 19);
            checkBoxDeviationPercentual.TabIndex = 45;
            checkBoxDeviationPercentual.Text = "Prozentuell";
            checkBoxDeviationPercentual.UseVisualStyleBackColor = true;
            // 
            // checkBoxDeviationAbsolut
            // 
            checkBoxDeviationAbsolut.AutoSize = true;
            checkBoxDeviationAbsolut.Anchor = AnchorStyles.Left;
            checkBoxDeviationAbsolut.ForeColor = SystemColors.ControlText;
            checkBoxDeviationAbsolut.ImageAlign = ContentAlignment.TopRight;
            checkBoxDeviationAbsolut.Location = new Point(119, 217);
            checkBoxDeviationAbsolut.Margin = new Padding(3, 2, 2, 2);
            checkBoxDeviationAbsolut.Name = "checkBoxDeviationAbsolut";
            checkBoxDeviationAbsolut.Size = new Size(111, 19);
            checkBoxDeviationAbsolut.TabIndex = 47;
            checkBoxDeviationAbsolut.Text = "Absolut";
            checkBoxDeviationAbsolut.UseVisualStyleBackColor = true;
            // 
            // labelPercentualPriceBezug
            // 
            labelPercentualPriceBezug.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelPercentualPriceBezug.AutoSize = true;
            labelPercentualPriceBezug.Location = new Point(72, 186);
            labelPercentualPriceBezug.Margin = new Padding(3, 2, 2, 2);
            labelPercentualPriceBezug.Name = "labelPercentualPriceBezug";
            labelPercentualPriceBezug.Size = new Size(42, 15);
            labelPercentualPriceBezug.TabIndex = 41;
            labelPercentualPriceBezug.Text = "Bezug:";
            // 
            // checkBoxValuePercentual
            // 
            checkBoxValuePercentual.AutoSize = true;
            checkBoxValuePercentual.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxValuePercentual.Location = new Point(119, 163);
            checkBoxValuePercentual.Margin = new Padding(3, 0, 2, 0);
            checkBoxValuePercentual.Name = "checkBoxValuePercentual";
            checkBoxValuePercentual.Size = new Size(111, 19);
            checkBoxValuePercentual.TabIndex = 18;
            checkBoxValuePercentual.Text = "Prozentuell";
            checkBoxValuePercentual.UseVisualStyleBackColor = true;
            // 
            // checkBoxValueGraphical
            // 
            checkBoxValueGraphical.AutoSize = true;
            checkBoxValueGraphical.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxValueGraphical.Location = new Point(119, 140);
            checkBoxValueGraphical.Margin = new Padding(3, 0, 2, 0);
            checkBoxValueGraphical.Name = "checkBoxValueGraphical";
            checkBoxValueGraphical.Size = new Size(111, 19);
            checkBoxValueGraphical.TabIndex = 17;
            checkBoxValueGraphical.Text = "Graphisch";
            checkBoxValueGraphical.UseVisualStyleBackColor = true;
            // 
            // checkBoxValueAbsolut
            // 
            checkBoxValueAbsolut.AutoSize = true;
            checkBoxValueAbsolut.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxValueAbsolut.Location = new Point(3, 140);
            checkBoxValueAbsolut.Margin = new Padding(3, 0, 2, 0);
            checkBoxValueAbsolut.Name = "checkBoxValueAbsolut";
            checkBoxValueAbsolut.Size = new Size(111, 19);
            checkBoxValueAbsolut.TabIndex = 16;
            checkBoxValueAbsolut.Text = "Positionspreis";
            checkBoxValueAbsolut.UseVisualStyleBackColor = true;
            // 
            // checkBoxEinheitspreis
            // 
            checkBoxEinheitspreis.AutoSize = true;
            checkBoxEinheitspreis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxEinheitspreis.Location = new Point(3, 117);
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
            checkBoxPreisanteile.Location = new Point(3, 71);
            checkBoxPreisanteile.Margin = new Padding(3, 0, 2, 0);
            checkBoxPreisanteile.Name = "checkBoxPreisanteile";
            checkBoxPreisanteile.Size = new Size(111, 19);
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
            checkBoxAvgMinMax.Location = new Point(3, 48);
            checkBoxAvgMinMax.Margin = new Padding(3, 0, 2, 0);
            checkBoxAvgMinMax.Name = "checkBoxAvgMinMax";
            checkBoxAvgMinMax.Size = new Size(227, 19);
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
            checkBoxMengeEinheit.ForeColor = SystemColors.ControlText;
            checkBoxMengeEinheit.Location = new Point(3, 25);
            checkBoxMengeEinheit.Margin = new Padding(3, 0, 2, 0);
            checkBoxMengeEinheit.Name = "checkBoxMengeEinheit";
            checkBoxMengeEinheit.Size = new Size(227, 19);
            checkBoxMengeEinheit.TabIndex = 4;
            checkBoxMengeEinheit.Text = "Menge, Einheit";
            checkBoxMengeEinheit.UseVisualStyleBackColor = true;
            // 
            // labelDeviationBezug
            // 
            labelDeviationBezug.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelDeviationBezug.AutoSize = true;
            labelDeviationBezug.Location = new Point(67, 267);
            labelDeviationBezug.Margin = new Padding(4, 6, 4, 3);
            labelDeviationBezug.Name = "labelDeviationBezug";
            labelDeviationBezug.Size = new Size(45, 15);
            labelDeviationBezug.TabIndex = 48;
            labelDeviationBezug.Text = "Bezug :";
            // 
            // radioButtonPaAbs
            // 
            radioButtonPaAbs.AutoSize = true;
            radioButtonPaAbs.Checked = true;
            radioButtonPaAbs.Enabled = false;
            radioButtonPaAbs.Location = new Point(119, 71);
            radioButtonPaAbs.Margin = new Padding(3, 0, 2, 0);
            radioButtonPaAbs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPaAbs.Name = "radioButtonPaAbs";
            radioButtonPaAbs.Size = new Size(111, 19);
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
            checkBoxPositionen.ForeColor = SystemColors.ControlText;
            checkBoxPositionen.Location = new Point(3, 2);
            checkBoxPositionen.Margin = new Padding(3, 0, 2, 0);
            checkBoxPositionen.Name = "checkBoxPositionen";
            checkBoxPositionen.Size = new Size(111, 19);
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
            checkBoxHeadline.ForeColor = SystemColors.ControlText;
            checkBoxHeadline.Location = new Point(119, 2);
            checkBoxHeadline.Margin = new Padding(3, 0, 2, 0);
            checkBoxHeadline.Name = "checkBoxHeadline";
            checkBoxHeadline.Size = new Size(111, 19);
            checkBoxHeadline.TabIndex = 49;
            checkBoxHeadline.Text = "Überschriften";
            checkBoxHeadline.UseVisualStyleBackColor = true;
            // 
            // labelAbw
            // 
            labelAbw.AutoSize = true;
            labelAbw.Dock = DockStyle.Fill;
            labelAbw.Location = new Point(4, 215);
            labelAbw.Margin = new Padding(3, 0, 3, 0);
            labelAbw.Name = "labelAbw";
            labelAbw.Size = new Size(108, 23);
            labelAbw.TabIndex = 50;
            labelAbw.Text = "Abweichung";
            labelAbw.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboBoxPercentReferenceValue
            // 
            comboBoxPercentReferenceValue.Dock = DockStyle.Fill;
            comboBoxPercentReferenceValue.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPercentReferenceValue.FormattingEnabled = true;
            comboBoxPercentReferenceValue.Location = new Point(119, 186);
            comboBoxPercentReferenceValue.Margin = new Padding(3, 2, 2, 2);
            comboBoxPercentReferenceValue.Name = "comboBoxPercentReferenceValue";
            comboBoxPercentReferenceValue.Size = new Size(111, 23);
            comboBoxPercentReferenceValue.TabIndex = 51;
            // 
            // comboBoxPercentReferenceDeviation
            // 
            comboBoxPercentReferenceDeviation.Dock = DockStyle.Fill;
            comboBoxPercentReferenceDeviation.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPercentReferenceDeviation.FormattingEnabled = true;
            comboBoxPercentReferenceDeviation.Location = new Point(119, 263);
            comboBoxPercentReferenceDeviation.Margin = new Padding(3, 2, 2, 2);
            comboBoxPercentReferenceDeviation.Name = "comboBoxPercentReferenceDeviation";
            comboBoxPercentReferenceDeviation.Size = new Size(111, 23);
            comboBoxPercentReferenceDeviation.TabIndex = 52;
            // 
            // printOptionOgZusammengefasst
            // 
            printOptionOgZusammengefasst.Dock = DockStyle.Fill;
            printOptionOgZusammengefasst.Location = new Point(0, 337);
            printOptionOgZusammengefasst.Margin = new Padding(0);
            printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
            printOptionOgZusammengefasst.Size = new Size(233, 111);
            printOptionOgZusammengefasst.TabIndex = 17;
            printOptionOgZusammengefasst.OgRestrictionChanged += printOptionOgZusammengefasst_OgRestrictionChanged;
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
            tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 221F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Size = new Size(233, 667);
            tableLayoutPanelMiddleCol.TabIndex = 2;
            // 
            // groupBoxContent
            // 
            groupBoxContent.Controls.Add(tableLayoutPanelContent);
            groupBoxContent.Dock = DockStyle.Fill;
            groupBoxContent.Location = new Point(0, 0);
            groupBoxContent.Margin = new Padding(0);
            groupBoxContent.Name = "groupBoxContent";
            groupBoxContent.Padding = new Padding(0);
            groupBoxContent.Size = new Size(233, 204);
            groupBoxContent.TabIndex = 21;
            groupBoxContent.TabStop = false;
            groupBoxContent.Text = "Inhalt";
            // 
            // tableLayoutPanelContent
            // 
            tableLayoutPanelContent.ColumnCount = 1;
            tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelContent.Controls.Add(_sydanixCheckTextBoxMaxPreis, 0, 1);
            tableLayoutPanelContent.Controls.Add(groupSelector, 0, 5);
            tableLayoutPanelContent.Controls.Add(checkBoxEinschraenken, 0, 4);
            tableLayoutPanelContent.Controls.Add(comboBoxVariante, 0, 2);
            tableLayoutPanelContent.Controls.Add(checkBoxNotUsedPositions, 0, 3);
            tableLayoutPanelContent.Controls.Add(_sydanixCheckTextBoxMinPreis, 0, 0);
            tableLayoutPanelContent.Dock = DockStyle.Fill;
            tableLayoutPanelContent.Location = new Point(0, 16);
            tableLayoutPanelContent.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            tableLayoutPanelContent.RowCount = 6;
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tableLayoutPanelContent.Size = new Size(233, 188);
            tableLayoutPanelContent.TabIndex = 29;
            // 
            // _sydanixCheckTextBoxMaxPreis
            // 
            _sydanixCheckTextBoxMaxPreis.CheckBoxTitle = "MyCheckText";
            _sydanixCheckTextBoxMaxPreis.Checked = false;
            _sydanixCheckTextBoxMaxPreis.DecimalDigits = 2;
            _sydanixCheckTextBoxMaxPreis.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            _sydanixCheckTextBoxMaxPreis.InitializeWithOne = false;
            _sydanixCheckTextBoxMaxPreis.Location = new Point(0, 31);
            _sydanixCheckTextBoxMaxPreis.Margin = new Padding(0);
            _sydanixCheckTextBoxMaxPreis.Name = "_sydanixCheckTextBoxMaxPreis";
            _sydanixCheckTextBoxMaxPreis.TabIndex = 31;
            // 
            // groupSelector
            // 
            groupSelector.Dock = DockStyle.Fill;
            groupSelector.EnableUlg = false;
            groupSelector.HideStichwort = false;
            groupSelector.Location = new Point(3, 139);
            groupSelector.Margin = new Padding(3, 0, 3, 3);
            groupSelector.Name = "groupSelector";
            groupSelector.Size = new Size(227, 47);
            groupSelector.TabIndex = 26;
            groupSelector.SelectedPosChanged += groupSelector_SelectedLpChanged;
            // 
            // checkBoxEinschraenken
            // 
            checkBoxEinschraenken.AutoSize = true;
            checkBoxEinschraenken.Checked = true;
            checkBoxEinschraenken.CheckState = CheckState.Checked;
            checkBoxEinschraenken.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxEinschraenken.Location = new Point(3, 118);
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
            comboBoxVariante.Dock = DockStyle.Fill;
            comboBoxVariante.Location = new Point(5, 65);
            comboBoxVariante.Margin = new Padding(5, 3, 5, 3);
            comboBoxVariante.MaximumSize = new Size(0, 0);
            comboBoxVariante.MinimumSize = new Size(0, 0);
            comboBoxVariante.Name = "comboBoxVariante";
            comboBoxVariante.Size = new Size(223, 24);
            comboBoxVariante.TabIndex = 28;
            comboBoxVariante.Value = null;
            // 
            // checkBoxNotUsedPositions
            // 
            checkBoxNotUsedPositions.AutoSize = true;
            checkBoxNotUsedPositions.Checked = true;
            checkBoxNotUsedPositions.CheckState = CheckState.Checked;
            checkBoxNotUsedPositions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxNotUsedPositions.Location = new Point(3, 95);
            checkBoxNotUsedPositions.Margin = new Padding(3, 0, 2, 0);
            checkBoxNotUsedPositions.Name = "checkBoxNotUsedPositions";
            checkBoxNotUsedPositions.Size = new Size(228, 19);
            checkBoxNotUsedPositions.TabIndex = 29;
            checkBoxNotUsedPositions.Text = "Nicht berücksichtigte Positionen";
            checkBoxNotUsedPositions.UseVisualStyleBackColor = true;
            // 
            // _sydanixCheckTextBoxMinPreis
            // 
            _sydanixCheckTextBoxMinPreis.CheckBoxTitle = "MyCheckText";
            _sydanixCheckTextBoxMinPreis.Checked = false;
            _sydanixCheckTextBoxMinPreis.DecimalDigits = 2;
            _sydanixCheckTextBoxMinPreis.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            _sydanixCheckTextBoxMinPreis.InitializeWithOne = false;
            _sydanixCheckTextBoxMinPreis.Location = new Point(0, 0);
            _sydanixCheckTextBoxMinPreis.Margin = new Padding(0);
            _sydanixCheckTextBoxMinPreis.Name = "_sydanixCheckTextBoxMinPreis";
            _sydanixCheckTextBoxMinPreis.TabIndex = 30;
            // 
            // tableLayoutPanelRightCol
            // 
            tableLayoutPanelRightCol.ColumnCount = 1;
            tableLayoutPanelRightCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelRightCol.Controls.Add(groupBoxHeaderFooter, 0, 1);
            tableLayoutPanelRightCol.Controls.Add(groupBoxNummering, 0, 0);
            tableLayoutPanelRightCol.Controls.Add(checkBoxCalcDiscountsInPosition, 0, 2);
            tableLayoutPanelRightCol.Dock = DockStyle.Fill;
            tableLayoutPanelRightCol.Location = new Point(481, 2);
            tableLayoutPanelRightCol.Margin = new Padding(0);
            tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            tableLayoutPanelRightCol.RowCount = 4;
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 123F));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 159F));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelRightCol.Size = new Size(241, 669);
            tableLayoutPanelRightCol.TabIndex = 3;
            // 
            // groupBoxHeaderFooter
            // 
            groupBoxHeaderFooter.Controls.Add(tableLayoutPanelHeaderFooter);
            groupBoxHeaderFooter.Dock = DockStyle.Fill;
            groupBoxHeaderFooter.Location = new Point(0, 100);
            groupBoxHeaderFooter.Margin = new Padding(0);
            groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
            groupBoxHeaderFooter.Padding = new Padding(0);
            groupBoxHeaderFooter.Size = new Size(241, 136);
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
            tableLayoutPanelHeaderFooter.Location = new Point(0, 16);
            tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
            tableLayoutPanelHeaderFooter.RowCount = 3;
            tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 78F));
            tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelHeaderFooter.Size = new Size(241, 120);
            tableLayoutPanelHeaderFooter.TabIndex = 4;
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
            // checkBoxPreisbasis
            // 
            checkBoxPreisbasis.AutoSize = true;
            checkBoxPreisbasis.Checked = true;
            checkBoxPreisbasis.CheckState = CheckState.Checked;
            checkBoxPreisbasis.ForeColor = SystemColors.ControlText;
            checkBoxPreisbasis.Location = new Point(4, 99);
            checkBoxPreisbasis.Margin = new Padding(4, 0, 2, 0);
            checkBoxPreisbasis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPreisbasis.Name = "checkBoxPreisbasis";
            checkBoxPreisbasis.Size = new Size(124, 19);
            checkBoxPreisbasis.TabIndex = 3;
            checkBoxPreisbasis.Text = "Preisbasis - Datum";
            checkBoxPreisbasis.UseVisualStyleBackColor = true;
            // 
            // printOptionDate1
            // 
            printOptionDate1.Dock = DockStyle.Fill;
            printOptionDate1.Location = new Point(0, 24);
            printOptionDate1.Margin = new Padding(0);
            printOptionDate1.Name = "printOptionDate1";
            printOptionDate1.Size = new Size(241, 73);
            printOptionDate1.TabIndex = 4;
            // 
            // groupBoxNummering
            // 
            groupBoxNummering.Controls.Add(tableLayoutPanelNumbering);
            groupBoxNummering.Dock = DockStyle.Fill;
            groupBoxNummering.Location = new Point(0, 0);
            groupBoxNummering.Margin = new Padding(0);
            groupBoxNummering.Name = "groupBoxNummering";
            groupBoxNummering.Padding = new Padding(0);
            groupBoxNummering.Size = new Size(241, 100);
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
            tableLayoutPanelNumbering.Location = new Point(0, 16);
            tableLayoutPanelNumbering.Name = "tableLayoutPanelNumbering";
            tableLayoutPanelNumbering.RowCount = 3;
            tableLayoutPanelNumbering.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelNumbering.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelNumbering.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
            tableLayoutPanelNumbering.Size = new Size(241, 84);
            tableLayoutPanelNumbering.TabIndex = 13;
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
            radioButtonPosNummer.Size = new Size(235, 19);
            radioButtonPosNummer.TabIndex = 11;
            radioButtonPosNummer.TabStop = true;
            radioButtonPosNummer.Text = "Positionsnummer";
            radioButtonPosNummer.UseVisualStyleBackColor = true;
            // 
            // radioButtonPosnummerUndFortlaufendeNummer
            // 
            radioButtonPosnummerUndFortlaufendeNummer.AutoSize = true;
            radioButtonPosnummerUndFortlaufendeNummer.ForeColor = SystemColors.ControlText;
            radioButtonPosnummerUndFortlaufendeNummer.Location = new Point(3, 48);
            radioButtonPosnummerUndFortlaufendeNummer.Margin = new Padding(3, 2, 2, 2);
            radioButtonPosnummerUndFortlaufendeNummer.Anchor = AnchorStyles.Left;
            radioButtonPosnummerUndFortlaufendeNummer.Name = "radioButtonPosnummerUndFortlaufendeNummer";
            radioButtonPosnummerUndFortlaufendeNummer.Size = new Size(236, 34);
            radioButtonPosnummerUndFortlaufendeNummer.TabIndex = 12;
            radioButtonPosnummerUndFortlaufendeNummer.Text = "Positionsnummer und\r\nfortlaufende Nummer\r\n";
            radioButtonPosnummerUndFortlaufendeNummer.UseVisualStyleBackColor = true;
            // 
            // radioButtonFortlaufendeNummer
            // 
            radioButtonFortlaufendeNummer.AutoSize = true;
            radioButtonFortlaufendeNummer.ForeColor = SystemColors.ControlText;
            radioButtonFortlaufendeNummer.Location = new Point(4, 25);
            radioButtonFortlaufendeNummer.Margin = new Padding(4, 0, 2, 0);
            radioButtonFortlaufendeNummer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonFortlaufendeNummer.Name = "radioButtonFortlaufendeNummer";
            radioButtonFortlaufendeNummer.Size = new Size(235, 19);
            radioButtonFortlaufendeNummer.TabIndex = 9;
            radioButtonFortlaufendeNummer.Text = "Fortlaufende Nummer";
            radioButtonFortlaufendeNummer.UseVisualStyleBackColor = true;
            // 
            // checkBoxCalcDiscountsInPosition
            // 
            checkBoxCalcDiscountsInPosition.AutoSize = true;
            checkBoxCalcDiscountsInPosition.Location = new Point(3, 238);
            checkBoxCalcDiscountsInPosition.Margin = new Padding(3, 2, 2, 2);
            checkBoxCalcDiscountsInPosition.Anchor = AnchorStyles.Left;
            checkBoxCalcDiscountsInPosition.Name = "checkBoxCalcDiscountsInPosition";
            checkBoxCalcDiscountsInPosition.Size = new Size(144, 34);
            checkBoxCalcDiscountsInPosition.TabIndex = 23;
            checkBoxCalcDiscountsInPosition.Text = "Nachlässe direkt in \r\nPositionen einrechnen";
            checkBoxCalcDiscountsInPosition.UseVisualStyleBackColor = true;
            // 
            // TabPrintSpiegelPreisbereich
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Margin = new Padding(3, 3, 3, 3);
            Name = "TabPrintSpiegelPreisbereich";
            Size = new Size(724, 673);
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
    }
}
