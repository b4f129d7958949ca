/*
 * Edits the print-format settings of a DruckParamsPositionLvAuftrag. SetForm copies the stored
 * values into the designer controls and child components, and SaveForm writes them back into the
 * params object it is given. The constructor adds a PositionNumberFormatControl to row 2 of the
 * left column and keeps that row's height in step with the control. ApplyCustomDpiLayout rewrites
 * every row and column style from the logical sizes below, scaled through DpiLayout, so these
 * sizes replace the designer's. SetForm has to run before ReInit or the Startseite handler,
 * because both use the stored _dc and _dp.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintFormatObject;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;
using LanbeVio.UiControls;
using AVALibrary.Localization.CurUi;
using AVALibrary.PrintUi.TabFormat.Components;
using static AVALibrary.PrintUi.TabFormat.Components.FontControl;
using AVALibrary.Properties;
using Error = LanbeVio.DataTypes.Error;

namespace AVALibrary.PrintUi.TabFormat;

public partial class TabFormatLvAuftragsLv : AvaUserControl, IPrintOptionsInterface
{
    /// <summary>
    /// Logical, unscaled sizes that DpiLayout scales when they are applied. Several differ from the
    /// designer values: the page-break row is 56 here and 46 in the designer, and the text-options
    /// row is absolute here but a percent row in the designer. LogicalMinimumHeight is the lowest
    /// MinimumSize height the control gets.
    /// </summary>
    public const int LogicalFontOptionsHeight = 258;
    public const int LogicalInputColumnWidth = 47;
    public const int LogicalMarkerColumnWidth = 28;
    public const int LogicalPageBreakHeight = 56;
    public const int LogicalStartPageHeight = 60;
    public const int LogicalIndentHeight = 181;
    public const int LogicalAmountSeparatorHeight = 90;
    public const int LogicalPriceSeparatorHeight = 116;
    public const int LogicalCurrencyHeight = 60;
    public const int LogicalTextOptionsHeight = 98;
    public const int LogicalMinimumHeight = 447;

    #region Private Variables
    /// <summary>
    /// Set only by SetForm; ReInit reuses it, so ReInit depends on an earlier SetForm call.
    /// </summary>
    private DataControl _dc;
    private DruckParamsPositionLvAuftrag _dp;
    /// <summary>
    /// Set to true for the duration of SetForm's control updates.
    /// </summary>
    public bool FormIsLoading { get; set; }
    private readonly PositionNumberFormatControl _positionNumberFormatControl;
    #endregion

    public TabFormatLvAuftragsLv()
    {
        // InitializeComponent must run first, because the added control goes into
        // tableLayoutPanelLeftCol, which it creates.
        InitializeComponent();
        _positionNumberFormatControl = new PositionNumberFormatControl
        {
            Dock = System.Windows.Forms.DockStyle.Fill,
        };
        tableLayoutPanelLeftCol.Controls.Add(_positionNumberFormatControl, 0, 2);
        // Whenever the control reports a new required height, row 2 of the left column is resized
        // to match.
        _positionNumberFormatControl.RequiredHeightChanged += (_, _) => UpdatePositionNumberFormatHeight();
        UpdatePositionNumberFormatHeight();
        CaptureDesignerLayoutBaseline();
    }

    protected override void ApplyCustomDpiLayout()
    {
        // Returns early until the constructor has assigned both fields.
        if (_positionNumberFormatControl is null || tableLayoutPanelMain is null)
            return;

        MinimumSize = new System.Drawing.Size(0, DpiLayout.ScaleHeight(LogicalMinimumHeight));
        tableLayoutPanelMain.SuspendLayout();
        try
        {
            ApplyAuthoritativeLayout();
            // Raises the minimum so the left column fits completely. If ScaleHeight returned the
            // logical value and RequiredHeight were 120, then 258 + 98 + 120 = 476 exceeds 447, so
            // the minimum height becomes 476.
            MinimumSize = new System.Drawing.Size(
                0,
                Math.Max(
                    MinimumSize.Height,
                    (int)Math.Ceiling(
                        tableLayoutPanelLeftCol.RowStyles[0].Height +
                        tableLayoutPanelLeftCol.RowStyles[1].Height +
                        _positionNumberFormatControl.RequiredHeight)));
        }
        finally
        {
            // Passing true makes the panel lay out again with the new styles right away.
            tableLayoutPanelMain.ResumeLayout(true);
        }
    }

    /// <summary>
    /// Indexes RowStyles and ColumnStyles directly, so each index used must exist in the designer's
    /// style collections, or it throws ArgumentOutOfRangeException.
    /// </summary>
    private void ApplyAuthoritativeLayout()
    {
        // Equal percent values give the three main columns equal thirds of the width.
        SetPercentColumn(tableLayoutPanelMain, 0);
        SetPercentColumn(tableLayoutPanelMain, 1);
        SetPercentColumn(tableLayoutPanelMain, 2);
        SetPercentRow(tableLayoutPanelMain, 0);

        SetPercentColumn(tableLayoutPanelLeftCol, 0);
        SetAbsoluteRow(tableLayoutPanelLeftCol, 0, LogicalFontOptionsHeight);
        SetAbsoluteRow(tableLayoutPanelLeftCol, 1, LogicalTextOptionsHeight);
        // The height of left-column row 2 comes from the position number control, not from a
        // constant.
        UpdatePositionNumberFormatHeight();

        SetPercentColumn(tableLayoutPanelTextFormat, 0);
        SetAbsoluteColumn(tableLayoutPanelTextFormat, 1, LogicalMarkerColumnWidth);
        SetAbsoluteRow(tableLayoutPanelTextFormat, 0, 26);
        SetAbsoluteRow(tableLayoutPanelTextFormat, 1, 42);
        SetAbsoluteRow(tableLayoutPanelTextFormat, 2, 30);
        SetPercentRow(tableLayoutPanelTextFormat, 3);

        SetPercentColumn(tableLayoutPanelMiddleCol, 0);
        SetAbsoluteRow(tableLayoutPanelMiddleCol, 0, LogicalPageBreakHeight);
        SetAbsoluteRow(tableLayoutPanelMiddleCol, 1, LogicalStartPageHeight);
        SetPercentRow(tableLayoutPanelMiddleCol, 2);
        SetSingleOptionLayout(tableLayoutPanelSetenumbruch);
        // Only row 0 gets a fixed height of 30; column 1 is the fixed-width input column for
        // textBoxStartseite.
        SetInputLayout(tableLayoutPanelSeitenumbruch2, 30);

        SetPercentColumn(tableLayoutPanelRightCol, 0);
        SetAbsoluteRow(tableLayoutPanelRightCol, 0, LogicalIndentHeight);
        SetAbsoluteRow(tableLayoutPanelRightCol, 1, LogicalAmountSeparatorHeight);
        SetAbsoluteRow(tableLayoutPanelRightCol, 2, LogicalPriceSeparatorHeight);
        SetAbsoluteRow(tableLayoutPanelRightCol, 3, LogicalCurrencyHeight);
        SetPercentRow(tableLayoutPanelRightCol, 4);
    }

    private void UpdatePositionNumberFormatHeight()
    {
        if (_positionNumberFormatControl is null || tableLayoutPanelLeftCol is null)
            return;

        _positionNumberFormatControl.ApplyRequiredHeight(tableLayoutPanelLeftCol, 2);
    }

    private void SetSingleOptionLayout(TableLayoutPanel panel)
    {
        SetPercentColumn(panel, 0);
        SetAbsoluteRow(panel, 0, 26);
    }

    /// <summary>
    /// Heights are assigned to rows by position, and any remaining rows become percent rows. For
    /// {30} on a panel with one row style, row 0 becomes absolute and the second loop does not run.
    /// </summary>
    private void SetInputLayout(TableLayoutPanel panel, params int[] logicalRowHeights)
    {
        SetPercentColumn(panel, 0);
        SetAbsoluteColumn(panel, 1, LogicalInputColumnWidth);

        for (int rowIndex = 0; rowIndex < logicalRowHeights.Length; rowIndex++)
            SetAbsoluteRow(panel, rowIndex, logicalRowHeights[rowIndex]);

        for (int rowIndex = logicalRowHeights.Length; rowIndex < panel.RowStyles.Count; rowIndex++)
            SetPercentRow(panel, rowIndex);
    }

    private void SetAbsoluteRow(TableLayoutPanel panel, int row, int logicalHeight)
    {
        panel.RowStyles[row].SizeType = SizeType.Absolute;
        panel.RowStyles[row].Height = DpiLayout.ScaleHeight(logicalHeight);
    }

    /// <summary>
    /// Every percent row gets the value 100, so several percent rows in one panel split the
    /// leftover space evenly.
    /// </summary>
    private static void SetPercentRow(TableLayoutPanel panel, int row)
    {
        panel.RowStyles[row].SizeType = SizeType.Percent;
        panel.RowStyles[row].Height = 100;
    }

    private void SetAbsoluteColumn(TableLayoutPanel panel, int column, int logicalWidth)
    {
        panel.ColumnStyles[column].SizeType = SizeType.Absolute;
        panel.ColumnStyles[column].Width = DpiLayout.ScaleWidth(logicalWidth);
    }

    private static void SetPercentColumn(TableLayoutPanel panel, int column)
    {
        panel.ColumnStyles[column].SizeType = SizeType.Percent;
        panel.ColumnStyles[column].Width = 100;
    }

    /// <summary>
    /// Setzt alle Controls zurück
    /// </summary>
    public void SetForm(DataControl dc, DruckParams dp, Error.AvaError ae)
    {
        // _dc is stored before the type check, so it is kept even when the params object has the
        // wrong type.
        _dc = dc;
        _dp = dp as DruckParamsPositionLvAuftrag;
        // A wrong params type is reported as a fatal error through ae and leaves the controls
        // unchanged.
        if (_dp == null)
        {
            ae.OnError(@"Tab Format", Error.ErrorType.Fatal, Resources.Params_WrongParamLoaded);
            return;
        }

        FormIsLoading = true;

        checkBoxStichwortGrossbuchstaben.Checked = _dp.StichwortCapitalized;
        checkBoxUnderlineWesentliche.Checked = _dp.UnderlineWesentliche;
        // Shows the stored marker. SaveForm writes this text back.
        textBoxZusatzpositionkennzeichen.Text = _dp.ZusatzpositionsKennzeichen;
        checkBoxPageBreakEndzusammenstellung.Checked = _dp.SettingsEndZus.PageBreakEndZusammenstellung;
        textBoxStartseite.DecimalValue = _dp.Startseite;
        einzugControl.SetControl(_dp);
        // InitFonts reads the font fields of _dp, so it must run after the type check.
        InitFonts();
        fontControl.SetControl(_dc, _dc.ConfigPrg.UiP);

        numberSeparatorControlMengen.SetControl(_dp.NfpMengen);
        numberSeparatorControlPreise.SetControl(_dp.NfpPreise);

        // The edit form and the initial selection both use the currency looked up from the stored
        // id. The button label comes from TabPreisleisten's resources.
        currencySelector.InitializeComboBox(new FormCurrencyEdit(_dc, LocalizationManager.GetCurrencyById(_dp.Currency)), true,
            new System.ComponentModel.ComponentResourceManager(typeof(TabPreisleisten)).GetString("ManageCurrencies"),
            LocalizationManager.GetCurrencyById(_dp.Currency));

        // The number structure is built from the project's positions together with the
        // PrintOgUnited flag.
        _positionNumberFormatControl.SetControl(_dp, new PosNumberPrintStructure(dc.Project.Positions, _dp.PrintOgUnited), dc.Project);
        FormIsLoading = false;
    }

    public void SaveForm(DruckParams dp, Error.AvaError ae)
    {
        // Replaces the stored _dp, so later Startseite edits are written into this object.
        _dp = dp as DruckParamsPositionLvAuftrag;
        if (_dp == null)
        {
            ae.OnError(@"Tab Format", Error.ErrorType.Fatal, Resources.Params_WrongParamLoaded);
            return;
        }

        _dp.StichwortCapitalized = checkBoxStichwortGrossbuchstaben.Checked;
        _dp.UnderlineWesentliche = checkBoxUnderlineWesentliche.Checked;
        _dp.ZusatzpositionsKennzeichen = textBoxZusatzpositionkennzeichen.Text;
        _positionNumberFormatControl.SaveControl(_dp);

        _dp.SettingsEndZus.PageBreakEndZusammenstellung = checkBoxPageBreakEndzusammenstellung.Checked;
        // DecimalDigits is 0 on this box, so the value is a whole number before the int
        // conversion.
        _dp.Startseite = Convert.ToInt32(textBoxStartseite.DecimalValue);
        einzugControl.SaveControl(_dp);

        numberSeparatorControlMengen.SaveControl(_dp.NfpMengen);
        numberSeparatorControlPreise.SaveControl(_dp.NfpPreise);

        // Requires a selected currency; a null Value throws here.
        _dp.Currency = currencySelector.Value!.Kennzeichen;
        _dp.CurrencyPrint = currencySelector.Value.PrintAppearance;
    }

    public void ReInit(DruckParamsPositionLvAuftrag dp, Error.AvaError ae)
    {
        _dp = dp;
        // Reloads every control from dp, using the DataControl from the last SetForm.
        SetForm(_dc, _dp, ae);
    }

    /// <summary>
    /// Builds the five font entries with ids 1 to 5 and the names shown in fontControl, each paired
    /// with the matching font field of _dp.
    /// </summary>
    private void InitFonts()
    {
        // ReSharper disable StringLiteralTypo
        var fonts = new PrintFormObjectUiCollection
        {
            new PrintFormatObjectUi(1, _dp.FStandard, FontType.Normal) { Name = @"Standard" },
            new PrintFormatObjectUi(2, _dp.FPositionsnummer, FontType.Normal) { Name = @"Positionsnummer" },
            new PrintFormatObjectUi(3, _dp.FStichwort, FontType.Normal) { Name = @"Stichwort" },
            new PrintFormatObjectUi(4, _dp.FMengeEinheit, FontType.Normal) { Name = @"Menge / Einheit" },
            new PrintFormatObjectUi(5, _dp.FPreis, FontType.Normal) { Name = @"Preis" }
        };
        // ReSharper restore StringLiteralTypo

        fontControl.InitFonts(fonts);
    }

    private void textBoxStartseite_TextChanged(object sender, EventArgs e)
    {
        // TryParse writes into _dp.Startseite directly and sets it to 0 when parsing fails. Text
        // that is not a valid integer, such as "12a", is replaced with "1".
        if (int.TryParse(textBoxStartseite.Text, out _dp.Startseite))
            _dp.Startseite = Convert.ToInt32(textBoxStartseite.Text);
        else
            textBoxStartseite.Text = @"1";
    }
}
