/*
 * Lets the user edit print settings for a DruckParamsPositionLvAngebot object in a three-column
 * WinForms panel. SetForm copies the parameter values into checkboxes, radio buttons and
 * sub-controls, and SaveForm writes them back. ResetForm chains SaveForm, ReInit and SetForm so
 * that edits survive a full reload when the content restriction changes. Row heights are built
 * from designer baselines and the highest position type in the StructureInfoResult. Rows that do
 * not apply are collapsed to zero and their height is subtracted from the enclosing column.
 * FormIsLoading stops the change handlers from saving or resetting while SetForm fills the
 * controls.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using AVALibrary.Selectors;

namespace AVALibrary.PrintUi.TabPrint;

/// <summary>
/// The host is expected to call SetForm before SaveForm. FormValueUpdated is raised only after a
/// numbering radio button changes outside of loading.
/// </summary>
public class TabPrintLvAngebot : AvaUserControl, IPrintOptionsInterface
{
    /// <summary>
    /// These are unscaled heights. ApplyCustomDpiLayout passes the numbering, additions and
    /// header/footer values through DpiLayout.ScaleHeight for right-column rows 0, 1 and 2.
    /// </summary>
    public const int LogicalContentHeight = 218;
    public const int LogicalHeaderFooterHeight = 179;
    public const int LogicalNumberingHeight = 118;
    public const int LogicalAdditionsHeight = 320;

    /// <summary>
    /// This bidder is passed as the only element of the bidder list given to SetStructureInfo, and
    /// is also handed to the Zusammenstellung control.
    /// </summary>
    public BieterClass CurrentBieter = null!;

    /// <summary>
    /// SetForm takes this from the project's current Variantengruppe outside the Abrechnung module,
    /// unless a reset is running. It is then kept in sync with the variant combo box.
    /// </summary>
    public Variantengruppe? CurrentVg;
    /// <summary>
    /// SaveForm fills this from the Zusatzauftrag combo only when Dc.AbreData exists; otherwise it
    /// is null.
    /// </summary>
    public List<ICalcGroup>? CurrentZaList;

    protected DataControl Dc = null!;
    /// <summary>
    /// This is the parameter object being edited. SetForm, SaveForm and ReInit replace it.
    /// </summary>
    private DruckParamsPositionLvAngebot _dp = null!;
    /// <summary>
    /// This is the fallback error sink until SetForm stores the caller's instance.
    /// </summary>
    private AvaError _ae = new("Druckoptionen LV-Angebot");

    /// <summary>
    /// SetStructureInfo fills this by ref. UpdateRequired decides whether controls are reloaded,
    /// and HighestType drives which rows are shown.
    /// </summary>
    private StructureInfoResult _sir;
    /// <summary>
    /// This is true when the position data holds any Akz entries. When it is false, the Akz
    /// quantity checkbox is removed.
    /// </summary>
    private bool _akzExisting;

    /// <summary>
    /// While this is set, SetForm keeps the user's CurrentVg instead of reloading the project's
    /// current variant group.
    /// </summary>
    private bool _isResettingForm;

    /// <summary>
    ///     Event zur Aktualisierung der Baumansicht
    /// </summary>
    public event EventHandler? FormValueUpdated;

    /// <summary>
    /// This is true for the duration of SetForm. Handlers test it so that programmatic value
    /// changes do not recurse into SaveForm or ResetForm.
    /// </summary>
    public bool FormIsLoading { get; set; }

    //--------------------------------------------------------------------------------------------------------------------------------
    #region Init  

    public TabPrintLvAngebot()
    {
        // This must run first because the subscriptions below need the designer-created
        // sub-controls.
        InitializeComponent();

        printOptionHgNumber.RadioButtonChecked += PrintOptionHgNumberOnRadioButtonChecked;
        printOptionOgNumber.RadioButtonChecked += PrintOptionOgNumberOnRadioButtonChecked;

        // ApplyDynamicLayout also checks _sir, but it returns early anyway while Dc is unset, that
        // is, until SetForm has run.
        _sir = new StructureInfoResult();
        CaptureDesignerLayoutBaseline();
    }

    /// <summary>
    /// Right-column rows get DPI-scaled fixed heights. The dynamic pass then recomputes the
    /// collapsed rows and the main row height for the new scale.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        //--- RIGHT COLUMN ---
        tableLayoutPanelRightCol.RowStyles[0].Height = DpiLayout.ScaleHeight(LogicalNumberingHeight);
        tableLayoutPanelRightCol.RowStyles[1].Height = DpiLayout.ScaleHeight(LogicalAdditionsHeight);
        tableLayoutPanelRightCol.RowStyles[2].Height = DpiLayout.ScaleHeight(LogicalHeaderFooterHeight);
        ApplyDynamicLayout();
    }

    #endregion

    //--------------------------------------------------------------------------------------------------------------------------------
    #region Load and save form/ReInit

    /// <summary>
    ///    Baum für das Layouten aufbauen
    /// </summary>
    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
        // This overload uses the project of dc as the position source.
        SetForm(dc, dc.Project, dp, ae);
    }

    /// <summary>
    ///     Setzt Formular bei Start/ Call aus Menu.
    /// </summary>
    public void SetForm(DataControl dc, ILvManagement lgm, DruckParams dp, AvaError ae)
    {
        Dc = dc;
        // For any other ILvManagement type both casts yield null. Comparing a null Count with 0
        // gives false, so _akzExisting stays false.
        _akzExisting = (lgm as AbreProjectData)?.AkzCol.Count > 0 || (lgm as LvProjectData)?.AkzCol.Count > 0;

        //Variante aktualisieren
        if (dc.CurrentModule != ProgramModule.Abrechnung && _isResettingForm == false)
            CurrentVg = dc.Project.CurrentVariantengruppe;
        

        //Lade Params
        _dp = dp as DruckParamsPositionLvAngebot ?? null!;
        // On the wrong parameter type an information error is reported and nothing on the form
        // changes. FormIsLoading is never set in this case.
        if (_dp == null)
        {
            ae.OnError("Tab Print", ErrorType.Information, AVALibrary.Properties.Resources.Params_WrongParamLoaded);
            return;
        }

        // The caller's error sink is adopted only after the parameter type is confirmed.
        _ae = ae;

        FormIsLoading = true;

        // The restriction group index is passed only when the restriction is enabled; otherwise an
        // empty string is passed. The result lands in _sir.
        LogicProject.SetStructureInfo(ref _sir, Dc.Config, _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "",
            lgm, [CurrentBieter], null, _ae);

        // The controls are refilled only when the structure info asks for it. The layout pass and
        // the Zusammenstellung update below run either way.
        if (_sir.UpdateRequired)
        {
            printOptionHgNumber.SetForm(_dp);
            printOptionOgNumber.SetForm(_dp);

            //--- LEFT COLUMN ---
            SetLayoutPositionData(_sir.HighestType == PosTyp.Hg, _sir.HighestType <= PosTyp.Og);

            //Langtext+Kommentare+Lücken
            switch (_dp.PrintModeLangtext)
            {
                // Setting checkBoxLangtext.Checked raises its CheckedChanged handler only when the
                // value changes. That handler sets the Enabled state of the radio buttons,
                // Kommentar, Lücken and Grafik.
                case PrintContentLangtext.NoLangtext:
                    checkBoxLangtext.Checked = false;
                    break;
                case PrintContentLangtext.OnlyZPos:
                    checkBoxLangtext.Checked = true;
                    radioButtonLangtextNurZusatzpositionen.Checked = true;
                    break;
                case PrintContentLangtext.FullLangtext:
                    checkBoxLangtext.Checked = true;
                    radioButtonLangtextAllePositionen.Checked = true;
                    break;
            }

            // These values are assigned after the Langtext switch, so they fix the final checked
            // state even where the Langtext handler changed it.
            checkBoxKommentar.Checked = _dp.PrintKommentar;
            checkBoxNotes.Checked = _dp.PrintNotiz;
            checkBoxLuecken.Checked = _dp.PrintLueckentexte;


            checkBoxGrafik.Checked = _dp.PrintGrafik;
            checkBoxGrafikCompress.Checked = _dp.CompressGrafik;



            // The Mengen handler enables checkBoxPreis only while Mengen is checked, which later
            // affects how PrintPreisleiste is saved.
            checkBoxMengen.Checked = _dp.PrintMenge;
            checkBoxAkzMengen.Checked = _dp.PrintAkzMengen;
            checkBoxPreis.Checked = _dp.PrintPreisleiste;


            // Uniting Ogs is offered only as far as CanUniteOgs allows. The control is enabled
            // only when the highest position type is below Lg, and _sir.Message is shown as the
            // reason when it is disabled.
            printOptionOgZusammengefasst.SetFormLayout(true);
            printOptionOgZusammengefasst.SetForm(_dp, _sir.CanUniteOgs);
            printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
            printOptionOgZusammengefasst.Enabled = _sir.HighestType < PosTyp.Lg;


            //--- MIDDLE COLUMN ---
            Dc = dc;
            // This collapses the middle-column rows that do not apply to the current module.
            SetLayoutPrintOptionContent();

            checkBoxUseEstimatedSollMengen.Checked = _dp.UseEstimatedSollMengen;

            // All variant items are offered, and CurrentVg is preselected.
            comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(dc.Project, VarType.All, true, false),
                false, CurrentVg);
            comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;

            // The Zusatzauftrag list exists only when Abrechnung data is loaded.
            if (Dc.AbreData != null)
            {
                comboBoxZusatzauftrag.InitializeComboBox(Dc.AbreData.ZusatzauftragCol.GetPrintSelectorList(), true);
            }

            checkBoxPrintUnusedPos.Checked = _dp.PrintUnusedPositions;

            // The group selector is enabled only while the restriction checkbox is ticked. A
            // stored group index is reselected through a PositionsIndexClass built from it.
            groupSelector.InitControl(lgm, GroupSelector.Mode.AllGroups);
            checkBoxEinschraenken.Checked = _dp.PosRestrictionEnabled;
            groupSelector.Enabled = checkBoxEinschraenken.Checked;
            if (!string.IsNullOrEmpty(_dp.PosRestrictionGroupIndex))
                groupSelector.SelectPosition(new PositionsIndexClass(lgm, _dp.PosRestrictionGroupIndex, ae));

            // The Zusammenstellung control receives the positions, the UI settings, the
            // Kostenschaetzung output type, the bidder and the united-Og flag.
            _zusammenstellungControl.SetControl(Dc, _dp, new TabPrintComponents.ZusammenstellungControl.ZusammenstellungUiSettings(lgm.Positions, Dc.ConfigPrg.UiP, PrintOutputType.Kostenschaetzung, CurrentBieter, _dp.PrintOgUnited));
            //--- RIGHT COLUMN ---
            printOptionNumbering.SetForm(_dp);
            printOptionDeckblatt.SetControl(_dp);
            // The documents option gets both the project directory and the global work-documents
            // path.
            printOptionDocs.SetControl(Dc.Project.ProjektDirectoryPath, Globals.PathWorkDocuments, _dp);

            checkBoxLBVertragsbestimmungen.Checked = _dp.PrintLbVertragsbestimmungen;
            // The checkbox is ticked for Start or End, and the End radio is also selected for
            // None. For example, None leaves the checkbox off with End preselected.
            checkBoxTableOfContents.Checked = _dp.PrintToc is PrintInhaltsverzeichnis.Start or PrintInhaltsverzeichnis.End;
            radioButtonTableOfContentsStart.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.Start;
            radioButtonTableOfContentsEnd.Checked = _dp.PrintToc is PrintInhaltsverzeichnis.None or PrintInhaltsverzeichnis.End;
            checkBoxTableOfContentsUlg.Checked = _dp.PrintTocSecondLevel;
            checkBoxSchlusstext.Checked = _dp.PrintSchlusstext;
            checkBoxSchlusstextPageBreak.Checked = _dp.PrintSchlusstextPageBreak;
            checkBoxSpaltenueberschrift.Checked = _dp.PrintSpaltenueberschrift;

            printOptionDate1.SetForm(_dp);

            checkBoxPreisbasis.Checked = _dp.PrintPreisbasisDate;
            // In the Abrechnung module this option is hidden, but its value is still loaded and
            // saved.
            if (dc.CurrentModule == ProgramModule.Abrechnung)
                checkBoxPrintAngebotsfrist.Visible = false;
            checkBoxPrintAngebotsfrist.Checked = _dp.PrintAngebotsfrist;
            checkBoxPrintCurrency.Checked = _dp.PrintCurrencyInHeader;
        }

        // The layout is recomputed on every SetForm call, whether or not the controls were
        // refilled.
        ApplyDynamicLayout();
        // This passes the current highest position type, PrintByKgs and the bidder to the
        // Zusammenstellung options.
        _zusammenstellungControl.UpdateOptionsSetExternal(_sir.HighestType, _dp.PrintByKgs, CurrentBieter);




        FormIsLoading = false;
    }

    /// <summary>
    ///     Setzt Parameter ohne Formularänenderungen
    /// </summary>
    /// <param name="dp"></param>
    public void ReInit(DruckParamsPositionLvAngebot dp)
    {
        // ReInit swaps the parameter object without touching the controls. Only the
        // Zusammenstellung control is pointed at the new parameters.
        _dp = dp;
        //structurinfo on change bieter or file reset
        _sir.HighestType = PosTyp.None;

        _zusammenstellungControl.ReInitControl(dp);
    }

    /// <summary>
    ///     Speichert Formular
    /// </summary>
    public void SaveForm(DruckParams dp, AvaError ae)
    {
        // This applies the same type guard as SetForm; on a mismatch nothing is written.
        _dp = dp as DruckParamsPositionLvAngebot ?? null!;
        if (_dp == null)
        {
            ae.OnError("Tab Print", ErrorType.Information, AVALibrary.Properties.Resources.Params_WrongParamLoaded);
            return;
        }

        //OP Nummerierung
        printOptionHgNumber.SaveForm(_dp);
        // The numbering sub-controls write their own fields into _dp.
        printOptionOgNumber.SaveForm(_dp);

        //Langtext+Lücken / Kommentare
        if (!checkBoxLangtext.Checked)
            _dp.PrintModeLangtext = PrintContentLangtext.NoLangtext;
        else
            _dp.PrintModeLangtext = radioButtonLangtextNurZusatzpositionen.Checked
                ? PrintContentLangtext.OnlyZPos
                : PrintContentLangtext.FullLangtext;

        // The langtext mode just above becomes NoLangtext when the checkbox is off. Otherwise the
        // Z-Pos radio decides between OnlyZPos and FullLangtext.
        _dp.PrintKommentar = checkBoxKommentar.Checked;
        _dp.PrintNotiz = checkBoxNotes.Checked;
        // Lücken
        _dp.PrintLueckentexte = checkBoxLuecken.Checked;

        _dp.PrintGrafik = checkBoxGrafik.Checked;
        _dp.CompressGrafik = checkBoxGrafikCompress.Checked;

        //Mengen + Preis
        _dp.PrintMenge = checkBoxMengen.Checked;
        _dp.PrintAkzMengen = checkBoxAkzMengen.Checked;
        // Prices are saved only when the box is both checked and enabled. For example, with Mengen
        // off, Preis is disabled, so a ticked Preis still saves false.
        _dp.PrintPreisleiste = checkBoxPreis.Checked && checkBoxPreis.Enabled;


        printOptionOgZusammengefasst.SaveForm(_dp);

        _dp.UseEstimatedSollMengen = checkBoxUseEstimatedSollMengen.Checked;
        // This stores the selections in the public fields rather than in _dp.
        CurrentVg = comboBoxVariante.Value;
        CurrentZaList = Dc.AbreData != null
            ? comboBoxZusatzauftrag.GetSelectedAuftragListFromPrintList(Dc.AbreData.ZusatzauftragCol)
            : null;

        //Unused pos
        _dp.PrintUnusedPositions = checkBoxPrintUnusedPos.Checked;

        // Richtiger Inhalt
        _dp.PosRestrictionEnabled = checkBoxEinschraenken.Checked;
        // If the restriction is on but the selected item is not a LeistungsPosition, the previous
        // group index is kept.
        if (checkBoxEinschraenken.Checked)
        {
            if (groupSelector.SelectedPos is LeistungsPosition lp)
                _dp.PosRestrictionGroupIndex = lp.PosIndexWithoutLb;
        }
        else
        {
            _dp.PosRestrictionGroupIndex = "";
        }

        // The Zusammenstellung control writes into the parameters it received in SetControl or
        // ReInitControl.
        _zusammenstellungControl.SaveControl();

        printOptionNumbering.SaveForm(_dp);
        printOptionDeckblatt.SaveControl(_dp);
        // This receives dp, which after the cast is the same reference as _dp.
        printOptionDocs.SaveControl(dp);

        _dp.PrintLbVertragsbestimmungen = checkBoxLBVertragsbestimmungen.Checked;

        //Toc
        _dp.PrintToc = PrintInhaltsverzeichnis.None;
        // The TOC starts as None and stays None if the checkbox is off or neither radio is
        // checked.
        if (checkBoxTableOfContents.Checked)
        {
            if (radioButtonTableOfContentsStart.Checked)
                _dp.PrintToc = PrintInhaltsverzeichnis.Start;
            else if (radioButtonTableOfContentsEnd.Checked)
                _dp.PrintToc = PrintInhaltsverzeichnis.End;
        }
        // The second-level TOC flag is saved only when a TOC is printed at all.
        _dp.PrintTocSecondLevel = checkBoxTableOfContentsUlg.Checked && _dp.PrintToc != PrintInhaltsverzeichnis.None;
        _dp.PrintSchlusstext = checkBoxSchlusstext.Checked;
        _dp.PrintSchlusstextPageBreak = checkBoxSchlusstextPageBreak.Checked;
        _dp.PrintSpaltenueberschrift = checkBoxSpaltenueberschrift.Checked;

        printOptionDate1.SaveForm(_dp);
        _dp.PrintPreisbasisDate = checkBoxPreisbasis.Checked;
        _dp.PrintAngebotsfrist = checkBoxPrintAngebotsfrist.Checked;
        _dp.PrintCurrencyInHeader = checkBoxPrintCurrency.Checked;
    }

    /// <summary>
    ///     Setzt Formular zurück.
    /// </summary>
    private void ResetForm()
    {
        // Saving first keeps the user's edits. ReInit resets HighestType. SetForm then reloads
        // through the overload that uses Dc.Project as the position source.
        _isResettingForm = true;
        SaveForm(_dp, _ae);
        ReInit(_dp);

        SetForm(Dc, _dp, _ae);
        _isResettingForm = false;
    }

    #endregion

    //--------------------------------------------------------------------------------------------------------------------------------
    #region Layout and Sizing
    private void SetLayoutPositionData(bool setHg, bool setOg)
    {
        // Row 0 is reset to its baseline before the Hg and Og rows subtract their share, so
        // repeated calls do not subtract twice. For example, a baseline of 299 with a 44-high Hg
        // row hidden gives 255.
        tableLayoutPanelLeftCol.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, groupBoxPositionsdaten);
        SetHgControl(setHg);
        SetOgControl(setOg);

        // Removal lasts for the control's lifetime, because nothing in this class adds the
        // checkbox back.
        if (!_akzExisting)
            RemoveAkzcontrol();
    }

    /// <summary>
    /// When shown, the Hg row gets its baseline height. When hidden, it is set to 0 and its
    /// baseline height comes off the left column's row 0.
    /// </summary>
    private void SetHgControl(bool set)
    {
        if (set)
        {
            tableLayoutPanelPositionData.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionHgNumber);
            return;
        }

        //Remove
        tableLayoutPanelPositionData.RowStyles[0].Height = 0;
        tableLayoutPanelLeftCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionHgNumber);
    }

    /// <summary>
    /// This works the same way as SetHgControl, but for the Og numbering row 1.
    /// </summary>
    private void SetOgControl(bool set)
    {
        if (set)
        {
            tableLayoutPanelPositionData.RowStyles[1].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionOgNumber);
            return;
        }

        //Remove
        tableLayoutPanelPositionData.RowStyles[1].Height = 0;
        tableLayoutPanelLeftCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionData, printOptionOgNumber);
    }

    private void RemoveAkzcontrol()
    {
        // The Contains check makes repeated calls harmless.
        if (tableLayoutPanelPositionData.Controls.Contains(checkBoxAkzMengen))
            tableLayoutPanelPositionData.Controls.Remove(checkBoxAkzMengen);
    }

    /// <summary>
    /// This hook is called by SetLayoutPrintOptionContent only in the Abrechnung module; derived
    /// classes supply its behaviour.
    /// </summary>
    protected virtual void SetLayoutPrintOptionContentAbrechnung()
    {
    }

    /// <summary>
    ///     Not use variants
    /// </summary>
    protected void RemoveVariantenSelectors()
    {
        // This is protected so derived layouts can call it. It collapses content row 1 and shrinks
        // middle-column row 0 by that row's baseline height.
        tableLayoutPanelPrintOptionContent.RowStyles[1].Height = 0;
        tableLayoutPanelPrintOptionContent.Controls.Remove(comboBoxVariante);
        tableLayoutPanelMiddleCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPrintOptionContent, comboBoxVariante);
    }

    /// <summary>
    ///     Not use Additional orders
    /// </summary>
    protected void RemoveZusatzauftragSelector()
    {
        // The baseline height is taken by row index 2 rather than by control.
        tableLayoutPanelPrintOptionContent.RowStyles[2].Height = 0;
        tableLayoutPanelMiddleCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPrintOptionContent, 2);
        tableLayoutPanelPrintOptionContent.Controls.Remove(comboBoxZusatzauftrag);
    }

    private void RemoveGeschaetzteSollmenge()
    {
        // This collapses content row 0 and shrinks middle-column row 0 by that row's baseline
        // height.
        tableLayoutPanelPrintOptionContent.RowStyles[0].Height = 0;
        tableLayoutPanelMiddleCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPrintOptionContent, checkBoxUseEstimatedSollMengen);
        tableLayoutPanelPrintOptionContent.Controls.Remove(checkBoxUseEstimatedSollMengen);
    }

    private void SetLayoutPrintOptionContent()
    {
        // Row 0 is restored to its baseline first, so the removals below subtract from a fresh
        // value on every call.
        tableLayoutPanelMiddleCol.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelMiddleCol, groupBoxContent);

        // Outside Abrechnung, the Sollmengen and Zusatzauftrag rows are always collapsed. The
        // variant row is collapsed as well when the project has no Varianten.
        if (Dc.CurrentModule != ProgramModule.Abrechnung)
        {
            if (Dc.Project.Varianten.Count == 0)
                RemoveVariantenSelectors();

            RemoveGeschaetzteSollmenge();
            RemoveZusatzauftragSelector();

            return;
        }

        SetLayoutPrintOptionContentAbrechnung();
    }

    private void ApplyDynamicLayout()
    {
        // This can be reached through ApplyCustomDpiLayout before SetForm has set Dc; in that case
        // nothing is laid out.
        if (Dc == null! || _sir == null!)
            return;

        // Layout is suspended during the row changes, and the finally block resumes it even if
        // sizing throws.
        tableLayoutPanelMain.SuspendLayout();

        try
        {
            SetLayoutPositionData(_sir.HighestType == PosTyp.Hg, _sir.HighestType <= PosTyp.Og);
            SetLayoutPrintOptionContent();
            // This mirrors the Enabled rule in SetForm: the united-Og row is visible only below
            // Lg.
            tableLayoutPanelMiddleCol.RowStyles[1].Height = _sir.HighestType < PosTyp.Lg
                ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelMiddleCol, printOptionOgZusammengefasst)
                : 0;

            // Main row 0 takes the taller of the two columns. For example, left 255 against middle
            // 212 + 118 = 330 gives 330.
            tableLayoutPanelMain.RowStyles[0].Height =
                Math.Max(tableLayoutPanelLeftCol.RowStyles[0].Height,
                    tableLayoutPanelMiddleCol.RowStyles[0].Height + tableLayoutPanelMiddleCol.RowStyles[1].Height);
        }
        finally
        {
            tableLayoutPanelMain.ResumeLayout(true);
        }
    }

    #endregion

    /// <summary>
    /// This saves immediately and notifies listeners, but skips both while SetForm is filling the
    /// controls.
    /// </summary>
    private void PrintOptionOgNumberOnRadioButtonChecked(object? sender, EventArgs e)
    {
        if (FormIsLoading)
            return;

        SaveForm(_dp, _ae);
        FormValueUpdated?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// This handles the Hg numbering in the same way as the Og handler.
    /// </summary>
    private void PrintOptionHgNumberOnRadioButtonChecked(object? sender, EventArgs e)
    {
        if (FormIsLoading)
            return;

        SaveForm(_dp, _ae);
        FormValueUpdated?.Invoke(this, EventArgs.Empty);
    }


    #region Event Handlers 
    /// <summary>
    /// Langtext controls the availability of the radio buttons, Kommentar and Grafik. Turning it on
    /// forces Lücken on and locks it, and turning it off clears Kommentar.
    /// </summary>
    private void checkBoxLangtext_CheckedChanged(object? sender, EventArgs e)
    {
        radioButtonLangtextAllePositionen.Enabled = radioButtonLangtextNurZusatzpositionen.Enabled = checkBoxKommentar.Enabled =
            checkBoxLangtext.Checked;

        if (checkBoxLangtext.Checked)
            checkBoxLuecken.Checked = true;
        checkBoxLuecken.Enabled = !checkBoxLangtext.Checked;
        if (checkBoxKommentar.Checked && !checkBoxLangtext.Checked)
            checkBoxKommentar.Checked = false;

        if (checkBoxLangtext.Checked)
            checkBoxLuecken.Checked = true;

        checkBoxGrafik.Enabled = checkBoxLangtext.Checked;
    }

    /// <summary>
    /// Compression is offered only while Grafik is both checked and enabled.
    /// </summary>
    private void checkBoxGrafik_CheckedChanged(object? sender, EventArgs e)
    {
        checkBoxGrafikCompress.Enabled = checkBoxGrafik.Checked && checkBoxGrafik.Enabled;
    }

    /// <summary>
    /// checkBoxPreis is usable only while Mengen is checked.
    /// </summary>
    private void checkBoxMengen_CheckedChanged(object? sender, EventArgs e)
    {
        checkBoxPreis.Enabled = checkBoxMengen.Checked;
        if (!checkBoxMengen.Checked)
            checkBoxPreis.Enabled = false;
    }

    private void checkBoxPreis_CheckedChanged(object? sender, EventArgs e)
    {
        
    }

    /// <summary>
    /// A changed Og restriction affects the structure info, so the whole form is saved and rebuilt.
    /// </summary>
    private void printOptionOgZusammengefasst_OgRestrictionChanged(object? sender, EventArgs e)
    {
        if (FormIsLoading == false)
            ResetForm();
    }
    #endregion

    /// <summary>
    /// The restriction index feeds SetStructureInfo, so toggling it rebuilds the form after
    /// enabling or disabling the selector.
    /// </summary>
    private void checkBoxEinschraenken_CheckedChanged(object? sender, EventArgs e)
    {
        if (FormIsLoading)
            return;

        groupSelector.Enabled = checkBoxEinschraenken.Checked;
        ResetForm();
    }

    /// <summary>
    /// A new restriction group also requires fresh structure info.
    /// </summary>
    private void groupSelector_SelectedLpChanged(object? sender, EventArgs e)
    {
        if (FormIsLoading == false)
            ResetForm();
    }

    #region Varianten
    /// <summary>
    /// This keeps CurrentVg current without waiting for SaveForm.
    /// </summary>
    private void ComboBoxVarianteOnValueChanged(object? sender, EventArgsTyped<Variantengruppe?> e)
    {
        CurrentVg = e.Value;
    }

    #endregion

    /// <summary>
    /// The placement radio buttons and the second-level option are usable only while a TOC is
    /// requested.
    /// </summary>
    private void checkBoxTableOfContents_CheckedChanged(object? sender, EventArgs e)
    {
        radioButtonTableOfContentsStart.Enabled = radioButtonTableOfContentsEnd.Enabled = checkBoxTableOfContentsUlg.Enabled =
            checkBoxTableOfContents.Checked;
    }

    private void checkBoxSchlusstext_CheckedChanged(object? sender, EventArgs e)
    {
        // The appendix option is meaningful only with a Schlusstext.
        checkBoxSchlusstextPageBreak.Enabled = checkBoxSchlusstext.Checked;
    }

    //--------------------------------------------------------------------------------------------------------------------------------
    #region Designer

    private System.ComponentModel.IContainer? components = null;

    /// <summary>
    /// This disposes the designer component container before the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// This builds three main columns of 239, 239 and 246 with a fixed 330 first row. The right
    /// column spans both rows, and the Zusammenstellung control spans the first two columns of row
    /// 2.
    /// </summary>
    private void InitializeComponent()
    {
        tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        tableLayoutPanelRightCol = new System.Windows.Forms.TableLayoutPanel();
        groupBoxHeaderFooter = new System.Windows.Forms.GroupBox();
        tableLayoutPanelHeaderFooter = new System.Windows.Forms.TableLayoutPanel();
        checkBoxPrintCurrency = new System.Windows.Forms.CheckBox();
        checkBoxPreisbasis = new System.Windows.Forms.CheckBox();
        checkBoxSpaltenueberschrift = new System.Windows.Forms.CheckBox();
        printOptionDate1 = new PrintOptionDate();
        checkBoxPrintAngebotsfrist = new System.Windows.Forms.CheckBox();
        groupBoxZusaetze = new System.Windows.Forms.GroupBox();
        tableLayoutPanelZusaetze = new System.Windows.Forms.TableLayoutPanel();
        radioButtonTableOfContentsEnd = new System.Windows.Forms.RadioButton();
        radioButtonTableOfContentsStart = new System.Windows.Forms.RadioButton();
        checkBoxTableOfContents = new System.Windows.Forms.CheckBox();
        checkBoxSchlusstext = new System.Windows.Forms.CheckBox();
        checkBoxLBVertragsbestimmungen = new System.Windows.Forms.CheckBox();
        printOptionDocs = new PrintOptionDocs();
        printOptionDeckblatt = new PrintOptionDeckblatt();
        checkBoxTableOfContentsUlg = new System.Windows.Forms.CheckBox();
        checkBoxSchlusstextPageBreak = new System.Windows.Forms.CheckBox();
        printOptionNumbering = new PrintOptionNumbering();
        _zusammenstellungControl = new ZusammenstellungControl();
        tableLayoutPanelMiddleCol = new System.Windows.Forms.TableLayoutPanel();
        groupBoxContent = new System.Windows.Forms.GroupBox();
        tableLayoutPanelPrintOptionContent = new System.Windows.Forms.TableLayoutPanel();
        comboBoxVariante = new ComboBoxVariante();
        checkBoxEinschraenken = new System.Windows.Forms.CheckBox();
        groupSelector = new GroupSelector();
        checkBoxPrintUnusedPos = new System.Windows.Forms.CheckBox();
        checkBoxUseEstimatedSollMengen = new System.Windows.Forms.CheckBox();
        comboBoxZusatzauftrag = new ComboBoxZusatzauftrag();
        printOptionOgZusammengefasst = new PrintOptionOgZusammengefasst();
        tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
        groupBoxPositionsdaten = new System.Windows.Forms.GroupBox();
        tableLayoutPanelPositionData = new System.Windows.Forms.TableLayoutPanel();
        checkBoxPreis = new System.Windows.Forms.CheckBox();
        checkBoxAkzMengen = new System.Windows.Forms.CheckBox();
        checkBoxMengen = new System.Windows.Forms.CheckBox();
        checkBoxLuecken = new System.Windows.Forms.CheckBox();
        checkBoxKommentar = new System.Windows.Forms.CheckBox();
        radioButtonLangtextNurZusatzpositionen = new System.Windows.Forms.RadioButton();
        checkBoxLangtext = new System.Windows.Forms.CheckBox();
        printOptionOgNumber = new PrintOptionOgNumber();
        printOptionHgNumber = new PrintOptionHgNumber();
        radioButtonLangtextAllePositionen = new System.Windows.Forms.RadioButton();
        checkBoxNotes = new System.Windows.Forms.CheckBox();
        checkBoxGrafik = new System.Windows.Forms.CheckBox();
        checkBoxGrafikCompress = new System.Windows.Forms.CheckBox();
        tableLayoutPanelMain.SuspendLayout();
        tableLayoutPanelRightCol.SuspendLayout();
        groupBoxHeaderFooter.SuspendLayout();
        tableLayoutPanelHeaderFooter.SuspendLayout();
        groupBoxZusaetze.SuspendLayout();
        tableLayoutPanelZusaetze.SuspendLayout();
        tableLayoutPanelMiddleCol.SuspendLayout();
        groupBoxContent.SuspendLayout();
        tableLayoutPanelPrintOptionContent.SuspendLayout();
        tableLayoutPanelLeftCol.SuspendLayout();
        groupBoxPositionsdaten.SuspendLayout();
        tableLayoutPanelPositionData.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        tableLayoutPanelMain.ColumnCount = 3;
        tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 239F));
        tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 239F));
        tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 246F));
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightCol, 2, 0);
        tableLayoutPanelMain.Controls.Add(_zusammenstellungControl, 0, 1);
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelMiddleCol, 1, 0);
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
        tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 2;
        tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 330F));
        tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelMain.Size = new System.Drawing.Size(724, 626);
        tableLayoutPanelMain.TabIndex = 0;
        // 
        // tableLayoutPanelRightCol
        // 
        tableLayoutPanelRightCol.ColumnCount = 1;
        tableLayoutPanelRightCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelRightCol.Controls.Add(groupBoxHeaderFooter, 0, 2);
        tableLayoutPanelRightCol.Controls.Add(groupBoxZusaetze, 0, 1);
        tableLayoutPanelRightCol.Controls.Add(printOptionNumbering, 0, 0);
        tableLayoutPanelRightCol.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelRightCol.Location = new System.Drawing.Point(478, 0);
        tableLayoutPanelRightCol.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
        tableLayoutPanelRightCol.RowCount = 4;
        tableLayoutPanelMain.SetRowSpan(tableLayoutPanelRightCol, 2);
        tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 118F));
        tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 312F));
        tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 178F));
        tableLayoutPanelRightCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelRightCol.Size = new System.Drawing.Size(246, 626);
        tableLayoutPanelRightCol.TabIndex = 1;
        // 
        // groupBoxHeaderFooter
        // 
        groupBoxHeaderFooter.Controls.Add(tableLayoutPanelHeaderFooter);
        groupBoxHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
        groupBoxHeaderFooter.Location = new System.Drawing.Point(0, 430);
        groupBoxHeaderFooter.Margin = new System.Windows.Forms.Padding(0);
        groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
        groupBoxHeaderFooter.Padding = new System.Windows.Forms.Padding(0);
        groupBoxHeaderFooter.Size = new System.Drawing.Size(246, 178);
        groupBoxHeaderFooter.TabIndex = 23;
        groupBoxHeaderFooter.TabStop = false;
        groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
        // 
        // tableLayoutPanelHeaderFooter
        // 
        tableLayoutPanelHeaderFooter.ColumnCount = 3;
        tableLayoutPanelHeaderFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
        tableLayoutPanelHeaderFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 129F));
        tableLayoutPanelHeaderFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelHeaderFooter.Controls.Add(checkBoxPrintCurrency, 0, 3);
        tableLayoutPanelHeaderFooter.Controls.Add(checkBoxPreisbasis, 0, 2);
        tableLayoutPanelHeaderFooter.Controls.Add(checkBoxSpaltenueberschrift, 0, 0);
        tableLayoutPanelHeaderFooter.Controls.Add(printOptionDate1, 0, 1);
        tableLayoutPanelHeaderFooter.Controls.Add(checkBoxPrintAngebotsfrist, 1, 2);
        tableLayoutPanelHeaderFooter.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelHeaderFooter.Location = new System.Drawing.Point(0, 16);
        tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
        tableLayoutPanelHeaderFooter.RowCount = 4;
        tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
        tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelHeaderFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelHeaderFooter.Size = new System.Drawing.Size(246, 162);
        tableLayoutPanelHeaderFooter.TabIndex = 5;
        // 
        // checkBoxPrintCurrency
        // 
        checkBoxPrintCurrency.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxPrintCurrency.AutoSize = true;
        checkBoxPrintCurrency.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        checkBoxPrintCurrency.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxPrintCurrency.Location = new System.Drawing.Point(3, 130);
        checkBoxPrintCurrency.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxPrintCurrency.Name = "checkBoxPrintCurrency";
        checkBoxPrintCurrency.Size = new System.Drawing.Size(79, 32);
        checkBoxPrintCurrency.TabIndex = 7;
        checkBoxPrintCurrency.Text = "Währung";
        checkBoxPrintCurrency.UseVisualStyleBackColor = true;
        // 
        // checkBoxPreisbasis
        // 
        checkBoxPreisbasis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxPreisbasis.AutoSize = true;
        checkBoxPreisbasis.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        checkBoxPreisbasis.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxPreisbasis.Location = new System.Drawing.Point(3, 104);
        checkBoxPreisbasis.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxPreisbasis.Name = "checkBoxPreisbasis";
        checkBoxPreisbasis.Size = new System.Drawing.Size(85, 26);
        checkBoxPreisbasis.TabIndex = 4;
        checkBoxPreisbasis.Text = "Preisbasis";
        checkBoxPreisbasis.UseVisualStyleBackColor = true;
        // 
        // checkBoxSpaltenueberschrift
        // 
        checkBoxSpaltenueberschrift.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxSpaltenueberschrift.AutoSize = true;
        checkBoxSpaltenueberschrift.Checked = true;
        checkBoxSpaltenueberschrift.CheckState = System.Windows.Forms.CheckState.Checked;
        tableLayoutPanelHeaderFooter.SetColumnSpan(checkBoxSpaltenueberschrift, 3);
        checkBoxSpaltenueberschrift.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        checkBoxSpaltenueberschrift.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxSpaltenueberschrift.Location = new System.Drawing.Point(4, 0);
        checkBoxSpaltenueberschrift.Margin = new System.Windows.Forms.Padding(4, 0, 2, 0);
        checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
        checkBoxSpaltenueberschrift.Size = new System.Drawing.Size(132, 26);
        checkBoxSpaltenueberschrift.TabIndex = 0;
        checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
        checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
        // 
        // printOptionDate1
        // 
        tableLayoutPanelHeaderFooter.SetColumnSpan(printOptionDate1, 3);
        printOptionDate1.Dock = System.Windows.Forms.DockStyle.Fill;
        printOptionDate1.Font = new System.Drawing.Font("Segoe UI", 9F);
        printOptionDate1.Location = new System.Drawing.Point(0, 26);
        printOptionDate1.Margin = new System.Windows.Forms.Padding(0);
        printOptionDate1.Name = "printOptionDate1";
        printOptionDate1.Size = new System.Drawing.Size(246, 78);
        printOptionDate1.TabIndex = 5;
        // 
        // checkBoxPrintAngebotsfrist
        // 
        checkBoxPrintAngebotsfrist.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxPrintAngebotsfrist.AutoSize = true;
        checkBoxPrintAngebotsfrist.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        checkBoxPrintAngebotsfrist.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxPrintAngebotsfrist.Location = new System.Drawing.Point(108, 104);
        checkBoxPrintAngebotsfrist.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxPrintAngebotsfrist.Name = "checkBoxPrintAngebotsfrist";
        checkBoxPrintAngebotsfrist.Size = new System.Drawing.Size(105, 26);
        checkBoxPrintAngebotsfrist.TabIndex = 6;
        checkBoxPrintAngebotsfrist.Text = "Angebotsfrist";
        checkBoxPrintAngebotsfrist.UseVisualStyleBackColor = true;
        // 
        // groupBoxZusaetze
        // 
        groupBoxZusaetze.Controls.Add(tableLayoutPanelZusaetze);
        groupBoxZusaetze.Dock = System.Windows.Forms.DockStyle.Fill;
        groupBoxZusaetze.Location = new System.Drawing.Point(0, 118);
        groupBoxZusaetze.Margin = new System.Windows.Forms.Padding(0);
        groupBoxZusaetze.Name = "groupBoxZusaetze";
        groupBoxZusaetze.Padding = new System.Windows.Forms.Padding(0);
        groupBoxZusaetze.Size = new System.Drawing.Size(246, 312);
        groupBoxZusaetze.TabIndex = 22;
        groupBoxZusaetze.TabStop = false;
        groupBoxZusaetze.Text = "Zusätze";
        // 
        // tableLayoutPanelZusaetze
        // 
        tableLayoutPanelZusaetze.ColumnCount = 3;
        tableLayoutPanelZusaetze.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
        tableLayoutPanelZusaetze.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
        tableLayoutPanelZusaetze.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelZusaetze.Controls.Add(radioButtonTableOfContentsEnd, 1, 5);
        tableLayoutPanelZusaetze.Controls.Add(radioButtonTableOfContentsStart, 0, 5);
        tableLayoutPanelZusaetze.Controls.Add(checkBoxTableOfContents, 0, 3);
        tableLayoutPanelZusaetze.Controls.Add(checkBoxSchlusstext, 0, 6);
        tableLayoutPanelZusaetze.Controls.Add(checkBoxLBVertragsbestimmungen, 0, 2);
        tableLayoutPanelZusaetze.Controls.Add(printOptionDocs, 0, 1);
        tableLayoutPanelZusaetze.Controls.Add(printOptionDeckblatt, 0, 0);
        tableLayoutPanelZusaetze.Controls.Add(checkBoxTableOfContentsUlg, 0, 4);
        tableLayoutPanelZusaetze.Controls.Add(checkBoxSchlusstextPageBreak, 1, 6);
        tableLayoutPanelZusaetze.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelZusaetze.Location = new System.Drawing.Point(0, 16);
        tableLayoutPanelZusaetze.Name = "tableLayoutPanelZusaetze";
        tableLayoutPanelZusaetze.RowCount = 7;
        tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
        tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 104F));
        tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelZusaetze.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelZusaetze.Size = new System.Drawing.Size(246, 296);
        tableLayoutPanelZusaetze.TabIndex = 1;
        // 
        // radioButtonTableOfContentsEnd
        // 
        radioButtonTableOfContentsEnd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        radioButtonTableOfContentsEnd.AutoSize = true;
        radioButtonTableOfContentsEnd.Location = new System.Drawing.Point(133, 238);
        radioButtonTableOfContentsEnd.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        radioButtonTableOfContentsEnd.Name = "radioButtonTableOfContentsEnd";
        radioButtonTableOfContentsEnd.Size = new System.Drawing.Size(73, 26);
        radioButtonTableOfContentsEnd.TabIndex = 11;
        radioButtonTableOfContentsEnd.Text = "Am Ende";
        radioButtonTableOfContentsEnd.UseVisualStyleBackColor = true;
        // 
        // radioButtonTableOfContentsStart
        // 
        radioButtonTableOfContentsStart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        radioButtonTableOfContentsStart.AutoSize = true;
        radioButtonTableOfContentsStart.Checked = true;
        radioButtonTableOfContentsStart.Location = new System.Drawing.Point(27, 238);
        radioButtonTableOfContentsStart.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
        radioButtonTableOfContentsStart.Name = "radioButtonTableOfContentsStart";
        radioButtonTableOfContentsStart.Size = new System.Drawing.Size(86, 26);
        radioButtonTableOfContentsStart.TabIndex = 10;
        radioButtonTableOfContentsStart.TabStop = true;
        radioButtonTableOfContentsStart.Text = "Am Anfang";
        radioButtonTableOfContentsStart.UseVisualStyleBackColor = true;
        // 
        // checkBoxTableOfContents
        // 
        checkBoxTableOfContents.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxTableOfContents.AutoSize = true;
        checkBoxTableOfContents.Checked = true;
        checkBoxTableOfContents.CheckState = System.Windows.Forms.CheckState.Checked;
        tableLayoutPanelZusaetze.SetColumnSpan(checkBoxTableOfContents, 3);
        checkBoxTableOfContents.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxTableOfContents.Location = new System.Drawing.Point(3, 186);
        checkBoxTableOfContents.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxTableOfContents.Name = "checkBoxTableOfContents";
        checkBoxTableOfContents.Size = new System.Drawing.Size(119, 26);
        checkBoxTableOfContents.TabIndex = 5;
        checkBoxTableOfContents.Text = "Inhaltsverzeichnis";
        checkBoxTableOfContents.UseVisualStyleBackColor = true;
        checkBoxTableOfContents.CheckedChanged += checkBoxTableOfContents_CheckedChanged;
        // 
        // checkBoxSchlusstext
        // 
        checkBoxSchlusstext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxSchlusstext.AutoSize = true;
        checkBoxSchlusstext.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxSchlusstext.Location = new System.Drawing.Point(3, 264);
        checkBoxSchlusstext.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxSchlusstext.Name = "checkBoxSchlusstext";
        checkBoxSchlusstext.Size = new System.Drawing.Size(84, 32);
        checkBoxSchlusstext.TabIndex = 7;
        checkBoxSchlusstext.Text = "Schlusstext";
        checkBoxSchlusstext.UseVisualStyleBackColor = true;
        checkBoxSchlusstext.CheckedChanged += checkBoxSchlusstext_CheckedChanged;
        // 
        // checkBoxLBVertragsbestimmungen
        // 
        checkBoxLBVertragsbestimmungen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxLBVertragsbestimmungen.AutoSize = true;
        tableLayoutPanelZusaetze.SetColumnSpan(checkBoxLBVertragsbestimmungen, 3);
        checkBoxLBVertragsbestimmungen.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxLBVertragsbestimmungen.Location = new System.Drawing.Point(3, 160);
        checkBoxLBVertragsbestimmungen.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxLBVertragsbestimmungen.Name = "checkBoxLBVertragsbestimmungen";
        checkBoxLBVertragsbestimmungen.Size = new System.Drawing.Size(167, 26);
        checkBoxLBVertragsbestimmungen.TabIndex = 5;
        checkBoxLBVertragsbestimmungen.Text = "LB-Vertragsbestimmungen";
        checkBoxLBVertragsbestimmungen.UseVisualStyleBackColor = true;
        // 
        // printOptionDocs
        // 
        tableLayoutPanelZusaetze.SetColumnSpan(printOptionDocs, 3);
        printOptionDocs.Dock = System.Windows.Forms.DockStyle.Fill;
        printOptionDocs.Location = new System.Drawing.Point(0, 56);
        printOptionDocs.Margin = new System.Windows.Forms.Padding(0);
        printOptionDocs.Name = "printOptionDocs";
        printOptionDocs.Size = new System.Drawing.Size(246, 104);
        printOptionDocs.TabIndex = 19;
        // 
        // printOptionDeckblatt
        // 
        tableLayoutPanelZusaetze.SetColumnSpan(printOptionDeckblatt, 3);
        printOptionDeckblatt.Dock = System.Windows.Forms.DockStyle.Fill;
        printOptionDeckblatt.Location = new System.Drawing.Point(0, 0);
        printOptionDeckblatt.Margin = new System.Windows.Forms.Padding(0);
        printOptionDeckblatt.MinimumSize = new System.Drawing.Size(225, 0);
        printOptionDeckblatt.Name = "printOptionDeckblatt";
        printOptionDeckblatt.Size = new System.Drawing.Size(246, 56);
        printOptionDeckblatt.TabIndex = 20;
        // 
        // checkBoxTableOfContentsUlg
        // 
        checkBoxTableOfContentsUlg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxTableOfContentsUlg.AutoSize = true;
        checkBoxTableOfContentsUlg.Checked = true;
        checkBoxTableOfContentsUlg.CheckState = System.Windows.Forms.CheckState.Checked;
        tableLayoutPanelZusaetze.SetColumnSpan(checkBoxTableOfContentsUlg, 3);
        checkBoxTableOfContentsUlg.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxTableOfContentsUlg.Location = new System.Drawing.Point(27, 212);
        checkBoxTableOfContentsUlg.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
        checkBoxTableOfContentsUlg.Name = "checkBoxTableOfContentsUlg";
        checkBoxTableOfContentsUlg.Size = new System.Drawing.Size(147, 26);
        checkBoxTableOfContentsUlg.TabIndex = 13;
        checkBoxTableOfContentsUlg.Text = "Unterleistungsgruppen";
        checkBoxTableOfContentsUlg.UseVisualStyleBackColor = true;
        // 
        // checkBoxSchlusstextPageBreak
        // 
        checkBoxSchlusstextPageBreak.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxSchlusstextPageBreak.AutoSize = true;
        checkBoxSchlusstextPageBreak.Enabled = false;
        checkBoxSchlusstextPageBreak.Location = new System.Drawing.Point(133, 264);
        checkBoxSchlusstextPageBreak.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxSchlusstextPageBreak.Name = "checkBoxSchlusstextPageBreak";
        checkBoxSchlusstextPageBreak.Size = new System.Drawing.Size(85, 32);
        checkBoxSchlusstextPageBreak.TabIndex = 22;
        checkBoxSchlusstextPageBreak.Text = "als Anhang";
        checkBoxSchlusstextPageBreak.UseVisualStyleBackColor = true;
        // 
        // printOptionNumbering
        // 
        printOptionNumbering.Dock = System.Windows.Forms.DockStyle.Fill;
        printOptionNumbering.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        printOptionNumbering.Location = new System.Drawing.Point(0, 0);
        printOptionNumbering.Margin = new System.Windows.Forms.Padding(0);
        printOptionNumbering.Name = "printOptionNumbering";
        printOptionNumbering.Size = new System.Drawing.Size(246, 118);
        printOptionNumbering.TabIndex = 21;
        // 
        // _zusammenstellungControl
        // 
        tableLayoutPanelMain.SetColumnSpan(_zusammenstellungControl, 2);
        _zusammenstellungControl.Dock = System.Windows.Forms.DockStyle.Fill;
        _zusammenstellungControl.Font = new System.Drawing.Font("Segoe UI", 9F);
        _zusammenstellungControl.Location = new System.Drawing.Point(0, 330);
        _zusammenstellungControl.Margin = new System.Windows.Forms.Padding(0);
        _zusammenstellungControl.Name = "_zusammenstellungControl";
        _zusammenstellungControl.Size = new System.Drawing.Size(478, 296);
        _zusammenstellungControl.TabIndex = 24;
        // 
        // tableLayoutPanelMiddleCol
        // 
        tableLayoutPanelMiddleCol.ColumnCount = 1;
        tableLayoutPanelMiddleCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelMiddleCol.Controls.Add(groupBoxContent, 0, 0);
        tableLayoutPanelMiddleCol.Controls.Add(printOptionOgZusammengefasst, 0, 1);
        tableLayoutPanelMiddleCol.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelMiddleCol.Location = new System.Drawing.Point(239, 0);
        tableLayoutPanelMiddleCol.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
        tableLayoutPanelMiddleCol.RowCount = 3;
        tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 212F));
        tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 118F));
        tableLayoutPanelMiddleCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelMiddleCol.Size = new System.Drawing.Size(239, 330);
        tableLayoutPanelMiddleCol.TabIndex = 1;
        // 
        // groupBoxContent
        // 
        groupBoxContent.Controls.Add(tableLayoutPanelPrintOptionContent);
        groupBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
        groupBoxContent.Font = new System.Drawing.Font("Segoe UI", 9F);
        groupBoxContent.Location = new System.Drawing.Point(0, 0);
        groupBoxContent.Margin = new System.Windows.Forms.Padding(0);
        groupBoxContent.Name = "groupBoxContent";
        groupBoxContent.Padding = new System.Windows.Forms.Padding(0);
        groupBoxContent.Size = new System.Drawing.Size(239, 212);
        groupBoxContent.TabIndex = 23;
        groupBoxContent.TabStop = false;
        groupBoxContent.Text = "Inhalt";
        // 
        // tableLayoutPanelPrintOptionContent
        // 
        tableLayoutPanelPrintOptionContent.ColumnCount = 2;
        tableLayoutPanelPrintOptionContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanelPrintOptionContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanelPrintOptionContent.Controls.Add(comboBoxVariante, 0, 1);
        tableLayoutPanelPrintOptionContent.Controls.Add(checkBoxEinschraenken, 0, 4);
        tableLayoutPanelPrintOptionContent.Controls.Add(groupSelector, 0, 5);
        tableLayoutPanelPrintOptionContent.Controls.Add(checkBoxPrintUnusedPos, 0, 3);
        tableLayoutPanelPrintOptionContent.Controls.Add(checkBoxUseEstimatedSollMengen, 0, 0);
        tableLayoutPanelPrintOptionContent.Controls.Add(comboBoxZusatzauftrag, 0, 2);
        tableLayoutPanelPrintOptionContent.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelPrintOptionContent.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        tableLayoutPanelPrintOptionContent.Location = new System.Drawing.Point(0, 16);
        tableLayoutPanelPrintOptionContent.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        tableLayoutPanelPrintOptionContent.Name = "tableLayoutPanelPrintOptionContent";
        tableLayoutPanelPrintOptionContent.RowCount = 6;
        tableLayoutPanelPrintOptionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelPrintOptionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelPrintOptionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelPrintOptionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelPrintOptionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelPrintOptionContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
        tableLayoutPanelPrintOptionContent.Size = new System.Drawing.Size(239, 196);
        tableLayoutPanelPrintOptionContent.TabIndex = 29;
        // 
        // comboBoxVariante
        // 
        comboBoxVariante.BackColor = System.Drawing.SystemColors.ControlLightLight;
        tableLayoutPanelPrintOptionContent.SetColumnSpan(comboBoxVariante, 2);
        comboBoxVariante.Dock = System.Windows.Forms.DockStyle.Fill;
        comboBoxVariante.Font = new System.Drawing.Font("Segoe UI", 9F);
        comboBoxVariante.Location = new System.Drawing.Point(3, 28);
        comboBoxVariante.Margin = new System.Windows.Forms.Padding(3, 2, 2, 2);
        comboBoxVariante.Name = "comboBoxVariante";
        comboBoxVariante.Size = new System.Drawing.Size(234, 26);
        comboBoxVariante.TabIndex = 28;
        comboBoxVariante.Value = null;
        // 
        // checkBoxEinschraenken
        // 
        checkBoxEinschraenken.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxEinschraenken.AutoSize = true;
        checkBoxEinschraenken.Checked = true;
        checkBoxEinschraenken.CheckState = System.Windows.Forms.CheckState.Checked;
        tableLayoutPanelPrintOptionContent.SetColumnSpan(checkBoxEinschraenken, 2);
        checkBoxEinschraenken.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        checkBoxEinschraenken.Location = new System.Drawing.Point(3, 112);
        checkBoxEinschraenken.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxEinschraenken.Name = "checkBoxEinschraenken";
        checkBoxEinschraenken.Size = new System.Drawing.Size(137, 26);
        checkBoxEinschraenken.TabIndex = 27;
        checkBoxEinschraenken.Text = "Inhalt einschränken";
        checkBoxEinschraenken.UseVisualStyleBackColor = true;
        checkBoxEinschraenken.CheckedChanged += checkBoxEinschraenken_CheckedChanged;
        // 
        // groupSelector
        // 
        tableLayoutPanelPrintOptionContent.SetColumnSpan(groupSelector, 2);
        groupSelector.EnableUlg = false;
        groupSelector.Font = new System.Drawing.Font("Segoe UI", 9F);
        groupSelector.HideStichwort = false;
        groupSelector.Location = new System.Drawing.Point(3, 138);
        groupSelector.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
        groupSelector.MinimumSize = new System.Drawing.Size(223, 46);
        groupSelector.Name = "groupSelector";
        groupSelector.Size = new System.Drawing.Size(223, 46);
        groupSelector.TabIndex = 26;
        groupSelector.SelectedPosChanged += groupSelector_SelectedLpChanged;
        // 
        // checkBoxPrintUnusedPos
        // 
        checkBoxPrintUnusedPos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxPrintUnusedPos.AutoSize = true;
        checkBoxPrintUnusedPos.Checked = true;
        checkBoxPrintUnusedPos.CheckState = System.Windows.Forms.CheckState.Checked;
        tableLayoutPanelPrintOptionContent.SetColumnSpan(checkBoxPrintUnusedPos, 2);
        checkBoxPrintUnusedPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        checkBoxPrintUnusedPos.Location = new System.Drawing.Point(3, 86);
        checkBoxPrintUnusedPos.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxPrintUnusedPos.Name = "checkBoxPrintUnusedPos";
        checkBoxPrintUnusedPos.Size = new System.Drawing.Size(208, 26);
        checkBoxPrintUnusedPos.TabIndex = 29;
        checkBoxPrintUnusedPos.Text = "Nicht berücksichtigte Positionen";
        checkBoxPrintUnusedPos.UseVisualStyleBackColor = true;
        // 
        // checkBoxUseEstimatedSollMengen
        // 
        checkBoxUseEstimatedSollMengen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxUseEstimatedSollMengen.AutoSize = true;
        tableLayoutPanelPrintOptionContent.SetColumnSpan(checkBoxUseEstimatedSollMengen, 2);
        checkBoxUseEstimatedSollMengen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        checkBoxUseEstimatedSollMengen.Location = new System.Drawing.Point(3, 0);
        checkBoxUseEstimatedSollMengen.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxUseEstimatedSollMengen.Name = "checkBoxUseEstimatedSollMengen";
        checkBoxUseEstimatedSollMengen.Size = new System.Drawing.Size(162, 26);
        checkBoxUseEstimatedSollMengen.TabIndex = 30;
        checkBoxUseEstimatedSollMengen.Text = "Geschätzte Sollmengen";
        checkBoxUseEstimatedSollMengen.UseVisualStyleBackColor = true;
        // 
        // comboBoxZusatzauftrag
        // 
        tableLayoutPanelPrintOptionContent.SetColumnSpan(comboBoxZusatzauftrag, 2);
        comboBoxZusatzauftrag.Location = new System.Drawing.Point(4, 59);
        comboBoxZusatzauftrag.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        comboBoxZusatzauftrag.Name = "comboBoxZusatzauftrag";
        comboBoxZusatzauftrag.Size = new System.Drawing.Size(114, 24);
        comboBoxZusatzauftrag.TabIndex = 31;
        comboBoxZusatzauftrag.Value = null;
        // 
        // printOptionOgZusammengefasst
        // 
        printOptionOgZusammengefasst.AccessibleRole = System.Windows.Forms.AccessibleRole.Clock;
        printOptionOgZusammengefasst.Dock = System.Windows.Forms.DockStyle.Fill;
        printOptionOgZusammengefasst.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        printOptionOgZusammengefasst.Location = new System.Drawing.Point(0, 212);
        printOptionOgZusammengefasst.Margin = new System.Windows.Forms.Padding(0);
        printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
        printOptionOgZusammengefasst.Size = new System.Drawing.Size(239, 118);
        printOptionOgZusammengefasst.TabIndex = 21;
        printOptionOgZusammengefasst.OgRestrictionChanged += printOptionOgZusammengefasst_OgRestrictionChanged;
        // 
        // tableLayoutPanelLeftCol
        // 
        tableLayoutPanelLeftCol.ColumnCount = 1;
        tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelLeftCol.Controls.Add(groupBoxPositionsdaten, 0, 0);
        tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelLeftCol.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
        tableLayoutPanelLeftCol.RowCount = 2;
        tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
        tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelLeftCol.Size = new System.Drawing.Size(239, 330);
        tableLayoutPanelLeftCol.TabIndex = 1;
        // 
        // groupBoxPositionsdaten
        // 
        groupBoxPositionsdaten.Controls.Add(tableLayoutPanelPositionData);
        groupBoxPositionsdaten.Dock = System.Windows.Forms.DockStyle.Fill;
        groupBoxPositionsdaten.Font = new System.Drawing.Font("Segoe UI", 9F);
        groupBoxPositionsdaten.ForeColor = System.Drawing.SystemColors.ControlText;
        groupBoxPositionsdaten.Location = new System.Drawing.Point(0, 0);
        groupBoxPositionsdaten.Margin = new System.Windows.Forms.Padding(0);
        groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
        groupBoxPositionsdaten.Padding = new System.Windows.Forms.Padding(0);
        groupBoxPositionsdaten.Size = new System.Drawing.Size(239, 299);
        groupBoxPositionsdaten.TabIndex = 20;
        groupBoxPositionsdaten.TabStop = false;
        groupBoxPositionsdaten.Text = "Positionsdaten";
        // 
        // tableLayoutPanelPositionData
        // 
        tableLayoutPanelPositionData.ColumnCount = 2;
        tableLayoutPanelPositionData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanelPositionData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        tableLayoutPanelPositionData.Controls.Add(checkBoxPreis, 0, 8);
        tableLayoutPanelPositionData.Controls.Add(checkBoxAkzMengen, 1, 7);
        tableLayoutPanelPositionData.Controls.Add(checkBoxMengen, 0, 7);
        tableLayoutPanelPositionData.Controls.Add(checkBoxLuecken, 0, 5);
        tableLayoutPanelPositionData.Controls.Add(checkBoxKommentar, 0, 4);
        tableLayoutPanelPositionData.Controls.Add(radioButtonLangtextNurZusatzpositionen, 1, 3);
        tableLayoutPanelPositionData.Controls.Add(checkBoxLangtext, 0, 2);
        tableLayoutPanelPositionData.Controls.Add(printOptionOgNumber, 0, 1);
        tableLayoutPanelPositionData.Controls.Add(printOptionHgNumber, 0, 0);
        tableLayoutPanelPositionData.Controls.Add(radioButtonLangtextAllePositionen, 1, 2);
        tableLayoutPanelPositionData.Controls.Add(checkBoxNotes, 1, 4);
        tableLayoutPanelPositionData.Controls.Add(checkBoxGrafik, 0, 6);
        tableLayoutPanelPositionData.Controls.Add(checkBoxGrafikCompress, 1, 6);
        tableLayoutPanelPositionData.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelPositionData.Location = new System.Drawing.Point(0, 16);
        tableLayoutPanelPositionData.Name = "tableLayoutPanelPositionData";
        tableLayoutPanelPositionData.RowCount = 9;
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelPositionData.Size = new System.Drawing.Size(239, 283);
        tableLayoutPanelPositionData.TabIndex = 12;
        // 
        // checkBoxPreis
        // 
        checkBoxPreis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxPreis.AutoSize = true;
        checkBoxPreis.Checked = true;
        checkBoxPreis.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxPreis.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxPreis.Location = new System.Drawing.Point(3, 244);
        checkBoxPreis.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxPreis.Name = "checkBoxPreis";
        checkBoxPreis.Size = new System.Drawing.Size(57, 39);
        checkBoxPreis.TabIndex = 11;
        checkBoxPreis.Text = "Preise";
        checkBoxPreis.UseVisualStyleBackColor = true;
        checkBoxPreis.CheckedChanged += checkBoxPreis_CheckedChanged;
        checkBoxPreis.EnabledChanged += checkBoxPreis_CheckedChanged;
        // 
        // checkBoxAkzMengen
        // 
        checkBoxAkzMengen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxAkzMengen.AutoSize = true;
        checkBoxAkzMengen.Checked = true;
        checkBoxAkzMengen.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxAkzMengen.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxAkzMengen.Location = new System.Drawing.Point(122, 218);
        checkBoxAkzMengen.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxAkzMengen.Name = "checkBoxAkzMengen";
        checkBoxAkzMengen.Size = new System.Drawing.Size(80, 26);
        checkBoxAkzMengen.TabIndex = 12;
        checkBoxAkzMengen.Text = "nach AKZ ";
        checkBoxAkzMengen.UseVisualStyleBackColor = true;
        // 
        // checkBoxMengen
        // 
        checkBoxMengen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxMengen.AutoSize = true;
        checkBoxMengen.Checked = true;
        checkBoxMengen.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxMengen.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxMengen.Location = new System.Drawing.Point(3, 218);
        checkBoxMengen.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxMengen.Name = "checkBoxMengen";
        checkBoxMengen.Size = new System.Drawing.Size(70, 26);
        checkBoxMengen.TabIndex = 4;
        checkBoxMengen.Text = "Mengen";
        checkBoxMengen.UseVisualStyleBackColor = true;
        checkBoxMengen.CheckedChanged += checkBoxMengen_CheckedChanged;
        // 
        // checkBoxLuecken
        // 
        checkBoxLuecken.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxLuecken.AutoSize = true;
        checkBoxLuecken.Checked = true;
        checkBoxLuecken.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxLuecken.Enabled = false;
        checkBoxLuecken.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxLuecken.Location = new System.Drawing.Point(3, 166);
        checkBoxLuecken.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxLuecken.Name = "checkBoxLuecken";
        checkBoxLuecken.Size = new System.Drawing.Size(64, 26);
        checkBoxLuecken.TabIndex = 3;
        checkBoxLuecken.Text = "Lücken";
        checkBoxLuecken.UseVisualStyleBackColor = true;
        // 
        // checkBoxKommentar
        // 
        checkBoxKommentar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxKommentar.AutoSize = true;
        checkBoxKommentar.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxKommentar.Location = new System.Drawing.Point(3, 140);
        checkBoxKommentar.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxKommentar.Name = "checkBoxKommentar";
        checkBoxKommentar.Size = new System.Drawing.Size(95, 26);
        checkBoxKommentar.TabIndex = 6;
        checkBoxKommentar.Text = "Kommentare";
        checkBoxKommentar.UseVisualStyleBackColor = true;
        // 
        // radioButtonLangtextNurZusatzpositionen
        // 
        radioButtonLangtextNurZusatzpositionen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        radioButtonLangtextNurZusatzpositionen.AutoSize = true;
        radioButtonLangtextNurZusatzpositionen.ForeColor = System.Drawing.SystemColors.ControlText;
        radioButtonLangtextNurZusatzpositionen.Location = new System.Drawing.Point(122, 114);
        radioButtonLangtextNurZusatzpositionen.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        radioButtonLangtextNurZusatzpositionen.Name = "radioButtonLangtextNurZusatzpositionen";
        radioButtonLangtextNurZusatzpositionen.Size = new System.Drawing.Size(77, 26);
        radioButtonLangtextNurZusatzpositionen.TabIndex = 8;
        radioButtonLangtextNurZusatzpositionen.Text = "nur Z-Pos";
        radioButtonLangtextNurZusatzpositionen.UseVisualStyleBackColor = true;
        // 
        // checkBoxLangtext
        // 
        checkBoxLangtext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxLangtext.AutoSize = true;
        checkBoxLangtext.Checked = true;
        checkBoxLangtext.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxLangtext.ForeColor = System.Drawing.SystemColors.ControlText;
        checkBoxLangtext.Location = new System.Drawing.Point(3, 88);
        checkBoxLangtext.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxLangtext.Name = "checkBoxLangtext";
        checkBoxLangtext.Size = new System.Drawing.Size(71, 26);
        checkBoxLangtext.TabIndex = 2;
        checkBoxLangtext.Text = "Langtext";
        checkBoxLangtext.UseVisualStyleBackColor = true;
        checkBoxLangtext.CheckedChanged += checkBoxLangtext_CheckedChanged;
        // 
        // printOptionOgNumber
        // 
        tableLayoutPanelPositionData.SetColumnSpan(printOptionOgNumber, 2);
        printOptionOgNumber.Dock = System.Windows.Forms.DockStyle.Fill;
        printOptionOgNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
        printOptionOgNumber.Location = new System.Drawing.Point(0, 44);
        printOptionOgNumber.Margin = new System.Windows.Forms.Padding(0);
        printOptionOgNumber.Name = "printOptionOgNumber";
        printOptionOgNumber.Size = new System.Drawing.Size(239, 44);
        printOptionOgNumber.TabIndex = 10;
        // 
        // printOptionHgNumber
        // 
        tableLayoutPanelPositionData.SetColumnSpan(printOptionHgNumber, 2);
        printOptionHgNumber.Dock = System.Windows.Forms.DockStyle.Fill;
        printOptionHgNumber.Font = new System.Drawing.Font("Segoe UI", 9F);
        printOptionHgNumber.Location = new System.Drawing.Point(0, 0);
        printOptionHgNumber.Margin = new System.Windows.Forms.Padding(0);
        printOptionHgNumber.Name = "printOptionHgNumber";
        printOptionHgNumber.Size = new System.Drawing.Size(239, 44);
        printOptionHgNumber.TabIndex = 9;
        // 
        // radioButtonLangtextAllePositionen
        // 
        radioButtonLangtextAllePositionen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        radioButtonLangtextAllePositionen.AutoSize = true;
        radioButtonLangtextAllePositionen.Checked = true;
        radioButtonLangtextAllePositionen.ForeColor = System.Drawing.SystemColors.ControlText;
        radioButtonLangtextAllePositionen.Location = new System.Drawing.Point(122, 88);
        radioButtonLangtextAllePositionen.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        radioButtonLangtextAllePositionen.Name = "radioButtonLangtextAllePositionen";
        radioButtonLangtextAllePositionen.Size = new System.Drawing.Size(102, 26);
        radioButtonLangtextAllePositionen.TabIndex = 7;
        radioButtonLangtextAllePositionen.TabStop = true;
        radioButtonLangtextAllePositionen.Text = "alle Positionen";
        radioButtonLangtextAllePositionen.UseVisualStyleBackColor = true;
        // 
        // checkBoxNotes
        // 
        checkBoxNotes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxNotes.AutoSize = true;
        checkBoxNotes.Location = new System.Drawing.Point(122, 140);
        checkBoxNotes.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxNotes.Name = "checkBoxNotes";
        checkBoxNotes.Size = new System.Drawing.Size(67, 26);
        checkBoxNotes.TabIndex = 13;
        checkBoxNotes.Text = "Notizen";
        checkBoxNotes.UseVisualStyleBackColor = true;
        // 
        // checkBoxGrafik
        // 
        checkBoxGrafik.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxGrafik.AutoSize = true;
        checkBoxGrafik.Checked = true;
        checkBoxGrafik.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxGrafik.Location = new System.Drawing.Point(3, 192);
        checkBoxGrafik.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxGrafik.Name = "checkBoxGrafik";
        checkBoxGrafik.Size = new System.Drawing.Size(70, 26);
        checkBoxGrafik.TabIndex = 14;
        checkBoxGrafik.Text = "Grafiken";
        checkBoxGrafik.UseVisualStyleBackColor = true;
        checkBoxGrafik.CheckedChanged += checkBoxGrafik_CheckedChanged;
        // 
        // checkBoxGrafikCompress
        // 
        checkBoxGrafikCompress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxGrafikCompress.AutoSize = true;
        checkBoxGrafikCompress.Location = new System.Drawing.Point(122, 192);
        checkBoxGrafikCompress.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
        checkBoxGrafikCompress.Name = "checkBoxGrafikCompress";
        checkBoxGrafikCompress.Size = new System.Drawing.Size(101, 26);
        checkBoxGrafikCompress.TabIndex = 15;
        checkBoxGrafikCompress.Text = "komprimieren";
        checkBoxGrafikCompress.UseVisualStyleBackColor = true;
        // 
        // TabPrintLvAngebot
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tableLayoutPanelMain);
        Name = "TabPrintLvAngebot";
        Size = new System.Drawing.Size(724, 626);
        tableLayoutPanelMain.ResumeLayout(false);
        tableLayoutPanelRightCol.ResumeLayout(false);
        groupBoxHeaderFooter.ResumeLayout(false);
        tableLayoutPanelHeaderFooter.ResumeLayout(false);
        tableLayoutPanelHeaderFooter.PerformLayout();
        groupBoxZusaetze.ResumeLayout(false);
        tableLayoutPanelZusaetze.ResumeLayout(false);
        tableLayoutPanelZusaetze.PerformLayout();
        tableLayoutPanelMiddleCol.ResumeLayout(false);
        groupBoxContent.ResumeLayout(false);
        tableLayoutPanelPrintOptionContent.ResumeLayout(false);
        tableLayoutPanelPrintOptionContent.PerformLayout();
        tableLayoutPanelLeftCol.ResumeLayout(false);
        groupBoxPositionsdaten.ResumeLayout(false);
        tableLayoutPanelPositionData.ResumeLayout(false);
        tableLayoutPanelPositionData.PerformLayout();
        ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain = null!;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightCol = null!;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMiddleCol = null!;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol = null!;
    private System.Windows.Forms.GroupBox groupBoxPositionsdaten = null!;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPositionData = null!;
    private System.Windows.Forms.CheckBox checkBoxPreis = null!;
    private System.Windows.Forms.CheckBox checkBoxAkzMengen = null!;
    private System.Windows.Forms.CheckBox checkBoxMengen = null!;
    private System.Windows.Forms.CheckBox checkBoxLuecken = null!;
    private System.Windows.Forms.CheckBox checkBoxKommentar = null!;
    private System.Windows.Forms.RadioButton radioButtonLangtextNurZusatzpositionen = null!;
    private System.Windows.Forms.CheckBox checkBoxLangtext = null!;
    private PrintOptionOgNumber printOptionOgNumber = null!;
    private PrintOptionHgNumber printOptionHgNumber = null!;
    private System.Windows.Forms.RadioButton radioButtonLangtextAllePositionen = null!;
    private System.Windows.Forms.GroupBox groupBoxContent = null!;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPrintOptionContent = null!;
    private System.Windows.Forms.CheckBox checkBoxEinschraenken = null!;
    private PrintOptionNumbering printOptionNumbering = null!;
    private System.Windows.Forms.GroupBox groupBoxZusaetze = null!;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelZusaetze = null!;
    private System.Windows.Forms.RadioButton radioButtonTableOfContentsEnd = null!;
    private System.Windows.Forms.RadioButton radioButtonTableOfContentsStart = null!;
    private System.Windows.Forms.CheckBox checkBoxTableOfContentsUlg = null!;
    private System.Windows.Forms.CheckBox checkBoxTableOfContents = null!;
    private System.Windows.Forms.CheckBox checkBoxSchlusstext = null!;
    private System.Windows.Forms.CheckBox checkBoxLBVertragsbestimmungen = null!;
    private System.Windows.Forms.GroupBox groupBoxHeaderFooter = null!;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeaderFooter = null!;
    private System.Windows.Forms.CheckBox checkBoxPreisbasis = null!;
    private System.Windows.Forms.CheckBox checkBoxSpaltenueberschrift = null!;
    /// <summary>
    /// This is public, so code outside the control can reach the variant selector.
    /// </summary>
    public ComboBoxVariante comboBoxVariante = null!;
    private PrintOptionDate printOptionDate1 = null!;
    private PrintOptionOgZusammengefasst printOptionOgZusammengefasst = null!;
    private System.Windows.Forms.CheckBox checkBoxPrintUnusedPos = null!;
    private GroupSelector groupSelector = null!;
    private System.Windows.Forms.CheckBox checkBoxPrintCurrency = null!;
    private System.Windows.Forms.CheckBox checkBoxPrintAngebotsfrist = null!;
    private System.Windows.Forms.CheckBox checkBoxNotes = null!;
    private System.Windows.Forms.CheckBox checkBoxGrafik = null!;
    private System.Windows.Forms.CheckBox checkBoxGrafikCompress = null!;
    private ZusammenstellungControl _zusammenstellungControl = null!;
    private PrintOptionDocs printOptionDocs = null!;
    private PrintOptionDeckblatt printOptionDeckblatt = null!;
    private System.Windows.Forms.CheckBox checkBoxSchlusstextPageBreak = null!;
    /// <summary>
    /// This is protected, so derived classes can show or use the Sollmengen option in their
    /// Abrechnung layout.
    /// </summary>
    protected System.Windows.Forms.CheckBox checkBoxUseEstimatedSollMengen = null!;
    private ComboBoxZusatzauftrag comboBoxZusatzauftrag = null!;

    #endregion
}
