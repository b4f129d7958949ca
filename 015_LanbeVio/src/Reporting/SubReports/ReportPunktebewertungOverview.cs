/*
 * Prints a score overview as one table with a column per KriterienPunkteData item and a row per
 * bidder. The table is filled entirely from the PositionReportDataPunktebewertung passed in: every
 * cell gets static text and nothing is data-bound. The row count comes from the active bidders,
 * leaving out virtual ones and, for Zuschlag, those failing MeetsEignung. Row i then reads entry i
 * of each item's score list, so columns line up only by list position. Column header labels come
 * from PositionsPrint, chosen by the layout's header mode, and the last column takes the layout's
 * Summe width.
 */
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace LanbeVio.Reporting.SubReports;

[DesignerCategory("")]
internal sealed class ReportPunktebewertungOverview : AvaReport
{
    #region Variablen

    private readonly LayoutParamsPositionPunkteBewertung _layout;
    /// <summary>
    /// Chooses the Eignung or Zuschlag builders; any other value yields an empty header and content
    /// table.
    /// </summary>
    private readonly KriteriumType _type;
    private readonly PositionReportDataPunktebewertung _data;

    #endregion

    public ReportPunktebewertungOverview(AvaReportParams avaRp, PositionReportDataPunktebewertung data, AvaResource resource, AvaError ae, LayoutParamsPositionPunkteBewertung layout, KriteriumType type)
        : base(avaRp, layout, resource, ae)
    {
        _layout = layout;
        _type = type;
        _data = data;
    }

    protected override void InitMainReport()
    {
        Margins = new DevExpress.Drawing.DXMargins(0, 0, 0, 0);
        PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom;

        // Printing must not depend on a data source, because the content table is prebuilt from
        // _data rather than bound.
        ReportPrintOptions.PrintOnEmptyDataSource = true;
        DetailBand detail = InitDetailBand();
        detail.Height = _layout.HeightStandardLine;

        GroupHeaderBand gh = InitGroupHeader();
        // Header table spans the full workspace width from Left 0, unlike the indented table in
        // the detail subreport.
        XRTable tableHeader = InitTable(1);
        if (_type == KriteriumType.Eignung)
        {
            tableHeader.Rows.Add(InitHeaderRowEignung());
        }
        else if (_type == KriteriumType.Zuschlag)
        {
            tableHeader.Rows.Add(InitHeaderRowZuschlag());
        }

        // Full border so the header is closed on top; the content table below keeps the top-less
        // border from InitTable.
        tableHeader.Borders = DevExpress.XtraPrinting.BorderSide.All;
        tableHeader.Left = 0;
        tableHeader.Top = 20;
        gh.Controls.Add(tableHeader);

        XRTable content = InitTable(1);

        if (_type == KriteriumType.Eignung)
        {
            // Counts active bidders that are not virtual: 5 active with 1 virtual gives 4 rows,
            // indexes 0 to 3.
            for (var i = 0; i < _data.Cs.GetListOfActiveBieter().Count(bs => !bs.IsVirtualBieter); i++)
            {
                content.Rows.Add(InitContentRowEignung(i));
            }
        }
        else if (_type == KriteriumType.Zuschlag)
        {
            // Zuschlag also drops bidders failing MeetsEignung, so 5 active, 1 virtual and 1 not
            // meeting Eignung give 3 rows.
            for (var i = 0; i < _data.Cs.GetListOfActiveBieter().Count(bs => !bs.IsVirtualBieter && bs.MeetsEignung()); i++)
            {
                content.Rows.Add(InitContentRowZuschlag(i));
            }
        }

        content.Left = 0;
        detail.Controls.AddRange([content]);

        GroupFooterBand gf = InitGroupFooter();
        // Adds one blank standard-height line after the overview table.
        gf.SubBands.Add(InitSpaceSubBand(_layout.HeightStandardLine));

        Bands.AddRange([gh, detail, gf]);

        PageWidth = _layout.PageWidth;
    }

    #region POSITION PUNKTEBEWERTUNG - OVERVIEW

