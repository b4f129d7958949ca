/*
 * Builds a table of contents whose rows are positions, each with a linked title indented by level
 * and a page number label at the right. Rows read PosId from the detail report's current record to
 * look up the position in PositionsPrint. When groups are printed united, Og rows are cancelled
 * and lower levels shift up one indent. Labels are tagged "Link_" and "Page_" plus the position
 * id. DetailReport is created in InitReportFields and added to Bands in InitMainReport, so those
 * must run in that order.
 */
using System.ComponentModel;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.MainReports;

internal class ReportTableOfContent : ReportSingle
{
    public DetailReportBand DetailReport;

    private readonly PositionReportData _data;
    private readonly LayoutParamsPosition _layout;
    /// <summary>
    /// Width left for the item title and x-position of the page column: workspace width minus the
    /// page-info width.
    /// </summary>
    private int _currentXPositions;

    public ReportTableOfContent(PositionReportData prd) : base(prd)
    {
        _data = prd;
        _layout = (LayoutParamsPosition)prd.Layout;
    }

    protected override void InitReportFields()
    {
        base.InitReportFields();
        DetailReport = new DetailReportBand
        {
            Dpi = 254f
        };
    }

    protected override void InitMainReport()
    {
        base.InitMainReport();

        DataSource = new ObjectDataSource() { DataSource = Data };
        Bands.Add(DetailReport);
        var detailBand = AvaReport.InitDetailBand();
        DetailReport.Controls.Add(detailBand);

        _currentXPositions = Layout.WorkspaceWidth - Layout.LengthPageInfo;
        //label for title of item in overview
        var labelItem = InitDynamicLabel(R.Title, new Size(_currentXPositions, Layout.HeightStandardLine), Layout.FontInfo,
            TextAlignment.MiddleLeft);
        labelItem.Target = "_self";
        labelItem.NavigateUrl = R.TableLink;
        labelItem.BeforePrint += LabelItemOnBeforePrint;

        var labelPage = InitStaticLabel(R.PageNr, new Size(Layout.LengthPageInfo, Layout.HeightStandardLine), Layout.FontInfo, TextAlignment.MiddleRight);
        labelPage.Location = new Point(_currentXPositions);
        labelPage.BeforePrint += LabelPageOnBeforePrint;

        detailBand.Controls.AddRange(labelItem, labelPage);

        detailBand.BeforePrint += DetailContentOnBeforePrint;
    }

    private void DetailContentOnBeforePrint(object sender, CancelEventArgs e)
    {
        if (DetailReport.DataSource != null)
        {
            var posId = (int)DetailReport.GetCurrentColumnValue("PosId")!;
            // With united groups Og entries are not printed, matching the level shift in
            // LabelItemOnBeforePrint.
            if (_layout.PrintOgUnited && _data.PositionsPrint[posId].Typ == PosTyp.Og)
            {
                e.Cancel = true;
            }
        }
    }

    protected override void InitHeader()
    {
        base.InitHeader();

        var labelInventoryToc = InitStaticLabel(Resource.GetString("Title_Inhaltsverzeichnis", PrintResourceLanguage.First),
            new Size(_layout.LengthIvz, Layout.HeightStandardLine), Layout.FontInfo, TextAlignment.MiddleRight);
        labelInventoryToc.Name = "TitleToc";
        labelInventoryToc.Top = (Layout.HeightStandardLine + Layout.SpacingY) * 2;

        PageHeader.Controls.AddRange(labelInventoryToc, AvaReport.InitSolidLine((Layout.HeightStandardLine + Layout.SpacingY) * 3, Layout.WorkspaceWidth));
    }

    private void LabelItemOnBeforePrint(object sender, CancelEventArgs e)
    {
        if (sender is XRControl xc && DetailReport.DataSource != null)
        {
            var itemIndex = DetailReport.GetCurrentColumnValue("PosId");
            // No current PosId leaves the label as initialised.
            if (itemIndex == null) return;

            var itemLevel = _data.PositionsPrint[(int)itemIndex].Level;
            // With united groups, types from Lg upwards move up one level to close the gap left by
            // hidden Og rows.
            if (_layout.PrintOgUnited && _data.PositionsPrint[(int)itemIndex].Typ >= PosTyp.Lg) itemLevel--;
            xc.Tag = $"Link_{(int)itemIndex}";
            // Indent is IndentIvz per level above 1; e.g. IndentIvz 50 and level 3 gives x = 100,
            // or 50 after the united shift.
            xc.Location = new Point(_layout.IndentIvz * (itemLevel - 1), 0);
            // Shrinks the width by the indent so the title still ends where the page column
            // starts.
            xc.Width = Layout.WorkspaceWidth - Layout.LengthPageInfo - xc.Left;
        }
    }

    private void LabelPageOnBeforePrint(object sender, CancelEventArgs printEventArgs)
    {
        if (sender is XRControl xc)
        {
            xc.Tag = $"Page_{DetailReport.GetCurrentColumnValue("PosId")}";
        }
    }
}
