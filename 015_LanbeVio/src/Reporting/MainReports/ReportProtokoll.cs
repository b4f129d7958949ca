/*
 * Prints a protocol of positions, titled by whichever of the PrintProtokollWesentlich,
 * PrintProtokollGarantie or PrintProtokollRegie flags is set. The page header shows that title.
 * Each position line gets a ReportMengeEinheit subreport at the right edge, and the PosId
 * parameter passes the current position Id into it. The keyword label and the line's last control
 * are narrowed to make room for this subreport.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using System.Linq;

namespace LanbeVio.Reporting.MainReports
{
    [DesignerCategory("")]
    public class ReportProtokoll : ReportPositionsBase
    {
        private readonly LayoutParamsPositionProtokoll _layout;

        public ReportProtokoll(PositionReportDataProtokoll data) : base(data)
        {
            _layout = (LayoutParamsPositionProtokoll)Layout;
        }

        protected override void InitReportFields()
        {
            base.InitReportFields();

            // The flags are checked in this order and the first one set decides the title; if none
            // is set, Name keeps the value the base assigned.
            if (_layout.PrintProtokollWesentlich)
                Name = Resource.GetString("Title_ProtokollWesentlichePositionen", PrintResourceLanguage.First);
            else if (_layout.PrintProtokollGarantie)
                Name = Resource.GetString("Title_ProtokollGarantíepositionen", PrintResourceLanguage.First);
            else if (_layout.PrintProtokollRegie)
                Name = Resource.GetString("Title_ProtokollRegiepositionen", PrintResourceLanguage.First);
        }

        protected override void InitHeader(GroupHeaderBand groupHeader)
        {
            // Stores the title's top position in the shared CurrentYPosition: two standard lines
            // plus three vertical spacings.
            CurrentYPosition = 2 * Layout.HeightStandardLine + 3 * Layout.SpacingY;

            var titleLabel = InitHeaderFooterLabelStatic(Name, new System.Drawing.Point(0, CurrentYPosition), Layout.WorkspaceWidth, TextAlignment.TopLeft);
            PageHeader.Controls.Add(titleLabel);
        }

        protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
        {
            XRLabel? stichwortLabel = GetStichwortLabelFromPosLineSubband(sbPosLine);
            if (stichwortLabel != null)
            {
                // The keyword label takes the space between the position number and the
                // quantity/unit block, and it wraps instead of running into that block.
                stichwortLabel.Width = Layout.WorkspaceWidth - _layout.LengthFullPosNumber - _layout.MengeEinheit.PageWidth;
                stichwortLabel.WordWrap = true;
            }

            XRControlCollection sbPosLineCollection = sbPosLine.Controls;
            // The last control on the position line is shortened by the subreport width plus one
            // horizontal spacing, so it ends before the subreport begins.
            sbPosLineCollection[^1].Width -= _layout.MengeEinheit.PageWidth + Layout.SpacingX;

            // The subreport receives the MengeEinheit values of all positions; the PosId binding
            // below passes the current row's Id so each line can show its own values.
            var reportMengeEinheitDetail = new ReportMengeEinheit(AvaRp, Resource, Ae, _layout.MengeEinheit) { DataSource = ((PositionReportData)Data).MengeEinheit.Values.ToList() };
            reportMengeEinheitDetail.InitializeReport();

            var subReport = AvaReport.InitSubReport(reportMengeEinheitDetail, sbPosLine.Controls);
            subReport.ParameterBindings.Add(new ParameterBinding("PosId", Id));

            // Aligns the subreport's right edge with the right edge of the workspace.
            subReport.Left = Layout.WorkspaceWidth - ((LayoutParamsPositionProtokoll)Layout).MengeEinheit.PageWidth;
            subReport.Top = Layout.SpacingY;

            return new List<SubBand>();
        }
    }
}
