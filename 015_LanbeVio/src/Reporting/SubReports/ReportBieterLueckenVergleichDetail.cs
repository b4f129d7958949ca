/*
 * Sub-report that prints, for the one position selected by the PosId parameter, a nested table of
 * bidder gap texts. The report filters its rows by PosId. A nested detail report band takes its
 * data at print time from the current row's LueckenData column. Inside that band, a group header
 * prints a one-cell table bound to TypeNumber, and each detail row prints a bidder name next to a
 * rich-text gap text. Both tables are indented by the full position-number width, and a group
 * footer adds a spacing sub-band after the nested data.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;

using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace LanbeVio.Reporting.SubReports;

[DesignerCategory("")]
sealed class ReportBieterLueckenVergleichDetail : AvaReport
{
    /// <summary>
    /// Hidden parameter that the filter string compares with each row's PosId column.
    /// </summary>
    public Parameter PosId;
    private readonly LayoutParamsPositionBieterlueckenVergleich _layout;

    public ReportBieterLueckenVergleichDetail(AvaReportParams avaRp, AvaResource resource, AvaError ae, LayoutParamsPositionBieterlueckenVergleich layout) : base(avaRp, layout, resource, ae)
    {
        _layout = layout;
    }

    protected override void InitReportFields()
    {
        PosId = new Parameter { Visible = false, Name = "PosId" };
        Parameters.Add(PosId);
    }

    protected override void InitMainReport()
    {
        // Only rows whose PosId equals the parameter are printed, and an empty data source prints
        // nothing.
        FilterString = "[PosId] = ?PosId";
        Margins = new DXMargins(0, 0, 0, 0);
        PaperKind = DXPaperKind.Custom;
        ReportPrintOptions.PrintOnEmptyDataSource = false;

        var detailBand = InitDetailBand();
        detailBand.Height = _layout.HeightStandardLine;

        var drbLuecken = InitDetailReportBand();
        // The nested band gets its data row by row in DrbLueckenOnBeforePrint, so each position
        // shows only its own gap entries.
        drbLuecken.BeforePrint += DrbLueckenOnBeforePrint;
        var drbHeader = InitGroupHeader();

        var tblBieterLueckenVglKopf = InitTable(1);
        tblBieterLueckenVglKopf.Rows.Add(InitHeaderRow());
        // The header table sets all four borders, replacing InitTable's default. Content tables
        // keep that default, which has no top border, so each content row closes against the line
        // above it.
        tblBieterLueckenVglKopf.Borders = DevExpress.XtraPrinting.BorderSide.All;
        tblBieterLueckenVglKopf.Left = _layout.LengthFullPosNumber;
        tblBieterLueckenVglKopf.Top = 20;

        drbHeader.Controls.Add(tblBieterLueckenVglKopf);

        var detail = InitDetailBand();

        var tblLueckenInhalt = InitTable(1);
        tblLueckenInhalt.Rows.Add(InitContentRow());
        tblLueckenInhalt.Left = _layout.LengthFullPosNumber;

        detail.Controls.AddRange(new XRControl[] { tblLueckenInhalt });

        var dreLuecken = InitGroupFooter();
        dreLuecken.SubBands.Add(InitSpaceSubBand(_layout.HeightStandardLine, 100));

        // The header and the rows go into the nested band. The footer follows the nested band in
        // the main report, after the position's detail line.
        drbLuecken.Bands.AddRange(new Band[] { drbHeader, detail });
        Bands.AddRange(new Band[] { detailBand, drbLuecken, dreLuecken });
        base.PageWidth = _layout.PageWidth;
    }

    private void DrbLueckenOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs printEventArgs)
    {
        ((DetailReportBand)sender).DataSource = GetCurrentColumnValue("LueckenData");
    }

    /// <summary>
    /// Width is WorkspaceWidth minus LengthFullPosNumber, and height is HeightStandardLine times
    /// rowCount. For example, 1800 - 200 = 1600 wide and 50 * 1 = 50 high. BorderSide.All ^
    /// BorderSide.Top removes only the top side.
    /// </summary>
    private XRTable InitTable(int rowCount) => new()
    {
        Dpi = 254,
        Padding = new(0, 254),
        Size = new Size(_layout.WorkspaceWidth - _layout.LengthFullPosNumber,  _layout.HeightStandardLine * rowCount),
        BorderWidth = 1,
        BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid,
        Borders = DevExpress.XtraPrinting.BorderSide.All ^ DevExpress.XtraPrinting.BorderSide.Top,
        BorderColor = _layout.FontInfo.Color
    };

    private XRTableRow InitHeaderRow()
    {
        var row = InitTableRow();
        row.Cells.Add(InitTableTextCell(_layout.WorkspaceWidth, "TypeNumber", _layout.FontInfoStichwort, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        return row;
    }

    private XRTableRow InitContentRow()
    {
        var row = InitTableRow();
        row.Cells.Add(InitTableTextCell(_layout.LengthBieter, "Bieter", _layout.FontInfoStichwort, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        // The bidder text cell comes first, then the gap text as rich text. Each cell takes its
        // width from the layout.
        row.Cells.Add(InitTableRichTextCell(_layout.LengthContent, "Lueckentext", _layout.FontInfoLueckenContent));
        return row;
    }

    private XRTableRow InitTableRow() => new()
    {
        Dpi = 254,
        Height = _layout.HeightStandardLine,
    };

    /// <summary>
    /// Cells use 254-DPI units and CanGrow, so long text makes the cell taller instead of being cut
    /// off.
    /// </summary>
    private static XRTableCell InitTableCell(int width, PrintFormatObject pfo, DevExpress.XtraPrinting.TextAlignment ta = DevExpress.XtraPrinting.TextAlignment.MiddleLeft) => new()
    {
        Dpi = 254,
        Padding = new(10, 254),
        Width = width,
        Font = (DXFont)pfo.Font.FontValue,
        ForeColor = pfo.Color,
        TextAlignment = ta,
        CanGrow = true
    };
    
    private static XRTableCell InitTableTextCell(int width, string dataBinding, PrintFormatObject pfo, DevExpress.XtraPrinting.TextAlignment ta)
    {
        var cell = InitTableCell(width, pfo, ta);
        // With an empty binding name, the cell is created with no Text binding.
        if (!string.IsNullOrEmpty(dataBinding))
        {
            cell.DataBindings.Add(new("Text", null, dataBinding));
        }
        return cell;
    }
    
    private XRTableCell InitTableRichTextCell(int width, string dataBinding, PrintFormatObject pfo)
    {
        var cell = InitTableCell(width, pfo);
        // The rich text box fills the cell's width at position-line height and loads RTF content
        // from the bound column.
        XRControl richTextBox = InitRichTextBox(dataBinding, ReportUtils.RichTextContent.Rtf, new(0, 0), new(width, _layout.HeightPosLine), pfo, false);
        cell.Controls.Add(richTextBox);
        return cell;
    }
}