    /// <summary>
    /// Used in place of the base helper: sizes the table to the full workspace width and rowCount
    /// standard lines, with a solid one-unit border that lacks only the top side.
    /// </summary>
    private XRTable InitTable(int rowCount)
    {
        XRTable t = new()
        {
            Dpi = 254F,
            Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 254),
            Size = new Size(_layout.WorkspaceWidth, _layout.HeightStandardLine * rowCount),
            BorderWidth = 1,
            BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid,
            Borders = DevExpress.XtraPrinting.BorderSide.All ^ DevExpress.XtraPrinting.BorderSide.Top,
            BorderColor = _layout.FontInfo.Color
        };

        return t;
    }

    #region EIGNUNG

    /// <summary>
    /// Eignung header: a bidder label, then one column per item in _data.PunkteData in list order,
    /// the same order in which content rows add their score cells.
    /// </summary>
    private XRTableRow InitHeaderRowEignung()
    {
        var headerRow = InitTableRow();

        headerRow.Cells.Add(InitTableStaticTextCell(_layout.LengthBieter, Resource.GetString("ColHeader_Bieter", PrintResourceLanguage.First), _layout.FontInfo, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        foreach (KriterienPunkteData kritPosData in _data.PunkteData)
        {
            // Number mode shows PosNumber, Name mode shows Stichwort, and any other mode gives an
            // empty string.
            string text = _layout.PrintOverviewEignungColHeaderMode switch
            {
                ColHeaderMode.Number => _data.PositionsPrint[kritPosData.PosId].PosNumber,
                ColHeaderMode.Name => _data.PositionsPrint[kritPosData.PosId].Stichwort,
                _ => "",
            };

            // Falls back to Stichwort whenever the chosen text is null or empty, so Number mode
            // for a position without a number still shows its Stichwort.
            if (string.IsNullOrEmpty(text))
            {
                text = _data.PositionsPrint[kritPosData.PosId].Stichwort;
            }

            headerRow.Cells.Add(InitTableStaticTextCell(_layout.LengthOverviewColumnEignung, text, _layout.FontInfo, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        }

        // A Summe width of 0 leaves the last column at the regular width and font; any other value
        // sets that width and makes the last label bold.
        if (_layout.LengthOverviewColumnEignungSumme != 0)
        {
            headerRow.Cells[^1].Width = _layout.LengthOverviewColumnEignungSumme;
            headerRow.Cells[^1].Font = new DevExpress.Drawing.DXFont(headerRow.Cells[^1].Font, DevExpress.Drawing.DXFontStyle.Bold);
        }

        return headerRow;
    }

    #endregion

    #region ZUSCHLAG

    private XRTableRow InitHeaderRowZuschlag()
    {
        var headerRow = InitTableRow();

        headerRow.Cells.Add(InitTableStaticTextCell(_layout.LengthBieter, Resource.GetString("ColHeader_Bieter", PrintResourceLanguage.First), _layout.FontInfo, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        foreach (KriterienPunkteData kritPosData in _data.PunkteData)
        {
            string text = _layout.PrintOverviewZuschlagColHeaderMode switch
            {
                ColHeaderMode.Number => _data.PositionsPrint[kritPosData.PosId].PosNumber,
                ColHeaderMode.Name => _data.PositionsPrint[kritPosData.PosId].Stichwort,
                _ => "",
            };
            if (string.IsNullOrEmpty(text))
            {
                text = _data.PositionsPrint[kritPosData.PosId].Stichwort;
            }
            headerRow.Cells.Add(InitTableStaticTextCell(_layout.LengthOverviewColumnZuschlag, text, _layout.FontInfo, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        }

        // Unlike Eignung, the Zuschlag header applies the Summe width and bold font to the last
        // cell without checking for zero.
        headerRow.Cells[^1].Width = _layout.LengthOverviewColumnZuschlagSumme;
        headerRow.Cells[^1].Font = new DevExpress.Drawing.DXFont(headerRow.Cells[^1].Font, DevExpress.Drawing.DXFontStyle.Bold);

        return headerRow;
    }

    #endregion


    /// <summary>
    /// Builds row i only if the first item's list has an entry at i; otherwise the row stays
    /// without cells. The bidder name is taken from that first list.
    /// </summary>
    private XRTableRow InitContentRowEignung(int i)
    {
        var contentRow = InitTableRow();

        if (_data.PunkteData.First().PunkteData.Count > i)
        {
            contentRow.Cells.Add(InitTableStaticTextCell(_layout.LengthBieter, _data.PunkteData.First().PunkteData[i].Bieter, _layout.FontInfoStichwort, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
            foreach (KriterienPunkteData kritPosData in _data.PunkteData)
            {
                // Indexes each item's list by i. A list shorter than the first shows "?" for the
                // missing score.
                contentRow.Cells.Add(InitTableStaticTextCell(_layout.LengthOverviewColumnEignung, kritPosData.PunkteData.Count > i ? kritPosData.PunkteData[i].Bewertung : "?", _layout.FontInfoBewertung, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
            }
            // Uses the same last-column width as the header so the columns stay aligned; content
            // cells keep the regular font.
            if (_layout.LengthOverviewColumnEignungSumme != 0)
            {
                contentRow.Cells[^1].Width = _layout.LengthOverviewColumnEignungSumme;
            }
        }

        return contentRow;
    }

    /// <summary>
    /// Unlike Eignung, always adds every cell: a first list shorter than i+1 gives an empty bidder
    /// name, and any shorter list gives "?" for its score.
    /// </summary>
    private XRTableRow InitContentRowZuschlag(int i)
    {
        var row = InitTableRow();

        row.Cells.Add(InitTableStaticTextCell(_layout.LengthBieter, _data.PunkteData.First().PunkteData.Count > i ? _data.PunkteData.First().PunkteData[i].Bieter : "", _layout.FontInfoStichwort, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        foreach (KriterienPunkteData kritPosData in _data.PunkteData)
        {
            row.Cells.Add(InitTableStaticTextCell(_layout.LengthOverviewColumnZuschlag, kritPosData.PunkteData.Count > i ? kritPosData.PunkteData[i].Bewertung : "?", _layout.FontInfoBewertung, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        }

        // Always set, matching the unconditional width in InitHeaderRowZuschlag.
        row.Cells[^1].Width = _layout.LengthOverviewColumnZuschlagSumme;
        return row;
    }

    #endregion

    #region BASIC PART

    #region TABLE CONTENT

    /// <summary>
    /// One standard-height row at 254 dpi, which can grow when a cell's text wraps.
    /// </summary>
    private XRTableRow InitTableRow()
    {
        var row = new XRTableRow
        {
            Dpi = 254F,
            Height = _layout.HeightStandardLine
        };
        return row;
    }

    #endregion

    #region TABLE COLUMNS

    /// <summary>
    /// Same cell setup as in the detail subreport: 10 units of padding per side at 254 dpi, font
    /// and colour from pfo, and CanGrow so wrapped text enlarges the row.
    /// </summary>
    private static XRTableCell InitTableCell(int width, PrintFormatObject pfo, DevExpress.XtraPrinting.TextAlignment ta = DevExpress.XtraPrinting.TextAlignment.MiddleLeft)
    {
        XRTableCell cell = new()
        {
            Dpi = 254F,
            Padding = new DevExpress.XtraPrinting.PaddingInfo(10, 254),
            Width = width,
            Font = pfo.Font.FontValue,
            ForeColor = pfo.Color,
            TextAlignment = ta,
            CanGrow = true,
        };

        return cell;
    }

    /// <summary>
    /// Every overview cell uses this, so all of its text is fixed when the report is built.
    /// </summary>
    private static XRTableCell InitTableStaticTextCell(int width, string text, PrintFormatObject pfo, DevExpress.XtraPrinting.TextAlignment ta)
    {
        XRTableCell cell = InitTableCell(width, pfo, ta);
        cell.Text = text;

        return cell;
    }

    #endregion

    #endregion
}
