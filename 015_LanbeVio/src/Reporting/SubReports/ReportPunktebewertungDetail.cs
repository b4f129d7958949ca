/*
 * Prints the score details of one position as a nested table. The report keeps only rows whose
 * PosId equals a hidden parameter. For each such row, a detail report band swaps its data source
 * to that row's PunkteData, so one table row prints per entry. Header and bound content rows
 * depend on KriteriumType: Eignung has one score column, Zuschlag has two, and each ends with a
 * comment column. All rows and cells use 254 dpi, so sizes are in tenths of a millimetre.
 * InitReportFields creates the PosId parameter that the filter in InitMainReport refers to.
 */
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using System.ComponentModel;

namespace LanbeVio.Reporting.SubReports;

[DesignerCategory("")]
internal sealed class ReportPunktebewertungDetail : AvaReport
{
    #region Variablen

    /// <summary>
    /// Hidden report parameter that the filter string compares with each row's PosId column; its
    /// value is not assigned in this class.
    /// </summary>
    public Parameter PosId;
    private readonly LayoutParamsPositionPunkteBewertung _layout;

    /// <summary>
    /// Selects which header and content row builders run; a value other than Eignung or Zuschlag
    /// leaves both tables without rows.
    /// </summary>
    private readonly KriteriumType _type;

    #endregion

    public ReportPunktebewertungDetail(AvaReportParams avaRp, AvaResource resource, AvaError ae, LayoutParamsPositionPunkteBewertung layout, KriteriumType type)
        : base(avaRp, layout, resource, ae)
    {
        _layout = layout;
        _type = type;
    }

    protected override void InitReportFields()
    {
        // Hidden from the parameters panel; the name must match the ?PosId reference in the filter
        // string or the filter cannot resolve it.
        PosId = new Parameter
        {
            Visible = false,
            Name = "PosId"
        };
        Parameters.Add(PosId);
    }


    protected override void InitMainReport()
    {
        // Keeps only data rows whose PosId equals the parameter, so one instance prints the scores
        // of a single position.
        FilterString = "[PosId] = ?PosId";
        Margins = new DevExpress.Drawing.DXMargins(0, 0, 0, 0);
        PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom;


        // When no row matches the filter, the subreport prints nothing instead of an empty header
        // and footer.
        ReportPrintOptions.PrintOnEmptyDataSource = false;
        DetailBand detail = InitDetailBand();
        // Empty band of one standard line height, so each matching position row adds that much
        // vertical space before its score table.
        detail.Height = _layout.HeightStandardLine;

        // Starts bound to the report's own source; DrbPunkteOnBeforePrint replaces that source for
        // each position row before the nested bands print.
        var ldrbPunkte = InitDetailReportBand("", DataSource, false);
        ldrbPunkte.BeforePrint += DrbPunkteOnBeforePrint;

        GroupHeaderBand gh = InitGroupHeader();
        // Width and left offset both use LengthFullPosNumber, so the table sits right of the
        // position-number column and ends at the workspace edge: WorkspaceWidth 1800 and
        // LengthFullPosNumber 300 give a 1500-wide table starting at 300.
        XRTable tableHeader = InitTable(1, _layout.WorkspaceWidth - _layout.LengthFullPosNumber);
        if (_type == KriteriumType.Eignung)
        {
            tableHeader.Rows.Add(InitHeaderRowEignung());
        }
        else if (_type == KriteriumType.Zuschlag)
        {
            tableHeader.Rows.Add(InitHeaderRowZuschlag());
        }

        // Replaces the top-less border from InitTable so the header is closed on top; content rows
        // below keep no top border and use the header's bottom line instead.
        tableHeader.Borders = DevExpress.XtraPrinting.BorderSide.All;
        tableHeader.Left = _layout.LengthFullPosNumber;
        tableHeader.Top = 20;
        gh.Controls.Add(tableHeader);

        DetailBand contentDetail = InitDetailBand();
        XRTable content = InitTable(1, _layout.WorkspaceWidth - _layout.LengthFullPosNumber);

        if (_type == KriteriumType.Eignung)
        {
            content.Rows.Add(InitContentRowEignung());
        }
        else if (_type == KriteriumType.Zuschlag)
        {
            content.Rows.Add(InitContentRowZuschlag());
        }

        content.Left = _layout.LengthFullPosNumber;
        contentDetail.Controls.AddRange([content]);

        GroupFooterBand gf = InitGroupFooter();
        // Adds one blank standard-height line after each position's score table.
        gf.SubBands.Add(InitSpaceSubBand(_layout.HeightStandardLine));

        // Header and bound row go inside the detail report band so they repeat over the PunkteData
        // entries, while the empty detail band and the footer stay at report level.
        ldrbPunkte.Bands.AddRange([gh, contentDetail]);
        Bands.AddRange([detail, ldrbPunkte, gf]);

        PageWidth = _layout.PageWidth;
    }


    /// <summary>
    /// Runs for each position row before the nested band prints and points it at that row's
    /// PunkteData column value, so the cells bound to Bieter, Bewertung and Kommentar read from
    /// those entries.
    /// </summary>
    private void DrbPunkteOnBeforePrint(object sender, CancelEventArgs printEventArgs)
    {
        ((DetailReportBand)sender).DataSource = GetCurrentColumnValue("PunkteData");
    }

