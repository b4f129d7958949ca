/*
 * Binds a WinForms print-options tab to a DruckParamsPositionLvAusschreibung. SetForm reads the
 * parameter object into checkboxes, radio buttons and embedded option controls, and SaveForm
 * writes the control states back. LogicProject.SetStructureInfo fills _sir, and the controls are
 * repopulated only when _sir reports UpdateRequired. Changing the group restriction, the selected
 * group or the OG summary runs ResetForm: it saves, reinitialises and reloads while keeping the
 * chosen variant group, then raises FormValueUpdated. FormIsLoading mutes those handlers during
 * loading, and ApplyDynamicLayout hides rows and shrinks column heights according to the structure
 * and the project's variants.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Properties;
using LanbeVio.UiControls;
using AVALibrary.PrintUi.TabFormat.Components;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using AVALibrary.Selectors;
using AvaButton = LanbeVio.UiControls.AvaButton;
using Res = AVALibrary.Properties.Resources;

namespace AVALibrary.PrintUi.TabPrint;

public class TabPrintLvAusschreibung : AvaUserControl, IPrintOptionsInterface
{
    /// <summary>
    /// Is true only while SetForm assigns control values, so handlers that would save or reset the
    /// form return early instead of reacting to programmatic changes.
    /// </summary>
    public bool FormIsLoading { get; set; }

    /// <summary>
    /// Raised after a HG or OG number change has been saved, and at the end of every ResetForm, so
    /// the owner can react to the new parameter values.
    /// </summary>
    public event EventHandler FormValueUpdated;

    /// <summary>
    /// Placeholder error sink until SetForm replaces it with the caller's AvaError; ResetForm and
    /// the number handlers pass this field on.
    /// </summary>
    private AvaError _ae = new(Res.TabPrint_OptionsAusschreibung);
    /// <summary>
    /// Variant group used to decide whether eventual positions exist; SetForm takes it from the
    /// project unless _keepCurrentVg is set, and the variant combo box overwrites it.
    /// </summary>
    public Variantengruppe CurrentVg;
    /// <summary>
    /// Set only for the duration of ResetForm's SetForm call, so a variant chosen in the combo box
    /// survives the reload.
    /// </summary>
    private bool _keepCurrentVg;
    private DataControl _dc;
    private DruckParamsPositionLvAusschreibung _dp;
    private bool _akzAreExisting;
    /// <summary>
    /// These four flags are only stored by the SetLayout helpers and SetForm; ApplyDynamicLayout
    /// turns them into hidden rows and reduced heights.
    /// </summary>
    private bool _showHgNumber = true;
    private bool _showOgNumber = true;
    private bool _showOgSummary = true;
    private bool _showVariantSelector = true;
    /// <summary>
    /// Passed by ref to SetStructureInfo on every SetForm; its HighestType drives which rows and
    /// options are available, and UpdateRequired decides whether controls are refilled.
    /// </summary>
    private StructureInfoResult _sir;

    private IContainer components;
    private TableLayoutPanel tableLayoutPanelMain;
    private TableLayoutPanel tableLayoutPanelMiddleCol;
    private TableLayoutPanel tableLayoutPanelLeftCol;
    private GroupBox groupBoxPositionsdaten;
    private GroupBox groupBoxContent;
    private TableLayoutPanel tableLayoutPanelContent;
    private GroupSelector groupSelector;
    private CheckBox checkBoxEinschraenken;
    private ComboBoxVariante comboBoxVariante;
    private TableLayoutPanel tableLayoutPanelRightCol;
    private GroupBox groupBoxNummering;
    private TableLayoutPanel tableLayoutPanelNumbering;
    private RadioButton radioButtonPosNummer;
    private RadioButton radioButtonPosnummerUndFortlaufendeNummer;
    private RadioButton radioButtonFortlaufendeNummer;
    private GroupBox groupBoxZusaetze;
    private GroupBox groupBoxHeaderFooter;
    private TableLayoutPanel tableLayoutPanelHeaderFooter;
    private CheckBox checkBoxPreisbasis;
    private CheckBox checkBoxSpaltenueberschrift;
    private PrintOptionDate printOptionDate1;
    private PrintOptionOgZusammengefasst printOptionOgZusammengefasst;
    private TableLayoutPanel tableLayoutPanelPrintOptionPositionData;
    private CheckBox checkBoxPreisleisten;
    private CheckBox checkBoxAkzMengen;
    private CheckBox checkBoxMengen;
    private CheckBox checkBoxLuecken;
    private CheckBox checkBoxKommentar;
    private RadioButton radioButtonLangtextNurZusatzpositionen;
    private CheckBox checkBoxLangtext;
    private PrintOptionOgNumber printOptionOgNumber;
    private PrintOptionHgNumber printOptionHgNumber;
    private RadioButton radioButtonLangtextAllePositionen;
    private CheckBox checkBoxCurrency;
    private CheckBox checkBoxAngebotsfrist;
    private CheckBox checkBoxNotes;
    private CheckBox checkBoxGrafik;
    private ZusammenstellungControl _zusammenstellungControl;
    private TableLayoutPanel tableLayoutPanelZusaetze;
    private RadioButton radioButtonTableOfContentsEnd;
    private RadioButton radioButtonTableOfContentsStart;
    private CheckBox checkBoxTableOfContentsUlg;
    private CheckBox checkBoxTableOfContents;
    private CheckBox checkBoxSchlusstext;
    private CheckBox checkBoxLBVertragsbestimmungen;
    private PrintOptionDocs printOptionDocs;
    private PrintOptionDeckblatt printOptionDeckblatt;
    private CheckBox checkBoxSchlusstextPageBreak;
    private CheckBox checkBoxPrintEventual;
    private CheckBox checkBoxMbMengen;
    private AvaButton buttonMengenberechnung;
    private CheckBox checkBoxGrafikCompress;

    public TabPrintLvAusschreibung()
    {
        InitializeComponent();
        // Created before any SetForm, because SetStructureInfo receives it by reference and the
        // layout code reads its fields.
        _sir = new StructureInfoResult();
        printOptionHgNumber.RadioButtonChecked += PrintOptionHgNumberOnRadioButtonChecked;
        printOptionOgNumber.RadioButtonChecked += PrintOptionOgNumberOnRadioButtonChecked;
        // Runs after InitializeComponent, so the designer-built controls exist when the baseline
        // is captured.
        CaptureDesignerLayoutBaseline();
    }

    /// <summary>
    /// Re-runs the flag-driven layout whenever the base class applies its DPI layout, so hidden
    /// rows stay hidden.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        ApplyDynamicLayout();
    }

    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
        _dp = dp as DruckParamsPositionLvAusschreibung;
        // A parameter object of another type leaves the form and all fields unchanged and reports
        // nothing, unlike SaveForm, which reports an error.
        if (_dp == null)
        {
            return;
        }

        _dc = dc;
        _ae = ae;
        if (!_keepCurrentVg)
            CurrentVg = _dc.Project.CurrentVariantengruppe;
        // Controls only whether the "nach AKZ" checkbox is visible, via
        // SetLayoutprintOptionPositionData.
        _akzAreExisting = _dc.Project.AkzCol.Count > 0;
        // Uses the Mengen checkbox state from before this load; checkBoxMengen_CheckedChanged
        // recomputes it if the assignment further down changes that checkbox.
        checkBoxMbMengen.Enabled = GetMbMengenEnabled();

        // Must be set before any Checked assignment below, because handlers such as
        // checkBoxEinschraenken_CheckedChanged would otherwise call ResetForm recursively.
        FormIsLoading = true;
        // The group index is passed only when the restriction is enabled; otherwise an empty
        // string is passed, so the structure is evaluated for the whole project.
        LogicProject.SetStructureInfo(ref _sir, dc.Config, _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "", _dc.Project, null, null, ae);

        if (_sir.UpdateRequired)
        {
            printOptionHgNumber.SetForm(_dp);
            printOptionOgNumber.SetForm(_dp);
            // The HG number row is shown only when the highest type is Hg, and the OG row when the
            // highest type is Og or anything ordered before it in PosTyp.
            SetLayoutprintOptionPositionData(_sir.HighestType == PosTyp.Hg, _sir.HighestType <= PosTyp.Og);
            #region Langtext
            // NoLangtext only clears the checkbox, so the two radio buttons keep whatever state
            // they had.
            switch (_dp.PrintModeLangtext)
            {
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
            #endregion
            checkBoxKommentar.Checked = _dp.PrintKommentar;
            checkBoxNotes.Checked = _dp.PrintNotiz;
            checkBoxLuecken.Checked = _dp.PrintLueckentexte;
            checkBoxGrafik.Checked = _dp.PrintGrafik;
            checkBoxGrafikCompress.Checked = _dp.CompressGrafik;
            checkBoxMengen.Checked = _dp.PrintMenge;
            checkBoxAkzMengen.Checked = _dp.PrintAkzMengen;
            checkBoxMbMengen.Checked = _dp.PrintMengeMb;
            checkBoxPreisleisten.Checked = _dp.PrintPreisleiste;

            printOptionOgZusammengefasst.SetFormLayout();
            printOptionOgZusammengefasst.SetForm(_dp, _sir.CanUniteOgs);
            printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
            // The OG summary is usable only when the highest structure type is ordered before Lg;
            // the same test sets _showOgSummary after this block.
            printOptionOgZusammengefasst.Enabled = _sir.HighestType < PosTyp.Lg;
            SetLayoutprintOptionContent();
            comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(dc.Project, VarType.All, true, false), false, CurrentVg);
            comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;
            groupSelector.InitControl(dc.Project, GroupSelector.Mode.AllGroups, false);
            #region Eventual
            checkBoxEinschraenken.Checked = _dp.PosRestrictionEnabled;
            checkBoxPrintEventual.Checked = _dp.PrintUnusedPositions;
            // Eventual positions are judged for CurrentVg, which may be the variant kept across a
            // ResetForm rather than the project's current one.
            checkBoxPrintEventual.Enabled = dc.Project.Positions.HasEventualPositions(CurrentVg);
            groupSelector.Enabled = checkBoxEinschraenken.Checked;
            // An empty index leaves the group selector on its existing selection.
            if (!string.IsNullOrEmpty(_dp.PosRestrictionGroupIndex))
            {
                groupSelector.SelectPosition(new PositionsIndexClass(dc.Project, _dp.PosRestrictionGroupIndex, ae));
            }
            #endregion
            _zusammenstellungControl.SetControl(_dc, _dp, new ZusammenstellungControl.ZusammenstellungUiSettings(_dc.Project.Positions, _dc.ConfigPrg.UiP, PrintOutputType.LvAusschreibung));
            #region Nummerierung
            // A PrintModeNummer value matching none of these three branches leaves the radio
            // buttons as they were.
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
            #endregion

            printOptionDeckblatt.SetControl(_dp);
            printOptionDocs.SetControl(_dc.Project.ProjektDirectoryPath, Globals.PathWorkDocuments, _dp);
            #region Zusätze
            checkBoxLBVertragsbestimmungen.Checked = _dp.PrintLbVertragsbestimmungen;
            checkBoxTableOfContents.Checked = _dp.PrintToc != PrintInhaltsverzeichnis.None;
            radioButtonTableOfContentsStart.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.Start;
            // End is also selected when the TOC is off. For example, PrintToc None leaves the TOC
            // checkbox unchecked with End preset, and re-enabling the TOC then defaults to the
            // end.
            radioButtonTableOfContentsEnd.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.End || _dp.PrintToc == PrintInhaltsverzeichnis.None;
            checkBoxTableOfContentsUlg.Checked = _dp.PrintTocSecondLevel;
            checkBoxSchlusstext.Checked = _dp.PrintSchlusstext;
            checkBoxSchlusstextPageBreak.Checked = _dp.PrintSchlusstextPageBreak;
            #endregion
            checkBoxSpaltenueberschrift.Checked = _dp.PrintSpaltenueberschrift;
            printOptionDate1.SetForm(_dp);
            #region Header Footer
            checkBoxPreisbasis.Checked = _dp.PrintPreisbasisDate;
            checkBoxAngebotsfrist.Checked = _dp.PrintAngebotsfrist;
            checkBoxCurrency.Checked = _dp.PrintCurrencyInHeader;
            #endregion
        }

        // Computed outside the update block, so the OG summary row follows the structure even when
        // the controls were not refilled.
        _showOgSummary = _sir.HighestType < PosTyp.Lg;

        // Layout is applied before FormIsLoading is cleared, so no handler reacts to the layout
        // changes.
        ApplyDynamicLayout();
        _zusammenstellungControl.UpdateOptionsSetExternal(_sir.HighestType, _dp.PrintByKgs);
        FormIsLoading = false;
    }

    public void SaveForm(DruckParams dp, AvaError ae)
    {
        // The parameter object is re-bound here too, so SaveForm may be called with a different
        // object than the one last loaded.
        _dp = dp as DruckParamsPositionLvAusschreibung;
        if (_dp == null)
        {
            ae.OnError("Tab Print", ErrorType.Error, Res.TabPrint_WrongConfigurationObjectLoaded);
            return;
        }
        printOptionHgNumber.SaveForm(_dp);
        printOptionOgNumber.SaveForm(_dp);
        #region Langtext
        // An unchecked Langtext always yields NoLangtext, whatever radio button is selected.
        if (!checkBoxLangtext.Checked)
        {
            _dp.PrintModeLangtext = PrintContentLangtext.NoLangtext;
        }
        else
        {
            _dp.PrintModeLangtext = radioButtonLangtextNurZusatzpositionen.Checked ? PrintContentLangtext.OnlyZPos : PrintContentLangtext.FullLangtext;
        }
        #endregion
        _dp.PrintKommentar = checkBoxKommentar.Checked;
        _dp.PrintNotiz = checkBoxNotes.Checked;
        _dp.PrintLueckentexte = checkBoxLuecken.Checked;
        _dp.PrintGrafik = checkBoxGrafik.Checked;
        _dp.CompressGrafik = checkBoxGrafikCompress.Checked;
        _dp.PrintMenge = checkBoxMengen.Checked;
        _dp.PrintAkzMengen = checkBoxAkzMengen.Checked;
        _dp.PrintMengeMb = checkBoxMbMengen.Checked;
        // Stored only if the checkbox is also enabled, i.e. while Mengen is checked; a checked but
        // disabled box saves false.
        _dp.PrintPreisleiste = checkBoxPreisleisten.Checked && checkBoxPreisleisten.Enabled;
        printOptionOgZusammengefasst.SaveForm(_dp);
        _dp.PosRestrictionEnabled = checkBoxEinschraenken.Checked;
        _dp.PrintUnusedPositions = checkBoxPrintEventual.Checked;
        // If restriction is on but the selector holds no LeistungsPosition, the previously stored
        // group index is kept.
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

        // A disabled Zusammenstellung control forces PrintEndSumme off; otherwise the control
        // writes its own settings into the object it was given in SetControl.
        if (!_zusammenstellungControl.Enabled)
        {
            _dp.SettingsEndZus.PrintEndSumme = false;
        }
        else
        {
            _zusammenstellungControl.SaveControl();
        }
        #region Nummerierung
        // With none of the three radio buttons checked, PrintModeNummer keeps its previous value.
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
        #endregion
        printOptionDeckblatt.SaveControl(_dp);
        printOptionDocs.SaveControl(dp);
        #region Zusätze
        _dp.PrintLbVertragsbestimmungen = checkBoxLBVertragsbestimmungen.Checked;
        // Starts at None, so an unchecked TOC, or a checked TOC with neither radio selected, saves
        // None.
        _dp.PrintToc = PrintInhaltsverzeichnis.None;
        if (checkBoxTableOfContents.Checked)
        {
            if (radioButtonTableOfContentsStart.Checked)
            {
                _dp.PrintToc = PrintInhaltsverzeichnis.Start;
            }
            else if (radioButtonTableOfContentsEnd.Checked)
            {
                _dp.PrintToc = PrintInhaltsverzeichnis.End;
            }
        }
        // Second-level entries are stored as true only when a TOC is actually printed.
        _dp.PrintTocSecondLevel = checkBoxTableOfContentsUlg.Checked && _dp.PrintToc != PrintInhaltsverzeichnis.None;
        _dp.PrintSchlusstext = checkBoxSchlusstext.Checked;
        _dp.PrintSchlusstextPageBreak = checkBoxSchlusstextPageBreak.Checked;
        #endregion
        _dp.PrintSpaltenueberschrift = checkBoxSpaltenueberschrift.Checked;
        printOptionDate1.SaveForm(_dp);
        #region Header Footer
        _dp.PrintPreisbasisDate = checkBoxPreisbasis.Checked;
        _dp.PrintAngebotsfrist = checkBoxAngebotsfrist.Checked;
        _dp.PrintCurrencyInHeader = checkBoxCurrency.Checked;
        #endregion
    }

    /// <summary>
    /// Sets edit params
    /// </summary>
    /// <param name="dp"></param>
    public void ReInit(DruckParamsPositionLvAusschreibung dp)
    {
        _dp = dp;
        // Clears the highest structure type before the next SetStructureInfo call, and lets the
        // Zusammenstellung control re-bind to the parameters.
        _sir.HighestType = PosTyp.None;
        _zusammenstellungControl.ReInitControl(dp);
    }

    /// <summary>
    /// The order matters: save the UI into _dp, reinitialise, then reload with _keepCurrentVg set
    /// so the chosen variant is not reset. The finally clears the flag even if SetForm throws, and
    /// listeners are notified only after the reload.
    /// </summary>
    private void ResetForm()
    {
        SaveForm(_dp, _ae);
        ReInit(_dp);
        _keepCurrentVg = true;
        try
        {
            SetForm(_dc, _dp, _ae);
        }
        finally
        {
            _keepCurrentVg = false;
        }
        FormValueUpdated?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Only records the flags and AKZ visibility; rows are hidden later by ApplyDynamicLayout.
    /// </summary>
    private void SetLayoutprintOptionPositionData(bool setHg, bool setOg)
    {
        _showHgNumber = setHg;
        _showOgNumber = setOg;
        checkBoxAkzMengen.Visible = _akzAreExisting;
    }

    /// <summary>
    /// The variant selector is shown only when the project has at least one variant.
    /// </summary>
    private void SetLayoutprintOptionContent()
    {
        _showVariantSelector = _dc.Project.Varianten.Count > 0;
        comboBoxVariante.Visible = _showVariantSelector;
    }

    private void ApplyDynamicLayout()
    {
        // Without a window handle, nothing is resized; the stored flags are applied on a later
        // call.
        if (!IsHandleCreated)
        {
            return;
        }

        tableLayoutPanelMain.SuspendLayout();
        try
        {
            _ = DpiLayout.SetTableLayoutRowVisible(tableLayoutPanelPrintOptionPositionData, 0, _showHgNumber);
            _ = DpiLayout.SetTableLayoutRowVisible(tableLayoutPanelPrintOptionPositionData, 1, _showOgNumber);
            // Hidden rows subtract their baseline heights. At designer scale, hiding both 44-pixel
            // number rows gives 88, so the left column's 329-pixel first row becomes 241; Math.Max
            // keeps it from going negative.
            int optionsHeightDiff = (_showHgNumber ? 0 : DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPrintOptionPositionData, 0))
                + (_showOgNumber ? 0 : DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPrintOptionPositionData, 1));
            int leftColBaseHeight = Math.Max(0, DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, 0) - optionsHeightDiff);
            tableLayoutPanelLeftCol.RowStyles[0].Height = leftColBaseHeight;

            _ = DpiLayout.SetTableLayoutRowVisible(tableLayoutPanelContent, 0, _showVariantSelector);
            // At designer scale, hiding the 30-pixel variant row turns the middle column's
            // 159-pixel first row into 129.
            int middleColContentHeightDiff = _showVariantSelector ? 0 : DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelContent, 0);
            int middleColBaseHeight = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelMiddleCol, 0) - middleColContentHeightDiff;
            tableLayoutPanelMiddleCol.RowStyles[0].Height = Math.Max(0, middleColBaseHeight);

            // The value returned when toggling the OG summary row is added to the middle column's
            // first row height. The main row takes the larger of that sum and the left column
            // height, so neither column is clipped.
            int middleColOgSummaryHeightDiff = DpiLayout.SetTableLayoutRowVisible(tableLayoutPanelMiddleCol, 1, _showOgSummary);
            tableLayoutPanelMain.RowStyles[0].Height = Math.Max(leftColBaseHeight, tableLayoutPanelMiddleCol.RowStyles[0].Height + middleColOgSummaryHeightDiff);
        }
        finally
        {
            // ResumeLayout(true) forces an immediate layout pass with the new row heights.
            tableLayoutPanelMain.ResumeLayout(true);
        }
    }

    /// <summary>
    /// Saves and notifies on each OG number choice, except while SetForm is filling the controls;
    /// the HG handler below does the same.
    /// </summary>
    private void PrintOptionOgNumberOnRadioButtonChecked(object sender, EventArgs e)
    {
        if (FormIsLoading)
        {
            return;
        }
        SaveForm(_dp, _ae);
        FormValueUpdated?.Invoke(this, EventArgs.Empty);
    }

    private void PrintOptionHgNumberOnRadioButtonChecked(object sender, EventArgs e)
    {
        if (FormIsLoading)
        {
            return;
        }
        SaveForm(_dp, _ae);
        FormValueUpdated?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// While Langtext is on, the scope radios and Kommentar are enabled, and Lücken is forced on
    /// and locked. Turning Langtext off clears Kommentar and disables Grafiken.
    /// </summary>
    private void checkBoxLangtext_CheckedChanged(object sender, EventArgs e)
    {
        bool val = radioButtonLangtextNurZusatzpositionen.Enabled = checkBoxKommentar.Enabled = checkBoxLangtext.Checked;
        radioButtonLangtextAllePositionen.Enabled = val;
        if (checkBoxLangtext.Checked)
        {
            checkBoxLuecken.Checked = true;
        }
        checkBoxLuecken.Enabled = !checkBoxLangtext.Checked;
        if (checkBoxKommentar.Checked && !checkBoxLangtext.Checked)
        {
            checkBoxKommentar.Checked = false;
        }
        if (checkBoxLangtext.Checked)
        {
            checkBoxLuecken.Checked = true;
        }

        checkBoxGrafik.Enabled = checkBoxLangtext.Checked;
    }

    private void checkBoxGrafik_CheckedChanged(object sender, EventArgs e)
    {
        // Compression is offered only when graphics are both checked and enabled.
        checkBoxGrafikCompress.Enabled = checkBoxGrafik.Checked && checkBoxGrafik.Enabled;
    }

    private void checkBoxMengen_CheckedChanged(object sender, EventArgs e)
    {
        // Preisleisten depend on Mengen and are cleared when Mengen is turned off; the MB option
        // is recomputed because it also requires Mengen.
        checkBoxPreisleisten.Enabled = checkBoxMengen.Checked;
        checkBoxMbMengen.Enabled = GetMbMengenEnabled();
        if (!checkBoxMengen.Checked)
        {
            checkBoxPreisleisten.Checked = false;
        }
    }

    /// <summary>
    /// For example, with three OGs and a saved PrintModeOg other than OgZusammengefasst, the result
    /// is false. It reads the OG mode from _dp, not from the live OG control, so it reflects the
    /// last saved value.
    /// </summary>
    private bool GetMbMengenEnabled()
    {
        return _dc.Project.GetMb() != null /*MB vorhanden*/
            && _dc.Project.GetMb().Count > 0 /*enthält auch EInträge*/
            && checkBoxMengen.Checked /*Menge ist angegeben*/
            && _dc.AccessControl.IsAnyModuleOwned(ProgramModule.Mbm) /* Mbm-Modul ist vorhanden*/
            && (_dc.Project.Obergruppen.Count < 2 || _dp.PrintModeOg == PrintContentOGs.OgZusammengefasst); // OG-Zusammenfassung OFF oder Spiegel-OG
    }

    private void checkBoxMbMengen_CheckedChanged(object sender, EventArgs e)
    {
        // The calculation dialog can be opened only while MB quantities are selected.
        buttonMengenberechnung.Enabled = checkBoxMbMengen.Checked;
    }

    private void buttonMengenberechnung_Click(object sender, EventArgs e)
    {
        // The modal dialog works on the same _dc and _dp instances as this tab.
        var frm = new FormSubMbPrint(_dc, _dp);
        frm.ShowDialog();
    }

    private void checkBoxPreis_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A change to the OG restriction can alter the structure info, so the whole form is saved and
    /// rebuilt.
    /// </summary>
    private void printOptionOgZusammengefasst_OgRestrictionChanged(object sender, EventArgs e)
    {
        if (!FormIsLoading)
        {
            ResetForm();
        }
    }

    private void checkBoxEinschraenken_CheckedChanged(object sender, EventArgs e)
    {
        if (FormIsLoading)
        {
            return;
        }
        // The selector is enabled before the reset, so SaveForm inside ResetForm sees the new
        // restriction state.
        groupSelector.Enabled = checkBoxEinschraenken.Checked;
        ResetForm();
    }

    private void groupSelector_SelectedLpChanged(object sender, EventArgs e)
    {
        if (!FormIsLoading)
        {
            ResetForm();
        }
    }

    /// <summary>
    /// Only updates the variant group and the eventual-position checkbox; nothing is saved or
    /// signalled until a later save or ResetForm.
    /// </summary>
    private void ComboBoxVarianteOnValueChanged(object sender, EventArgsTyped<Variantengruppe> e)
    {
        CurrentVg = e.Value;
        checkBoxPrintEventual.Enabled = _dc.Project.Positions.HasEventualPositions(CurrentVg);
    }

    private void checkBoxTableOfContents_CheckedChanged(object sender, EventArgs e)
    {
        // Placement and second-level options are enabled only while a TOC is requested.
        bool val = radioButtonTableOfContentsEnd.Enabled = radioButtonTableOfContentsStart.Enabled = checkBoxTableOfContents.Checked;
        checkBoxTableOfContentsUlg.Enabled = val;
    }

    private void checkBoxSchlusstext_CheckedChanged(object sender, EventArgs e)
    {
        // The page-break option is enabled only with the closing text.
        checkBoxSchlusstextPageBreak.Enabled = checkBoxSchlusstext.Checked;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Builds three fixed-width columns: position data on the left, content plus the OG summary in
    /// the middle, and numbering, extras and header/footer on the right. The Zusammenstellung
    /// control spans the first two columns of the second row, and the absolute row heights set here
    /// are the ones ApplyDynamicLayout later reduces.
    /// </summary>
    private void InitializeComponent()
    {
            tableLayoutPanelMain = new TableLayoutPanel();
            tableLayoutPanelMiddleCol = new TableLayoutPanel();
            groupBoxContent = new GroupBox();
            tableLayoutPanelContent = new TableLayoutPanel();
            groupSelector = new Selectors.GroupSelector();
            checkBoxEinschraenken = new CheckBox();
            comboBoxVariante = new ComboBoxVariante();
            checkBoxPrintEventual = new CheckBox();
            printOptionOgZusammengefasst = new PrintOptionOgZusammengefasst();
            _zusammenstellungControl = new ZusammenstellungControl();
            tableLayoutPanelLeftCol = new TableLayoutPanel();
            groupBoxPositionsdaten = new GroupBox();
            tableLayoutPanelPrintOptionPositionData = new TableLayoutPanel();
            checkBoxAkzMengen = new CheckBox();
            checkBoxMengen = new CheckBox();
            checkBoxLuecken = new CheckBox();
            checkBoxKommentar = new CheckBox();
            radioButtonLangtextNurZusatzpositionen = new RadioButton();
            checkBoxLangtext = new CheckBox();
            printOptionOgNumber = new PrintOptionOgNumber();
            printOptionHgNumber = new PrintOptionHgNumber();
            radioButtonLangtextAllePositionen = new RadioButton();
            checkBoxNotes = new CheckBox();
            checkBoxGrafik = new CheckBox();
            checkBoxGrafikCompress = new CheckBox();
            checkBoxPreisleisten = new CheckBox();
            checkBoxMbMengen = new CheckBox();
            buttonMengenberechnung = new AvaButton();
            tableLayoutPanelRightCol = new TableLayoutPanel();
            groupBoxHeaderFooter = new GroupBox();
            tableLayoutPanelHeaderFooter = new TableLayoutPanel();
            checkBoxCurrency = new CheckBox();
            checkBoxPreisbasis = new CheckBox();
            checkBoxSpaltenueberschrift = new CheckBox();
            printOptionDate1 = new PrintOptionDate();
            checkBoxAngebotsfrist = new CheckBox();
            groupBoxNummering = new GroupBox();
            tableLayoutPanelNumbering = new TableLayoutPanel();
            radioButtonPosNummer = new RadioButton();
            radioButtonPosnummerUndFortlaufendeNummer = new RadioButton();
            radioButtonFortlaufendeNummer = new RadioButton();
            groupBoxZusaetze = new GroupBox();
            tableLayoutPanelZusaetze = new TableLayoutPanel();
            checkBoxTableOfContents = new CheckBox();
            checkBoxLBVertragsbestimmungen = new CheckBox();
            printOptionDocs = new PrintOptionDocs();
            printOptionDeckblatt = new PrintOptionDeckblatt();
            checkBoxSchlusstext = new CheckBox();
            checkBoxTableOfContentsUlg = new CheckBox();
            radioButtonTableOfContentsStart = new RadioButton();
            radioButtonTableOfContentsEnd = new RadioButton();
            checkBoxSchlusstextPageBreak = new CheckBox();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelMiddleCol.SuspendLayout();
            groupBoxContent.SuspendLayout();
            tableLayoutPanelContent.SuspendLayout();
            tableLayoutPanelLeftCol.SuspendLayout();
            groupBoxPositionsdaten.SuspendLayout();
            tableLayoutPanelPrintOptionPositionData.SuspendLayout();
            tableLayoutPanelRightCol.SuspendLayout();
            groupBoxHeaderFooter.SuspendLayout();
            tableLayoutPanelHeaderFooter.SuspendLayout();
            groupBoxNummering.SuspendLayout();
            tableLayoutPanelNumbering.SuspendLayout();
            groupBoxZusaetze.SuspendLayout();
            tableLayoutPanelZusaetze.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 239F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 239F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 246F));
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelMiddleCol, 1, 0);
            tableLayoutPanelMain.Controls.Add(_zusammenstellungControl, 0, 1);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightCol, 2, 0);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Location = new Point(0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 2;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 600F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.Size = new Size(724, 626);
            tableLayoutPanelMain.TabIndex = 0;
            // 
            // tableLayoutPanelMiddleCol
            // 
            tableLayoutPanelMiddleCol.ColumnCount = 1;
            tableLayoutPanelMiddleCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Controls.Add(groupBoxContent, 0, 0);
            tableLayoutPanelMiddleCol.Controls.Add(printOptionOgZusammengefasst, 0, 1);
            tableLayoutPanelMiddleCol.Dock = DockStyle.Fill;
            tableLayoutPanelMiddleCol.Location = new Point(239, 0);
            tableLayoutPanelMiddleCol.Margin = new Padding(0);
            tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
            tableLayoutPanelMiddleCol.RowCount = 3;
            tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 159F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 118F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Size = new Size(239, 600);
            tableLayoutPanelMiddleCol.TabIndex = 3;
            // 
            // groupBoxContent
            // 
            groupBoxContent.Controls.Add(tableLayoutPanelContent);
            groupBoxContent.Dock = DockStyle.Fill;
            groupBoxContent.Location = new Point(0, 0);
            groupBoxContent.Margin = new Padding(0);
            groupBoxContent.Name = "groupBoxContent";
            groupBoxContent.Padding = new Padding(0);
            groupBoxContent.Size = new Size(239, 159);
            groupBoxContent.TabIndex = 21;
            groupBoxContent.TabStop = false;
            groupBoxContent.Text = "Inhalt";
            // 
            // tableLayoutPanelContent
            // 
            tableLayoutPanelContent.ColumnCount = 1;
            tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelContent.Controls.Add(groupSelector, 0, 3);
            tableLayoutPanelContent.Controls.Add(checkBoxEinschraenken, 0, 2);
            tableLayoutPanelContent.Controls.Add(comboBoxVariante, 0, 0);
            tableLayoutPanelContent.Controls.Add(checkBoxPrintEventual, 0, 1);
            tableLayoutPanelContent.Dock = DockStyle.Fill;
            tableLayoutPanelContent.Location = new Point(0, 16);
            tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            tableLayoutPanelContent.RowCount = 4;
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelContent.Size = new Size(239, 143);
            tableLayoutPanelContent.TabIndex = 29;
            // 
            // groupSelector
            // 
            groupSelector.Dock = DockStyle.Top;
            groupSelector.EnableUlg = false;
            groupSelector.HideStichwort = false;
            groupSelector.Location = new Point(2, 82);
            groupSelector.Margin = new Padding(2, 0, 2, 2);
            groupSelector.MinimumSize = new Size(336, 46);
            groupSelector.Name = "groupSelector";
            groupSelector.Size = new Size(336, 46);
            groupSelector.TabIndex = 26;
            groupSelector.SelectedPosChanged += groupSelector_SelectedLpChanged;
            // 
            // checkBoxEinschraenken
            // 
            checkBoxEinschraenken.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxEinschraenken.AutoSize = true;
            checkBoxEinschraenken.Checked = true;
            checkBoxEinschraenken.CheckState = CheckState.Checked;
            checkBoxEinschraenken.Location = new Point(4, 56);
            checkBoxEinschraenken.Margin = new Padding(4, 0, 2, 0);
            checkBoxEinschraenken.Name = "checkBoxEinschraenken";
            checkBoxEinschraenken.Size = new Size(129, 26);
            checkBoxEinschraenken.TabIndex = 27;
            checkBoxEinschraenken.Text = "Inhalt einschränken";
            checkBoxEinschraenken.UseVisualStyleBackColor = true;
            checkBoxEinschraenken.CheckedChanged += checkBoxEinschraenken_CheckedChanged;
            // 
            // comboBoxVariante
            // 
            comboBoxVariante.Dock = DockStyle.Fill;
            comboBoxVariante.Location = new Point(5, 3);
            comboBoxVariante.Margin = new Padding(5, 3, 5, 3);
            comboBoxVariante.Name = "comboBoxVariante";
            comboBoxVariante.Size = new Size(229, 24);
            comboBoxVariante.TabIndex = 28;
            comboBoxVariante.Value = null;
            // 
            // checkBoxPrintEventual
            // 
            checkBoxPrintEventual.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPrintEventual.AutoSize = true;
            checkBoxPrintEventual.Location = new Point(3, 30);
            checkBoxPrintEventual.Margin = new Padding(3, 0, 3, 0);
            checkBoxPrintEventual.Name = "checkBoxPrintEventual";
            checkBoxPrintEventual.Size = new Size(173, 26);
            checkBoxPrintEventual.TabIndex = 29;
            checkBoxPrintEventual.Text = "Eventualpositionen drucken";
            checkBoxPrintEventual.UseVisualStyleBackColor = true;
            // 
            // printOptionOgZusammengefasst
            // 
            printOptionOgZusammengefasst.Dock = DockStyle.Fill;
            printOptionOgZusammengefasst.Font = new Font("Segoe UI", 9.5F);
            printOptionOgZusammengefasst.Location = new Point(0, 159);
            printOptionOgZusammengefasst.Margin = new Padding(0);
            printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
            printOptionOgZusammengefasst.Size = new Size(239, 118);
            printOptionOgZusammengefasst.TabIndex = 17;
            printOptionOgZusammengefasst.OgRestrictionChanged += printOptionOgZusammengefasst_OgRestrictionChanged;
            // 
            // _zusammenstellungControl
            // 
            tableLayoutPanelMain.SetColumnSpan(_zusammenstellungControl, 2);
            _zusammenstellungControl.Dock = DockStyle.Fill;
            _zusammenstellungControl.Location = new Point(0, 600);
            _zusammenstellungControl.Margin = new Padding(0);
            _zusammenstellungControl.Name = "_zusammenstellungControl";
            _zusammenstellungControl.Size = new Size(478, 26);
            _zusammenstellungControl.TabIndex = 22;
            // 
            // tableLayoutPanelLeftCol
            // 
            tableLayoutPanelLeftCol.ColumnCount = 1;
            tableLayoutPanelLeftCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Controls.Add(groupBoxPositionsdaten, 0, 0);
            tableLayoutPanelLeftCol.Dock = DockStyle.Fill;
            tableLayoutPanelLeftCol.Location = new Point(0, 0);
            tableLayoutPanelLeftCol.Margin = new Padding(0);
            tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            tableLayoutPanelLeftCol.RowCount = 2;
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 329F));
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Size = new Size(239, 600);
            tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // groupBoxPositionsdaten
            // 
            groupBoxPositionsdaten.Controls.Add(tableLayoutPanelPrintOptionPositionData);
            groupBoxPositionsdaten.Dock = DockStyle.Fill;
            groupBoxPositionsdaten.ForeColor = SystemColors.ControlText;
            groupBoxPositionsdaten.Location = new Point(0, 0);
            groupBoxPositionsdaten.Margin = new Padding(0);
            groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
            groupBoxPositionsdaten.Padding = new Padding(0);
            groupBoxPositionsdaten.Size = new Size(239, 329);
            groupBoxPositionsdaten.TabIndex = 16;
            groupBoxPositionsdaten.TabStop = false;
            groupBoxPositionsdaten.Text = "Positionsdaten";
            // 
            // tableLayoutPanelPrintOptionPositionData
            // 
            tableLayoutPanelPrintOptionPositionData.ColumnCount = 3;
            tableLayoutPanelPrintOptionPositionData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            tableLayoutPanelPrintOptionPositionData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanelPrintOptionPositionData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelPrintOptionPositionData.Controls.Add(checkBoxAkzMengen, 2, 7);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(checkBoxMengen, 0, 7);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(checkBoxLuecken, 0, 5);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(checkBoxKommentar, 0, 4);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(radioButtonLangtextNurZusatzpositionen, 2, 3);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(checkBoxLangtext, 0, 2);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(printOptionOgNumber, 0, 1);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(printOptionHgNumber, 0, 0);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(radioButtonLangtextAllePositionen, 2, 2);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(checkBoxNotes, 2, 4);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(checkBoxGrafik, 0, 6);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(checkBoxGrafikCompress, 2, 6);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(checkBoxPreisleisten, 0, 9);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(checkBoxMbMengen, 0, 8);
            tableLayoutPanelPrintOptionPositionData.Controls.Add(buttonMengenberechnung, 1, 8);
            tableLayoutPanelPrintOptionPositionData.Dock = DockStyle.Fill;
            tableLayoutPanelPrintOptionPositionData.Location = new Point(0, 16);
            tableLayoutPanelPrintOptionPositionData.Name = "tableLayoutPanelPrintOptionPositionData";
            tableLayoutPanelPrintOptionPositionData.RowCount = 10;
            tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelPrintOptionPositionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPrintOptionPositionData.Size = new Size(239, 313);
            tableLayoutPanelPrintOptionPositionData.TabIndex = 12;
            // 
            // checkBoxAkzMengen
            // 
            checkBoxAkzMengen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxAkzMengen.AutoSize = true;
            checkBoxAkzMengen.Checked = true;
            checkBoxAkzMengen.CheckState = CheckState.Checked;
            checkBoxAkzMengen.ForeColor = SystemColors.ControlText;
            checkBoxAkzMengen.Location = new Point(124, 218);
            checkBoxAkzMengen.Margin = new Padding(4, 0, 2, 0);
            checkBoxAkzMengen.Name = "checkBoxAkzMengen";
            checkBoxAkzMengen.Size = new Size(80, 26);
            checkBoxAkzMengen.TabIndex = 12;
            checkBoxAkzMengen.Text = "nach AKZ ";
            checkBoxAkzMengen.UseVisualStyleBackColor = true;
            // 
            // checkBoxMengen
            // 
            checkBoxMengen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxMengen.AutoSize = true;
            checkBoxMengen.Checked = true;
            checkBoxMengen.CheckState = CheckState.Checked;
            tableLayoutPanelPrintOptionPositionData.SetColumnSpan(checkBoxMengen, 2);
            checkBoxMengen.ForeColor = SystemColors.ControlText;
            checkBoxMengen.Location = new Point(4, 218);
            checkBoxMengen.Margin = new Padding(4, 0, 2, 0);
            checkBoxMengen.Name = "checkBoxMengen";
            checkBoxMengen.Size = new Size(70, 26);
            checkBoxMengen.TabIndex = 4;
            checkBoxMengen.Text = "Mengen";
            checkBoxMengen.UseVisualStyleBackColor = true;
            checkBoxMengen.CheckedChanged += checkBoxMengen_CheckedChanged;
            // 
            // checkBoxLuecken
            // 
            checkBoxLuecken.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxLuecken.AutoSize = true;
            checkBoxLuecken.Checked = true;
            checkBoxLuecken.CheckState = CheckState.Checked;
            tableLayoutPanelPrintOptionPositionData.SetColumnSpan(checkBoxLuecken, 2);
            checkBoxLuecken.Enabled = false;
            checkBoxLuecken.ForeColor = SystemColors.ControlText;
            checkBoxLuecken.Location = new Point(4, 166);
            checkBoxLuecken.Margin = new Padding(4, 0, 2, 0);
            checkBoxLuecken.Name = "checkBoxLuecken";
            checkBoxLuecken.Size = new Size(64, 26);
            checkBoxLuecken.TabIndex = 3;
            checkBoxLuecken.Text = "Lücken";
            checkBoxLuecken.UseVisualStyleBackColor = true;
            // 
            // checkBoxKommentar
            // 
            checkBoxKommentar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxKommentar.AutoSize = true;
            tableLayoutPanelPrintOptionPositionData.SetColumnSpan(checkBoxKommentar, 2);
            checkBoxKommentar.ForeColor = SystemColors.ControlText;
            checkBoxKommentar.Location = new Point(4, 140);
            checkBoxKommentar.Margin = new Padding(4, 0, 2, 0);
            checkBoxKommentar.Name = "checkBoxKommentar";
            checkBoxKommentar.Size = new Size(95, 26);
            checkBoxKommentar.TabIndex = 6;
            checkBoxKommentar.Text = "Kommentare";
            checkBoxKommentar.UseVisualStyleBackColor = true;
            // 
            // radioButtonLangtextNurZusatzpositionen
            // 
            radioButtonLangtextNurZusatzpositionen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonLangtextNurZusatzpositionen.AutoSize = true;
            radioButtonLangtextNurZusatzpositionen.ForeColor = SystemColors.ControlText;
            radioButtonLangtextNurZusatzpositionen.Location = new Point(124, 114);
            radioButtonLangtextNurZusatzpositionen.Margin = new Padding(4, 0, 2, 0);
            radioButtonLangtextNurZusatzpositionen.Name = "radioButtonLangtextNurZusatzpositionen";
            radioButtonLangtextNurZusatzpositionen.Size = new Size(77, 26);
            radioButtonLangtextNurZusatzpositionen.TabIndex = 8;
            radioButtonLangtextNurZusatzpositionen.Text = "nur Z-Pos";
            radioButtonLangtextNurZusatzpositionen.UseVisualStyleBackColor = true;
            // 
            // checkBoxLangtext
            // 
            checkBoxLangtext.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxLangtext.AutoSize = true;
            checkBoxLangtext.Checked = true;
            checkBoxLangtext.CheckState = CheckState.Checked;
            tableLayoutPanelPrintOptionPositionData.SetColumnSpan(checkBoxLangtext, 2);
            checkBoxLangtext.ForeColor = SystemColors.ControlText;
            checkBoxLangtext.Location = new Point(4, 88);
            checkBoxLangtext.Margin = new Padding(4, 0, 2, 0);
            checkBoxLangtext.Name = "checkBoxLangtext";
            checkBoxLangtext.Size = new Size(71, 26);
            checkBoxLangtext.TabIndex = 2;
            checkBoxLangtext.Text = "Langtext";
            checkBoxLangtext.UseVisualStyleBackColor = true;
            checkBoxLangtext.CheckedChanged += checkBoxLangtext_CheckedChanged;
            // 
            // printOptionOgNumber
            // 
            tableLayoutPanelPrintOptionPositionData.SetColumnSpan(printOptionOgNumber, 3);
            printOptionOgNumber.Dock = DockStyle.Fill;
            printOptionOgNumber.Font = new Font("Segoe UI", 9.5F);
            printOptionOgNumber.Location = new Point(0, 44);
            printOptionOgNumber.Margin = new Padding(0);
            printOptionOgNumber.Name = "printOptionOgNumber";
            printOptionOgNumber.Size = new Size(239, 44);
            printOptionOgNumber.TabIndex = 10;
            // 
            // printOptionHgNumber
            // 
            tableLayoutPanelPrintOptionPositionData.SetColumnSpan(printOptionHgNumber, 3);
            printOptionHgNumber.Dock = DockStyle.Fill;
            printOptionHgNumber.Font = new Font("Segoe UI", 9F);
            printOptionHgNumber.Location = new Point(0, 0);
            printOptionHgNumber.Margin = new Padding(0);
            printOptionHgNumber.Name = "printOptionHgNumber";
            printOptionHgNumber.Size = new Size(239, 44);
            printOptionHgNumber.TabIndex = 9;
            // 
            // radioButtonLangtextAllePositionen
            // 
            radioButtonLangtextAllePositionen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonLangtextAllePositionen.AutoSize = true;
            radioButtonLangtextAllePositionen.Checked = true;
            radioButtonLangtextAllePositionen.ForeColor = SystemColors.ControlText;
            radioButtonLangtextAllePositionen.Location = new Point(124, 88);
            radioButtonLangtextAllePositionen.Margin = new Padding(4, 0, 2, 0);
            radioButtonLangtextAllePositionen.Name = "radioButtonLangtextAllePositionen";
            radioButtonLangtextAllePositionen.Size = new Size(102, 26);
            radioButtonLangtextAllePositionen.TabIndex = 7;
            radioButtonLangtextAllePositionen.TabStop = true;
            radioButtonLangtextAllePositionen.Text = "alle Positionen";
            radioButtonLangtextAllePositionen.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotes
            // 
            checkBoxNotes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxNotes.AutoSize = true;
            checkBoxNotes.Location = new Point(123, 140);
            checkBoxNotes.Margin = new Padding(3, 0, 3, 0);
            checkBoxNotes.Name = "checkBoxNotes";
            checkBoxNotes.Size = new Size(67, 26);
            checkBoxNotes.TabIndex = 13;
            checkBoxNotes.Text = "Notizen";
            checkBoxNotes.UseVisualStyleBackColor = true;
            // 
            // checkBoxGrafik
            // 
            checkBoxGrafik.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxGrafik.AutoSize = true;
            checkBoxGrafik.Checked = true;
            checkBoxGrafik.CheckState = CheckState.Checked;
            tableLayoutPanelPrintOptionPositionData.SetColumnSpan(checkBoxGrafik, 2);
            checkBoxGrafik.Location = new Point(3, 192);
            checkBoxGrafik.Margin = new Padding(3, 0, 3, 0);
            checkBoxGrafik.Name = "checkBoxGrafik";
            checkBoxGrafik.Size = new Size(70, 26);
            checkBoxGrafik.TabIndex = 14;
            checkBoxGrafik.Text = "Grafiken";
            checkBoxGrafik.UseVisualStyleBackColor = true;
            checkBoxGrafik.CheckedChanged += checkBoxGrafik_CheckedChanged;
            // 
            // checkBoxGrafikCompress
            // 
            checkBoxGrafikCompress.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxGrafikCompress.AutoSize = true;
            checkBoxGrafikCompress.Location = new Point(123, 192);
            checkBoxGrafikCompress.Margin = new Padding(3, 0, 3, 0);
            checkBoxGrafikCompress.Name = "checkBoxGrafikCompress";
            checkBoxGrafikCompress.Size = new Size(98, 26);
            checkBoxGrafikCompress.TabIndex = 15;
            checkBoxGrafikCompress.Text = "Grafik kompr.";
            checkBoxGrafikCompress.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreisleisten
            // 
            checkBoxPreisleisten.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPreisleisten.AutoSize = true;
            checkBoxPreisleisten.Checked = true;
            checkBoxPreisleisten.CheckState = CheckState.Checked;
            tableLayoutPanelPrintOptionPositionData.SetColumnSpan(checkBoxPreisleisten, 2);
            checkBoxPreisleisten.ForeColor = SystemColors.ControlText;
            checkBoxPreisleisten.Location = new Point(4, 274);
            checkBoxPreisleisten.Margin = new Padding(4, 0, 2, 0);
            checkBoxPreisleisten.Name = "checkBoxPreisleisten";
            checkBoxPreisleisten.Size = new Size(85, 39);
            checkBoxPreisleisten.TabIndex = 5;
            checkBoxPreisleisten.Text = "Preisleisten";
            checkBoxPreisleisten.UseVisualStyleBackColor = true;
            checkBoxPreisleisten.CheckedChanged += checkBoxPreis_CheckedChanged;
            checkBoxPreisleisten.EnabledChanged += checkBoxPreis_CheckedChanged;
            // 
            // checkBoxMbMengen
            // 
            checkBoxMbMengen.Anchor = AnchorStyles.Left;
            checkBoxMbMengen.AutoSize = true;
            checkBoxMbMengen.Enabled = false;
            checkBoxMbMengen.ForeColor = SystemColors.ControlText;
            checkBoxMbMengen.Location = new Point(24, 252);
            checkBoxMbMengen.Margin = new Padding(24, 2, 2, 2);
            checkBoxMbMengen.Name = "checkBoxMbMengen";
            checkBoxMbMengen.Size = new Size(15, 14);
            checkBoxMbMengen.TabIndex = 16;
            checkBoxMbMengen.UseVisualStyleBackColor = true;
            checkBoxMbMengen.CheckedChanged += checkBoxMbMengen_CheckedChanged;
            // 
            // buttonMengenberechnung
            // 
            tableLayoutPanelPrintOptionPositionData.SetColumnSpan(buttonMengenberechnung, 2);
            buttonMengenberechnung.Enabled = false;
            buttonMengenberechnung.Location = new Point(53, 247);
            buttonMengenberechnung.Name = "buttonMengenberechnung";
            buttonMengenberechnung.Role = ButtonRole.Conversion;
            buttonMengenberechnung.Size = new Size(140, 24);
            buttonMengenberechnung.TabIndex = 17;
            buttonMengenberechnung.Text = "Mengenberechnung";
            buttonMengenberechnung.UseVisualStyleBackColor = true;
            buttonMengenberechnung.Click += buttonMengenberechnung_Click;
            // 
            // tableLayoutPanelRightCol
            // 
            tableLayoutPanelRightCol.ColumnCount = 1;
            tableLayoutPanelRightCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelRightCol.Controls.Add(groupBoxHeaderFooter, 0, 2);
            tableLayoutPanelRightCol.Controls.Add(groupBoxNummering, 0, 0);
            tableLayoutPanelRightCol.Controls.Add(groupBoxZusaetze, 0, 1);
            tableLayoutPanelRightCol.Dock = DockStyle.Fill;
            tableLayoutPanelRightCol.Location = new Point(478, 0);
            tableLayoutPanelRightCol.Margin = new Padding(0);
            tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            tableLayoutPanelRightCol.RowCount = 4;
            tableLayoutPanelMain.SetRowSpan(tableLayoutPanelRightCol, 2);
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 123F));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 320F));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 185F));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelRightCol.Size = new Size(246, 626);
            tableLayoutPanelRightCol.TabIndex = 2;
            // 
            // groupBoxHeaderFooter
            // 
            groupBoxHeaderFooter.Controls.Add(tableLayoutPanelHeaderFooter);
            groupBoxHeaderFooter.Dock = DockStyle.Fill;
            groupBoxHeaderFooter.Location = new Point(0, 441);
            groupBoxHeaderFooter.Margin = new Padding(0);
            groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
            groupBoxHeaderFooter.Padding = new Padding(0);
            groupBoxHeaderFooter.Size = new Size(246, 185);
            groupBoxHeaderFooter.TabIndex = 22;
            groupBoxHeaderFooter.TabStop = false;
            groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
            // 
            // tableLayoutPanelHeaderFooter
            // 
            tableLayoutPanelHeaderFooter.ColumnCount = 3;
            tableLayoutPanelHeaderFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 105F));
            tableLayoutPanelHeaderFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 129F));
            tableLayoutPanelHeaderFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelHeaderFooter.Controls.Add(checkBoxCurrency, 0, 3);
            tableLayoutPanelHeaderFooter.Controls.Add(checkBoxPreisbasis, 0, 2);
            tableLayoutPanelHeaderFooter.Controls.Add(checkBoxSpaltenueberschrift, 0, 0);
            tableLayoutPanelHeaderFooter.Controls.Add(printOptionDate1, 0, 1);
            tableLayoutPanelHeaderFooter.Controls.Add(checkBoxAngebotsfrist, 1, 2);
            tableLayoutPanelHeaderFooter.Dock = DockStyle.Fill;
            tableLayoutPanelHeaderFooter.Location = new Point(0, 16);
            tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
            tableLayoutPanelHeaderFooter.RowCount = 4;
            tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 78F));
            tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelHeaderFooter.Size = new Size(246, 169);
            tableLayoutPanelHeaderFooter.TabIndex = 5;
            // 
            // checkBoxCurrency
            // 
            checkBoxCurrency.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxCurrency.AutoSize = true;
            checkBoxCurrency.ForeColor = SystemColors.ControlText;
            checkBoxCurrency.Location = new Point(4, 130);
            checkBoxCurrency.Margin = new Padding(4, 0, 2, 0);
            checkBoxCurrency.Name = "checkBoxCurrency";
            checkBoxCurrency.Size = new Size(75, 39);
            checkBoxCurrency.TabIndex = 7;
            checkBoxCurrency.Text = "Währung";
            checkBoxCurrency.UseVisualStyleBackColor = true;
            // 
            // checkBoxPreisbasis
            // 
            checkBoxPreisbasis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPreisbasis.AutoSize = true;
            checkBoxPreisbasis.ForeColor = SystemColors.ControlText;
            checkBoxPreisbasis.Location = new Point(4, 104);
            checkBoxPreisbasis.Margin = new Padding(4, 0, 2, 0);
            checkBoxPreisbasis.Name = "checkBoxPreisbasis";
            checkBoxPreisbasis.Size = new Size(77, 26);
            checkBoxPreisbasis.TabIndex = 4;
            checkBoxPreisbasis.Text = "Preisbasis";
            checkBoxPreisbasis.UseVisualStyleBackColor = true;
            // 
            // checkBoxSpaltenueberschrift
            // 
            checkBoxSpaltenueberschrift.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxSpaltenueberschrift.AutoSize = true;
            checkBoxSpaltenueberschrift.Checked = true;
            checkBoxSpaltenueberschrift.CheckState = CheckState.Checked;
            tableLayoutPanelHeaderFooter.SetColumnSpan(checkBoxSpaltenueberschrift, 3);
            checkBoxSpaltenueberschrift.ForeColor = SystemColors.ControlText;
            checkBoxSpaltenueberschrift.Location = new Point(4, 0);
            checkBoxSpaltenueberschrift.Margin = new Padding(4, 0, 2, 0);
            checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
            checkBoxSpaltenueberschrift.Size = new Size(122, 26);
            checkBoxSpaltenueberschrift.TabIndex = 0;
            checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
            checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
            // 
            // printOptionDate1
            // 
            tableLayoutPanelHeaderFooter.SetColumnSpan(printOptionDate1, 3);
            printOptionDate1.Dock = DockStyle.Fill;
            printOptionDate1.Font = new Font("Segoe UI", 9.5F);
            printOptionDate1.Location = new Point(0, 26);
            printOptionDate1.Margin = new Padding(0);
            printOptionDate1.Name = "printOptionDate1";
            printOptionDate1.Size = new Size(246, 78);
            printOptionDate1.TabIndex = 5;
            // 
            // checkBoxAngebotsfrist
            // 
            checkBoxAngebotsfrist.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxAngebotsfrist.AutoSize = true;
            checkBoxAngebotsfrist.ForeColor = SystemColors.ControlText;
            checkBoxAngebotsfrist.Location = new Point(127, 104);
            checkBoxAngebotsfrist.Margin = new Padding(4, 0, 2, 0);
            checkBoxAngebotsfrist.Name = "checkBoxAngebotsfrist";
            checkBoxAngebotsfrist.Size = new Size(97, 26);
            checkBoxAngebotsfrist.TabIndex = 6;
            checkBoxAngebotsfrist.Text = "Angebotsfrist";
            checkBoxAngebotsfrist.UseVisualStyleBackColor = true;
            // 
            // groupBoxNummering
            // 
            groupBoxNummering.Controls.Add(tableLayoutPanelNumbering);
            groupBoxNummering.Dock = DockStyle.Fill;
            groupBoxNummering.Location = new Point(0, 0);
            groupBoxNummering.Margin = new Padding(0);
            groupBoxNummering.Name = "groupBoxNummering";
            groupBoxNummering.Padding = new Padding(0);
            groupBoxNummering.Size = new Size(246, 123);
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
            tableLayoutPanelNumbering.Size = new Size(246, 107);
            tableLayoutPanelNumbering.TabIndex = 13;
            // 
            // radioButtonPosNummer
            // 
            radioButtonPosNummer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonPosNummer.AutoSize = true;
            radioButtonPosNummer.Checked = true;
            radioButtonPosNummer.ForeColor = SystemColors.ControlText;
            radioButtonPosNummer.Location = new Point(4, 0);
            radioButtonPosNummer.Margin = new Padding(4, 0, 2, 0);
            radioButtonPosNummer.Name = "radioButtonPosNummer";
            radioButtonPosNummer.Size = new Size(119, 26);
            radioButtonPosNummer.TabIndex = 11;
            radioButtonPosNummer.TabStop = true;
            radioButtonPosNummer.Text = "Positionsnummer";
            radioButtonPosNummer.UseVisualStyleBackColor = true;
            // 
            // radioButtonPosnummerUndFortlaufendeNummer
            // 
            radioButtonPosnummerUndFortlaufendeNummer.Anchor = AnchorStyles.Left;
            radioButtonPosnummerUndFortlaufendeNummer.AutoSize = true;
            radioButtonPosnummerUndFortlaufendeNummer.ForeColor = SystemColors.ControlText;
            radioButtonPosnummerUndFortlaufendeNummer.Location = new Point(4, 62);
            radioButtonPosnummerUndFortlaufendeNummer.Margin = new Padding(4, 2, 2, 2);
            radioButtonPosnummerUndFortlaufendeNummer.Name = "radioButtonPosnummerUndFortlaufendeNummer";
            radioButtonPosnummerUndFortlaufendeNummer.Size = new Size(143, 34);
            radioButtonPosnummerUndFortlaufendeNummer.TabIndex = 12;
            radioButtonPosnummerUndFortlaufendeNummer.Text = "Positionsnummer und\r\nfortlaufende Nummer\r\n";
            radioButtonPosnummerUndFortlaufendeNummer.UseVisualStyleBackColor = true;
            // 
            // radioButtonFortlaufendeNummer
            // 
            radioButtonFortlaufendeNummer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonFortlaufendeNummer.AutoSize = true;
            radioButtonFortlaufendeNummer.ForeColor = SystemColors.ControlText;
            radioButtonFortlaufendeNummer.Location = new Point(4, 26);
            radioButtonFortlaufendeNummer.Margin = new Padding(4, 0, 2, 0);
            radioButtonFortlaufendeNummer.Name = "radioButtonFortlaufendeNummer";
            radioButtonFortlaufendeNummer.Size = new Size(143, 26);
            radioButtonFortlaufendeNummer.TabIndex = 9;
            radioButtonFortlaufendeNummer.Text = "Fortlaufende Nummer";
            radioButtonFortlaufendeNummer.UseVisualStyleBackColor = true;
            // 
            // groupBoxZusaetze
            // 
            groupBoxZusaetze.Controls.Add(tableLayoutPanelZusaetze);
            groupBoxZusaetze.Dock = DockStyle.Fill;
            groupBoxZusaetze.Location = new Point(0, 123);
            groupBoxZusaetze.Margin = new Padding(0);
            groupBoxZusaetze.Name = "groupBoxZusaetze";
            groupBoxZusaetze.Padding = new Padding(0);
            groupBoxZusaetze.Size = new Size(246, 318);
            groupBoxZusaetze.TabIndex = 21;
            groupBoxZusaetze.TabStop = false;
            groupBoxZusaetze.Text = "Zusätze";
            // 
            // tableLayoutPanelZusaetze
            // 
            tableLayoutPanelZusaetze.ColumnCount = 3;
            tableLayoutPanelZusaetze.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            tableLayoutPanelZusaetze.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 104F));
            tableLayoutPanelZusaetze.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelZusaetze.Controls.Add(checkBoxTableOfContents, 0, 3);
            tableLayoutPanelZusaetze.Controls.Add(checkBoxLBVertragsbestimmungen, 0, 2);
            tableLayoutPanelZusaetze.Controls.Add(printOptionDocs, 0, 1);
            tableLayoutPanelZusaetze.Controls.Add(printOptionDeckblatt, 0, 0);
            tableLayoutPanelZusaetze.Controls.Add(checkBoxSchlusstext, 0, 6);
            tableLayoutPanelZusaetze.Controls.Add(checkBoxTableOfContentsUlg, 0, 4);
            tableLayoutPanelZusaetze.Controls.Add(radioButtonTableOfContentsStart, 0, 5);
            tableLayoutPanelZusaetze.Controls.Add(radioButtonTableOfContentsEnd, 1, 5);
            tableLayoutPanelZusaetze.Controls.Add(checkBoxSchlusstextPageBreak, 1, 6);
            tableLayoutPanelZusaetze.Dock = DockStyle.Fill;
            tableLayoutPanelZusaetze.Location = new Point(0, 16);
            tableLayoutPanelZusaetze.Name = "tableLayoutPanelZusaetze";
            tableLayoutPanelZusaetze.RowCount = 7;
            tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 104F));
            tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelZusaetze.Size = new Size(246, 302);
            tableLayoutPanelZusaetze.TabIndex = 1;
            // 
            // checkBoxTableOfContents
            // 
            checkBoxTableOfContents.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxTableOfContents.AutoSize = true;
            checkBoxTableOfContents.Checked = true;
            checkBoxTableOfContents.CheckState = CheckState.Checked;
            tableLayoutPanelZusaetze.SetColumnSpan(checkBoxTableOfContents, 3);
            checkBoxTableOfContents.ForeColor = SystemColors.ControlText;
            checkBoxTableOfContents.Location = new Point(4, 185);
            checkBoxTableOfContents.Margin = new Padding(4, 0, 2, 0);
            checkBoxTableOfContents.Name = "checkBoxTableOfContents";
            checkBoxTableOfContents.Size = new Size(119, 26);
            checkBoxTableOfContents.TabIndex = 5;
            checkBoxTableOfContents.Text = "Inhaltsverzeichnis";
            checkBoxTableOfContents.UseVisualStyleBackColor = true;
            checkBoxTableOfContents.CheckedChanged += checkBoxTableOfContents_CheckedChanged;
            // 
            // checkBoxLBVertragsbestimmungen
            // 
            checkBoxLBVertragsbestimmungen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxLBVertragsbestimmungen.AutoSize = true;
            tableLayoutPanelZusaetze.SetColumnSpan(checkBoxLBVertragsbestimmungen, 3);
            checkBoxLBVertragsbestimmungen.ForeColor = SystemColors.ControlText;
            checkBoxLBVertragsbestimmungen.Location = new Point(4, 159);
            checkBoxLBVertragsbestimmungen.Margin = new Padding(4, 0, 2, 0);
            checkBoxLBVertragsbestimmungen.Name = "checkBoxLBVertragsbestimmungen";
            checkBoxLBVertragsbestimmungen.Size = new Size(167, 26);
            checkBoxLBVertragsbestimmungen.TabIndex = 5;
            checkBoxLBVertragsbestimmungen.Text = "LB-Vertragsbestimmungen";
            checkBoxLBVertragsbestimmungen.UseVisualStyleBackColor = true;
            // 
            // printOptionDocs
            // 
            tableLayoutPanelZusaetze.SetColumnSpan(printOptionDocs, 3);
            printOptionDocs.Dock = DockStyle.Fill;
            printOptionDocs.Location = new Point(0, 55);
            printOptionDocs.Margin = new Padding(0);
            printOptionDocs.Name = "printOptionDocs";
            printOptionDocs.Size = new Size(246, 104);
            printOptionDocs.TabIndex = 19;
            // 
            // printOptionDeckblatt
            // 
            tableLayoutPanelZusaetze.SetColumnSpan(printOptionDeckblatt, 3);
            printOptionDeckblatt.Dock = DockStyle.Fill;
            printOptionDeckblatt.Location = new Point(0, 0);
            printOptionDeckblatt.Margin = new Padding(0);
            printOptionDeckblatt.Name = "printOptionDeckblatt";
            printOptionDeckblatt.Size = new Size(246, 56);
            printOptionDeckblatt.TabIndex = 20;
            // 
            // checkBoxSchlusstext
            // 
            checkBoxSchlusstext.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxSchlusstext.AutoSize = true;
            checkBoxSchlusstext.ForeColor = SystemColors.ControlText;
            checkBoxSchlusstext.Location = new Point(4, 263);
            checkBoxSchlusstext.Margin = new Padding(4, 0, 2, 0);
            checkBoxSchlusstext.Name = "checkBoxSchlusstext";
            checkBoxSchlusstext.Size = new Size(84, 39);
            checkBoxSchlusstext.TabIndex = 7;
            checkBoxSchlusstext.Text = "Schlusstext";
            checkBoxSchlusstext.UseVisualStyleBackColor = true;
            checkBoxSchlusstext.CheckedChanged += checkBoxSchlusstext_CheckedChanged;
            // 
            // checkBoxTableOfContentsUlg
            // 
            checkBoxTableOfContentsUlg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxTableOfContentsUlg.AutoSize = true;
            checkBoxTableOfContentsUlg.Checked = true;
            checkBoxTableOfContentsUlg.CheckState = CheckState.Checked;
            tableLayoutPanelZusaetze.SetColumnSpan(checkBoxTableOfContentsUlg, 3);
            checkBoxTableOfContentsUlg.ForeColor = SystemColors.ControlText;
            checkBoxTableOfContentsUlg.Location = new Point(27, 211);
            checkBoxTableOfContentsUlg.Margin = new Padding(27, 0, 2, 0);
            checkBoxTableOfContentsUlg.Name = "checkBoxTableOfContentsUlg";
            checkBoxTableOfContentsUlg.Size = new Size(147, 26);
            checkBoxTableOfContentsUlg.TabIndex = 13;
            checkBoxTableOfContentsUlg.Text = "Unterleistungsgruppen";
            checkBoxTableOfContentsUlg.UseVisualStyleBackColor = true;
            // 
            // radioButtonTableOfContentsStart
            // 
            radioButtonTableOfContentsStart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonTableOfContentsStart.AutoSize = true;
            radioButtonTableOfContentsStart.Checked = true;
            radioButtonTableOfContentsStart.Location = new Point(27, 237);
            radioButtonTableOfContentsStart.Margin = new Padding(27, 0, 2, 0);
            radioButtonTableOfContentsStart.Name = "radioButtonTableOfContentsStart";
            radioButtonTableOfContentsStart.Size = new Size(86, 26);
            radioButtonTableOfContentsStart.TabIndex = 10;
            radioButtonTableOfContentsStart.TabStop = true;
            radioButtonTableOfContentsStart.Text = "Am Anfang";
            radioButtonTableOfContentsStart.UseVisualStyleBackColor = true;
            // 
            // radioButtonTableOfContentsEnd
            // 
            radioButtonTableOfContentsEnd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonTableOfContentsEnd.AutoSize = true;
            radioButtonTableOfContentsEnd.Location = new Point(127, 237);
            radioButtonTableOfContentsEnd.Margin = new Padding(4, 0, 2, 0);
            radioButtonTableOfContentsEnd.Name = "radioButtonTableOfContentsEnd";
            radioButtonTableOfContentsEnd.Size = new Size(73, 26);
            radioButtonTableOfContentsEnd.TabIndex = 11;
            radioButtonTableOfContentsEnd.Text = "Am Ende";
            radioButtonTableOfContentsEnd.UseVisualStyleBackColor = true;
            // 
            // checkBoxSchlusstextPageBreak
            // 
            checkBoxSchlusstextPageBreak.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxSchlusstextPageBreak.AutoSize = true;
            checkBoxSchlusstextPageBreak.Enabled = false;
            checkBoxSchlusstextPageBreak.Location = new Point(126, 263);
            checkBoxSchlusstextPageBreak.Margin = new Padding(3, 0, 3, 0);
            checkBoxSchlusstextPageBreak.Name = "checkBoxSchlusstextPageBreak";
            checkBoxSchlusstextPageBreak.Size = new Size(85, 39);
            checkBoxSchlusstextPageBreak.TabIndex = 21;
            checkBoxSchlusstextPageBreak.Text = "als Anhang";
            checkBoxSchlusstextPageBreak.UseVisualStyleBackColor = true;
            // 
            // TabPrintLvAusschreibung
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Name = "TabPrintLvAusschreibung";
            Size = new Size(724, 626);
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelMiddleCol.ResumeLayout(false);
            groupBoxContent.ResumeLayout(false);
            tableLayoutPanelContent.ResumeLayout(false);
            tableLayoutPanelContent.PerformLayout();
            tableLayoutPanelLeftCol.ResumeLayout(false);
            groupBoxPositionsdaten.ResumeLayout(false);
            tableLayoutPanelPrintOptionPositionData.ResumeLayout(false);
            tableLayoutPanelPrintOptionPositionData.PerformLayout();
            tableLayoutPanelRightCol.ResumeLayout(false);
            groupBoxHeaderFooter.ResumeLayout(false);
            tableLayoutPanelHeaderFooter.ResumeLayout(false);
            tableLayoutPanelHeaderFooter.PerformLayout();
            groupBoxNummering.ResumeLayout(false);
            tableLayoutPanelNumbering.ResumeLayout(false);
            tableLayoutPanelNumbering.PerformLayout();
            groupBoxZusaetze.ResumeLayout(false);
            tableLayoutPanelZusaetze.ResumeLayout(false);
            tableLayoutPanelZusaetze.PerformLayout();
            ResumeLayout(false);
    }

    #endregion
}
