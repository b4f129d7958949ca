/*
 * Builds the positions report of a price mirror. The page header holds a page number, a right info
 * label and a title derived from the special evaluation type, its filters and the calculation
 * group. Each position line hosts three subreports: statistics, bidder price headers and bidder
 * prices. The two price subreports are filled at print time from dictionaries keyed by the shared
 * `Id` parameter. Group footers and the report footer host summary subreports. Their band handlers
 * decide per id whether a summary prints, and call `SwitchToParentId` in both the cancel and the
 * after-print path, which moves `Id` up one level.
 */
using System.ComponentModel;
using System.Drawing;
using System.Text;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.MainReports
{
    [DesignerCategory("")]
    public sealed class ReportSpiegelPositions : ReportPositionsBase
    {
        //Local
        private PositionReportDataSpiegel bdn;
        private readonly LayoutParamsPositionSpiegel _layout;

        public ReportSpiegelPositions(PositionReportDataSpiegel prd) : base(prd)
        {
            bdn = prd;
            // `_layout` is the same object as the base `Layout`, cast to the mirror layout type.
            _layout = (LayoutParamsPositionSpiegel)Layout;
        }

        protected override void InitAdditionalTableHeaderCells(XRTableRow headerRow, XRTableRow headerRowL2)
        {
            CreateSpiegelHeader(headerRow, bdn.HeaderBieterMultiData, _layout);
        }
        protected override void InitHeader(GroupHeaderBand groupHeader)
        {
            //Dynamic - Blatt-Nr
            PageHeader.Controls.Add(
                InitHeaderFooterLabelDynamic("HorizontalPageNumber",
                    new Point(Layout.WorkspaceWidth - Layout.LengthPageInfo - Layout.SpacingX - _layout.LengthBlatt, 0),
                    _layout.LengthBlatt, TextAlignment.BottomRight));

            var yPos = 2 * Layout.HeightStandardLine + 3 * Layout.SpacingY;
            var sbHeaderText = new StringBuilder();
            // The base title depends on the special evaluation type. For the unit filter, an
            // `EhFilter` value other than `Pa` or `Stk` appends no title at all.
            if (_layout.SwType == SpiegelSonderauswertungType.AbcAnalyse)
            {
                sbHeaderText.Append(Resource.GetString("Title_Preisspiegel_AbcAnalyse"));
            }
            else if (_layout.SwType == SpiegelSonderauswertungType.Preisbereich)
            {
                sbHeaderText.Append(Resource.GetString("Title_Preisspiegel_Preisbereichsanalyse"));
                // The range is appended directly after the title text. With both bounds it reads
                // "min - max", with only a minimum "> min", with only a maximum "< max", and with
                // neither it is left out.
                if (!string.IsNullOrEmpty(_layout.PreisbereichMin) && !string.IsNullOrEmpty(_layout.PreisbereichMax))
                {
                    sbHeaderText.Append($"{_layout.PreisbereichMin} - {_layout.PreisbereichMax}");
                }
                else if (!string.IsNullOrEmpty(_layout.PreisbereichMin))
                {
                    sbHeaderText.Append($"> {_layout.PreisbereichMin}");
                }
                else if (!string.IsNullOrEmpty(_layout.PreisbereichMax))
                {
                    sbHeaderText.Append($"< {_layout.PreisbereichMax}");
                }
            }
            else if (_layout.SwType == SpiegelSonderauswertungType.EinheitFilter)
            {
                switch (_layout.EhFilter)
                {
                    case EinheitFilter.Pa:
                        sbHeaderText.Append(Resource.GetString("Title_Preisspiegel_NurPa"));
                        break;
                    case EinheitFilter.Stk:
                        sbHeaderText.Append(Resource.GetString("Title_Preisspiegel_NurStk"));
                        break;
                }
            }
            else
            {
                sbHeaderText.Append(Resource.GetString("Title_Preisspiegel_Positionen"));
            }
            // At most one suffix is added. "A positions only" wins, but only when ABC groups are
            // printed; then "essential only", then "with unused positions".
            if (_layout.FilterAbcOnlyA && _layout.PrintAbcGroup)
            {
                sbHeaderText.Append($", {Resource.GetString("Title_Preisspiegel_Positionen_Suffix_NurAPositionen")}");
            }
            else if (_layout.PrintOnlyWesentliche)
            {
                sbHeaderText.Append($", {Resource.GetString("Title_Preisspiegel_Positionen_Suffix_NurWesentliche")}");
            }
            else if (_layout.PrintUnusedPositions)
            {
                sbHeaderText.Append($", {Resource.GetString("Title_Preisspiegel_Positionen_Suffix_MitNichtBeruecksichtigt")}");
            }
            // The calculation group title follows after "- ". The posting note is appended only
            // when discounts are calculated per position.
            sbHeaderText.Append($"- {Resource.GetVarTitleLv(bdn.Msp.CalcGroup)}");
            if (_layout.CalculatedPosWise)
            {
                sbHeaderText.Append($", {Resource.GetString("Title_Preisspiegel_NachlaesseInPosition")}");
            }
            // The title width stops a spacing short of the right info label, which occupies the
            // last `LengthRightHeaderInfo` units of the workspace.
            var xrLabelTitle = InitHeaderFooterLabelStatic(sbHeaderText.ToString(), 
                new Point(0, yPos), Layout.WorkspaceWidth - _layout.LengthRightHeaderInfo - _layout.SpacingX, TextAlignment.MiddleLeft);
            //Dynamic - Rechte Spalte
            var xLabel = InitHeaderFooterLabelDynamic("RightHeaderInfo",
                new Point(Layout.WorkspaceWidth - _layout.LengthRightHeaderInfo, yPos),
                _layout.LengthRightHeaderInfo, TextAlignment.MiddleLeft);

            PageHeader.Controls.AddRange(new XRControl[] { xrLabelTitle, xLabel });
        }
        protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
        {
            if (_layout.CompactLayout)
            {
                // In compact layout, the last control of the position line is treated as the
                // keyword label. If it is not an `XRLabel`, nothing is resized.
                var xrStichwortLabel = sbPosLine.Controls[^1] as XRLabel;

                if (xrStichwortLabel != null)
                {
                    // The label must fit between the position number and both price blocks. Its
                    // fixed height with `CanGrow` off keeps the compact line at `HeightPosLine`.
                    xrStichwortLabel.Width = Layout.WorkspaceWidth - _layout.BieterPreiseLayout.PageWidth -
                                             _layout.BieterPreiseHeaderLayout.PageWidth - _layout.LengthFullPosNumber;
                    xrStichwortLabel.Height = _layout.HeightPosLine;
                    xrStichwortLabel.CanGrow = false;
                }
            }
            // Registered before the subreports are added; it decides per id whether the whole
            // position line prints.
            sbPosLine.BeforePrint += SubPosLine_BeforePrint;
            InitSubReportContent(sbPosLine);

            return new List<SubBand>();
        }
        private void InitSubReportContent(XRControl container)
        {
            // Any non-zero `PrintFormatUmbruch` value keeps the position line on one page.
            container.KeepTogether = (int)_layout.PrintFormatUmbruch != 0;

            //Initial die Höhe der Zeilenpositionen auf die vorberechnete Höhe setzen => ist sonst Null beim ersten sub-Band
            CurrentYPosition = _layout.HeightPosLine;

            // Content starts one spacing below the position line. In compact layout all three
            // subreports use `Top` 0 instead and share the line.
            var yStart = CurrentYPosition + Layout.SpacingY;
            // The statistics subreport receives the quantity/unit list and the per-position
            // statistics as its data source. The current position is passed to it as `PosId`.
            var statsSubReport = new ReportSpiegelPositionsStats(AvaRp, Resource, Ae, bdn.MengeEinheit.Values.ToList(), _layout);
            statsSubReport.InitializeReport();
            statsSubReport.DataSource = bdn.SpiegelStatsPosData.Values.ToList();
            var xrStatsSubreport = AvaReport.InitSubReport(statsSubReport, container.Controls);
            xrStatsSubreport.Left = _layout.LengthFullPosNumber;
            xrStatsSubreport.Top = _layout.CompactLayout ? 0 : yStart;
            xrStatsSubreport.ParameterBindings.Add(new ParameterBinding("PosId", Id));

            CurrentYPosition = yStart;
            var srBieterPreiseHeader = AvaReport.InitSubReport(new ReportMultiColumnContent(AvaRp, new List<MultiColumnData>(), _layout.BieterPreiseHeaderLayout, true, Resource, Ae)
                { InvertDirection = true }, container.Controls);
            srBieterPreiseHeader.BeforePrint += BieterPreiseHeader_BeforePrint;
            // With `WorkspaceWidth` 1000, a price `PageWidth` of 300, a header `PageWidth` of 100
            // and `SpacingX` 10, the header starts at 590 and the prices start at 700, flush
            // right.
            srBieterPreiseHeader.Left = Layout.WorkspaceWidth - _layout.BieterPreiseLayout.PageWidth
                                        - _layout.BieterPreiseHeaderLayout.PageWidth - Layout.SpacingX;
            srBieterPreiseHeader.Top = _layout.CompactLayout ? 0 : yStart;

            var srBieterPreise = AvaReport.InitSubReport(new ReportMultiColumnContent(AvaRp, new List<MultiColumnData>(), _layout.BieterPreiseLayout, true, Resource, Ae)
                { InvertDirection = true }, container.Controls);
            srBieterPreise.BeforePrint += BieterPreise_BeforePrint; ;
            srBieterPreise.Left = Layout.WorkspaceWidth - _layout.BieterPreiseLayout.PageWidth;
            srBieterPreise.Top = _layout.CompactLayout ? 0 : yStart;

            // Continues below whichever of the two subreports reaches lower, plus one standard
            // line.
            CurrentYPosition = Math.Max(srBieterPreise.Bottom, xrStatsSubreport.Bottom);
            CurrentYPosition += Layout.HeightStandardLine;
        }
        private void BieterPreiseHeader_BeforePrint(object sender, CancelEventArgs e)
        {
            var id = (int)Id.Value;

            // When the id has no header entry, the subreport is neither refilled nor cancelled.
            if (bdn.BieterHeaderMultiData.TryGetValue(id, out var dataColumns))
            {
                var subReport = ((ReportMultiColumnContent)((XRSubreport)sender).ReportSource);
                if (subReport.Bands.Count == 0)
                {
                    // Initialized lazily, on first use only; afterwards only the data source
                    // changes per position.
                    subReport.InitializeReport();
                }
                subReport.AssignDataSource(dataColumns);
            }
        }

        private void BieterPreise_BeforePrint(object sender, CancelEventArgs e)
        {
            var id = (int)Id.Value;

            if (bdn.BieterMultiData.TryGetValue(id, out var dataColumns))
            {
                var subReport = ((ReportMultiColumnContent)((XRSubreport)sender).ReportSource);
                if (subReport.Bands.Count == 0)
                {
                    subReport.InitializeReport();
                }
                subReport.AssignDataSource(dataColumns);
                // The background is set on every fill, because one subreport instance serves all
                // positions.
                subReport.BackColor = bdn.PositionsPrint[id].IsOptional ? Color.LightGray : Color.Empty;
            }
        }
        private void SubPosLine_BeforePrint(object sender, CancelEventArgs e)
        {
            // Group headings of type `UuuUlg` or lower are cancelled unless group headlines are
            // printed. The summary check below returns without clearing that cancel.
            if (_layout.PrintGroupHeadlines != true && bdn.PositionsPrint[(int)Id.Value].Typ <= PosTyp.UuuUlg)
            {
                e.Cancel = true;
            }
            if (bdn.Zusammenstellungen.Contains((int)Id.Value))
            {
                return;
            }
            // Ordinary positions print only if positions are enabled and statistics exist for the
            // id.
            if (_layout.PrintPositionen != true ||
                !bdn.SpiegelStatsPosData.ContainsKey((int)Id.Value))
            {
                e.Cancel = true;
            }
        }

        protected override List<SubBand> AddFooterContent(int level)
        {
            // Each group footer level gets one host band that carries the summary subreport for
            // that level.
            var zusHostBand = AvaReport.InitTextSubBand();
            InitZusammenstellungSubReport(level, zusHostBand);
            return new List<SubBand> { zusHostBand };
        }
        protected override void AddContentToReportFooter(ReportFooterBand rfb)
        {
            if (_layout.PrintEndSumme)
            {
                var zusHostBand = AvaReport.InitTextSubBand();
                // A page break before the final summary is applied only when configured.
                zusHostBand.PageBreak = _layout.PageBreakEndZusammenstellung ? PageBreak.BeforeBand : PageBreak.None;
                InitZusammenstellungSubReport(0, zusHostBand);
                rfb.SubBands.Add(zusHostBand);
            }
        }

        private void InitZusammenstellungSubReport(int level, Band zusHostBand)
        {
            // Level 0 marks the end summary. That summary reads the entry keyed -1.
            var zus = ReportHandler.CreateSpiegelZusammenstellung(AvaRp, bdn.Structure.MaxLevel, bdn, level == 0);
            zus.InitializeReport(level);
            zusHostBand.BeforePrint += ZusHostBandOnBeforePrint;
            zusHostBand.AfterPrint += ZusHostBandOnAfterPrint;
            var xrSubReport = AvaReport.InitSubReport(zus, zusHostBand.Controls);
            xrSubReport.BeforePrint += ZusammenstellungOnBeforePrint;
        }
        /// <summary>
        /// The band prints in three cases: there is no summary collection; the id is -1 and an end
        /// entry exists; or the id has a summary and its level is enabled in `PrintSumLevel`. In
        /// every other case the band is cancelled, and the id moves to its parent at once, because
        /// `AfterPrint` will not run.
        /// </summary>
        private void ZusHostBandOnBeforePrint(object sender, CancelEventArgs e)
        {
            if (bdn.Zusammenstellungen == null)
            {
                return;
            }
            if ((int)Id.Value == -1 && bdn.Zusammenstellungen.Contains(-1))
            {
                return;
            }
            if (bdn.Zusammenstellungen.Contains(Convert.ToInt32(Id.Value)) && bdn.Sp.PrintSumLevel[bdn.PositionsPrint[(int)Id.Value].Level])
            {
                return;
            }
            e.Cancel = true;
            SwitchToParentId();
        }
        private void ZusammenstellungOnBeforePrint(object sender, CancelEventArgs e)
        {
            // The end summary always reads entry -1, and group summaries read the entry of the
            // current `Id`. A missing key is not checked here.
            var isSpiegelEnd = ((XRSubreport)sender).ReportSource is ReportZusammenstellungSpiegelEnd;
            var rp = (ReportZusammenstellungBase)((XRSubreport)sender).ReportSource;
            if (bdn.Zusammenstellungen != null)
            {
                rp.InitDataSource(bdn.Zusammenstellungen[isSpiegelEnd ? -1 : (int)Id.Value]);
            }
        }
        private void ZusHostBandOnAfterPrint(object sender, EventArgs eventArgs)
        {
            // After a summary prints, the id moves to its parent, so the next footer level sees
            // its own group.
            SwitchToParentId();
        }
    }
}