    /// <summary>
    /// Adds a solid one-unit border in the font colour to the base table; XOR with Top removes only
    /// the top side, leaving left, right and bottom.
    /// </summary>
    protected override XRTable InitTable(int rowCount, int width = -1, int height = -1)
    {
        XRTable t = base.InitTable(rowCount, width, height);

        t.BorderWidth = 1;
        t.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
        t.Borders = DevExpress.XtraPrinting.BorderSide.All ^ DevExpress.XtraPrinting.BorderSide.Top;
        t.BorderColor = _layout.FontInfo.Color;

        return t;
    }

    #region POSITION PUNKTEBEWERTUNG - DETAIL


    #region EIGNUNG

    /// <summary>
    /// Eignung header: bidder, score and comment columns whose widths match InitContentRowEignung
    /// so both tables line up; labels come from resources in the first print language.
    /// </summary>
    private XRTableRow InitHeaderRowEignung()
    {
        var row = InitTableRow();

        row.Cells.Add(InitTableStaticTextCell(_layout.LengthBieter, Resource.GetString("ColHeader_Bieter", PrintResourceLanguage.First), _layout.FontInfo, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        row.Cells.Add(InitTableStaticTextCell(_layout.LengthContentEignung, Resource.GetString("ColHeader_Punkte_Eignung", PrintResourceLanguage.First), _layout.FontInfo, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        row.Cells.Add(InitTableStaticTextCell(_layout.LengthKommentarEignung, Resource.GetString("ColHeader_Kommentar", PrintResourceLanguage.First), _layout.FontInfo, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));

        return row;
    }

    #endregion

    #region ZUSCHLAG

    /// <summary>
    /// Zuschlag header adds a second score column; its widths must stay in step with
    /// InitContentRowZuschlag.
    /// </summary>
    private XRTableRow InitHeaderRowZuschlag()
    {
        var row = InitTableRow();

        row.Cells.Add(InitTableStaticTextCell(_layout.LengthBieter, Resource.GetString("ColHeader_Bieter", PrintResourceLanguage.First), _layout.FontInfo, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        row.Cells.Add(InitTableStaticTextCell(_layout.LengthContentZuschlag, Resource.GetString("ColHeader_Punkte_Zuschlag", PrintResourceLanguage.First), _layout.FontInfo, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        row.Cells.Add(InitTableStaticTextCell(_layout.LengthContentZuschlag2, Resource.GetString("ColHeader_Punkte_Zuschlag2", PrintResourceLanguage.First), _layout.FontInfo, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        row.Cells.Add(InitTableStaticTextCell(_layout.LengthKommentarZuschlag, Resource.GetString("ColHeader_Kommentar", PrintResourceLanguage.First), _layout.FontInfo, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));

        return row;
    }

    #endregion


    /// <summary>
    /// Binds cells by field name to the current PunkteData entry; the bidder column uses the
    /// Stichwort font.
    /// </summary>
    private XRTableRow InitContentRowEignung()
    {
        var row = InitTableRow();

        row.Cells.Add(InitTableDynamicTextCell(_layout.LengthBieter, "Bieter", _layout.FontInfoStichwort, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        row.Cells.Add(InitTableDynamicTextCell(_layout.LengthContentEignung, "Bewertung", _layout.FontInfoBewertung, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        row.Cells.Add(InitTableDynamicTextCell(_layout.LengthKommentarEignung, "Kommentar", _layout.FontInfoKommentar, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));

        return row;
    }

    /// <summary>
    /// Same as the Eignung row plus a Bewertung2 column in the score font.
    /// </summary>
    private XRTableRow InitContentRowZuschlag()
    {
        var row = InitTableRow();

        row.Cells.Add(InitTableDynamicTextCell(_layout.LengthBieter, "Bieter", _layout.FontInfoStichwort, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        row.Cells.Add(InitTableDynamicTextCell(_layout.LengthContentZuschlag, "Bewertung", _layout.FontInfoBewertung, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        row.Cells.Add(InitTableDynamicTextCell(_layout.LengthContentZuschlag2, "Bewertung2", _layout.FontInfoBewertung, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));
        row.Cells.Add(InitTableDynamicTextCell(_layout.LengthKommentarZuschlag, "Kommentar", _layout.FontInfoKommentar, DevExpress.XtraPrinting.TextAlignment.MiddleLeft));

        return row;
    }

    #endregion

    #region BASIC PART

    #region TABLE CONTENT

    /// <summary>
    /// Row height of one standard line at 254 dpi; cells with CanGrow can make the row taller when
    /// their text wraps.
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
    /// Padding of 10 units on every side at 254 dpi; CanGrow lets long text wrap and raise the row
    /// height instead of being cut off.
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
    /// Text comes from the named data field at print time; a null or empty field name leaves the
    /// cell unbound and blank. The null data source in XRBinding makes the field resolve against
    /// the band's current data source.
    /// </summary>
    private static XRTableCell InitTableDynamicTextCell(int width, string dataBinding, PrintFormatObject pfo, DevExpress.XtraPrinting.TextAlignment ta)
    {
        XRTableCell cell = InitTableCell(width, pfo, ta);

        if (!string.IsNullOrEmpty(dataBinding))
        {
            cell.DataBindings.Add(new XRBinding("Text", null, dataBinding));
        }

        return cell;
    }


    /// <summary>
    /// Text is fixed when the report is built; used for the header labels.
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
