/*
 * Moves the price-comparison settings between the `_ssa.Sap` settings object and the form's
 * controls, in both directions, and sets up the main comparison grid. `InitSpiegelControls` wires
 * events and fills the combo boxes. `LoadSpiegelSettings` then pushes the stored values into the
 * controls while `_suspendReCalcDraw` is held true, and `SaveSpiegelSettings` reads them back,
 * storing a dependent option as true only when its parent checkbox is also checked. The three tab
 * refresh methods each clear the grid rows, then set column visibility, then fill the content.
 * Column widths follow a restore/save pair: `SetColWidth` runs after the columns exist, and
 * `SaveColWidth` writes back into `_ssa` by reference.
 */
using System;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project.Spiegel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.Config.Datatypes;
using LanbeVio.UiControls;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAUI.Spiegel;

public partial class FormSpiegelAuswertung
{
    #region tab preisspiegel events

    /// <summary>
    /// Called once to wire handlers and fill the selectors. Projects with more than 500 positions
    /// get automatic refresh switched off and locked: 501 positions leaves the checkbox unchecked
    /// and disabled, while exactly 500 keeps it enabled and checked.
    /// </summary>
    private void InitSpiegelControls()
    {
        // Both colour threshold boxes redraw the main chart whenever the user edits either value.
        textBoxGraphYellow.UserInputChanged += UpdateMainChart;
        textBoxGraphRed.UserInputChanged += UpdateMainChart;

        // Offers the Spiegel variant groups and preselects the current calculation group. The `as`
        // cast yields null when `CalcGroup` is not a `Variantengruppe`, so nothing is preselected
        // then.
        comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(_project, VarType.Spiegel, true, false), false, _msp.CalcGroup as Variantengruppe);
        // The change handler is attached only after the combo box has been filled and preselected.
        comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;

        comboBoxSelectedBieter.InitializeComboBox(Dc.Project, true, false, null);

        InitGroupSelector(groupSelectorPreisspiegel);
        InitComboBoxes();

        abcControl.AbcUpdated += AbcControlOnAbcUpdated;

