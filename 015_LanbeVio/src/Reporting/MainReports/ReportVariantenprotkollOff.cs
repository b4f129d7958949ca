/*
 * Builds the variant-protocol section listing the positions that are now off. The page header gets
 * a fixed title, and a group header gets the table header. Each position line makes room on its
 * right for a quantity-and-unit subreport bound to the line's position. ReportVariantenprotokoll
 * creates this report and calls InitializeReport on it.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraPrinting;

namespace LanbeVio.Reporting.MainReports;

using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;

using DataTypes;
using Layout;
using ReportData;
using SubReports;


public sealed class ReportVariantenprotkollOff : ReportPositionsBase
{
    private readonly LayoutParamsPositionProtokoll _layout;

    /// <summary>
    /// The base layout must be a LayoutParamsPositionProtokoll; any other type makes the cast
    /// throw.
    /// </summary>
    public ReportVariantenprotkollOff(PositionReportData posData) : base(posData)
    {
        _layout = (LayoutParamsPositionProtokoll) Layout;
    }

    protected override void InitHeader()
    {
        XRLabel title = InitStaticLabel(Resource.GetString("Title_VariantenprotokollPositionsNowOff", PrintResourceLanguage.First),
            new System.Drawing.Size(Layout.WorkspaceWidth, _layout.HeightTitel), _layout.FontInfoTitel, TextAlignment.MiddleLeft);
        PageHeader.Controls.Add(title);

        GroupHeaderBand ghb = AvaReport.InitGroupHeader();
        InitHeaderTable(ghb);
        InitHeader(ghb);
        Bands.Add(ghb);
    }

    protected override void InitFooter()
    {
    }

    protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
    {
        // Menge und Einheiten-Subreport
        XRLabel label = GetStichwortLabelFromPosLineSubband(sbPosLine, false);
        if (label != null)
        {
            // The Stichwort label is shortened so it ends before the quantity column.
            label.Width = _layout.LengthStichwort - _layout.MengeEinheitPageWidth;
        }

        XRControlCollection collection = sbPosLine.Controls;
        // The line's last control loses the subreport width plus one spacing, e.g. with workspace
        // 1800, subreport 400 and spacing 20 it shrinks by 420 while the subreport starts at 1400.
        collection[collection.Count - 1].Width -= _layout.MengeEinheit.PageWidth + Layout.SpacingX;

        ReportMengeEinheit rptMengeEinheit = new(AvaRp, Resource, Ae, _layout.MengeEinheit)
        {
            DataSource = ((PositionReportData) Data).MengeEinheit.Values.ToList()
        };
        rptMengeEinheit.InitializeReport();

        XRSubreport subReport = AvaReport.InitSubReport(rptMengeEinheit, sbPosLine.Controls);
        // The PosId binding passes this line's Id, so the subreport filters its rows to the
        // current position.
        subReport.ParameterBindings.Add(new ParameterBinding("PosId", Id));
        subReport.Left = Layout.WorkspaceWidth - _layout.MengeEinheit.PageWidth;
        subReport.Top = Layout.SpacingY;

        // No extra sub-bands are returned; the subreport is placed inside the given line itself.
        return [];
    }
}
