/*
 * Builds a preview report that runs over all print positions, giving each a detail band whose sub
 * band embeds a ReportMengeEinheitPreis subreport. The main report and the subreport each receive
 * their own list of PositionsPrint. The subreport's PosId parameter is bound to this report's
 * PosId, and the subreport is placed flush with the right page edge.
 */
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.SubReports;

public class ReportPreisleistePreview : AvaReport
{
    private readonly LayoutParamsPositionLv _layout;
    private readonly PositionReportDataLv _lvData;
    public Parameter PosId;

    /// <summary>
    /// Takes the layout from the position data (its InitLayout must have run).
    /// </summary>
    public ReportPreisleistePreview(PositionReportDataLv lvData) : base(lvData.AvaRp, lvData.Layout, lvData.Resource, lvData.Ae)
    {
        _lvData = lvData;
        _layout = (LayoutParamsPositionLv)lvData.Layout;
    }

    #region --- Methoden ---

    protected override void InitReportFields()
    {
        PosId = new Parameter() { Visible = false, Name = "PosId", Value = 0 };
        Parameters.Add(PosId);
    }

    protected override void InitMainReport()
    {
        base.InitMainReport();

        PageSize = new Size(_layout.PageWidth, _layout.PageHeight);
        CanGrow = false;

        Margins = new DevExpress.Drawing.DXMargins(0.0f, 0.0f, 0.0f, 0.0f);

        // ToList materialises the positions, so the report iterates a fixed list.
        DataSource = _lvData.PositionsPrint.ToList();

        Name = "Preisleistenvorschau";

        AddPreisleisteMenge();
    }

    private void AddPreisleisteMenge()
    {
        DetailBand db = InitDetailBand();
        Bands.AddRange([db]);
        // Positions are kept together across page breaks whenever a protected break format other
        // than None is configured.
        db.KeepTogether = _layout.PrintFormatUmbruch != PrintFormatGeschuetzterUmbruch.None;

        SubBand tsb = InitTextSubBand();
    
        ReportMengeEinheitPreis sr = new(_lvData, _layout, Resource, Ae)
        {
            DataSource = _lvData.PositionsPrint.ToList()
        };
        // The subreport is initialised before its PageWidth is read for positioning below.
        sr.InitializeReport();
        XRSubreport xSr = InitSubReport(sr, tsb.Controls);
        xSr.Name = "srMengePreis";

        xSr.ParameterBindings.Add(new ParameterBinding("PosId", PosId));

        // Right-aligns the subreport: a page 2000 wide with a subreport 800 wide gives Left 1200.
        xSr.Left = _layout.PageWidth - sr.PageWidth;

        db.SubBands.AddRange([tsb]);
    }
    #endregion
}
