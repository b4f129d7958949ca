/*
 * Moves the ABC-analysis print options between a DruckParamsPositionSpiegelSonderauswertung and
 * the tab's controls: SetForm fills the controls from the params, and SaveForm writes their state
 * back. SetForm first rebuilds the structure info over the active bidders. It refills the
 * tab-specific controls only when that info reports a needed update or the params were last set
 * for another evaluation type. It then marks the params as AbcAnalyse. Changing the OG
 * restriction, the restriction checkbox or the selected group triggers ResetForm, which saves,
 * reloads and keeps the chosen Variantengruppe. FormIsLoading stops these reload handlers from
 * firing while SetForm is writing to the controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using AVALibrary.Selectors;

namespace AVALibrary.PrintUi.TabPrint;

public partial class TabPrintSpiegelSonderauswertungAbcAnalyse : AvaUserControl, IPrintOptionsInterface
{
    /// <summary>
    /// Owns the options shared with other Spiegel tabs inside the right column; both SetForm and
    /// SaveForm pass it the same params after handling their own fields.
    /// </summary>
    private readonly SpiegelSharedPrintOptions _sharedOptions;
    public Variantengruppe CurrentVg;
    /// <summary>
    /// True only while ResetForm reloads, so SetForm keeps the CurrentVg picked in the combo box
    /// instead of resetting it to the project's current group.
    /// </summary>
    private bool _keepCurrentVg;

    public BieterSpiegel CurrentBieter;
    /// <summary>
    /// Placeholder until SetForm stores the caller's error object; ResetForm passes on whichever
    /// one is held.
    /// </summary>
    private AvaError _ae = new("Druckoptionen Spiegel-Sonderauswertung");
    private DataControl _dc;
    private DruckParamsPositionSpiegelSonderauswertung _dp;
    private StructureInfoResult _sir;
    public bool FormIsLoading { get; set; }

    public event EventHandler<EventArgs> DataChanged;

    public TabPrintSpiegelSonderauswertungAbcAnalyse()
    {
        InitializeComponent();
        _sharedOptions = new SpiegelSharedPrintOptions(tableLayoutPanelRightCol, false, false, true);
        CaptureDesignerLayoutBaseline();
        // Starts empty, so ApplyCustomDpiLayout does nothing until SetForm has filled in
        // HighestType.
        _sir = new StructureInfoResult();
    }

    protected override void ApplyCustomDpiLayout()
    {
        // Before the first SetForm there is no project and no structure info to size the OG row
        // from.
        if (_dc is null || _sir?.HighestType is null)
        {
            return;
        }

        // Row 1 of the left column holds the OG summary option, which only applies when the
        // highest position type is below Lg; otherwise the row collapses to zero height. SetForm
        // applies the same rule.
        tableLayoutPanelLeftCol.RowStyles[1].Height = _sir.HighestType < PosTyp.Lg
            ? DpiLayout.ScaleHeight(printOptionOgZusammengefasst.RequiredLogicalHeight)
            : 0;
    }


    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
        // On a wrong params type, _dp becomes null, the error is reported and no control is
        // touched.
        _dp = dp as DruckParamsPositionSpiegelSonderauswertung;

        if (_dp == null)
        {
            ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.Params_WrongParamLoaded);
            return;
        }

        _dc = dc;
        _ae = ae;
        if (!_keepCurrentVg)
            CurrentVg = _dc.Project.CurrentVariantengruppe;
        FormIsLoading = true;

        _sir.SetProject(dc.Project, dc.Config);

        // The group index is passed only when restriction is enabled, and only active bidders
        // count, so a restriction change can alter _sir and force a refill below.
        LogicProject.SetStructureInfo(ref _sir, dc.Config, _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "",
            dc.Project, dc.Project.Spiegel.BieterDictionary.Values.Where(b => b.IsActive).Select(b => (BieterClass)b)
                .ToList(), null, ae);

        // With unchanged structure and params already marked AbcAnalyse, the controls keep their
        // current state and only the shared options are refreshed.
        if (_sir.UpdateRequired ||
            _dp.SwType != SpiegelSonderauswertungType.AbcAnalyse)
        {
            var allBieterSpiegel = _dc.Project.Spiegel.BieterDictionary.Values.Where(bs => bs.IsActive).ToList();
            comboBoxPercentReferenceValue.InitializeComboBox(allBieterSpiegel);
            comboBoxPercentReferenceDeviation.InitializeComboBox(allBieterSpiegel);
            abcControl.SetControl(_dp.AbcAValue, _dp.AbcBValue);
            checkBoxAbcWeight.Checked = _dp.PrintAbcWeight;

            checkBoxMengeEinheit.Checked = _dp.PrintMenge;
            checkBoxAvgMinMax.Checked = _dp.PrintMittelMinMax;
            // The checkbox is on if either share mode is stored, and the radios then show which
            // one; firing its CheckedChanged here is harmless because the next two lines overwrite
            // the radios.
            checkBoxPreisanteile.Checked = _dp.PrintPreisanteileAbsolut || _dp.PrintPreisanteileRelative;
            radioButtonPaAbs.Checked = _dp.PrintPreisanteileAbsolut;
            radioButtonPaRel.Checked = _dp.PrintPreisanteileRelative;
            checkBoxEinheitspreis.Checked = _dp.PrintEinheitspreis;
            checkBoxValuePercentual.Checked = _dp.PrintPositionspreisRelative;
            checkBoxValueAbsolut.Checked = _dp.PrintPositionspreisAbsolut;
            checkBoxValueGraphical.Checked = _dp.PrintPositionspreisGraphical;
            comboBoxPercentReferenceValue.SetValue(_dp.PositionspreisPercentReference,
                _dp.PositionspreisPercentReferenceBieterNumber);

            checkBoxDeviationRel.Checked = _dp.PrintPositionDeviationRelative;
            checkBoxDeviationAbs.Checked = _dp.PrintPositionDeviationAbsolut;
            radioButtonAbwAbsEp.Checked = _dp.PrintPositionDeviationAbsolutEp;
            comboBoxPercentReferenceDeviation.SetValue(_dp.DeviationPercentReference,
                _dp.DeviationPercentReferenceBieterNumber);

            printOptionOgZusammengefasst.SetFormLayout();
            printOptionOgZusammengefasst.SetForm(_dp, _sir.CanUniteOgs);

            printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
            printOptionOgZusammengefasst.Enabled = _sir.HighestType < PosTyp.Lg;

            checkBoxSortPreis.Checked = _dp.SortAfterPrices;

            checkBoxAbcFilterOnlyA.Checked = _dp.FilterAbcOnlyA;

            comboBoxVariante.InitializeComboBox(
                Variantengruppe.GetVariantenItems(_dc.Project, VarType.All, true, false), false, CurrentVg);
            // Removing the handler before adding it keeps exactly one subscription across repeated
            // SetForm calls.
            comboBoxVariante.ValueChanged -= ComboBoxVarianteOnValueChanged;
            comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;

            checkBoxUnusedPositions.Checked = _dp.PrintUnusedPositions;

            groupSelector.InitControl(dc.Project, GroupSelector.Mode.PreisGroups, false, false);
            checkBoxEinschraenken.Checked = _dp.PosRestrictionEnabled;
            // Set directly because checkBoxEinschraenken_CheckedChanged returns early while
            // loading.
            groupSelector.Enabled = checkBoxEinschraenken.Checked;
            // With no stored index, the selector keeps whatever InitControl selected.
            if (!string.IsNullOrEmpty(_dp.PosRestrictionGroupIndex))
            {
                groupSelector.SelectPosition(new PositionsIndexClass(dc.Project, _dp.PosRestrictionGroupIndex, ae,
                    true));
            }

            // A value outside these three leaves the radio buttons as they were.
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
            checkBoxCalcDiscountsInPosition.Checked = _dp.CalculatePosWise;

            tableLayoutPanelLeftCol.RowStyles[1].Height =
                _sir.HighestType < PosTyp.Lg ? DpiLayout.ScaleHeight(printOptionOgZusammengefasst.RequiredLogicalHeight) : 0;
        }

        // Runs on every SetForm, even when the refill above was skipped.
        _sharedOptions.SetControl(_dp, _dc.Project);

        FormIsLoading = false;
        // Marks the params as used by this tab, so the next SetForm with unchanged structure skips
        // the refill.
        _dp.SwType = SpiegelSonderauswertungType.AbcAnalyse;
    }

    public void SaveForm(DruckParams dp, AvaError ae)
    {
        _dp = dp as DruckParamsPositionSpiegelSonderauswertung;

        if (_dp == null)
        {
            ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.Params_WrongParamLoaded);
            return;
        }

        abcControl.SaveControl(out _dp.AbcAValue, out _dp.AbcBValue);
        _dp.PrintAbcWeight = checkBoxAbcWeight.Checked;

        _dp.PrintMenge = checkBoxMengeEinheit.Checked;
        _dp.PrintMittelMinMax = checkBoxAvgMinMax.Checked;
        // Both flags end up false when the checkbox is off, so a reload shows the checkbox
        // unchecked again.
        _dp.PrintPreisanteileAbsolut = checkBoxPreisanteile.Checked && radioButtonPaAbs.Checked;
        _dp.PrintPreisanteileRelative = checkBoxPreisanteile.Checked && radioButtonPaRel.Checked;
        _dp.PrintEinheitspreis = checkBoxEinheitspreis.Checked;
        _dp.PrintPositionspreisRelative = checkBoxValuePercentual.Checked;
        _dp.PrintPositionspreisAbsolut = checkBoxValueAbsolut.Checked;
        _dp.PrintPositionspreisGraphical = checkBoxValueGraphical.Checked;
        comboBoxPercentReferenceValue.SaveValue(out _dp.PositionspreisPercentReference,
            out _dp.PositionspreisPercentReferenceBieterNumber);
        _dp.PrintPositionDeviationRelative = checkBoxDeviationRel.Checked;
        _dp.PrintPositionDeviationAbsolut = checkBoxDeviationAbs.Checked;
        // Only the Ep choice is stored; false means the Positionspreis radio.
        _dp.PrintPositionDeviationAbsolutEp = radioButtonAbwAbsEp.Checked;
        comboBoxPercentReferenceDeviation.SaveValue(out _dp.DeviationPercentReference,
            out _dp.DeviationPercentReferenceBieterNumber);

        printOptionOgZusammengefasst.SaveForm(_dp);
        _dp.SortAfterPrices = checkBoxSortPreis.Checked;

        _dp.FilterAbcOnlyA = checkBoxAbcFilterOnlyA.Checked;
        _dp.PrintUnusedPositions = checkBoxUnusedPositions.Checked;

        _dp.PosRestrictionEnabled = checkBoxEinschraenken.Checked;
        if (checkBoxEinschraenken.Checked)
        {
            // If the selection is not a LeistungsPosition, the previously stored index stays.
            if (groupSelector.SelectedPos is LeistungsPosition lpCurrent)
            {
                _dp.PosRestrictionGroupIndex = lpCurrent.PosIndexWithoutLb;
            }
        }
        else
        {
            // Cleared so that SetForm computes structure info without a restriction.
            _dp.PosRestrictionGroupIndex = "";
        }

        // If no radio is checked, PrintModeNummer keeps its earlier value.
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
        // Saving first keeps the user's unsaved control state. SetForm then recomputes the
        // structure with the new restriction and, if needed, refills the controls from those
        // just-saved values.
        SaveForm(_dp, _ae);
        // Reset right after SetForm, so later external SetForm calls pick up the project's current
        // group again.
        _keepCurrentVg = true;
        SetForm(_dc, _dp, _ae);
        _keepCurrentVg = false;
    }

    private void checkBoxAbwAbs_CheckedChanged(object sender, EventArgs e)
    {
        // The Einheitspreis/Positionspreis choice only matters for absolute deviation, so both
        // radios follow that checkbox.
        radioButtonAbwAbsEp.Enabled = radioButtonAbwAbsPp.Enabled = checkBoxDeviationAbs.Checked;
    }

    private void checkBoxPreisanteile_CheckedChanged(object sender, EventArgs e)
    {
        radioButtonPaAbs.Enabled = radioButtonPaRel.Enabled = checkBoxPreisanteile.Checked;
        // Makes sure one radio of the pair is checked whenever the checkbox toggles, with Absolut
        // as the fallback.
        if (!radioButtonPaRel.Checked)
        {
            radioButtonPaAbs.Checked = true;
        }
    }

    private void printOptionOgZusammengefasst_OgRestrictionChanged(object sender, EventArgs e)
    {
        // printOptionOgZusammengefasst.SetForm inside SetForm can raise this event; reloading then
        // would recurse.
        if (!FormIsLoading)
        {
            ResetForm();
        }
    }

    private void ComboBoxVarianteOnValueChanged(object sender, EventArgsTyped<Variantengruppe> e)
    {
        // Updated even while loading, so CurrentVg always matches the combo box; DataChanged is
        // only raised for user changes.
        CurrentVg = e.Value;

        if (!FormIsLoading)
        {
            DataChanged?.Invoke(sender, e);
        }
    }

    private void checkBoxEinschraenken_CheckedChanged(object sender, EventArgs e)
    {
        // SetForm itself sets this checkbox, which must not start a nested ResetForm.
        if (FormIsLoading)
        {
            return;
        }

        groupSelector.Enabled = checkBoxEinschraenken.Checked;
        ResetForm();
        DataChanged?.Invoke(sender, e);
    }

    /// <summary>
    /// Wired to the selector's SelectedPosChanged; a new group changes the structure info, so the
    /// form is reloaded before listeners are told.
    /// </summary>
    private void groupSelector_SelectedLpChanged(object sender, EventArgs e)
    {
        if (!FormIsLoading)
        {
            ResetForm();
            DataChanged?.Invoke(sender, e);
        }
    }
}
