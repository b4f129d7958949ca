/*
 * Binds a DruckParamsPositionSollIst to the tab's controls and back again. SetForm copies the
 * parameter values into the controls, and SaveForm writes the control values back into a parameter
 * object. SetLayout shows or hides the per-level background and page-break rows and remembers
 * which levels it was given. ApplyCustomDpiLayout rescales the fixed row heights and, once
 * parameters are loaded, reruns SetLayout with the remembered levels. The constructor adds a
 * position-number format control as a third row of the left column, and that row resizes whenever
 * the control reports a new required height.
 */
using System;
using System.Drawing;
using AVALibrary.PrintUi.TabFormat.Components;
using DevExpress.XtraEditors;
using AVAAbrechnung.Print.Components;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.Config.Output;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.FontDialog;
using AVALibrary;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat.Components;
using System.Windows.Forms;
using static LanbeVio.Config.Datatypes.PrintFormatObject;

namespace AVAAbrechnung.Print.Components;

public partial class TabFormatSollIst : AvaUserControl, IPrintOptionsInterface
{
    /// <summary>
    /// Unscaled heights, always converted through DpiLayout.ScaleHeight before use.
    /// LogicalTextOptionsHeight equals the designer's three text-option rows: 26 + 30 + 30 = 86.
    /// </summary>
    private const int LogicalPageBreakRowHeight = 26;
    private const int LogicalBackgroundLabelRowHeight = 20;
    private const int LogicalBackgroundEditorRowHeight = 30;
    private const int LogicalStartPageHeight = 60;
    private const int LogicalTextOptionsHeight = 86;

    /// <summary>
    /// The last params object passed to SetForm or SaveForm. ApplyCustomDpiLayout reapplies
    /// SetLayout only once this is non-null.
    /// </summary>
    private DruckParamsPositionSollIst? _dp;
    /// <summary>
    /// Level flags cached by SetLayout, so a later DPI relayout can rebuild the same row heights.
    /// </summary>
    private bool _showHg;
    private bool _showOg;
    private bool _showLg;

    private DataControl? _dc;
    /// <summary>
    /// Assigned in the constructor after InitializeComponent. The null checks elsewhere cover any
    /// call made before that assignment.
    /// </summary>
    private readonly PositionNumberFormatControl? _positionNumberFormatControl;

    /// <summary>
    /// True only while SetForm is filling the controls from the parameters.
    /// </summary>
    public bool FormIsLoading { get; set; }

