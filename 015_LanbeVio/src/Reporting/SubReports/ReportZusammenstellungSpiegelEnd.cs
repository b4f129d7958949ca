/*
 * Builds the closing summary section of a Spiegel report with DevExpress bands. It has an optional
 * repeated Bieter header, an enlarged title, and footer blocks for tax and Skonto whose rows line
 * up under the Bieter price columns at the right edge. Layout methods place each control by
 * setting CurrentXPosition and CurrentYPosition before calling the base Init helpers, working from
 * the price block leftwards to the label area. Figures are not bound at layout time: each
 * sub-report gets a BeforePrint handler that builds it on first use and then assigns its data from
 * ZusHeader.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.SubReports
{
    public class ReportZusammenstellungSpiegelEnd : ReportZusammenstellungSpiegel
    {
        /// <summary>
        /// Number of taxes in the report data, which sets how many currency rows the tax block
        /// prints.
        /// </summary>
        private readonly int _taxCount;
        private readonly List<string> _headerBieterMultiData;

        /// <summary>
        /// Both constructors take the same two values from their data type, so the rest of the
        /// class works with either one.
        /// </summary>
        public ReportZusammenstellungSpiegelEnd(AvaReportParams avaRp, int levelCount, ReportData.PositionReportDataSpiegel data) : base(avaRp, levelCount, data)
        {
            _headerBieterMultiData = data.HeaderBieterMultiData;
            _taxCount = data.Taxes.Count;
        }

        public ReportZusammenstellungSpiegelEnd(AvaReportParams avaRp, int levelCount, ReportData.PositionReportDataSpiegelRelativeSummen data) : base(avaRp, levelCount, data)
        {
            _headerBieterMultiData = data.HeaderBieterMultiData;
            _taxCount = data.Taxes.Count;
        }

        protected override void InitReportHeaderContent(GroupHeaderBand groupHeader, SubBand sbHeaderTitle)
        {
            // The Bieter header row is added only when the end summary starts on its own page. It
            // is one standard line plus SpacingY high and spans the workspace.
            if (Layout.PageBreakEndZusammenstellung)
            {
                var headerSubBand = AvaReport.InitTextSubBand();
                var tableBieterHeader = InitTable(new Size(SpiegelLayout.WorkspaceWidth, SpiegelLayout.HeightStandardLine + SpiegelLayout.SpacingY));
                // BeginInit and EndInit bracket the row setup, so the table lays out its cells
                // after CreateSpiegelHeader has filled them.
                tableBieterHeader.BeginInit();

                var tableRow = InitTableRow();
                tableBieterHeader.Rows.Add(tableRow);

                CreateSpiegelHeader(tableRow, _headerBieterMultiData, SpiegelLayout, false);

                tableBieterHeader.EndInit();
                headerSubBand.Controls.Add(tableBieterHeader);
                groupHeader.SubBands.Add(headerSubBand);
            }
        }

        protected override void InitLabelTitle(XRLabel labelTitle)
        {
            base.InitLabelTitle(labelTitle);
            // Height becomes 1.5 times the base height plus two SpacingY; for example, 20 with
            // SpacingY 5 gives 40. The font is scaled by the same factor from the layout font
            // size, not from the label's current size.
            labelTitle.Height = (int)(labelTitle.Height * 1.5 + (Layout.SpacingY * 2));
            labelTitle.TextAlignment = TextAlignment.MiddleCenter;
            labelTitle.Font = new DevExpress.Drawing.DXFont(labelTitle.Font.Name, Layout.FontInfo.Font.FontValue.Size * 1.5f);
            labelTitle.Borders = BorderSide.Bottom;
        }

        protected override void InitFooterContent(GroupFooterBand groupFooter)
        {
            // With Skonto taken from the net amount, the Skonto block comes before the tax block;
            // otherwise it comes after it.
            if (Layout.PrintSkonto && Layout.PrintSkontoVonNetto)
            {
                groupFooter.SubBands.Add(PrintSkontoSection());
            }

            if (Layout.PrintTax)
            {
                groupFooter.SubBands.Add(PrintTaxSection());
            }

            if (Layout.PrintSkonto && !Layout.PrintSkontoVonNetto)
            {
                groupFooter.SubBands.Add(PrintSkontoSection());
            }
        }

        private SubBand PrintTaxSection()
        {
            var textSubBandTax = AvaReport.InitTextSubBand();
            CurrentYPosition = Layout.SpacingY;
            // Columns are placed right to left. Amounts fill the price block at the right edge,
            // the currency column starts one header width plus SpacingX to its left, and the
            // titles run from 0 to xLabelTax. With WorkspaceWidth 1000, a price block of 600,
            // header width 150 and SpacingX 10, the amounts start at 400, the currency at 240 and
            // the titles end at 230.
            CurrentXPosition = Layout.WorkspaceWidth - SpiegelLayout.BieterPreiseLayout.WorkspaceWidth;
            var subReportTax = InitSubReportMultiCol(SpiegelLayout.BieterPreiseLayout);
            subReportTax.BeforePrint += SubReportTaxOnBeforePrint;
            CurrentXPosition -= SpiegelLayout.BieterPreiseHeaderLayout.PageWidth + SpiegelLayout.SpacingX;
            var subReportTaxCurrency = InitSubReportStringList(Layout.LengthCurrency, TextAlignment.MiddleLeft, Layout.FontInfo, SpiegelLayout.BieterPreiseLayout.SpacingY);
            subReportTaxCurrency.BeforePrint += ReportTaxCurrencyOnBeforePrint;
            var xLabelTax = CurrentXPosition - Layout.SpacingX;
            CurrentXPosition = 0;
            var subReportTaxEntries = InitSubReportStringList(xLabelTax, TextAlignment.MiddleRight, Layout.FontInfo, SpiegelLayout.BieterPreiseLayout.SpacingY);
            subReportTaxEntries.BeforePrint += SrTaxTitleOnBeforePrint;
            textSubBandTax.Controls.AddRange(
                subReportTax,
                subReportTaxCurrency,
                subReportTaxEntries
            );
            // The separator starts SpacingX left of the price block and spans it plus that gap.
            CurrentYPosition += Layout.HeightStandardLine + Layout.SpacingY;
            CurrentXPosition = Layout.WorkspaceWidth - SpiegelLayout.BieterPreiseLayout.WorkspaceWidth - Layout.SpacingX;
            textSubBandTax.Controls.Add(AvaReport.InitSolidLine(CurrentYPosition, SpiegelLayout.BieterPreiseLayout.WorkspaceWidth + Layout.SpacingX, CurrentXPosition));

            // Summe über alle BieterPreise: 
            CurrentYPosition += Layout.SpacingY;
            CurrentXPosition = Layout.WorkspaceWidth - SpiegelLayout.BieterPreiseLayout.WorkspaceWidth;
            var subReportAngebot = InitSubReportMultiCol(SpiegelLayout.BieterPreiseLayout);
            subReportAngebot.BeforePrint += SubReportAngebotOnBeforePrint;
            CurrentXPosition -= SpiegelLayout.BieterPreiseHeaderLayout.PageWidth + SpiegelLayout.SpacingX;
            var subReportAngebotHeader = InitSubReportStringList(SpiegelLayout.BieterPreiseHeaderLayout.PageWidth, TextAlignment.MiddleLeft, SpiegelLayout.BieterPreiseHeaderLayout.FontInfo, SpiegelLayout.BieterPreiseLayout.SpacingY);
            subReportAngebotHeader.BeforePrint += SubReportRowHeaderOnBeforePrint;
            textSubBandTax.Controls.AddRange(
                subReportAngebot,
                subReportAngebotHeader
            );

            // The Angebotssumme caption gets xLabelTax as its width, so it lines up with the tax
            // titles above it.
            CurrentXPosition = 0;
            textSubBandTax.Controls.Add(InitStaticLabel(Resource.GetString("Zusammenstellung_Angebotssumme", PrintResourceLanguage.First), Layout.FontInfoStichwort, xLabelTax, TextAlignment.MiddleRight));
            return textSubBandTax;
        }

        private SubBand PrintSkontoSection()
        {
            var textSubBandSkonto = AvaReport.InitTextSubBand();
            CurrentYPosition = Layout.SpacingY;

            // Skontotext
            if (Layout.PrintSkontoText)
            {
                CurrentXPosition = Layout.WorkspaceWidth - SpiegelLayout.BieterPreiseLayout.WorkspaceWidth;
                // The next rows start at the Bottom of this text block so they sit below it.
                var subReportSkontotext = InitSubReportMultiCol(SpiegelLayout.BieterPreiseLayout, 0.67f); // Ratio 2/3
                subReportSkontotext.BeforePrint += SubReportSkontoTextOnBeforePrint;
                textSubBandSkonto.Controls.Add(subReportSkontotext);
                CurrentYPosition = subReportSkontotext.Bottom;
            }

            // Skonto generell
            CurrentXPosition = Layout.WorkspaceWidth - SpiegelLayout.BieterPreiseLayout.WorkspaceWidth;
            var subReportSkonto = InitSubReportMultiCol(SpiegelLayout.BieterPreiseLayout);
            subReportSkonto.BeforePrint += SubReportSkontoOnBeforePrint;

            CurrentXPosition -= SpiegelLayout.BieterPreiseHeaderLayout.PageWidth + SpiegelLayout.SpacingX;
            var subReportSkontoHeader = InitSubReportStringList(SpiegelLayout.BieterPreiseHeaderLayout.PageWidth, TextAlignment.MiddleLeft, SpiegelLayout.BieterPreiseHeaderLayout.FontInfo, SpiegelLayout.BieterPreiseLayout.SpacingY);
            subReportSkontoHeader.BeforePrint += SubReportRowHeaderOnBeforePrint;

            textSubBandSkonto.Controls.AddRange(
                subReportSkonto,
                subReportSkontoHeader
            );

            // Computed from the row-header X, so the SkontoTitle label ends SpacingX left of the
            // row headers.
            var xLabelSkonto = CurrentXPosition - Layout.SpacingX;
            CurrentXPosition = 0;
            textSubBandSkonto.Controls.Add(InitDynamicLabel("SkontoTitle", Layout.FontInfo, xLabelSkonto, TextAlignment.MiddleRight));

            // Only one standard line is added here, without the extra SpacingY the tax block adds,
            // before the separator and the ENDSUMME row.
            CurrentYPosition += Layout.HeightStandardLine;
            CurrentXPosition = Layout.WorkspaceWidth - SpiegelLayout.BieterPreiseLayout.WorkspaceWidth - Layout.SpacingX;
            textSubBandSkonto.Controls.Add(AvaReport.InitSolidLine(CurrentYPosition, SpiegelLayout.BieterPreiseLayout.WorkspaceWidth + Layout.SpacingX, CurrentXPosition));

            // über alle BieterPreise: 
            CurrentYPosition += Layout.SpacingY;
            CurrentXPosition = Layout.WorkspaceWidth - SpiegelLayout.BieterPreiseLayout.WorkspaceWidth;
            var subReportSkontoEnd = InitSubReportMultiCol(SpiegelLayout.BieterPreiseLayout);
            subReportSkontoEnd.BeforePrint += SubReportSkontoEndPreisOnBeforePrint;

            CurrentXPosition -= SpiegelLayout.BieterPreiseHeaderLayout.PageWidth + SpiegelLayout.SpacingX;
            var subReportSkontoEndHeader = InitSubReportStringList(SpiegelLayout.BieterPreiseHeaderLayout.PageWidth, TextAlignment.MiddleLeft, SpiegelLayout.BieterPreiseHeaderLayout.FontInfo, SpiegelLayout.BieterPreiseLayout.SpacingY);
            subReportSkontoEndHeader.BeforePrint += SubReportRowHeaderOnBeforePrint;

            textSubBandSkonto.Controls.AddRange(
                subReportSkontoEnd,
                subReportSkontoEndHeader
            );

            CurrentXPosition = 0;
            textSubBandSkonto.Controls.Add(InitStaticLabel(Resource.GetString("Zusammenstellung_ENDSUMME", PrintResourceLanguage.First), Layout.FontInfoStichwort, xLabelSkonto, TextAlignment.MiddleRight));
            return textSubBandSkonto;
        }

        protected override void InitReportFooter(ReportFooterBand reportFooterBand)
        {
            // es wird keine Vollmacht angezeigt, da in den Bieterzusammenstellungen
            // die Bieterpreise stehen und somit vertraulich sind
        }

        private void SrTaxTitleOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each handler casts ReportSource to the sub-report type created in the layout methods
            // and builds its bands only on first print. It then assigns data on every print, so
            // each pass binds the current ZusHeader values.
            var subReport = (ReportStringList)((XRSubreport)sender).ReportSource;
            if (subReport.Bands.Count == 0)
            {
                subReport.InitializeReport();
            }
            // Tax titles are the keys of PreisTax, one row per entry.
            subReport.AssignDataSource(ZusHeader.PreisTax.Keys.ToList());
        }

        private void SubReportTaxOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var subReport = (ReportMultiColumnContent)((XRSubreport)sender).ReportSource;
            if (subReport.Bands.Count == 0)
            {
                subReport.InitializeReport();
            }

            subReport.AssignDataSource(ZusHeader.PreisTaxMulti);
        }

        private void ReportTaxCurrencyOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // One copy of ZusHeader.Currency per tax, so with two taxes the currency prints twice,
            // once beside each tax row.
            var currencyList = new List<string>();
            for (var i = 0; i < _taxCount; i++)
            {
                currencyList.Add(ZusHeader.Currency);
            }
            var subReport = (ReportStringList)((XRSubreport)sender).ReportSource;
            if (subReport.Bands.Count == 0)
            {
                subReport.InitializeReport();
            }

            subReport.AssignDataSource(currencyList);
        }

        private void SubReportRowHeaderOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var subReport = (ReportStringList)((XRSubreport)sender).ReportSource;
            if (subReport.Bands.Count == 0)
            {
                subReport.InitializeReport();
            }

            // HeaderMulti is shared by the offer-sum, Skonto and end-price rows, so all three show
            // the same row headers.
            subReport.AssignDataSource(ZusHeader.HeaderMulti);
        }

        private void SubReportAngebotOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var subReport = (ReportMultiColumnContent)((XRSubreport)sender).ReportSource;
            if (subReport.Bands.Count == 0)
            {
                subReport.InitializeReport();
            }

            // Fills the offer-sum row under the tax separator.
            subReport.AssignDataSource(ZusHeader.EndPreisMulti);
        }

        private void SubReportSkontoOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs printEventArgs)
        {
            var subReport = (ReportMultiColumnContent)((XRSubreport)sender).ReportSource;
            if (subReport.Bands.Count == 0)
            {
                subReport.InitializeReport();
            }

            subReport.AssignDataSource(ZusHeader.SkontoPreisMulti);
        }

        private void SubReportSkontoTextOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs printEventArgs)
        {
            var subReport = (ReportMultiColumnContent)((XRSubreport)sender).ReportSource;
            if (subReport.Bands.Count == 0)
            {
                subReport.InitializeReport();
            }

            // Bound only to the text block that exists when PrintSkontoText is set.
            subReport.AssignDataSource(ZusHeader.SkontoTextMulti);
        }

        private void SubReportSkontoEndPreisOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs printEventArgs)
        {
            var subReport = (ReportMultiColumnContent)((XRSubreport)sender).ReportSource;
            if (subReport.Bands.Count == 0)
            {
                subReport.InitializeReport();
            }

            // Fills the ENDSUMME row under the Skonto separator.
            subReport.AssignDataSource(ZusHeader.EndPreisIncludingSkontoMulti);
        }
    }
}
