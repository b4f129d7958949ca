/*
 * Edits the print options for an Auftrags-LV: `SetForm` copies a `DruckParamsPositionLvAuftrag`
 * into the controls, and `SaveForm` writes the control state back into it. `SetForm` must run
 * first, because it sets `Dc` and `_sir`, which the layout code and `SaveForm` read. `SetForm`
 * asks `LogicProject.SetStructureInfo` for the LV structure and reloads the controls only when
 * `_sir.UpdateRequired`. It then hides rows whose options don't apply by setting their row height
 * to 0 and shrinking the parent row by that row's baseline height. A change of the OG restriction
 * runs `ResetForm`, which saves, re-initialises and reloads the whole form.
 */
using LanbeVio;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using AVALibrary.Properties;
using AVALibrary.Selectors;

namespace AVALibrary.PrintUi.TabPrint;

public partial class TabPrintLvAuftragsLv : AvaUserControl, IPrintOptionsInterface
{
    /// <summary>
    /// Replaced by the error sink passed to `SetForm`; `ResetForm` hands this stored one back in.
    /// </summary>
    private AvaError _ae = new(Resources.TabPrintLvAuftragsLv_Title);
    /// <summary>
    /// True while `SetForm` pushes values into child controls, so `OgRestrictionChanged` raised
    /// during loading doesn't start a nested `ResetForm`.
    /// </summary>
    public bool FormIsLoading { get; set; }
    /// <summary>
    /// Kept across `SetForm` calls; outside the Schaetzung module it survives when the bidder combo
    /// has no value.
    /// </summary>
    public BieterClass? CurrentBieter;
    public Variantengruppe? CurrentVg;
    /// <summary>
    /// Filled only by `SaveForm`, and only when `Dc.AbreData` exists.
    /// </summary>
    public List<ICalcGroup> CurrentZaList;

    protected DataControl Dc;

    /// <summary>
    /// Null when the caller passed a `DruckParams` of another type; both `SetForm` and `SaveForm`
    /// then report an error and stop.
    /// </summary>
    private DruckParamsPositionLvAuftrag? _dp;
    /// <summary>
    /// `HighestType` decides which HG, OG and "zusammengefasst" rows are shown; `ReInit` sets it
    /// back to `PosTyp.None`.
    /// </summary>
    private StructureInfoResult _sir;
    /// <summary>
    /// Set only during `ResetForm`, so reloading keeps the user's variant choice instead of taking
    /// the project's current one.
    /// </summary>
    private bool _isResettingForm;

    public TabPrintLvAuftragsLv()
    {
        InitializeComponent();
        _sir = new StructureInfoResult();

        // `checkBoxGroupHeadlines_CheckedChanged` disables the table-of-contents box, so the
        // tooltip explains why it is greyed out.
        FormUtils.ShowTooltipOnDisabledControl(
            container: tableLayoutZusaetze,
            control: checkBoxTableOfContents, toolTip: toolTipTableOfContent,
            text: "Inhaltsverzeichnis kann nur bei aktivierten Überschriften gedruckt werden");

        CaptureDesignerLayoutBaseline();
    }

    /// <summary>
    /// Repeats the row-height logic of `SetForm` for the current DPI, and does nothing until
    /// `SetForm` has set `Dc`.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        if (Dc == null || _sir == null) return;

