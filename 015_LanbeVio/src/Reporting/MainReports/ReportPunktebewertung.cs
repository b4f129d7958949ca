/*
 * Prints a point rating for either suitability (Eignung) or award (Zuschlag) criteria, as chosen
 * by the KriteriumType passed in. The header holds a title that grows with the calculation group's
 * title in PunkteAuswertung mode, and can add an overview subreport to the group header. For each
 * position, AddDetailContent stacks up to four sub bands under the position line: rating info,
 * long text, value table and points detail, each gated by the type and by layout flags. The
 * BeforePrint handlers look up PositionsPrint by the current Id and hide bands for positions with
 * no number or no value table.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using Punktebewertung = LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;

namespace LanbeVio.Reporting.MainReports
{
    [DesignerCategory("")]
    public sealed class ReportPunktebewertung : ReportPositionsBase
    {
        private readonly PositionReportDataPunktebewertung _data;
        private readonly LayoutParamsPositionPunkteBewertung _layout;
        /// <summary>
        /// Fixed at construction; every title, flag check and handler below branches on it.
        /// </summary>
        private readonly Punktebewertung.KriteriumType _type;

        public ReportPunktebewertung(PositionReportDataPunktebewertung bvData, Punktebewertung.KriteriumType type) : base(bvData)
        {
            _data = bvData;
            _layout = (LayoutParamsPositionPunkteBewertung)Layout;
            _type = type;
        }

        protected override void InitHeader(GroupHeaderBand groupHeader)
        {
            int top = 2 * _layout.HeightStandardLine + 3 * _layout.SpacingY;

            string title = _type == Punktebewertung.KriteriumType.Eignung ? Resource.GetString("Title_Punktebewertung_Eignungskriterien", PrintResourceLanguage.First)
                : Resource.GetString("Title_Punktebewertung_Zuschlagskriterien", PrintResourceLanguage.First);

            if (_type == Punktebewertung.KriteriumType.Zuschlag && _data.Mode == PunkteKriterienMode.PunkteAuswertung)
            {
                // Only award criteria in PunkteAuswertung mode get the calculation group's title
                // appended.
                title += "- " + Resource.GetVarTitleLv(_data.Msp.CalcGroup, false, PrintResourceLanguage.First);
            }

            XRLabel titleLabel = InitHeaderFooterLabelStatic(title, new System.Drawing.Point(0, top), _layout.WorkspaceWidth, TextAlignment.TopLeft);
            // Enlarges the title label to 1.5 times its height plus two spacings; a height of 50
            // with SpacingY of 10 gives 50 * 1.5 + 20 = 95.
            titleLabel.Height = (int)(titleLabel.Height * 1.5 + Layout.SpacingY * 2);
            titleLabel.TextAlignment = TextAlignment.MiddleLeft;
            // Keeps the label's font name but takes 1.5 times the layout font's size.
            titleLabel.Font = new DevExpress.Drawing.DXFont(titleLabel.Font.Name, Layout.FontInfo.Font.FontValue.Size * 1.5f);

            PageHeader.Controls.AddRange(new XRControl[] { titleLabel });

            if ((_type == Punktebewertung.KriteriumType.Eignung && _layout.PrintOverviewEignung) ||
                (_type == Punktebewertung.KriteriumType.Zuschlag && _layout.PrintOverviewZuschlag))
            {
                var sbOverview = AvaReport.InitTextSubBand();
                var reportOverview = new ReportPunktebewertungOverview(_data.AvaRp, _data, Resource, Ae, _layout, _type);
                reportOverview.InitializeReport();

                var srOverview = (XRControl)AvaReport.InitSubReport(reportOverview, sbOverview.Controls);
                srOverview.Left = 0;
                srOverview.Top = Layout.SpacingY;

                // The overview is added as a sub band of the group header. RepeatEveryPage is
                // turned off so the header prints once rather than at the top of every page.
                groupHeader.SubBands.Add(sbOverview);

                groupHeader.RepeatEveryPage = false;
            }
        }

        protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
        {
            // Decides for each row whether the position line itself is shown; see
            // SbPosLineOnBeforePrint.
            sbPosLine.BeforePrint += SbPosLineOnBeforePrint;

            var sbList = new List<SubBand>();

            if (_type == Punktebewertung.KriteriumType.Zuschlag)
            {
                var sbBewertungsInfo = AvaReport.InitTextSubBand();
                sbBewertungsInfo.BeforePrint += SbBewertungsInfoOnBeforePrint;

                // Every label in the rating info starts after the position number and shares the
                // remaining width.
                int width = _layout.WorkspaceWidth - _layout.LengthFullPosNumber;
                var lblBewertungsMethode = InitDynamicLabel("Berechnungsmodell", new System.Drawing.Size(width, _layout.HeightStandardLine), _layout.FontInfo, TextAlignment.TopLeft);
                lblBewertungsMethode.Left = _layout.LengthFullPosNumber;
                lblBewertungsMethode.Top = _layout.SpacingY;

                // The labels form three rows. Berechnungsmodell sits at SpacingY. MinPunkte sits
                // on the left half of the second row and Weighting, right-aligned, on the right
                // half. MaxPunkte sits in the third row. With a line height of 50 and a spacing of
                // 10, the tops are 10, 70, 60 and 130, so Weighting sits one spacing above
                // MinPunkte.
                var lblMinPoints = InitDynamicLabel("MinPunkte", new System.Drawing.Size(width / 2, _layout.HeightStandardLine), _layout.FontInfo, TextAlignment.TopLeft);
                lblMinPoints.Top = _layout.HeightStandardLine + _layout.SpacingY + _layout.SpacingY;
                lblMinPoints.Left = _layout.LengthFullPosNumber;

                var lblMaxPoints = InitDynamicLabel("MaxPunkte", new System.Drawing.Size(width / 2, _layout.HeightStandardLine), _layout.FontInfo, TextAlignment.TopLeft);
                lblMaxPoints.Top = 2 * (_layout.HeightStandardLine + _layout.SpacingY) + _layout.SpacingY;
                lblMaxPoints.Left = _layout.LengthFullPosNumber;

                var lblWeighting = InitDynamicLabel("Weighting", new System.Drawing.Size(width / 2, _layout.HeightStandardLine), _layout.FontInfo, TextAlignment.TopRight);
                lblWeighting.Top = _layout.HeightStandardLine + _layout.SpacingY;
                lblWeighting.Left = _layout.LengthFullPosNumber + (width / 2);

                sbBewertungsInfo.Controls.AddRange(new XRControl[] { lblBewertungsMethode, lblMinPoints, lblMaxPoints, lblWeighting });
                sbList.Add(sbBewertungsInfo);
            }

            if ((_type == Punktebewertung.KriteriumType.Eignung && _layout.PrintModeLangtextEignung == PrintContentLangtext.FullLangtext) ||
                (_type == Punktebewertung.KriteriumType.Zuschlag && _layout.PrintModeLangtextZuschlag == PrintContentLangtext.FullLangtext))
            {
                var sbLangtext = AvaReport.InitTextSubBand();
                var richText = InitRichTextBox("Langtext", ReportSingle.RichTextMode.Langtext, _layout.FontInfoLangtext);

                sbLangtext.Controls.Add(richText);
                sbList.Add(sbLangtext);
            }

            if (_type == Punktebewertung.KriteriumType.Zuschlag
                 && _layout.PrintZuschlagValueTables)
            {
                var sbValueTable = AvaReport.InitTextSubBand();
                sbValueTable.BeforePrint += SbValueTableOnBeforePrint;

                // The section data given here is only a starting point; SrValueTableOnBeforePrint
                // replaces the sections for each position.
                var srValueTable = AvaReport.InitSubReport(new ReportSections(new SectionReportData(_data), true, false), sbValueTable.Controls);

                srValueTable.Top = _layout.SpacingY;
                srValueTable.Left = _layout.IndentLeft;

                srValueTable.BeforePrint += SrValueTableOnBeforePrint;

                // Keeps the value table from being split across pages where it fits on one.
                sbValueTable.KeepTogether = true;
                sbList.Add(sbValueTable);
            }

            if ((_type == Punktebewertung.KriteriumType.Eignung && _layout.PrintEignungDetail) ||
                 (_type == Punktebewertung.KriteriumType.Zuschlag && _layout.PrintZuschlagDetail))
            {
                var sbPunkte = AvaReport.InitTextSubBand();
                sbPunkte.BeforePrint += SbPunkteOnBeforePrint;

                // The detail report receives all PunkteData, and the PosId binding passes the
                // current row's Id into it. CanGrow is turned off on the detail report after it is
                // initialized.
                var reportPunkteDetail = new ReportPunktebewertungDetail(_data.AvaRp, Resource, Ae, _layout, _type) { DataSource = _data.PunkteData };
                reportPunkteDetail.InitializeReport();
                reportPunkteDetail.CanGrow = false;

                var subReport = AvaReport.InitSubReport(reportPunkteDetail, sbPunkte.Controls);
                subReport.ParameterBindings.Add(new ParameterBinding("PosId", Id));

                subReport.Left = 0;
                subReport.Top = Layout.SpacingY;
                sbList.AddRange([sbPunkte]);
            }

            return sbList;
        }

        private void SrValueTableOnBeforePrint(object sender, CancelEventArgs e)
        {
            if (((XRSubreport)sender).ReportSource is not ReportSections rs)
                return;

            if (_data.PositionsPrint[(int)Id.Value] is not KriterienData pos)
                return;

            // The same subreport instance is reused for every row, so its bands are cleared and
            // rebuilt from the current position's SectionValueTable before each print.
            rs.Bands.Clear();
            rs.AssignSections(pos.SectionValueTable);
            rs.InitializeReport();
        }

        private void SbPunkteOnBeforePrint(object? sender, CancelEventArgs e)
        {
            // Suitability positions without a position number print no points detail; award
            // positions always keep it.
            if (_type == Punktebewertung.KriteriumType.Eignung && string.IsNullOrEmpty(_data.PositionsPrint[(int)Id.Value].PosNumber))
                e.Cancel = true;
        }

        private void SbPosLineOnBeforePrint(object? sender, CancelEventArgs e)
        {
            // Hides the position line for suitability entries without a number, and for award
            // entries without a number only when the points detail is not printed.
            if ((_type == Punktebewertung.KriteriumType.Eignung && string.IsNullOrEmpty(_data.PositionsPrint[(int)Id.Value].PosNumber)) ||
                (_type == Punktebewertung.KriteriumType.Zuschlag && string.IsNullOrEmpty(_data.PositionsPrint[(int)Id.Value].PosNumber) && !_layout.PrintZuschlagDetail))
            {
                e.Cancel = true;
            }
        }

        private void SbBewertungsInfoOnBeforePrint(object sender, CancelEventArgs e)
        {
            // Positions without a number print no rating info.
            if (string.IsNullOrEmpty(_data.PositionsPrint[(int)Id.Value].PosNumber))
                e.Cancel = true;
        }

        private void SbValueTableOnBeforePrint(object sender, CancelEventArgs e)
        {
            // The value table band is hidden unless the current position is KriterienData and has
            // a ValueTable.
            if (_data.PositionsPrint[(int)Id.Value] is not KriterienData pos || pos.ValueTable == null)
                e.Cancel = true;
        }
    }
}
