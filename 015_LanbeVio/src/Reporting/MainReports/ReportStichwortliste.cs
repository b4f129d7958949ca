/*
 * Prints a keyword list: each position line shows the keyword, shortened to leave room on the
 * right for an embedded quantity-and-unit sub-report. The sub-report is fed with every entry of
 * the data's MengeEinheit and receives the current position's Id as its PosId parameter. No text
 * sub-bands follow a position line.
 */
using System.ComponentModel;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.MainReports;

[DesignerCategory("")]
public sealed class ReportStichwortliste : ReportPositionsBase
{
    private readonly LayoutParamsPositionLv _layout;

    public ReportStichwortliste(PositionReportDataStichwortliste posData) : base(posData)
    {
        _layout = (LayoutParamsPositionLv)Layout;
    }

    protected override void InitReportFields()
    {
        base.InitReportFields();
        Name = Resource.GetString("Title_Stichwortliste", PrintResourceLanguage.First);
    }

    protected override List<SubBand>? AddDetailContent(SubBand sbPosLine)
    {
        var stichwortLabel = GetStichwortLabelFromPosLineSubband(sbPosLine);
        // Keyword width leaves room for the sub-report's page width plus the gap between keyword
        // and quantity.
        if (stichwortLabel != null) stichwortLabel.Width = _layout.LengthStichwort - _layout.MengeEinheit.PageWidth - _layout.SpacingStichwortMenge;
            
        var rep = new ReportMengeEinheit(AvaRp, Resource, Ae, (_layout as LayoutParamsPositionLv)!.MengeEinheit)
        {
            DataSource = ((PositionReportData)Data).MengeEinheit.Values.ToList(),
        };

        rep.InitializeReport();
        var mengeEinheitContainer = AvaReport.InitSubReport(rep, sbPosLine.Controls);
        mengeEinheitContainer.ParameterBindings.Add(new ParameterBinding("PosId", Id));
        // Aligns the sub-report's right edge with the workspace's right edge, one SpacingY below
        // the line top.
        mengeEinheitContainer.Left = Layout.WorkspaceWidth - (_layout as LayoutParamsPositionLv)!.MengeEinheit.PageWidth;
        mengeEinheitContainer.Top = Layout.SpacingY;
            
        // An empty list adds no sub-bands beneath the position line.
        return new List<SubBand>();
    }
}
