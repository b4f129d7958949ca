/*
 * Sub-report that prints one quantity line for the position selected by the PosId parameter, with
 * bound labels for Wgr, Menge and Einheit. The labels sit side by side on one standard-height
 * line, and each x position is the sum of the widths before it. In the mode that combines OGs with
 * single quantities, the Wgr label is given an empty binding name instead of "Wgr".
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;

using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

using System.ComponentModel;
using System.Drawing;

namespace LanbeVio.Reporting.SubReports;

[DesignerCategory("")]
public sealed class ReportMengeEinheit : AvaReport
{
    public Parameter PosId { get; set; }
    private LayoutParamsMengeEinheit _layout;

    public ReportMengeEinheit(AvaReportParams avaRp, LanbeVio.DataTypes.Localization.AvaResource resource, LanbeVio.DataTypes.Error.AvaError ae, LayoutParamsMengeEinheit layout) : base(avaRp, layout, resource, ae)
    {
        _layout = layout;
    }

    protected override void InitReportFields()
    {
        // PosId starts as 0. A parent report replaces it through a ParameterBinding, as
        // ReportMengeEinheitPreis does.
        PosId = new Parameter { Visible = false, Name = "PosId", Value = 0 };
        Parameters.Add(PosId);
    }

    protected override void InitMainReport()
    {
        // Only rows whose PosId equals the parameter print, and an empty data source prints
        // nothing.
        FilterString = "[PosId] = ?PosId";
        Margins = new DXMargins(0, 0, 0, 0);
        PaperKind = DXPaperKind.Custom;
        ReportPrintOptions.PrintOnEmptyDataSource = false;

        var detailband = InitDetailBand();
        detailband.Height = _layout.HeightStandardLine;

        //Wgr
        var wgr = InitCaptionLabel(
            _layout.PrintModeOg != PrintContentOGs.OgZusammengefasstWithEinzelmengen ? "Wgr" : "",
            _layout.LengthPrefix,
            _layout.LengthWgr);


        //Menge
        var lblMenge = InitCaptionLabel(
            "Menge",
            _layout.LengthPrefix + _layout.LengthWgr,
            _layout.LengthMenge, DevExpress.XtraPrinting.TextAlignment.MiddleRight);

        //Einheit
        var lblEinheit = InitCaptionLabel(
            "Einheit",
            _layout.LengthPrefix + _layout.LengthWgr + _layout.LengthMenge + _layout.SpacingMengeEinheit,
            _layout.LengthEinheit);

        // Worked layout: with a prefix of 100, Wgr 150, Menge 200 and spacing 20, Wgr starts at
        // 100, Menge at 250 and Einheit at 470.
        detailband.Controls.AddRange(new XRControl[] { wgr, lblMenge, lblEinheit });
        Bands.AddRange([detailband]);
        base.PageWidth = _layout.PageWidth;
    }

    private XRLabel InitCaptionLabel(string dataBindName, int xCoordinate, int length,
    DevExpress.XtraPrinting.TextAlignment tm = DevExpress.XtraPrinting.TextAlignment.MiddleLeft)
    {
        // InitDynamicLabel is passed MiddleRight, but the next line overwrites it with tm, so the
        // caller's alignment wins; the default is MiddleLeft. CanGrow is turned off, so each label
        // stays one standard line high.
        var lbl = InitDynamicLabel(dataBindName, new Size(length, _layout.HeightStandardLine),
            _layout.FontInfo, DevExpress.XtraPrinting.TextAlignment.MiddleRight);
        lbl.TextAlignment = tm;
        lbl.Left = xCoordinate;
        lbl.CanGrow = false;
        return lbl;
    }
}
