/*
 * Lists positions whose quantities changed in a variant, showing the keyword and two
 * quantity-and-unit sub-reports side by side: the original quantity, then the new one. The page
 * header holds only a title; the column headings go into a group header band. Both the header
 * cells and the detail line lay out the two quantity columns at MengeEinheitPageWidth each,
 * against the right edge. No footer is printed.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.MainReports;

public sealed class ReportVariantenprotkollChangedMengen : ReportPositionsBase
{
    private readonly PositionReportDataVarProtokollChangedMenge _data;
    private readonly LayoutParamsPositionProtokoll _layout;

    public ReportVariantenprotkollChangedMengen(PositionReportDataVarProtokollChangedMenge posData) : base(posData)
    {
        _data = posData;
        _layout = (LayoutParamsPositionProtokoll)Layout;
    }

    #region INTERFACES

    #region KOPF / FUSS / TABELLENKOPF

    protected override void InitHeader()
    {
        var reportTitle = InitStaticLabel(Resource.GetString("Title_VariantenprotokollPositionsChangedMengen", PrintResourceLanguage.First), new Size(Layout.WorkspaceWidth, _layout.HeightTitel),
            _layout.FontInfoTitel, TextAlignment.MiddleLeft);
        PageHeader.Controls.Add(reportTitle);

        // The column-heading table sits in a group header band added to the report's bands.
        var columnHeaderBand = AvaReport.InitGroupHeader();
        InitHeaderTable(columnHeaderBand);
        InitHeader(columnHeaderBand);
        Bands.Add(columnHeaderBand);
    }
        
    protected override void InitFooter()
    {
        //no footer
    }
        
    protected override void InitAdditionalTableHeaderCells(XRTableRow headerRow, XRTableRow headerRowL2)
    {
        // The keyword column fills what is left after the position number and two quantity
        // columns; e.g. 1800 - 200 - 2*300 = 1000.
        InitTableHeaderCell(headerRow, Layout.WorkspaceWidth - _layout.LengthFullPosNumber - (2 * _layout.MengeEinheitPageWidth), Resource.GetString("ColHeader_Stichwort", PrintResourceLanguage.First), TextAlignment.MiddleLeft);
        InitTableHeaderCell(headerRow, _layout.MengeEinheitPageWidth, Resource.GetString("ColHeader_VariantenMenge_Original", PrintResourceLanguage.First), TextAlignment.MiddleRight);
        InitTableHeaderCell(headerRow, _layout.MengeEinheitPageWidth, Resource.GetString("ColHeader_VariantenMenge_New", PrintResourceLanguage.First), TextAlignment.MiddleRight);
    }
    #endregion
        
        
    #region DETAIL
    protected override List<SubBand>? AddDetailContent(SubBand sbPosLine)
    {
        var stichwortLabel = GetStichwortLabelFromPosLineSubband(sbPosLine);
        // Narrowed by only one quantity width here; the last control below is narrowed by both.
        if (stichwortLabel != null) stichwortLabel.Width = _layout.LengthStichwort - _layout.MengeEinheitPageWidth;
            
        // Taken before the sub-reports are added, so it is the position line's own last control
        // rather than a sub-report.
        var lastControl = sbPosLine.Controls[^1];
        lastControl.Width -= 2 * _layout.MengeEinheitPageWidth;
        //Menge und Einheit 1. Spalte
        var repOriginal = new ReportMengeEinheit(AvaRp, Resource, Ae, _layout.MengeEinheit) { DataSource = _data.MengeEinheitOriginal.Values.ToList() };
        repOriginal.InitializeReport();
        var mengeEinheitContainerOriginal = AvaReport.InitSubReport(repOriginal, sbPosLine.Controls);
        mengeEinheitContainerOriginal.ParameterBindings.Add(new ParameterBinding("PosId", Id));
        // Original quantities occupy the second-to-last column, two column widths from the right
        // edge.
        mengeEinheitContainerOriginal.Left = Layout.WorkspaceWidth - (2 * _layout.MengeEinheitPageWidth);
        mengeEinheitContainerOriginal.Top = Layout.SpacingY;


        //Menge und Einheit 2. Spalte
        var rep = new ReportMengeEinheit(AvaRp, Resource, Ae, _layout.MengeEinheit) { DataSource = _data.MengeEinheit.Values.ToList() };
        rep.InitializeReport();
        var mengeEinheitContainer = AvaReport.InitSubReport(rep, sbPosLine.Controls);
        mengeEinheitContainer.ParameterBindings.Add(new ParameterBinding("PosId", Id));
        mengeEinheitContainer.Left = Layout.WorkspaceWidth - _layout.MengeEinheitPageWidth;
        mengeEinheitContainer.Top = Layout.SpacingY;

        // No text sub-bands are added beneath the position line.
        return new List<SubBand>();
    }
    #endregion
    #endregion
}