    public TabFormatSollIst()
    {
        InitializeComponent();

        _positionNumberFormatControl = new PositionNumberFormatControl();
        _positionNumberFormatControl.Dock = DockStyle.Fill;
        // Adds row index 2 with a provisional height of 80. UpdatePositionNumberFormatHeight later
        // replaces this with the height the control asks for.
        tableLayoutPanelLeftCol.RowCount += 1;
        tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 80));
        tableLayoutPanelLeftCol.Controls.Add(_positionNumberFormatControl, 0, 2);

        _positionNumberFormatControl.RequiredHeightChanged += (_, _) => this.UpdatePositionNumberFormatHeight();
        UpdatePositionNumberFormatHeight();

        // Both controls stay hidden. SetForm still loads PosTrennzeichen into the text box, but
        // SaveForm does not write it back.
        this.labelTrennzeichen.Visible = this.textBoxTrennzeichen.Visible = false;

        // Runs after the extra row exists, so whatever it captures includes that row.
        this.CaptureDesignerLayoutBaseline();
    }

    private void UpdatePositionNumberFormatHeight()
    {
        if (_positionNumberFormatControl is null || tableLayoutPanelLeftCol is null)
            return;

        // Row 2 is the row the constructor added for this control.
        _positionNumberFormatControl.ApplyRequiredHeight(tableLayoutPanelLeftCol, 2);
    }

    protected override void ApplyCustomDpiLayout()
    {
        if (_positionNumberFormatControl is null || tableLayoutPanelMain is null)
            return;

        // In the designer, row 1 is Percent 100. Switching it to Absolute pins the text options at
        // the scaled 86, and the position-number row below it keeps its own height.
        tableLayoutPanelLeftCol.RowStyles[1].SizeType = SizeType.Absolute;
        tableLayoutPanelLeftCol.RowStyles[1].Height = DpiLayout.ScaleHeight(LogicalTextOptionsHeight);
        this.UpdatePositionNumberFormatHeight();

        // Row 4 holds groupBoxStartseite. The inner start-page panel's only row matches the 30
        // used for editor rows.
        tableLayoutPanelMiddleCol.RowStyles[4].Height = DpiLayout.ScaleHeight(LogicalStartPageHeight);
        tableLayoutPanelSeitenumbruch2.RowStyles[0].Height = DpiLayout.ScaleHeight(LogicalBackgroundEditorRowHeight);

        // SetLayout's row heights are scaled values, so they must be recomputed whenever the scale
        // changes.
        if (_dp is not null)
            this.SetLayout(_showHg, _showOg, _showLg);
    }

    /// <summary>
    /// On a params type mismatch, this reports through ae and returns before any control is
    /// touched. FormIsLoading stays false in that case.
    /// </summary>
    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
        _dc = dc;
        _dp = dp as DruckParamsPositionSollIst;
        if (_dp == null)
        {
            ae.OnError("Tab Format", ErrorType.Error, Properties.Resources.Params_WrongParamLoaded);
            return;
        }

        FormIsLoading = true;

        FontDialog = new AvaFontDialog(dc);

        // Each entry pairs an id of 1 to 9 with one font field of the params object and a display
        // name.
        fontControl.InitFonts(new FontControl.PrintFormObjectUiCollection
        {
            new(1, _dp.FStandard, FontType.Freitext) { Name = "Standard" },
            new(2, _dp.FPositionsnummer, FontType.Freitext) { Name = "Positionsnummer" },
            new(3, _dp.FStichwort, FontType.Freitext) { Name = "Stichwort" },
            new(4, _dp.FMengeEinheit, FontType.Freitext) { Name = "Menge / Einheit" },
            new(5, _dp.FIstMengen, FontType.Freitext) { Name = "Ist-Mengen" },
            new(6, _dp.FPreis, FontType.Freitext) { Name = "Preis" },
            new(7, _dp.FDifferenzbetrag, FontType.Freitext) { Name = "Differenzbetrag" },
            new(8, _dp.FDifferenzbetragUnter, FontType.Freitext) { Name = "Differenzbetrag (Unterschreitung)" },
            new(9, _dp.FDifferenzbetragUeber, FontType.Freitext) { Name = "Differenzbetrag (Überschreitung)" }
        });
        fontControl.SetControl(dc, dc.ConfigPrg.UiP);

        // Each checkbox, text box and colour editor below mirrors one field of _dp.
        checkBoxStichwortGrossbuchstaben.Checked = _dp.StichwortCapitalized;

        // Shows the stored marker. SaveForm writes this text back.
        textBoxZusatzpositionkennzeichen.Text = _dp.ZusatzpositionsKennzeichen;
        textBoxTrennzeichen.Text = _dp.PosTrennzeichen;

        checkBoxPageBreakHg.Checked = _dp.PageBreakHg;
        checkBoxPageBreakOg.Checked = _dp.PageBreakOg;
        checkBoxPageBreakLg.Checked = _dp.PageBreakLg;
        checkBoxPageBreakUlg.Checked = _dp.PageBreakUlg;

        // Setting the text raises textBoxStartseite_TextChanged, which parses the value back into
        // _dp.Startseite.
        textBoxStartseite.Text = _dp.Startseite.ToString();

        // Hintergrundfarben
        colorPickEditHg.Color = _dp.BgColorHg;
        colorPickEditOg.Color = _dp.BgColorOg;
        colorPickEditLg.Color = _dp.BgColorLg;
        colorPickEditUlg.Color = _dp.BgColorUlg;

        // Nummerierungsoptionen
        numberSeparatorControlMengen.SetControl(_dp.NfpMengen);
        numberSeparatorControlPreise.SetControl(_dp.NfpPreise);

        // Positionsnummer-Optionen
        _positionNumberFormatControl!.SetControl(_dp, new PosNumberPrintStructure(dc.AbreData.Positions, _dp.PrintOgUnited), dc.AbreData);

        // Cleared only after every control, including the position-number control, has been
        // filled.
        FormIsLoading = false;
    }

    /// <summary>
    /// The ULG row is always shown. For a hidden level, that level's three rows get height 0 and
    /// its controls are removed from the panel. For example, hg = false sets rows 5, 6 and 0 to 0
    /// and removes the HG label, colour editor and checkbox.
    /// </summary>
    public void SetLayout(bool hg, bool og, bool lg)
    {
        _showHg = hg;
        _showOg = og;
        _showLg = lg;
        // Labels and checkbox texts are rebuilt from resource format strings on every call,
        // whatever the flags are.
        labelBackgroundHg.Text = string.Format(Properties.Resources.TabFormatSollIst_BackgroundXStructure, VersionSpecific.Hg);
        labelBackgroundOg.Text = string.Format(Properties.Resources.TabFormatSollIst_BackgroundXStructure, VersionSpecific.Og);
        labelBackgroundLg.Text = string.Format(Properties.Resources.TabFormatSollIst_BackgroundXStructure, VersionSpecific.Lg);
        labelBackgroundUlg.Text = string.Format(Properties.Resources.TabFormatSollIst_BackgroundXStructure, VersionSpecific.Ulg);

        checkBoxPageBreakHg.Text = string.Format(Properties.Resources.TabFormatSollIst_PageBreakXStructure, VersionSpecific.Hg);
        checkBoxPageBreakOg.Text = string.Format(Properties.Resources.TabFormatSollIst_PageBreakXStructure, VersionSpecific.Og);
        checkBoxPageBreakLg.Text = string.Format(Properties.Resources.TabFormatSollIst_PageBreakXStructure, VersionSpecific.Lg);
        checkBoxPageBreakUlg.Text = string.Format(Properties.Resources.TabFormatSollIst_PageBreakXStructure, VersionSpecific.Ulg);

        ReadOnlySpan<(bool, Label, Control, CheckBox)> rows =
        [
            (hg, labelBackgroundHg, colorPickEditHg, checkBoxPageBreakHg),
            (og, labelBackgroundOg, colorPickEditOg, checkBoxPageBreakOg),
            (lg, labelBackgroundLg, colorPickEditLg, checkBoxPageBreakLg),
            (true, labelBackgroundUlg, colorPickEditUlg, checkBoxPageBreakUlg)
        ];

        // Row indices are read from the panel for each control, not hard-coded, so the designer
        // can move rows without this loop changing.
        foreach (var (row, label, colorPickEdit, checkBox) in rows)
        {
            var rowIndexLabel = tableLayoutPanelMiddleCol.GetRow(label);
            var rowIndexColorPickEdit = tableLayoutPanelMiddleCol.GetRow(colorPickEdit);
            var rowIndexCheckBox = tableLayoutPanelMiddleCol.GetRow(checkBox);

            tableLayoutPanelMiddleCol.RowStyles[rowIndexLabel].Height = row ? DpiLayout.ScaleHeight(LogicalBackgroundLabelRowHeight) : 0;
            tableLayoutPanelMiddleCol.RowStyles[rowIndexColorPickEdit].Height = row ? DpiLayout.ScaleHeight(LogicalBackgroundEditorRowHeight) : 0;
            tableLayoutPanelMiddleCol.RowStyles[rowIndexCheckBox].Height = row ? DpiLayout.ScaleHeight(LogicalPageBreakRowHeight) : 0;

            if (row)
            {
                // The Contains checks prevent adding a control twice when SetLayout is called
                // again with the same flags.
                if (!tableLayoutPanelMiddleCol.Controls.Contains(label))
                    tableLayoutPanelMiddleCol.Controls.Add(label);
                if (!tableLayoutPanelMiddleCol.Controls.Contains(colorPickEdit))
                    tableLayoutPanelMiddleCol.Controls.Add(colorPickEdit);
                if (!tableLayoutPanelMiddleCol.Controls.Contains(checkBox))
                    tableLayoutPanelMiddleCol.Controls.Add(checkBox);
            }
            else
            {
                tableLayoutPanelMiddleCol.Controls.Remove(label);
                tableLayoutPanelMiddleCol.Controls.Remove(colorPickEdit);
                tableLayoutPanelMiddleCol.Controls.Remove(checkBox);
            }
        }
    }

    /// <summary>
    /// The target params object is cast again here, so it need not be the one given to SetForm. A
    /// mismatch is reported and nothing is written.
    /// </summary>
    public void SaveForm(DruckParams dp, AvaError ae)
    {
        _dp = dp as DruckParamsPositionSollIst;
        if (_dp == null)
        {
            ae.OnError("Tab Format", ErrorType.Error, Properties.Resources.Params_WrongParamLoaded);
            return;
        }

        _dp.StichwortCapitalized = checkBoxStichwortGrossbuchstaben.Checked;
        _dp.ZusatzpositionsKennzeichen = textBoxZusatzpositionkennzeichen.Text;
        _positionNumberFormatControl!.SaveControl(_dp);

        _dp.PageBreakHg = checkBoxPageBreakHg.Checked;
        _dp.PageBreakOg = checkBoxPageBreakOg.Checked;
        _dp.PageBreakLg = checkBoxPageBreakLg.Checked;
        _dp.PageBreakUlg = checkBoxPageBreakUlg.Checked;

        // MaxLength 5 in the designer limits this text to five characters.
        _dp.Startseite = textBoxStartseite.Text.StringToInt();

        // A picker left at Color.Empty, which is the designer default, saves null. Any other
        // colour goes through ColorTranslator.ToHtml: a named colour such as Color.Red gives
        // "Red", and an unnamed one gives "#RRGGBB".
        _dp.BgColorHgHtml = colorPickEditHg.Color != Color.Empty ? ColorTranslator.ToHtml(colorPickEditHg.Color) : null;
        _dp.BgColorOgHtml = colorPickEditOg.Color != Color.Empty ? ColorTranslator.ToHtml(colorPickEditOg.Color) : null;
        _dp.BgColorLgHtml = colorPickEditLg.Color != Color.Empty ? ColorTranslator.ToHtml(colorPickEditLg.Color) : null;
        _dp.BgColorUlgHtml = colorPickEditUlg.Color != Color.Empty ? ColorTranslator.ToHtml(colorPickEditUlg.Color) : null;

        // The two separator controls write straight into the params object's NfpMengen and
        // NfpPreise.
        numberSeparatorControlMengen.SaveControl(_dp.NfpMengen);
        numberSeparatorControlPreise.SaveControl(_dp.NfpPreise);
    }

    /// <summary>
    /// TryParse stores into _dp.Startseite directly, and on success Convert.ToInt32 stores the same
    /// number again. On failure, for example "" or "abc", the text is reset to "1". That change
    /// raises this handler once more, and the second run stores 1.
    /// </summary>
    private void textBoxStartseite_TextChanged(object sender, EventArgs e)
    {
        if (int.TryParse(textBoxStartseite.Text, out _dp!.Startseite))
            _dp.Startseite = Convert.ToInt32(textBoxStartseite.Text);
        else
            textBoxStartseite.Text = "1";
    }
}