        tableLayoutPanelMain.SuspendLayout();
        try
        {
            SetLayoutPrintOptionPositionData();
            SetLayoutPrintOptionContent();

            // Row 1 of the left column holds `printOptionOgZusammengefasst`; it gets its baseline
            // height only when `HighestType` is below `PosTyp.Lg`, otherwise 0 hides it.
            tableLayoutPanelLeftCol.RowStyles[1].Height = _sir.HighestType < PosTyp.Lg
                ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, printOptionOgZusammengefasst)
                : 0;
        }
        finally
        {
            // In `finally` so layout resumes even if a height calculation throws.
            tableLayoutPanelMain.ResumeLayout(true);
        }
    }

    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
        // Uses the project itself as the LV source; `ResetForm` always comes through here.
        SetForm(dc, dc.Project, dp, ae);
    }

    public void SetForm(DataControl dc, ILvManagement lgm, DruckParams dp, AvaError ae)
    {
        _dp = dp as DruckParamsPositionLvAuftrag;
        if (_dp == null)
        {
            ae.OnError("Tab Print", ErrorType.Error, Resources.Params_WrongParamLoaded);
            return;
        }

        Dc = dc;
        _ae = ae;

        // On a fresh load outside Abrechnung the variant group follows the project; during a reset
        // the user's selection stays.
        if (!_isResettingForm && Dc.CurrentModule != ProgramModule.Abrechnung)
            CurrentVg = Dc.Project.CurrentVariantengruppe;

        FormIsLoading = true;
        // Unhooked while the combo is initialised, so filling it doesn't run
        // `PrintOptionContentOnSelectedBieterChanged`.
        comboBoxSpiegelBieter.SelectedBieterChanged -= PrintOptionContentOnSelectedBieterChanged;
        comboBoxSpiegelBieter.InitializeComboBox(Dc.Project, dc.CurrentModule == ProgramModule.Schaetzung,
            currentBieter: CurrentBieter);
        // In Schaetzung the combo value is taken even when null; elsewhere a null combo value
        // falls back to the previous bidder.
        CurrentBieter = dc.CurrentModule == ProgramModule.Schaetzung
            ? comboBoxSpiegelBieter.Value
            : comboBoxSpiegelBieter.Value ?? CurrentBieter;
        comboBoxSpiegelBieter.SelectedBieterChanged += PrintOptionContentOnSelectedBieterChanged;

        // The structure is computed only for the restricted group index when a position
        // restriction is enabled, otherwise for an empty index, and for the single current bidder.
        LogicProject.SetStructureInfo(ref _sir, Dc.Config,
            _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "",
            lgm,
            [CurrentBieter],
            schaetzpreise: null,
            ae);

        // When no update is required, the controls keep their current state and only the
        // Zusammenstellung options are refreshed below.
        if (_sir.UpdateRequired)
        {
            printOptionHgNumber.SetForm(_dp);
            printOptionOgNumber.SetForm(_dp);

            checkBoxGroupHeadlines.Checked = _dp.PrintGroupHeadlines;
            checkBoxPreise.Checked = _dp.PrintPreisleiste;

            checkBoxPreisanteile.Checked = _dp.PrintPreisanteile;
            // Price shares need more than one configured share as int and prices switched on;
            // `checkBoxPreise_CheckedChanged` keeps the same rule.
            checkBoxPreisanteile.Enabled = (int)Dc.Config.Preisanteile > 1 && checkBoxPreise.Checked;

            SetLayoutPrintOptionPositionData();

            printOptionOgZusammengefasst.SetFormLayout(true);
            printOptionOgZusammengefasst.SetForm(_dp, _sir.CanUniteOgs);
            printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
            printOptionOgZusammengefasst.Enabled = _sir.HighestType < PosTyp.Lg;

            SetLayoutPrintOptionContent();
            checkBoxUseEstimatedSollMengen.Checked = _dp.UseEstimatedSollMengen;
            comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(Dc.Project,
                    VarType.All, true, false),
                false, CurrentVg);

            comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;

            if (Dc.AbreData != null)
            {
                comboBoxZusatzauftrag.InitializeComboBox(
                    Dc.AbreData.ZusatzauftragCol.GetPrintSelectorList(),
                    true);
            }

            checkBoxUnusedPositions.Checked = _dp.PrintUnusedPositions;

            _zusammenstellungControl.SetControl(Dc, _dp,
                new ZusammenstellungControl.ZusammenstellungUiSettings(lgm.Positions,
                    Dc.ConfigPrg.UiP,
                    PrintOutputType.Spiegel,
                    CurrentBieter,
                    _dp.PrintOgUnited));

            // If `PrintModeNummer` matches none of the three values, the radio buttons keep their
            // previous state.
            if (_dp.PrintModeNummer == PrintContentNummerierung.PosNumber)
                radioButtonPosNummer.Checked = true;
            else if (_dp.PrintModeNummer == PrintContentNummerierung.ForNummer)
                radioButtonFortlaufendeNummer.Checked = true;
            else if (_dp.PrintModeNummer == PrintContentNummerierung.PosNummerAndForNumber)
                radioButtonPosnummerUndFortlaufendeNummer.Checked = true;

            printOptionDeckblatt.SetControl(_dp);

            // `PrintToc` None maps to an unchecked box with "Am Ende" preselected. Start checks
            // the box and "Am Anfang"; End checks the box and "Am Ende".
            checkBoxTableOfContents.Checked = _dp.PrintToc is PrintInhaltsverzeichnis.Start or PrintInhaltsverzeichnis.End;
            radioButtonTableOfContentsStart.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.Start;
            radioButtonTableOfContentsEnd.Checked = _dp.PrintToc is PrintInhaltsverzeichnis.None or PrintInhaltsverzeichnis.End;
            checkBoxTableOfContentsUlg.Checked = _dp.PrintTocSecondLevel;

            checkBoxSchlusstext.Checked = _dp.PrintSchlusstext;
            checkBoxSchlusstextPageBreak.Checked = _dp.PrintSchlusstextPageBreak;
            // Called directly because the enabling handler is wired to
            // `checkBoxSchlusstext.CheckedChanged`, which doesn't fire when the value is
            // unchanged.
            checkBoxSchlusstextPageBreak_CheckedChanged(this, EventArgs.Empty);

            checkBoxPrintHeadlineAuftragsLv.Checked = _dp.PrintHeadlineAuftragsLv;

            checkBoxSpaltenueberschrift.Checked = _dp.PrintSpaltenueberschrift;

            printOptionDate1.SetForm(_dp);

            checkBoxPreisbasis.Checked = _dp.PrintPreisbasisDate;

            tableLayoutPanelLeftCol.RowStyles[1].Height = _sir.HighestType < PosTyp.Lg
                ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, printOptionOgZusammengefasst)
                : 0;
        }

        // Runs on every `SetForm`, with or without an update, so the Zusammenstellung matches the
        // current bidder and structure.
        _zusammenstellungControl.UpdateOptionsSetExternal(_sir.HighestType, printByKg: false, CurrentBieter);

        FormIsLoading = false;
    }

    /// <summary>
    /// Swaps in new params and clears `HighestType`, the state that `SetForm` rebuilds.
    /// </summary>
    public void ReInit(DruckParamsPositionLvAuftrag dp)
    {
        _dp = dp;
        _sir.HighestType = PosTyp.None;
        _zusammenstellungControl.ReInitControl(dp);
    }

    public void SaveForm(DruckParams dp, AvaError ae)
    {
        _dp = dp as DruckParamsPositionLvAuftrag;
        if (_dp == null)
        {
            ae.OnError("Tab Print", ErrorType.Error, Resources.Params_WrongParamLoaded);
            return;
        }

        printOptionHgNumber.SaveForm(_dp);
        printOptionOgNumber.SaveForm(_dp);

        _dp.PrintGroupHeadlines = checkBoxGroupHeadlines.Checked;
        _dp.PrintPreisleiste = checkBoxPreise.Checked;
        // A checked but disabled price-share box is saved as false.
        _dp.PrintPreisanteile = checkBoxPreisanteile.Checked && checkBoxPreisanteile.Enabled;
        printOptionOgZusammengefasst.SaveForm(_dp);

        _dp.UseEstimatedSollMengen = checkBoxUseEstimatedSollMengen.Checked;
        CurrentVg = comboBoxVariante.Value;
        if (Dc.AbreData != null)
            CurrentZaList = comboBoxZusatzauftrag.GetSelectedAuftragListFromPrintList(Dc.AbreData.ZusatzauftragCol);

        _dp.PrintUnusedPositions = checkBoxUnusedPositions.Checked;

        _zusammenstellungControl.SaveControl();

        if (radioButtonPosNummer.Checked)
            _dp.PrintModeNummer = PrintContentNummerierung.PosNumber;
        else if (radioButtonFortlaufendeNummer.Checked)
            _dp.PrintModeNummer = PrintContentNummerierung.ForNummer;
        else if (radioButtonPosnummerUndFortlaufendeNummer.Checked)
            _dp.PrintModeNummer = PrintContentNummerierung.PosNummerAndForNumber;

        printOptionDeckblatt.SaveControl(_dp);

        // Starts from None; Start or End is saved only when the box is both checked and enabled.
        // For example, with headlines off the box is disabled and None is saved even if it shows a
        // tick.
        _dp.PrintToc = PrintInhaltsverzeichnis.None;

        if (checkBoxTableOfContents.Checked && checkBoxTableOfContents.Enabled)
        {
            if (radioButtonTableOfContentsStart.Checked)
                _dp.PrintToc = PrintInhaltsverzeichnis.Start;
            else if (radioButtonTableOfContentsEnd.Checked)
                _dp.PrintToc = PrintInhaltsverzeichnis.End;
        }

        // The second TOC level is saved only when a TOC is printed at all.
        _dp.PrintTocSecondLevel = checkBoxTableOfContentsUlg.Checked && _dp.PrintToc != PrintInhaltsverzeichnis.None;

        _dp.PrintSchlusstext = checkBoxSchlusstext.Checked;
        _dp.PrintSchlusstextPageBreak = checkBoxSchlusstextPageBreak.Checked;
        _dp.PrintHeadlineAuftragsLv = checkBoxPrintHeadlineAuftragsLv.Checked;

        _dp.PrintSpaltenueberschrift = checkBoxSpaltenueberschrift.Checked;

        printOptionDate1.SaveForm(_dp);

        _dp.PrintPreisbasisDate = checkBoxPreisbasis.Checked;
    }

    /// <summary>
    /// Saves the UI into `_dp` first so the user's edits survive `ReInit` and the reload.
    /// </summary>
    private void ResetForm()
    {
        _isResettingForm = true;
        SaveForm(_dp!, _ae);
        ReInit(_dp!);
        SetForm(Dc, _dp!, _ae);
        _isResettingForm = false;
    }

    /// <summary>
    /// Row 0 first gets the full group-box baseline, then `SetHgControl` and `SetOgControl`
    /// subtract hidden rows. At the designer sizes, 199 drops to 155 without the HG row (44) and to
    /// 111 without both.
    /// </summary>
    private void SetLayoutPrintOptionPositionData()
    {
        tableLayoutPanelLeftCol.RowStyles[0].Height =
            DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, groupBoxPositionsdaten);

        // HG numbering is shown only when `Hg` is the highest type, OG numbering when the highest
        // type is `Og` or above it in the enum order.
        SetHgControl(_sir.HighestType == PosTyp.Hg);
        SetOgControl(_sir.HighestType <= PosTyp.Og);
    }

    private void SetHgControl(bool set)
    {
        if (set)
            tableLayoutPanelPositionData.RowStyles[0].Height =
                DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionHgNumber);
        else
        {
            tableLayoutPanelPositionData.RowStyles[0].Height = 0;
            tableLayoutPanelLeftCol.RowStyles[0].Height -=
                DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionHgNumber);
        }
    }

    private void SetOgControl(bool set)
    {
        if (set)
            tableLayoutPanelPositionData.RowStyles[1].Height =
                DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionOgNumber);
        else
        {
            tableLayoutPanelPositionData.RowStyles[1].Height = 0;
            tableLayoutPanelLeftCol.RowStyles[0].Height -=
                DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionOgNumber);
        }
    }

    /// <summary>
    /// Only the Zusammenstellung depends on the bidder, so that is all this refreshes.
    /// </summary>
    private void PrintOptionContentOnSelectedBieterChanged(object? sender, EventArgsTyped<BieterClass?> e)
    {
        CurrentBieter = e.Value;
        _zusammenstellungControl.UpdateOptionsSetExternal(_sir.HighestType, printByKg: false,
            CurrentBieter);
    }

    /// <summary>
    /// Removes the variant combo and collapses its row; the parent row shrinks by the combo's
    /// baseline height.
    /// </summary>
    protected void RemoveVariantenSelectors()
    {
        tableLayoutPanelContent.Controls.Remove(comboBoxVariante);
        tableLayoutPanelContent.RowStyles[1].Height = 0;
        tableLayoutPanelMiddleCol.RowStyles[0].Height -=
            DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelContent, comboBoxVariante);
    }

    protected void RemoveZusatzauftragSelector()
    {
        tableLayoutPanelContent.RowStyles[2].Height = 0;
        tableLayoutPanelContent.Controls.Remove(comboBoxZusatzauftrag);
    }

    protected void RemoveBieterSelector()
    {
        tableLayoutPanelContent.Controls.Remove(comboBoxSpiegelBieter);
        tableLayoutPanelContent.RowStyles[4].Height = 0;
    }

    private void RemoveEstimatedSollMengen()
    {
        tableLayoutPanelContent.Controls.Remove(checkBoxUseEstimatedSollMengen);
        tableLayoutPanelContent.RowStyles[0].Height = 0;
    }

    /// <summary>
    /// Abrechnung keeps estimated quantities and additional orders, and leaves the rest to the
    /// overridable hook. Other modules remove those two rows, and the variant row when the project
    /// has no variants. The middle column's row 0 is then set to the group-box baseline minus the
    /// hidden rows.
    /// </summary>
    private void SetLayoutPrintOptionContent()
    {
        if (Dc.CurrentModule == ProgramModule.Abrechnung)
        {
            SetLayoutPrintOptionContentAbrechnung();

            tableLayoutPanelMiddleCol.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelMiddleCol, groupBoxContent)
                - DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelContent, comboBoxVariante)
                - DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelContent, comboBoxSpiegelBieter)
                - DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelContent, checkBoxUnusedPositions);

            return;
        }

        if (Dc.Project.Varianten.Count == 0)
            RemoveVariantenSelectors();

        RemoveEstimatedSollMengen();

        RemoveZusatzauftragSelector();

        tableLayoutPanelMiddleCol.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelMiddleCol, groupBoxContent)
            - DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelContent, comboBoxZusatzauftrag)
            - DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelContent, checkBoxUseEstimatedSollMengen);
    }

    /// <summary>
    /// Empty here; derived controls can hide rows with the protected `Remove*` methods.
    /// </summary>
    protected virtual void SetLayoutPrintOptionContentAbrechnung()
    {
    }

    private void checkBoxPreise_CheckedChanged(object sender, EventArgs e)
    {
        checkBoxPreisanteile.Enabled = (int)Dc.Config.Preisanteile > 1 && checkBoxPreise.Checked;
    }

    /// <summary>
    /// Disabling the TOC box raises `EnabledChanged`, which
    /// `checkBoxTableOfContents_CheckedChanged` handles, so the position radios and the Ulg box
    /// follow.
    /// </summary>
    private void checkBoxGroupHeadlines_CheckedChanged(object sender, EventArgs e)
    {
        checkBoxTableOfContents.Enabled = checkBoxGroupHeadlines.Checked;
    }

    private void printOptionOgZusammengefasst_OgRestrictionChanged(object sender, EventArgs e)
    {
        // Option changes made by `SetForm` itself are ignored; only user changes reload the form.
        if (!FormIsLoading)
            ResetForm();
    }

    private void ComboBoxVarianteOnValueChanged(object sender, EventArgsTyped<Variantengruppe?> e)
    {
        CurrentVg = e.Value;
    }

    private void checkBoxTableOfContents_CheckedChanged(object sender, EventArgs e)
    {
        // Wired to both `CheckedChanged` and `EnabledChanged`, so the sub-options stay enabled
        // only while the box is checked and enabled.
        radioButtonTableOfContentsEnd.Enabled = radioButtonTableOfContentsStart.Enabled = checkBoxTableOfContentsUlg.Enabled =
            checkBoxTableOfContents.Checked && checkBoxTableOfContents.Enabled;
    }

    private void checkBoxSchlusstextPageBreak_CheckedChanged(object sender, EventArgs e)
    {
        // Wired to `checkBoxSchlusstext`; "als Anhang" can be set only while the closing text is
        // printed.
        checkBoxSchlusstextPageBreak.Enabled = checkBoxSchlusstext.Checked;
    }
}