        _automaticRefresh = true;
        // The threshold compares the position count of `_cs`; at or below it the checkbox stays
        // enabled.
        if (_cs.Positions.Count > 500)
        {
            _automaticRefresh = false;
            checkBoxAutomaticRefresh.Enabled = false;
        }
        // The checkbox is set last, so it shows whatever the size check decided.
        checkBoxAutomaticRefresh.Checked = _automaticRefresh;
    }

    /// <summary>
    /// Copies the new A and B limits into the settings before the redraw, so the recalculation sees
    /// the values the user just entered.
    /// </summary>
    private void AbcControlOnAbcUpdated(object? sender, EventArgs e)
    {
        abcControl.SaveControl(out _ssa.Sap.AbcAValue, out _ssa.Sap.AbcBValue);
        Control_SaveAndRedraw(sender, e);
    }

    /// <summary>
    /// Rows are cleared first so the visibility and content steps build on an empty table rather
    /// than appending to old rows.
    /// </summary>
    private void SetDataContentPreisspiegel()
    {
        dataGridViewSpiegel.DataTable.Rows.Clear();
        SetDataGridVisibilitySpiegel();
        SetDataContentSpiegel();
    }
    #endregion tab preisspiegel

    #region tab projected table

    /// <summary>
    /// Same clear, visibility, content sequence as the Preisspiegel tab, applied to the projected
    /// table grid.
    /// </summary>
    private void SetDataContentProjectedTable()
    {
        dataGridViewProjectedTable.DataTable.Rows.Clear();
        SetDataGridVisibilityProjectedTable();
        SetDataContentTable();
    }
    #endregion tab projected table

    #region tab einzelauswertung

    /// <summary>
    /// Same clear, visibility, content sequence, applied to the single-evaluation grid.
    /// </summary>
    private void SetDataContentSingle()
    {
        dataGridViewEinzelauswertung.DataTable.Rows.Clear();
        SetDataGridVisibilitySingle();
        SetDataContentEinzelauswertung();
    }

    #endregion tab einzelauswertung

    private void InitComboBoxes()
    {
        // Only active bidders can be chosen as a percentage reference; one list is shared by all
        // three reference combo boxes.
        var displayedBieter = Dc.Project.Spiegel.BieterDictionary.Values.Where(bs => bs.IsActive).ToList();
        comboBoxPercentReferenceValue.InitializeComboBox(displayedBieter);
        comboBoxPercentReferenceDeviation.InitializeComboBox(displayedBieter);
        comboBoxPercentReferenceDeviationFilter.InitializeComboBox(displayedBieter);
    }
    #region user interface
    /// <summary>
    /// `ae` collects errors raised while rebuilding the stored group restriction.
    /// `_suspendReCalcDraw` stays true for the whole load and is reset only at the end.
    /// </summary>
    private void LoadSpiegelSettings(AvaError ae)
    {
        // Colors and marking
        _suspendReCalcDraw = true;
        checkBoxColorsRanking.Checked = _ssa.Sap.GraphPrintWeightedColoring;
        // Thresholds are stored as fractions and shown as percentages, for example 0.15 displays
        // as 15; `SaveSpiegelSettings` divides by 100 again.
        textBoxGraphYellow.DecimalValue = _ssa.Sap.WeightedColoringYellow * 100;
        textBoxGraphRed.DecimalValue = _ssa.Sap.WeightedColoringRed * 100;

        // printing
        checkBoxShowPositions.Checked = _ssa.Sap.PrintPositionen;
        checkBoxShowGroups.Checked = _ssa.Sap.PrintGroupSums;
        checkBoxHg.Checked = _ssa.Sap.PrintHgSumme;
        checkBoxOg.Checked = _ssa.Sap.PrintOgSumme;
        checkBoxLg.Checked = _ssa.Sap.PrintLgSumme;
        checkBoxUlg.Checked = _ssa.Sap.PrintUlgSumme;
        // The parent checkbox is on when either mode is stored. If both modes are false, neither
        // radio button is set here.
        checkBoxPreisanteile.Checked = _ssa.Sap.PrintPreisanteileAbsolut || _ssa.Sap.PrintPreisanteileRelative;
        radioButtonPaAbs.Checked = _ssa.Sap.PrintPreisanteileAbsolut;
        radioButtonPaRel.Checked = _ssa.Sap.PrintPreisanteileRelative;
        checkBoxValueAbsolut.Checked = _ssa.Sap.PrintPositionspreisAbsolut;
        // The graphic option is only checked if the control is currently enabled, whatever the
        // stored flag says.
        checkBoxValueGraphic.Checked = _ssa.Sap.PrintPositionspreisGraphical && checkBoxValueGraphic.Enabled;
        checkBoxValuePercentage.Checked = _ssa.Sap.PrintPositionspreisRelative;
        comboBoxPercentReferenceValue.SetValue(_ssa.Sap.PositionspreisPercentReference, _ssa.Sap.PositionspreisPercentReferenceBieterNumber);
        checkBoxEinheitspreis.Checked = _ssa.Sap.PrintEinheitspreis;
        checkBoxPositionDiscount.Checked = _ssa.Sap.PrintPositionNachlass;
        checkBoxDeviationRelative.Checked = _ssa.Sap.PrintPositionDeviationRelative;
        checkBoxDeviationAbsolut.Checked = _ssa.Sap.PrintPositionDeviationAbsolut;
        comboBoxPercentReferenceDeviation.SetValue(_ssa.Sap.DeviationPercentReference, _ssa.Sap.DeviationPercentReferenceBieterNumber);
        checkBoxMeanMinMax.Checked = _ssa.Sap.PrintMittelMinMax;
        checkBoxMenge.Checked = _ssa.Sap.PrintMenge;
        checkBoxTheoreticalMinimum.Checked = _ssa.Sap.PrintTheoreticalMinPreis;

        // Filtering
        checkBoxDeviationFilter.Checked = _ssa.Sap.DeviationFilterRelative || _ssa.Sap.DeviationFilterAbsolute;
        checkBoxDeviationFilterRelative.Checked = _ssa.Sap.DeviationFilterRelative;
        textBoxDeviationFilterRelative.DecimalValue = _ssa.Sap.DeviationFilterRelativeValue;
        radioButtonAnd.Checked = _ssa.Sap.DeviationFilterAnd;
        // The Or radio is always the inverse of the stored And flag.
        radioButtonOr.Checked = !_ssa.Sap.DeviationFilterAnd;
        checkBoxDeviationFilterAbsolute.Checked = _ssa.Sap.DeviationFilterAbsolute;
        textBoxDeviationFilterAbsolute.DecimalValue = _ssa.Sap.DeviationFilterAbsoluteValue;
        comboBoxPercentReferenceDeviationFilter.SetValue(_ssa.Sap.DeviationFilterReference, _ssa.Sap.DeviationFilterReferenceBieterNumber);

        //Preisbereich
        checkBoxPreisbereich.Checked = _ssa.Sap.PreisbereichFilterMinPreis != 0 || _ssa.Sap.PreisbereichFilterMaxPreis != 0;
        // A stored limit of 0 means no limit, so that box is left as it is. For example, min 0 and
        // max 500 checks Preisbereich, fills only the max box with 500 and leaves the min box
        // untouched.
        if (_ssa.Sap.PreisbereichFilterMinPreis != 0)
        {
            checkTextBoxDeviationFilterMinPreis.Checked = true;
            checkTextBoxDeviationFilterMinPreis.DecimalValue = _ssa.Sap.PreisbereichFilterMinPreis;
        }
        if (_ssa.Sap.PreisbereichFilterMaxPreis != 0)
        {
            checkTextBoxDeviationFilterMaxPreis.Checked = true;
            checkTextBoxDeviationFilterMaxPreis.DecimalValue = _ssa.Sap.PreisbereichFilterMaxPreis;
        }

        // Einheit Filter 
        checkBoxEinheitFilter.Checked = _ssa.Sap.EhFilter != EinheitFilter.None;
        // Only `Pa` and `Stk` select a radio button; with `None` the radios keep their current
        // state and only the parent checkbox is cleared.
        if (_ssa.Sap.EhFilter == EinheitFilter.Pa)
        {
            radioButtonOnlyPa.Checked = true;
        }
        if (_ssa.Sap.EhFilter == EinheitFilter.Stk)
        {
            radioButtonOnlyStk.Checked = true;
        }
        checkBoxOnlyWesentlich.Checked = _ssa.Sap.PrintOnlyWesentliche;

        // ABC-Analyse Filter 
        checkBoxAbcGroup.Checked = _ssa.Sap.DoAbcAnalysis;
        abcControl.SetControl(_ssa.Sap.AbcAValue, _ssa.Sap.AbcBValue);
        checkBoxAbcWeight.Checked = _ssa.Sap.PrintAbcWeight;
        checkBoxAbcFilterOnlyA.Checked = _ssa.Sap.FilterAbcOnlyA;

        checkBoxSummenanteile.Checked = _ssa.Sap.PrintRelativeSummen;
        // Hides the HG and OG rows before their checkboxes are loaded, when the project has no
        // groups of that level.
        SetLayoutSummenanteile();

        checkBoxHgSumRel.Checked = _ssa.Sap.PrintHgSumRel;
        checkBoxOgSumRel.Checked = _ssa.Sap.PrintOgSumRel;
        checkBoxLgSumRel.Checked = _ssa.Sap.PrintLgSumRel;
        checkBoxUlgSumRel.Checked = _ssa.Sap.PrintUlgSumRel;
        checkBoxNotUsedPositions.Checked = _ssa.Sap.PrintUnusedPositions;
        checkBoxCalcDiscountsInPosition.Checked = _ssa.Sap.CalculatePosWise;

        // A group restriction is rebuilt only when a non-empty index was stored;
        // `SaveSpiegelSettings` stores an empty string when no position is selected.
        if (!string.IsNullOrEmpty(_ssa.Sap.PosRestrictionGroupIndex))
           groupSelectorPreisspiegel.SelectPosition(new PositionsIndexClass(Dc.Project, _ssa.Sap.PosRestrictionGroupIndex, ae));
        // The stored refresh choice is applied here after the size check in `InitSpiegelControls`,
        // and the checkbox's `Enabled` state is not changed.
        checkBoxAutomaticRefresh.Checked = _ssa.AutomaticRefresh;
        _suspendReCalcDraw = false;
    }

    /// <summary>
    /// Writes every control back into `_ssa.Sap` and `_ssa`, then stores column widths and grid
    /// positions.
    /// </summary>
    private void SaveSpiegelSettings()
    {
        // Colors and marking
        _ssa.Sap.GraphPrintWeightedColoring = checkBoxColorsRanking.Checked;
        _ssa.Sap.WeightedColoringYellow = textBoxGraphYellow.DecimalValue / 100;
        _ssa.Sap.WeightedColoringRed = textBoxGraphRed.DecimalValue / 100;

        // printing
        _ssa.Sap.PrintPositionen = checkBoxShowPositions.Checked;
        _ssa.Sap.PrintGroupSums = checkBoxShowGroups.Checked;
        _ssa.Sap.PrintHgSumme = checkBoxHg.Checked;
        _ssa.Sap.PrintOgSumme = checkBoxOg.Checked;
        _ssa.Sap.PrintLgSumme = checkBoxLg.Checked;
        _ssa.Sap.PrintUlgSumme = checkBoxUlg.Checked;
        // Each mode counts only while the parent checkbox is on, so unchecking Preisanteile stores
        // both as false. On load, the parent checkbox is rebuilt from the OR of the two.
        _ssa.Sap.PrintPreisanteileAbsolut = radioButtonPaAbs.Checked && checkBoxPreisanteile.Checked;
        _ssa.Sap.PrintPreisanteileRelative = radioButtonPaRel.Checked && checkBoxPreisanteile.Checked;
        _ssa.Sap.PrintPositionspreisAbsolut = checkBoxValueAbsolut.Checked;
        _ssa.Sap.PrintPositionspreisGraphical = checkBoxValueGraphic.Checked;
        _ssa.Sap.PrintPositionspreisRelative = checkBoxValuePercentage.Checked;
        comboBoxPercentReferenceValue.SaveValue(out _ssa.Sap.PositionspreisPercentReference, out _ssa.Sap.PositionspreisPercentReferenceBieterNumber);
        _ssa.Sap.PrintEinheitspreis = checkBoxEinheitspreis.Checked;
        // The discount option is saved as false while its checkbox is disabled, even if it is
        // still checked.
        _ssa.Sap.PrintPositionNachlass = checkBoxPositionDiscount.Checked && checkBoxPositionDiscount.Enabled;
        _ssa.Sap.PrintPositionDeviationAbsolut = checkBoxDeviationAbsolut.Checked;
        _ssa.Sap.PrintPositionDeviationRelative = checkBoxDeviationRelative.Checked;
        comboBoxPercentReferenceDeviation.SaveValue(out _ssa.Sap.DeviationPercentReference, out _ssa.Sap.DeviationPercentReferenceBieterNumber);
        _ssa.Sap.PrintMittelMinMax = checkBoxMeanMinMax.Checked;
        _ssa.Sap.PrintMenge = checkBoxMenge.Checked;
        _ssa.Sap.PrintTheoreticalMinPreis = checkBoxTheoreticalMinimum.Checked;

        // Filtering
        _ssa.Sap.DeviationFilterRelative = checkBoxDeviationFilterRelative.Checked && checkBoxDeviationFilter.Checked;
        _ssa.Sap.DeviationFilterRelativeValue = textBoxDeviationFilterRelative.DecimalValue;
        _ssa.Sap.DeviationFilterAnd = radioButtonAnd.Checked;
        _ssa.Sap.DeviationFilterAbsolute = checkBoxDeviationFilterAbsolute.Checked && checkBoxDeviationFilter.Checked;
        _ssa.Sap.DeviationFilterAbsoluteValue = textBoxDeviationFilterAbsolute.DecimalValue;
        comboBoxPercentReferenceDeviationFilter.SaveValue(out _ssa.Sap.DeviationFilterReference, out _ssa.Sap.DeviationFilterReferenceBieterNumber);

        // Preisbereich
        _ssa.Sap.PreisbereichFilterMinPreis = checkBoxPreisbereich.Checked ? checkTextBoxDeviationFilterMinPreis.DecimalValue : 0;
        _ssa.Sap.PreisbereichFilterMaxPreis = checkBoxPreisbereich.Checked ? checkTextBoxDeviationFilterMaxPreis.DecimalValue : 0;

        // Einheit Filter
        if (!checkBoxEinheitFilter.Checked)
            _ssa.Sap.EhFilter = EinheitFilter.None;
        else if (radioButtonOnlyPa.Checked)
            _ssa.Sap.EhFilter = EinheitFilter.Pa;
        else if (radioButtonOnlyStk.Checked)
            _ssa.Sap.EhFilter = EinheitFilter.Stk;
        // Saved independently of the unit filter state above.
        _ssa.Sap.PrintOnlyWesentliche = checkBoxOnlyWesentlich.Checked;

        // ABC Filter
        _ssa.Sap.DoAbcAnalysis = checkBoxAbcGroup.Checked;
        // The ABC limits are read from the control again here, in addition to being saved in
        // `AbcControlOnAbcUpdated`.
        abcControl.SaveControl(out _ssa.Sap.AbcAValue, out _ssa.Sap.AbcBValue);
        _ssa.Sap.PrintAbcWeight = checkBoxAbcWeight.Checked;
        _ssa.Sap.FilterAbcOnlyA = checkBoxAbcFilterOnlyA.Checked;

        _ssa.Sap.PrintRelativeSummen = checkBoxSummenanteile.Checked;
        _ssa.Sap.PrintHgSumRel = checkBoxHgSumRel.Checked;
        _ssa.Sap.PrintOgSumRel = checkBoxOgSumRel.Checked;
        _ssa.Sap.PrintLgSumRel = checkBoxLgSumRel.Checked;
        _ssa.Sap.PrintUlgSumRel = checkBoxUlgSumRel.Checked;

        // Stores the selected position's index without the Lb part. Any other selection type, or
        // no selection, gives an empty string, which the load step skips.
        _ssa.Sap.PosRestrictionGroupIndex = (groupSelectorPreisspiegel.SelectedPos as LeistungsPosition)?.PosIndexWithoutLb??"";
        _ssa.Sap.PrintUnusedPositions = checkBoxNotUsedPositions.Checked;
        _ssa.Sap.CalculatePosWise = checkBoxCalcDiscountsInPosition.Checked;
        _ssa.AutomaticRefresh = checkBoxAutomaticRefresh.Checked;

        // The active tab index is stored alongside the width settings.
        _ssa.SelectedTab = tabControl.SelectedIndex;
        SaveUserWidthsPositionsSpiegel();
        SaveUserWidthsProjectedTable();
        SaveUserWidthsEinzelauswertung();
        SaveUserWidthsBieterLuecken();

        // Grid selection and scroll positions are skipped while `_formIsLoading` is true; the
        // column widths above are saved in either case.
        if (!_formIsLoading)
        {
            dataGridViewBieterluecken.StoreUserState().ToSave(out _ssa.BieterlueckenLastSelectedRowIndex, out _ssa.BieterlueckenScrollingRowIndex);
            dataGridViewSpiegel.StoreUserState().ToSave(out _ssa.PreisSpiegelLastSelectedRowIndex, out _ssa.PreisSpiegelLastSelectedColIndex, out _ssa.PreisSpiegelScrollingRowIndex);
            dataGridViewProjectedTable.StoreUserState().ToSave(out _ssa.ProjectedTableLastSelectedRowIndex, out _ssa.ProjectedTableScrollingRowIndex);
            dataGridViewEinzelauswertung.StoreUserState().ToSave(out _ssa.SingleLastSelectedRowIndex, out _ssa.SingleScrollingRowIndex);
        }
    }

    /// <summary>
    /// Collapses row 0 (HG) or row 1 (OG) to zero height and removes its checkbox when the project
    /// has no groups of that level. The other two levels are always kept.
    /// </summary>
    private void SetLayoutSummenanteile()
    {
        if (Dc.Project.Hauptgruppen.Count == 0)
        {
            tableLayoutPanelRelativeSummen.RowStyles[0].Height = 0;
            tableLayoutPanelRelativeSummen.Controls.Remove(checkBoxHgSumRel);
        }
        if (Dc.Project.Obergruppen.Count == 0)
        {
            tableLayoutPanelRelativeSummen.RowStyles[1].Height = 0;
            tableLayoutPanelRelativeSummen.Controls.Remove(checkBoxOgSumRel);
        }
    }
    #endregion


    #region data grids content

    /// <summary>
    /// Builds the column list in this order: fixed columns, then one column per non-virtual bidder
    /// in the calculated variant's `Zusammenstellung`, then one per virtual bidder from
    /// `GetDisplayBieter`. Each bidder column is keyed by the bidder number as a string.
    /// </summary>
    private void InitDataGridSpiegel()
    {
        dataGridViewSpiegel.InitDataTable(Dc.ConfigPrg.UiP);
        // The three price columns are wrapped with `AsDecimal` and the bidder columns with
        // `AsByteArray`; the others are passed as plain strings.
        List<object> colNames = ["Position", "Art", "NotUsed", "Stichwort", "Bg", "Mittelpreis".AsDecimal(), "MinPreis".AsDecimal(), "MaxPreis".AsDecimal(), "Space", "Daten"];
        foreach (var csi in _cs
                     .GetCalculatedSpiegelVariante(_msp.CalcGroup, _ssa.Sap.CalculatePosWise).Zusammenstellung.Values)
        {
            if (!csi.Bieter.IsVirtualBieter)
                colNames.Add(csi.Bieter.BieterNumber.ToString().AsByteArray());
        }
        foreach (var bieterSpiegel in GetDisplayBieter())
        {
            if (bieterSpiegel.IsVirtualBieter)
                colNames.Add(bieterSpiegel.BieterNumber.ToString().AsByteArray());
        }
        dataGridViewSpiegel.InitDataColumns(colNames.ToArray());
        // Layout stays suspended until every column is configured and the widths are restored.
        dataGridViewSpiegel.SuspendLayout();
        // Merging is cleared before the columns are reconfigured and set again once they all
        // exist.
        dataGridViewSpiegel.SetMergeableColumns([]);
        dataGridViewSpiegel.SetColumn("Position", AVAUI.Properties.Resources.FormSpiegelAuswertung_SpiegelColPosition, AvaDataType.Text, _lengthPosition, false, true, true, true);
        dataGridViewSpiegel.SetColumn("Art", AVAUI.Properties.Resources.FormSpiegelAuswertung_SpiegelColArt, AvaDataType.Text, 40, false, true, true, false);
        dataGridViewSpiegel.SetHiddenColumn("NotUsed");
        dataGridViewSpiegel.SetColumn("Stichwort", AVAUI.Properties.Resources.FormSpiegelAuswertung_SpiegelColStichwort, AvaDataType.Text, _lengthStichwort, false, true, true, true);
        dataGridViewSpiegel.SetHiddenColumn("BG");
        dataGridViewSpiegel.SetColumnNumber("Mittelpreis", AVAUI.Properties.Resources.FormSpiegelAuswertung_SpiegelColMittelpreis, AvaDataType.Price, 12, true, DataGridViewContentAlignment.MiddleRight, false, false, "");
        dataGridViewSpiegel.SetColumnNumber("MinPreis", AVAUI.Properties.Resources.FormSpiegelAuswertung_SpiegelColMinPreis, AvaDataType.Amount, 5, true, DataGridViewContentAlignment.MiddleRight, false, false, "");
        dataGridViewSpiegel.SetColumnNumber("MaxPreis", AVAUI.Properties.Resources.FormSpiegelAuswertung_SpiegelColMaxPreis, AvaDataType.Amount, 7, true, DataGridViewContentAlignment.MiddleRight, false, false, "");
        dataGridViewSpiegel.SetColumn("Space", " ", AvaDataType.Text, 35, true, true, false, false);
        dataGridViewSpiegel.SetColumn("Daten", " ", AvaDataType.Text, _lengthDaten, false, true, false, false);
        dataGridViewSpiegel.SetColumnContentAlignment("Daten", DataGridViewContentAlignment.MiddleRight);
        // Header text and width are set only for bidders returned by `GetDisplayBieter`, using the
        // bidder's name as the caption.
        foreach (BieterSpiegel bieterSpiegel in GetDisplayBieter())
        {
            dataGridViewSpiegel.SetColumn(bieterSpiegel.BieterNumber.ToString(), bieterSpiegel.Name, AvaDataType.Text, _lengthBieterCell, false, true, false, false);
        }
        // These eight fixed columns are marked mergeable; bidder columns are not.
        dataGridViewSpiegel.SetMergeableColumns([
            new ("Position"),
            new ("Art"),
            new ("Stichwort"),
            new ("Space"),
            new ("Daten"),
            new ("Mittelpreis"),
            new ("MinPreis"),
            new ("MaxPreis")]);
        dataGridViewSpiegel.SelectionMode = AvaSelectionMode.CrossHairSelection;
        // Rows are formatted with the headline style according to the hidden BG column.
        dataGridViewSpiegel.SetDgvFormatRules("BG", Dc.ConfigPrg.UiP.GridFormattingHeadline);

        // User widths are applied last, so they override the default widths given in the
        // `SetColumn` calls above.
        SetUserWidthsPositionsSpiegel();
        dataGridViewSpiegel.ResumeLayout(true);
    }

    /// <summary>
    /// Applies the stored widths of the five user-resizable columns, each looked up through its
    /// grid key from `DgvColKey`.
    /// </summary>
    private void SetUserWidthsPositionsSpiegel()
    {
        SetColWidth(dataGridViewSpiegel, "Position", DgvColKey(dataGridViewSpiegel, "Position"), _ssa.ColWidthPsPosition);
        SetColWidth(dataGridViewSpiegel, "Stichwort", DgvColKey(dataGridViewSpiegel, "Stichwort"), _ssa.ColWidthPsStichwort);
        SetColWidth(dataGridViewSpiegel, "Mittelpreis", DgvColKey(dataGridViewSpiegel, "Mittelpreis"), _ssa.ColWidthPsMittel);
        SetColWidth(dataGridViewSpiegel, "MinPreis", DgvColKey(dataGridViewSpiegel, "MinPreis"), _ssa.ColWidthPsMin);
        SetColWidth(dataGridViewSpiegel, "MaxPreis", DgvColKey(dataGridViewSpiegel, "MaxPreis"), _ssa.ColWidthPsMax);
    }
    /// <summary>
    /// Mirrors `SetUserWidthsPositionsSpiegel`, writing each current width back into its `_ssa`
    /// field by reference.
    /// </summary>
    private void SaveUserWidthsPositionsSpiegel()
    {
        SaveColWidth(dataGridViewSpiegel, "Position", DgvColKey(dataGridViewSpiegel, "Position"), ref _ssa.ColWidthPsPosition);
        SaveColWidth(dataGridViewSpiegel, "Stichwort", DgvColKey(dataGridViewSpiegel, "Stichwort"), ref _ssa.ColWidthPsStichwort);
        SaveColWidth(dataGridViewSpiegel, "Mittelpreis", DgvColKey(dataGridViewSpiegel, "Mittelpreis"), ref _ssa.ColWidthPsMittel);
        SaveColWidth(dataGridViewSpiegel, "MinPreis", DgvColKey(dataGridViewSpiegel, "MinPreis"), ref _ssa.ColWidthPsMin);
        SaveColWidth(dataGridViewSpiegel, "MaxPreis", DgvColKey(dataGridViewSpiegel, "MaxPreis"), ref _ssa.ColWidthPsMax);
    }
    #endregion
}
