/*
 * Builds a price block for a single position in which each price part gets its own row: caption,
 * optional currency and bound value. The data is filtered to the row matching the PosId parameter.
 * In Multipart mode a second pass places the per-part position prices diagonally to the right of
 * that column, and both supported modes finish with a horizontal rule below the rows. The label
 * factories read the pen fields _currentPositionX/_currentPositionY and the builders advance them,
 * so call order fixes the layout. The page height comes from HeightBlock, not from the pen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.SubReports;

[DesignerCategory("")]
public sealed class ReportPreisleisteExt : AvaReport
{
    /// <summary>
    /// Source of all sizes, captions, fonts and the mode.
    /// </summary>
    private readonly LayoutParamsPreisleiste _layout;
    /// <summary>
    /// Pen for the next control, in tenths of a millimetre (Dpi 254).
    /// </summary>
    private int _currentPositionX;
    private int _currentPositionY;
    /// <summary>
    /// Hidden filter parameter, default 0, matched against the PosId column.
    /// </summary>
    public Parameter PosId;

    public ReportPreisleisteExt(AvaReportParams avaRp, LanbeVio.DataTypes.Localization.AvaResource resource, LanbeVio.DataTypes.Error.AvaError ae, LayoutParamsPreisleiste layout) : base(avaRp, layout, resource, ae)
    {
        _layout = layout;
    }

    protected override void InitMainReport()
    {
        base.InitMainReport();

        FilterString = "[PosId] = ?PosId";
        Margins = new DXMargins(0.0f, 0.0f, 0.0f, 0.0f);
        PaperKind = DXPaperKind.Custom;
        CanGrow = false;
        ReportPrintOptions.PrintOnEmptyDataSource = false;

        DetailBand db = InitDetailBand();
        Bands.AddRange([db]);

        // The pen is reset before the builders run, because they rely on starting at the origin.
        _currentPositionX = 0;
        _currentPositionY = 0;

        // Only TwoParts and Multipart add controls; any other mode yields an empty band with the
        // configured page size.
        switch (_layout.Mode)
        {
            case PreisleistenMode.TwoParts:
                CreateColumPreisanteile(db);
                CreateSumLine(db);
                break;
            case PreisleistenMode.Multipart:
                CreateMultiPartPreisanteile(db);
                CreateSumLine(db);
                break;
        }

        PageWidth = _layout.PageWidth;
        // The block height is fixed by the layout; the pen Y the builders leave behind does not
        // size the page.
        PageHeight = _layout.HeightBlock;
    }

    protected override void InitReportFields()
    {
        PosId = new Parameter() { Visible = false, Name = "PosId", Value = 0 };
        Parameters.Add(PosId);
    }

    /// <summary>
    /// Writes one row per price part, each starting at X 0: a caption LengthEinheitspreis wide, a
    /// SpacingX gap, an optional currency label, then the value LengthPreisleiste wide. Y advances
    /// HeightStandardLine + SpacingY per row; e.g. height 50, SpacingY 10, three parts gives rows
    /// at Y 0, 60 and 120, ending at 180.
    /// </summary>
    private void CreateColumPreisanteile(DetailBand detail)
    {
        //Ep-Preis
        detail.Controls.Add(InitLabelStatic(_layout.Preisanteil1Kennzeichen, _layout.LengthEinheitspreis));
        _currentPositionX += _layout.LengthEinheitspreis + _layout.SpacingX;

        if (_layout.PrintCurrencyInPreisleiste)
        {
            detail.Controls.Add(InitCurrencyLabel());
            _currentPositionX += _layout.LengthCurrency + _layout.SpacingCurrency;
        }

        detail.Controls.Add(InitPreisLine("Preisanteil1"));
        _currentPositionY += _layout.HeightStandardLine + _layout.SpacingY;

        //Pp-Preis
        _currentPositionX = 0;
        detail.Controls.Add(InitLabelStatic(_layout.Preisanteil2Kennzeichen, _layout.LengthEinheitspreis));
        _currentPositionX += _layout.LengthEinheitspreis + _layout.SpacingX;
        if (_layout.PrintCurrencyInPreisleiste)
        {
            detail.Controls.Add(InitCurrencyLabel());
            _currentPositionX += _layout.LengthCurrency + _layout.SpacingCurrency;
        }

        detail.Controls.Add(InitPreisLine("Preisanteil2"));
        _currentPositionY += _layout.HeightStandardLine + _layout.SpacingY;

        if (_layout.IsPreisanteil3Existing)
        {
            _currentPositionX = 0;

            //Einmal-Preis
            detail.Controls.Add(InitLabelStatic(_layout.Preisanteil3Kennzeichen, _layout.LengthEinheitspreis));
            _currentPositionX += _layout.LengthEinheitspreis + _layout.SpacingX;
            if (_layout.PrintCurrencyInPreisleiste)
            {
                detail.Controls.Add(InitCurrencyLabel());
                _currentPositionX += _layout.LengthCurrency + _layout.SpacingCurrency;
            }

            detail.Controls.Add(InitPreisLine("Preisanteil3"));
            _currentPositionY += _layout.HeightStandardLine + _layout.SpacingY;
        }

    }

    /// <summary>
    /// Reuses the column layout, then adds position prices starting on the first row, to the right
    /// of the values.
    /// </summary>
    private void CreateMultiPartPreisanteile(DetailBand detail)
    {
        CreateColumPreisanteile(detail);

        // The start X lies past caption and value plus 2.5 gaps. Math.Round on a decimal rounds
        // half to even: LengthEinheitspreis 150, SpacingX 20, LengthPreisleiste 300 gives 150 + 50
        // + 300 = 500, while SpacingX 13 gives 32.5, which rounds to 32.
        _currentPositionX = _layout.LengthEinheitspreis + (int)Math.Round(((decimal)2.5) * _layout.SpacingX) + _layout.LengthPreisleiste;
        if (_layout.PrintCurrencyInPreisleiste)
        {
            _currentPositionX += _layout.LengthCurrency + _layout.SpacingCurrency;
        }
        _currentPositionY = 0;

        // Each further position price moves one value width plus SpacingX to the right and one row
        // down. This forms a staircase: first at row 0, second at row 1, and third at row 2 when
        // part 3 exists.
        detail.Controls.Add(InitPositionPreisLine("Preisanteil1Pp"));
        _currentPositionX += _layout.SpacingX + _layout.LengthPreisleiste;
        _currentPositionY += _layout.HeightStandardLine + _layout.SpacingY;

        detail.Controls.Add(InitPositionPreisLine("Preisanteil2Pp"));
        if (_layout.IsPreisanteil3Existing)
        {
            _currentPositionX += _layout.SpacingX + _layout.LengthPreisleiste;
            _currentPositionY += _layout.HeightStandardLine + _layout.SpacingY;

            detail.Controls.Add(InitPositionPreisLine("Preisanteil3Pp"));
        }

        // Leaves Y one row below the last position price. That equals the Y where the column pass
        // ended (two or three rows), so CreateSumLine receives the same value in both modes.
        _currentPositionY += _layout.HeightStandardLine + _layout.SpacingY;
    }

    /// <summary>
    /// Draws the rule below the rows: from the pen Y it steps back one line height and down two
    /// SpacingY. E.g. two rows of height 50 with SpacingY 10 end at 120, which places the line at
    /// 120 - 50 + 20 = 90.
    /// </summary>
    private void CreateSumLine(DetailBand db)
    {
        _currentPositionX = 0;
        _currentPositionY -= _layout.HeightStandardLine;
        _currentPositionY += _layout.SpacingY * 2;

        // The length spans a column row's caption, gap, currency slot and value, and includes
        // LengthCurrency and SpacingCurrency even when no currency is printed.
        db.Controls.Add(InitLine(DashStyle.Solid, _layout.LengthPreisleiste + _layout.LengthEinheitspreis + _layout.SpacingX + _layout.LengthCurrency + _layout.SpacingCurrency));

        _currentPositionY += _layout.HeightStandardLine;
    }

    private XRLabel InitLabelDynamic(string dataBindName, int length)
    {
        XRLabel label = DefaultLabelValues();
        label.Size = new Size(length, _layout.HeightStandardLine);
        label.DataBindings.AddRange([new XRBinding("Text", null, dataBindName)]);
        return label;
    }

    private XRLabel InitLabelStatic(string caption, int lengthCaption)
    {
        XRLabel label = DefaultLabelValues();
        label.Size = new Size(lengthCaption, _layout.HeightStandardLine);
        label.Text = caption;

        return label;
    }

    private XRLabel InitCurrencyLabel()
    {
        XRLabel label = InitLabelDynamic("Currency", _layout.LengthCurrency);
        label.TextAlignment = TextAlignment.MiddleRight;
        return label;
    }

    private XRLabel DefaultLabelValues()
    {
        return new XRLabel
        {
            Dpi = 254f,
            Font = _layout.FontInfoPreis.Font.FontValue,
            ForeColor = _layout.FontInfoPreis.Color,
            Location = new Point(_currentPositionX, _currentPositionY),
            CanGrow = false,
            TextAlignment = TextAlignment.MiddleLeft
        };
    }

    private XRLabel InitPreisLine(string dataBindName)
    {
        XRLabel label = InitLabelDynamic(dataBindName, _layout.LengthPreisleiste);
        label.TextAlignment = TextAlignment.MiddleRight;
        return label;
    }

    private XRLabel InitPositionPreisLine(string dataBindName)
    {
        XRLabel result;

        result = InitPreisLine(dataBindName);
        result.BeforePrint += PosPreisLabel_BeforePrint;

        return result;
    }

    /// <summary>
    /// The rule takes the general FontInfo colour rather than the price font colour, and its box is
    /// one line height tall.
    /// </summary>
    private XRLine InitLine(DashStyle lineStyle, int lineLength)
    {
        return new XRLine
        {
            LineStyle = lineStyle,
            LineWidth = 1,
            Dpi = 254f,
            Size = new Size(lineLength, _layout.HeightStandardLine),
            LocationF = new Point(_currentPositionX, _currentPositionY),
            ForeColor = _layout.FontInfo.Color,
            Visible = true
        };
    }

    /// <summary>
    /// When the row's IsOptional column is true, replaces the bound position price with
    /// WahlpositionPreisLine aligned bottom right; otherwise the bound value prints.
    /// </summary>
    private void PosPreisLabel_BeforePrint(object sender, CancelEventArgs e)
    {
        XRLabel label = (XRLabel)sender;
        if (!(bool)GetCurrentColumnValue("IsOptional")) return;
        label.Text = _layout.WahlpositionPreisLine;
        label.TextAlignment = TextAlignment.BottomRight;
    }
}
