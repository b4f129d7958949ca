/*
 * Sub-report for the extended quantity block of the position selected by PosId. It prints the OG
 * designations, the WGR and the OG quantities side by side in one detail band. Unlike
 * ReportMengeEinheit, its labels may grow and wrap. A value with line breaks therefore makes the
 * row taller, and ReportMengeEinheitPreis sizes its band from that line count. Page height is set
 * to 0 and page width to the layout's page width.
 */
using System.ComponentModel;
using System.Drawing;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.SubReports;

[DesignerCategory("")]
public sealed class ReportMengeEinheitOgExt : AvaReport
{
    public Parameter PosId;
    public readonly LayoutParamsMengeEinheit Layout;

    public ReportMengeEinheitOgExt(AvaReportParams avaRp, AvaResource resource, AvaError ae, LayoutParamsMengeEinheit layout) : base(avaRp, layout, resource, ae)
    {
        Layout = layout;
    }

    protected override void InitReportFields()
    {
        PosId = new Parameter { Visible = false, Name = "PosId", Value = 0 };
        Parameters.Add(PosId);
    }

    protected override void InitMainReport()
    {
        // The base setup runs first, so the filter, margins, paper kind and page size set below
        // replace whatever it set.
        base.InitMainReport();
        FilterString = "[PosId] = ?PosId";
        Margins = new DXMargins(0, 0, 0, 0);
        PaperKind = DXPaperKind.Custom;
        ReportPrintOptions.PrintOnEmptyDataSource = false;
        base.PageHeight = 0;
        base.PageWidth = Layout.PageWidth;

        var detailband = InitDetailBand();

        //Bezeichnung
        var xrlOgBezeichnung = InitEinzelmengenLabel("OgBezeichnungen", 0, Layout.LengthPrefix, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        //Wgr
        var xrlWgr = InitEinzelmengenLabel("WGR", Layout.LengthPrefix, Layout.LengthWgr, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);

        //Mengen        
        var xrlMenge = InitEinzelmengenLabel("OgMengen", Layout.LengthPrefix + Layout.LengthWgr, Layout.LengthMenge, DevExpress.XtraPrinting.TextAlignment.MiddleRight);
        
        // The designations start at x 0 within the prefix width, WGR starts at LengthPrefix, and
        // the right-aligned quantities start at LengthPrefix + LengthWgr.
        detailband.Controls.AddRange(new XRControl[] { xrlOgBezeichnung, xrlWgr, xrlMenge });

        Bands.AddRange(new Band[] { detailband });
    }
    
    private XRLabel InitEinzelmengenLabel(string dataBindName, int locationX, int length, DevExpress.XtraPrinting.TextAlignment ta)
    {
        var lbl = InitDynamicLabel(dataBindName, new Size(length, Layout.HeightStandardLine),
            Layout.FontInfo, ta);
        // Every label starts at the top of the band. CanGrow and Multiline let multi-line values
        // extend downward.
        lbl.Location = new Point(locationX, 0);
        lbl.CanGrow = true;
        lbl.Multiline = true;
        return lbl;
    }
}
