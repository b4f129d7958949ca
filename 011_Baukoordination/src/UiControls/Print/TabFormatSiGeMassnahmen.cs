/*
 * Binds a SiGe measures print-parameter object to the format tab of the print dialog. SetForm
 * copies fonts, layout, page-break, indent and column-width settings from the parameters into the
 * controls, and SaveForm writes them back. Most handlers first call SaveForm so that `_dp` holds
 * the user's latest choices. They then call UpdateColWidths, which may recompute column widths
 * through the layout class and refresh the inputs. While SetForm fills the controls, FormIsLoading
 * is set so the checkbox and layout handlers skip this save-and-recalculate cycle.
 */
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.UiControls;
using LanbeVio.UiControls.FontDialog;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat.Components;
using Baukoordination.Properties;
using Baukoordination.Reporting;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Baukoordination.UiControls.Print;

public partial class TabFormatSiGeMassnahmen : AvaUserControl, IPrintOptionsInterface
{
    /// <summary>
    /// Supplies the configuration for CurrentDpSiGeMassnahmen and the font dialog. It is set only
    /// by SetForm, so it is null until SetForm has run.
    /// </summary>
    private DataControl _dc;
    private AvaError _ae;
    /// <summary>
    /// Font entries built from `_dp.FLeistungen` and `_dp.FBestimmungen` in SetForm. They are shown
    /// as the Stichwort and Inhalt groups of the simple font mode.
    /// </summary>
    private LanbeVio.Config.Datatypes.PrintFormatObject _fontStichwort;
    private LanbeVio.Config.Datatypes.PrintFormatObject _fontContent;
    /// <summary>
    /// Chooses which configuration object CurrentDpSiGeMassnahmen compares against. It is also the
    /// layout variant passed to LayoutParamsPositionSiGeMassnahmen.
    /// </summary>
    private PrintEnums.SiGePrintType _printType;
    /// <summary>
    /// Typed view of the DruckParams passed to SetForm or SaveForm. It stays null if the object has
    /// a different type, and most methods here read it without a null check.
    /// </summary>
    private DruckParamsPositionSiGeMassnahmen _dp;

    /// <summary>
    /// SetForm sets this to true and no shown code clears it. UpdateColWidths therefore also
    /// computes the Betroffenheit column section after every SetForm.
    /// </summary>
    private bool _btrfActive;

    public bool FormIsLoading { get; set; }

    /// <summary>
    /// Logical pixel sizes at the designer's base DPI. Each equals the matching absolute size in
    /// InitializeComponent, so ApplyCustomDpiLayout scales from the same baseline the designer
    /// used.
    /// </summary>
    public const int LogicalFontColumnWidth = 305;
    public const int LogicalTopOptionsHeight = 110;
    public const int LogicalLeftIndentHeight = 88;
    public const int LogicalRightIndentHeight = 62;
    public const int LogicalInputColumnWidth = 76;
    public const int LogicalUnitColumnWidth = 41;
    public const int LogicalColumnWidthInputUnitWidth = 48;

    public TabFormatSiGeMassnahmen()
    {
        InitializeComponent();
        // Runs after InitializeComponent because it needs the controls the designer has just
        // built.
        CaptureDesignerLayoutBaseline();

        // The flag is cleared here but remains true during the whole body of SetForm.
        FormIsLoading = false;
    }

