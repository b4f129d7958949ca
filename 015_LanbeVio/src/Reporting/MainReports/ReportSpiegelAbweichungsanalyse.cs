/*
 * Builds the deviation analysis report for a price mirror. The page header holds a title assembled
 * from the deviation reference, the deviation thresholds and the calculation group. Each position
 * line gets a right-aligned multi-column subreport of deviation values. The subreport is created
 * empty here and is only filled at print time, from `_data.MpDevData`, for the position the shared
 * `Id` parameter currently points to. When quantities are printed, a quantity/unit subreport is
 * also placed left of the deviation block. An extra sub band for accepted or OG quantities can be
 * added, and it is suppressed for positions without quantity data.
 */
using System.ComponentModel;
using System.Drawing;
using System.Text;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.MainReports
{
    [DesignerCategory("")]
    public sealed class ReportSpiegelAbweichungsanalyse : ReportPositionsBase
    {
        //Local
        private readonly PositionReportDataSpiegelAbweichungsanalyse _data;
        private readonly LayoutParamsPositionAbweichungsanalyse _layout;

        public ReportSpiegelAbweichungsanalyse(PositionReportDataSpiegelAbweichungsanalyse mdData) : base(mdData)
        {
            _data = mdData;
            // Casts the base `Layout` to the deviation-analysis layout, so `_layout` and `Layout`
            // refer to the same object under two types.
            _layout = (LayoutParamsPositionAbweichungsanalyse)Layout;
        }

        protected override void InitHeader(GroupHeaderBand groupHeader)
        {
            // Places the title below two standard lines and three spacings; with
            // `HeightStandardLine` 40 and `SpacingY` 5 the title sits at y = 95.
            var yPos = 2 * _layout.HeightStandardLine + 3 * _layout.SpacingY;
            var sbHeaderText = new StringBuilder();
            sbHeaderText.Append($"{_data.Bs.Name} - ");
            // There is no default branch, so any other reference value leaves only the bid set
            // name and " - " before the threshold text.
            switch (_layout.DeviationType)
            {
                case CalculatedSpiegelPosition.PercentReference.Bestbieter:
                    sbHeaderText.Append($"{Resource.GetString("Title_Abweichung", PrintResourceLanguage.First)} {Resource.GetString("Title_Bestbieter", PrintResourceLanguage.First)} ({_data.ActiveBieterCount} Bieter)");
                    break;
                case CalculatedSpiegelPosition.PercentReference.Positionsbester:
                    sbHeaderText.Append($"{Resource.GetString("Title_Abweichung", PrintResourceLanguage.First)} {Resource.GetString("Title_Positionsbester", PrintResourceLanguage.First)} ({_data.ActiveBieterCount} Bieter)");
                    break;
                case CalculatedSpiegelPosition.PercentReference.Mittelwert:
                    sbHeaderText.Append($"{Resource.GetString("Title_Mittelpreisabweichung", PrintResourceLanguage.First)} - ({_data.ActiveBieterCount} Bieter)");
                    break;
                case CalculatedSpiegelPosition.PercentReference.Custom:
                    sbHeaderText.Append($"{Resource.GetString("Title_Abweichung", PrintResourceLanguage.First)} von {_data.SelectedCustomBieter}");
                    break;
            }

            // The threshold phrase is added only if at least one of the two limits is non-zero.
            if (_layout.DeviationRelativ != 0.0m || _layout.DeviationAbsolut != 0.0m)
            {
                sbHeaderText.Append(": Abweichung ab ");
            }
            // With a relative limit of 10, an absolute limit of 500 and `BothDeviations` set, the
            // text gets the formatted 10 with "%", then " und ", then the formatted 500. Without
            // `BothDeviations` the joining word is "oder". With only one limit set, only that
            // value follows.
            if (_layout.DeviationRelativ != 0.0m)
            {
                sbHeaderText.Append($"{ConvertUtils.DecimalToString(_layout.DeviationRelativ, _layout.NfpMengen, 2)}%");
                if (_layout.DeviationAbsolut != 0.0m)
                {
                    sbHeaderText.Append($" {(_layout.BothDeviations ? "und" : "oder")} ");
                }
            }
            if (_layout.DeviationAbsolut != 0.0m)
            {
                sbHeaderText.Append(ConvertUtils.DecimalToString(_layout.DeviationAbsolut, _layout.NfpMengen, 2));
            }
            sbHeaderText.Append($" - {Resource.GetVarTitleLv(_data.Msp.CalcGroup)}");
            var xrLabelTitle = InitHeaderFooterLabelStatic(sbHeaderText.ToString(), new Point(0, yPos), _layout.WorkspaceWidth, TextAlignment.MiddleLeft);
            PageHeader.Controls.AddRange(new XRControl[] { xrLabelTitle });
        }

        protected override void InitAdditionalTableHeaderCells(XRTableRow headerRow, XRTableRow headerRowL2)
        {
            //Empty
            InitTableHeaderCell(headerRow, _layout.WorkspaceWidth - (_layout.LengthFullPosNumber + _layout.MittelpreisDeviationContentLayout.WorkspaceWidth), "", TextAlignment.MiddleRight, false);
            //Mittelpreisabweichung
            foreach (var mpDevLabel in _data.MpDevHeaderData)
            {
                // Each header label gets one column width plus the column spacing, so one header
                // cell lines up with each deviation column.
                var width = _layout.MittelpreisDeviationContentLayout.ColumnWidth + _layout.MittelpreisDeviationContentLayout.SpacingBetweenColumns;
                InitTableHeaderCell(headerRow, width, mpDevLabel, TextAlignment.MiddleRight, false);
            }
        }
        protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
        {
            // Any non-zero `PrintFormatUmbruch` value keeps the whole position line on one page.
            sbPosLine.KeepTogether = (int)_layout.PrintFormatUmbruch != 0;

            var xrStichwortLabel = GetStichwortLabelFromPosLineSubband(sbPosLine, false);
            if (xrStichwortLabel != null)
            {
                // Narrows the keyword label so that it ends where the deviation subreport begins.
                xrStichwortLabel.Width = Layout.WorkspaceWidth - _layout.LengthFullPosNumber - _layout.MittelpreisDeviationContentLayout.PageWidth;
            }

            // Resets the running y position, so the offset added below is measured from the top of
            // this position line.
            CurrentYPosition = 0;
            // The list passed here is empty; real columns are assigned per position in
            // `MpPreise_BeforePrint`.
            var srMpPreise = AvaReport.InitSubReport(
                new ReportMultiColumnContent(AvaRp, new List<MultiColumnData>(), _layout.MittelpreisDeviationContentLayout, false, Resource, Ae),
                sbPosLine.Controls);

            srMpPreise.BeforePrint += MpPreise_BeforePrint;
            srMpPreise.Left = Layout.WorkspaceWidth - _layout.MittelpreisDeviationContentLayout.PageWidth;
            sbPosLine.Controls.Add(srMpPreise);

            // After this addition, `CurrentYPosition` is one standard line plus spacing. The
            // extended quantity subreport uses it as its `Top`.
            CurrentYPosition += Layout.HeightStandardLine + Layout.SpacingY;
            var subs = new List<SubBand>();
            if (_layout.PrintMenge)
            {
                if (xrStichwortLabel != null)
                {
                    // The keyword label gives up the quantity block width, so it does not overlap
                    // the quantity subreport placed just left of the deviation block.
                    xrStichwortLabel.Width -= _layout.MengeEinheitLayout.PageWidth;
                }
                var xStart = Layout.WorkspaceWidth - _layout.MittelpreisDeviationContentLayout.WorkspaceWidth - _layout.MengeEinheitLayout.PageWidth;
                var rMengeEinheit = new ReportMengeEinheit(AvaRp, Resource, Ae, _layout.MengeEinheitLayout)
                {
                    DataSource = _data.MengeEinheit.Values.ToList()
                };
                rMengeEinheit.InitializeReport();

                var srMengeEinheit = AvaReport.InitSubReport(rMengeEinheit, sbPosLine.Controls);
                // Passes the current position id to the subreport as `PosId`.
                srMengeEinheit.ParameterBindings.Add(new ParameterBinding("PosId", Id));
                srMengeEinheit.Left = xStart;
                srMengeEinheit.Top = Layout.SpacingY;
                // The extended quantity subreport is added only for accepted quantities, or for OG
                // output summarized with individual quantities.
                if (_layout.PrintAkzMengen || _layout.PrintModeOg == PrintContentOGs.OgZusammengefasstWithEinzelmengen)
                {
                    var rMengeEinheitAkzOg = new ReportMengeEinheitOgExt(AvaRp, Resource, Ae, _layout.MengeEinheitLayout)
                    {
                        DataSource = _data.MengeEinheit.Values.ToList()
                    };
                    rMengeEinheitAkzOg.InitializeReport();

                    var srMengeEinheitAkz = AvaReport.InitSubReport(rMengeEinheitAkzOg, sbPosLine.Controls);
                    srMengeEinheitAkz.Name = "srMengeExt";
                    srMengeEinheitAkz.ParameterBindings.Add(new ParameterBinding("PosId", Id));
                    srMengeEinheitAkz.Left = xStart;
                    srMengeEinheitAkz.Top = CurrentYPosition;

                    // Hosted in its own sub band, which is returned to the caller, rather than in
                    // the position line itself.
                    var sbPosLineMen = AvaReport.InitTextSubBand();
                    sbPosLineMen.Controls.AddRange(new XRControl[] {srMengeEinheitAkz});
                    subs.Add(sbPosLineMen);
                    sbPosLineMen.BeforePrint += SubExtendedOnBeforePrint;
                }
            }
            return subs;
        }
        private void MpPreise_BeforePrint(object sender, CancelEventArgs e)
        {
            // Reads the position id the report is currently printing; every lookup below is keyed
            // by it.
            var id = (int)Id.Value;
            // Deviation columns are filled only for positions with stored deviation data whose
            // type ranks above Ulg; for group headings and unmatched ids the subreport is not
            // printed.
            if (_data.MpDevData.TryGetValue(id, out var dataColumns) && _data.PositionsPrint[id].Typ > PosTyp.Ulg)
            {
                // The subreport is initialized lazily, on first use only, when it has no bands
                // yet. Later positions only swap its data source.
                if (((ReportMultiColumnContent)((XRSubreport)sender).ReportSource).Bands.Count == 0)
                {
                    ((ReportMultiColumnContent)((XRSubreport)sender).ReportSource).InitializeReport();
                }
                ((ReportMultiColumnContent)((XRSubreport)sender).ReportSource).AssignDataSource(dataColumns);
                // Optional positions get a light gray background. The color is reset to `Empty`
                // otherwise, because the same subreport instance is reused for every position.
                if (_data.PositionsPrint[id].IsOptional)
                {
                    ((XRSubreport)sender).ReportSource.BackColor = Color.LightGray;
                }
                else
                {
                    ((XRSubreport)sender).ReportSource.BackColor = Color.Empty;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }
        private void SubExtendedOnBeforePrint(object sender, CancelEventArgs e)
        {
            // Suppresses the extended quantity band when the current position has no quantity/unit
            // entry.
            if (!_data.MengeEinheit.ContainsKey((int)Id.Value))
            {
                e.Cancel = true;
            }
        }
    }
}