    /// <summary>
    /// Rescales every absolute row and column style from the designer to the current DPI. Percent
    /// styles, such as the last row of each panel, keep filling the remaining space unchanged.
    /// </summary>
    protected override void ApplyCustomDpiLayout()
    {
        base.ApplyCustomDpiLayout();

        tableLayoutPanelMain.ColumnStyles[0].Width = DpiLayout.ScaleWidth(LogicalFontColumnWidth);

        tableLayoutPanelLeftCol.RowStyles[1].Height = DpiLayout.ScaleHeight(26);
        tableLayoutPanelRightCol.RowStyles[0].Height = DpiLayout.ScaleHeight(LogicalTopOptionsHeight);
        tableLayoutPanelRightCol.RowStyles[1].Height = DpiLayout.ScaleHeight(LogicalLeftIndentHeight);
        tableLayoutPanelRightCol.RowStyles[2].Height = DpiLayout.ScaleHeight(LogicalRightIndentHeight);

        // Only the two radio-button rows of the layout panel are fixed. Row 2 is the percent
        // filler.
        int[] topOptionRows = { 0, 1 };
        foreach (int row in topOptionRows)
        {
            tableLayoutPanelLayout.RowStyles[row].Height = DpiLayout.ScaleHeight(26);
        }

        // The three checkbox rows are fixed. Row 3 of the page-break panel is the percent filler.
        int[] pageBreakRows = { 0, 1, 2 };
        foreach (int row in pageBreakRows)
        {
            tableLayoutPanelPageBreak.RowStyles[row].Height = DpiLayout.ScaleHeight(26);
        }

        // The left indent panel has an alignment row above the manual row. The right one has only
        // the manual row.
        ApplyIndentLayout(tableLayoutPanelTextBlockLinks, true);
        ApplyIndentLayout(tableLayoutPanelTextBlockRechts, false);

        // Columns 1, 3 and 5 hold the unit labels. Columns 0, 2 and 4 are percent columns that
        // share the remaining width.
        tableLayoutPanelColWidths.ColumnStyles[1].Width = DpiLayout.ScaleWidth(LogicalColumnWidthInputUnitWidth);
        tableLayoutPanelColWidths.ColumnStyles[3].Width = DpiLayout.ScaleWidth(LogicalColumnWidthInputUnitWidth);
        tableLayoutPanelColWidths.ColumnStyles[5].Width = DpiLayout.ScaleWidth(LogicalColumnWidthInputUnitWidth);
        tableLayoutPanelColWidths.RowStyles[0].Height = DpiLayout.ScaleHeight(26);
        // Rows 1 to 8 are the label and input rows. Row 9 is the percent filler and is left
        // unscaled.
        for (int row = 1; row <= 8; row++)
        {
            tableLayoutPanelColWidths.RowStyles[row].Height = DpiLayout.ScaleHeight(30);
        }
    }

    /// <summary>
    /// Column 0 holds the radio button and stays at percent width. Columns 1 and 2 hold the input
    /// box and the unit label.
    /// </summary>
    private void ApplyIndentLayout(TableLayoutPanel layout, bool hasAlignmentRow)
    {
        layout.ColumnStyles[1].Width = DpiLayout.ScaleWidth(LogicalInputColumnWidth);
        layout.ColumnStyles[2].Width = DpiLayout.ScaleWidth(LogicalUnitColumnWidth);

        if (hasAlignmentRow)
        {
            layout.RowStyles[0].Height = DpiLayout.ScaleHeight(26);
        }

        // The row of the manual input is 1 when an alignment row sits above it, otherwise 0. For
        // example, the right panel passes false, so its single row 0 gets the 30-pixel height.
        int customRow = hasAlignmentRow ? 1 : 0;
        layout.RowStyles[customRow].Height = DpiLayout.ScaleHeight(30);
    }

    /// <summary>
    /// Sets `_printType` back to Massnahmenplan on every call. SetControlToFutureMassnahmen
    /// therefore has to be called after SetForm for its print type to take effect.
    /// </summary>
    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
        _dc = dc;
        _dp = dp as DruckParamsPositionSiGeMassnahmen;
        _ae = ae;
        _btrfActive = true;

        _printType = PrintEnums.SiGePrintType.Massnahmenplan;

        // On a parameter object of the wrong type, the method reports an error and leaves every
        // control untouched.
        if (_dp == null)
        {
            ae.OnError("Tab Format", ErrorType.Error, Resources.TabPrint_WrongConfigurationObjectLoaded);
            return;
        }

        // Set before any Checked property is assigned, so the checkbox and layout handlers fired
        // by these assignments return early instead of saving half-loaded state.
        FormIsLoading = true;
        FontDialog = new AvaFontDialog(dc);

        // font control
        _fontStichwort = new LanbeVio.Config.Datatypes.PrintFormatObject("Überschrift", _dp.FLeistungen);
        _fontContent = new LanbeVio.Config.Datatypes.PrintFormatObject("Daten", _dp.FBestimmungen);

        // standard
        fontControl.InitFonts(
            new FontControl.PrintFormObjectUiCollection
            {
                new FontControl.PrintFormatObjectUi(1, _dp.FStandard, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Standard" },
                new FontControl.PrintFormatObjectUi(2, _fontStichwort, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.PrintFormatFontSimple, _dp.StichwortFonts) { Name = "Stichwort" },
                new FontControl.PrintFormatObjectUi(3, _fontContent, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.PrintFormatFontSimple, _dp.ContentFonts) { Name = "Inhalt" },
                new FontControl.PrintFormatObjectUi(4, _dp.FLangtext, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.PrintFormatFontAutomaticOnly) { Name = "Langtext" }
            });

        // advanced mode
        fontControl.InitFontsAdvanced(
            new FontControl.PrintFormObjectUiCollection
            {
                { new FontControl.PrintFormatObjectUi(1, _dp.FStandard, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Standard" } },
                { new FontControl.PrintFormatObjectUi(3, _dp.FPositionsnummer, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Positionsnummer" } },
                { new FontControl.PrintFormatObjectUi(4, _dp.FBauteile, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Bauteile" } },
                { new FontControl.PrintFormatObjectUi(5, _dp.FLeistungen, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Leistungen" } },
                { new FontControl.PrintFormatObjectUi(6, _dp.FGefaehrdungen, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Gefährdungen" } },
                { new FontControl.PrintFormatObjectUi(7, _dp.FMassnahmen, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Maßnahmen" } },
                { new FontControl.PrintFormatObjectUi(8, _dp.FFirmen, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Firmen" } },
                { new FontControl.PrintFormatObjectUi(9, _dp.FBetroffeneGewerke, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Betroffene Gewerke" } },
                { new FontControl.PrintFormatObjectUi(10, _dp.FGefahren, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Gefahren" } },
                { new FontControl.PrintFormatObjectUi(11, _dp.FLangtext, PrintFormatObject.FontType.PrintFormatFontAutomaticOnly) { Name = "Langtext" } },
                { new FontControl.PrintFormatObjectUi(12, _dp.FBestimmungen, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Bestimmungen" } },
                { new FontControl.PrintFormatObjectUi(13, _dp.FLvPositionen, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "LV-Positionen" } },
                { new FontControl.PrintFormatObjectUi(14, _dp.FUnterlagen, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Unterlagen" } },
                { new FontControl.PrintFormatObjectUi(15, _dp.FHinweis, PrintFormatObject.FontType.PrintFormatFontAutomaticOnly) { Name = "Hinweis" } },
                { new FontControl.PrintFormatObjectUi(16, _dp.FBeauftragt, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Beauftragt" } },
                { new FontControl.PrintFormatObjectUi(17, _dp.FBauzeit, PrintFormatObject.FontType.PrintFormatFontSimple) { Name = "Bauzeit" } }
            });

        // Called after both font collections are registered, together with the UI settings stored
        // for this print area.
        fontControl.SetControl(dc, dc.ConfigPrg.UiPSiGe);

        // customize options
        checkBoxStichwortGrossbuchstaben.Checked = _dp.StichwortCapitalized;
        checkBoxAutoCalcWidth.Checked = _dp.UseAutoCalcMasCol;

        // layout
        radioButtonHorizontal.Checked = _dp.HorizontalLayout;
        // Both radio buttons are set explicitly. Each then ends up in the state stored in
        // `_dp.HorizontalLayout`.
        radioButtonVertikal.Checked = !_dp.HorizontalLayout;

        // First shows the stored widths. UpdateColWidths may then overwrite them with computed
        // widths and sets the enabled state of the inputs.
        SetColWidths();
        UpdateColWidths();

        // page break
        checkBoxGeschuetzterSeitenumbruch.Checked = _dp.PageBreak != PrintEnums.PrintFormatGeschuetzterUmbruch.None;
        checkBoxPageBreakLeistung.Checked = _dp.PageBreakLg;
        checkBoxPageBreakGefaehrdung.Checked = _dp.PageBreakUlg;

        // Added on each call to SetForm, so calling it again on the same instance adds a second
        // handler.
        textBoxEinzugLinks.UserInputChanged += TextBoxEinzugLinksOnUserInputChanged;
        textBoxEinzugRechts.UserInputChanged += TextBoxEinzugRechtsOnUserInputChanged;

        // Textblock einrücken links
        radioButtonEinzugLinksAusrichten.Checked = !_dp.CustomIndentLeft;
        textBoxEinzugLinks.DecimalValue = _dp.IndentLeftCm;

        // Textblock einrücken rechts
        radioButtonEinzugRechtsManuel.Checked = _dp.CustomIndentRight;
        textBoxEinzugRechts.DecimalValue = _dp.IndentRightCm;

        // Eigene Tabelle für Gewerke / Betroffenheit
        checkBoxPrintBetroffenheitExtraTable.Checked = _dp.PrintBetroffenheitExtraTable;

        FormIsLoading = false;
    }

    /// <summary>
    /// With vertical layout the whole column-width group is disabled. With horizontal layout each
    /// input follows the print flag of its column.
    /// </summary>
    public void SetColWidthsEnabled()
    {
        if (_dp.HorizontalLayout)
        {
            groupBoxSpaltenbreiten.Enabled = true;

            List<Control> controlsToggle =
            [
                labelBetrGewerke,
                textBoxBetrGewerke,
                labelMmBetrGewerke,
                labelBetrFirma,
                textBoxBetrFirma,
                labelMmBetrFirma,
                labelBetrBetroffenheit,
                textBoxBetrBetroffenheit,
                labelMmBetrBetroffenheit
            ];

            // The Betroffenheit controls are only usable when printing by measures and the Gewerke
            // are not printed in a separate table.
            foreach (Control control in controlsToggle)
            {
                control.Enabled = _dp.PrintByMassnahmen
                                  && !_dp.PrintBetroffenheitExtraTable;
            }

            checkBoxPrintBetroffenheitExtraTable.Enabled = _dp.PrintByMassnahmen;

            textBoxStichwort.Enabled = _dp.PrintStichwort;
            textBoxBestimmungen.Enabled = _dp.PrintBestimmungen;
            textBoxLvPositionen.Enabled = _dp.PrintLvPositionen;
            textBoxVerantwortlich.Enabled = _dp.PrintVerantwortlich;
            textBoxUnterlagen.Enabled = _dp.PrintPlaeneUnterlagen;
            textBoxHinweise.Enabled = _dp.PrintHinweise;

            // These lines read Enabled as set by the loop above, so they must stay after it. For
            // example, with PrintByMassnahmen true, the extra table false and
            // PrintBetroffeneGewerke false, the label stays enabled but the input box is disabled.
            textBoxBetrGewerke.Enabled = _dp.PrintBetroffeneGewerke && textBoxBetrGewerke.Enabled;
            textBoxBetrFirma.Enabled = _dp.PrintBetroffeneGewerkeFirma && textBoxBetrFirma.Enabled;
            textBoxBetrBetroffenheit.Enabled = _dp.PrintBetroffeneGewerkeBetroffenheit && textBoxBetrBetroffenheit.Enabled;

            textBoxZeitraum.Enabled = _dp.PrintZeitraumShort;
        }
        else
        {
            groupBoxSpaltenbreiten.Enabled = false;
        }
    }

    /// <summary>
    /// Switches the print type and removes the Zeitraum label, input and unit from the width grid.
    /// The fields still exist, so SaveForm keeps reading textBoxZeitraum.
    /// </summary>
    public void SetControlToFutureMassnahmen()
    {
        _printType = PrintEnums.SiGePrintType.FutureMassnahmen;
        
        var controls = new List<Control>
        {
            labelZeitraum,
            textBoxZeitraum,
            labelMmZeitraum,
        };

        foreach (var control in controls)
        {
            tableLayoutPanelColWidths.Controls.Remove(control);
        }
    }

    public void SaveForm(DruckParams dp, AvaError ae)
    {
        _dp = dp as DruckParamsPositionSiGeMassnahmen;

        if (_dp == null)
        {
            ae.OnError("Tab Format", ErrorType.Error, Resources.TabPrint_WrongConfigurationObjectLoaded);
            return;
        }

        // feste Schriftgrößen
        if (fontControl.SimpleMode)
        {
            if (!DruckParams.IsEqual(CurrentDpSiGeMassnahmen.ContentFonts, _dp.ContentFonts))
            {
                _dp.FGefahren.HtmlColor = ColorTranslator.ToHtml(Color.DarkRed);
                _dp.FFirmen.HtmlColor = ColorTranslator.ToHtml(Color.DarkBlue);
            }

            if (!DruckParams.IsEqual(CurrentDpSiGeMassnahmen.StichwortFonts, _dp.StichwortFonts))
            {
                // All three derive from the Maßnahmen font. For example, a 9 pt Maßnahmen font
                // gives bold 9 pt for Gefährdungen, 11 pt for Leistungen and bold 11 pt for
                // Bauteile.
                _dp.FGefaehrdungen.Font.FontValue = new Font(_dp.FMassnahmen.Font.FontValue, FontStyle.Bold);
                _dp.FLeistungen.Font.FontValue = new Font(_dp.FMassnahmen.Font.FontValue.FontFamily, _dp.FMassnahmen.Font.FontValue.SizeInPoints + 2);
                _dp.FBauteile.Font.FontValue = new Font(_dp.FMassnahmen.Font.FontValue.FontFamily, _dp.FMassnahmen.Font.FontValue.SizeInPoints + 2, FontStyle.Bold);
            }

            if (!CurrentDpSiGeMassnahmen.FLangtext.IsEqual(_dp.FLangtext))
            {
                // Rebuilds the Hinweis font from Langtext but keeps its own name.
                _dp.FHinweis = new PrintFormatObject(_dp.FHinweis.Name, _dp.FLangtext);
            }
        }

        // kein Platz für Abstand bei Hinweis
        _dp.FHinweis.SpacingFront = _dp.FHinweis.SpacingBack = 0;

        _dp.StichwortCapitalized = checkBoxStichwortGrossbuchstaben.Checked;
        _dp.HorizontalLayout = radioButtonHorizontal.Checked;
        _dp.UseAutoCalcMasCol = checkBoxAutoCalcWidth.Checked;

        _dp.ColWidthStichwort = textBoxStichwort.DecimalValue;
        _dp.ColWidthBestimmung = textBoxBestimmungen.DecimalValue;
        _dp.ColWidthLvPos = textBoxLvPositionen.DecimalValue;
        _dp.ColWidthUnterlagen = textBoxUnterlagen.DecimalValue;
        _dp.ColWidthVerantwortlich = textBoxVerantwortlich.DecimalValue;
        _dp.ColWidthHinweise = textBoxHinweise.DecimalValue;

        _dp.ColWidthBetrGewerke = textBoxBetrGewerke.DecimalValue;
        _dp.ColWidthBetrFirmen = textBoxBetrFirma.DecimalValue;
        _dp.ColWidthBetrBetroffenheit = textBoxBetrBetroffenheit.DecimalValue;

        _dp.ColWidthZeitraum = textBoxZeitraum.DecimalValue;

        // Loading treats any value other than None as checked, so any protected-break mode other
        // than None is saved back as WholePosition.
        _dp.PageBreak = checkBoxGeschuetzterSeitenumbruch.Checked
            ? PrintEnums.PrintFormatGeschuetzterUmbruch.WholePosition
            : PrintEnums.PrintFormatGeschuetzterUmbruch.None;

        _dp.PageBreakLg = checkBoxPageBreakLeistung.Checked;
        _dp.PageBreakUlg = checkBoxPageBreakGefaehrdung.Checked;

        // Both flags follow their manual radio.
        _dp.CustomIndentLeft = radioButtonEinzugLinksManuel.Checked;
        _dp.IndentLeftCm = textBoxEinzugLinks.DecimalValue;
        _dp.CustomIndentRight = radioButtonEinzugRechtsManuel.Checked;
        _dp.IndentRightCm = textBoxEinzugRechts.DecimalValue;

        _dp.PrintBetroffenheitExtraTable = checkBoxPrintBetroffenheitExtraTable.Checked;
    }

    /// <summary>
    /// Maps the current print type to the matching stored parameter object in the configuration.
    /// SaveForm compares against it to see which font groups the user has changed.
    /// </summary>
    private DruckParamsPositionSiGeMassnahmen CurrentDpSiGeMassnahmen
    {
        get
        {
            return _printType switch
            {
                PrintEnums.SiGePrintType.Massnahmenplan => _dc.Config.DpSiGeMassnahmenplan,
                PrintEnums.SiGePrintType.MassnahmenplanCommon => _dc.Config.DpSiGeMassnahmenCommon,
                PrintEnums.SiGePrintType.FutureMassnahmen => _dc.Config.DpSiGeMassnahmenFuture,
                _ => null
            };
        }
    }

    /// <summary>
    /// The manual indent box can only be edited while its manual radio button is checked.
    /// </summary>
    private void radioButtonEinzugLinksManuel_CheckedChanged(object sender, EventArgs e)
    {
        textBoxEinzugLinks.Enabled = radioButtonEinzugLinksManuel.Checked;
    }

    private void radioButtonEinzugRechtsManuel_CheckedChanged(object sender, EventArgs e)
    {
        textBoxEinzugRechts.Enabled = radioButtonEinzugRechtsManuel.Checked;
    }

    /// <summary>
    /// Saves first so that `_dp` holds the new indent before UpdateColWidths recalculates the
    /// widths from it.
    /// </summary>
    private void TextBoxEinzugLinksOnUserInputChanged(object sender, EventArgs e)
    {
        SaveForm(_dp, _ae);
        UpdateColWidths();
    }

    private void TextBoxEinzugRechtsOnUserInputChanged(object sender, EventArgs e)
    {
        SaveForm(_dp, _ae);
        UpdateColWidths();
    }

    /// <summary>
    /// Only when automatic widths are enabled does this compute column lengths into `_dp` and copy
    /// them back to the inputs. Manual values are left as entered. The enabled state is refreshed
    /// in both cases.
    /// </summary>
    public void UpdateColWidths()
    {
        if (_dp.UseAutoCalcMasCol)
        {
            AvaResource resource = new(PrintEnums.PrintOutputType.SiGeMassnahmenplan, _dp, _ae);
            LayoutParamsPositionSiGeMassnahmen layout = new(_printType, _dp, resource);

            // Writes the computed main-section widths into `_dp`. SetColWidths then copies them
            // into the text boxes.
            layout.SetLengthsColumnSectionMain(_dp);
            if (_btrfActive)
            {
                layout.SetLengthsColumnSectionBetroffenheit(_dp);
            }
            SetColWidths();
        }

        SetColWidthsEnabled();
    }

    /// <summary>
    /// Builds a layout from the current `_dp` and lets it report width problems to the given error
    /// sink. The resource itself is created with the error object stored by SetForm.
    /// </summary>
    public void ValidateColWidths(AvaError ae)
    {
        AvaResource resource = new(PrintEnums.PrintOutputType.SiGeMassnahmenplan, _dp, _ae);
        LayoutParamsPositionSiGeMassnahmen layout = new(_printType, _dp, resource);

        layout.CheckColWidths(ae);
    }

    /// <summary>
    /// Copies the stored widths into the inputs one by one. It is the inverse of the width block in
    /// SaveForm.
    /// </summary>
    private void SetColWidths()
    {
        textBoxStichwort.DecimalValue = _dp.ColWidthStichwort;
        textBoxBestimmungen.DecimalValue = _dp.ColWidthBestimmung;
        textBoxLvPositionen.DecimalValue = _dp.ColWidthLvPos;
        textBoxUnterlagen.DecimalValue = _dp.ColWidthUnterlagen;
        textBoxVerantwortlich.DecimalValue = _dp.ColWidthVerantwortlich;
        textBoxHinweise.DecimalValue = _dp.ColWidthHinweise;
        
        textBoxBetrGewerke.DecimalValue = _dp.ColWidthBetrGewerke;
        textBoxBetrFirma.DecimalValue = _dp.ColWidthBetrFirmen;
        textBoxBetrBetroffenheit.DecimalValue = _dp.ColWidthBetrBetroffenheit;

        textBoxZeitraum.DecimalValue = _dp.ColWidthZeitraum;
    }

    /// <summary>
    /// Also wired to the separate-Gewerke-table checkbox. Either change saves the form and
    /// recalculates, because both settings affect which columns are computed and enabled.
    /// </summary>
    private void checkBoxAutoCalcWidth_CheckedChanged(object sender, EventArgs e)
    {
        if (FormIsLoading)
        {
            return;
        }

        SaveForm(_dp, _ae);
        UpdateColWidths();
        SetColWidthsEnabled();
    }

    /// <summary>
    /// Both layout radio buttons raise this event when the selection moves. Only the newly checked
    /// one saves, so each switch triggers one recalculation.
    /// </summary>
    private void radioButtonLayout_CheckedChanged(object sender, EventArgs e)
    {
        if (FormIsLoading)
        {
            return;
        }

        if (sender is not RadioButton radio)
        {
            return;
        }

        if (radio.Checked)
        {
            SaveForm(_dp, _ae);
            UpdateColWidths();
        }
    }

}
