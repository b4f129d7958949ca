/*
 * Builds the closing summary of a single Zusammenstellung report as footer sub-bands. These are a
 * block of per-tax totals that ends in the Angebotssumme, and optionally a Skonto block that ends
 * in the final sum. Every section is laid out right to left from the workspace edge by moving the
 * inherited CurrentXPosition and CurrentYPosition cursors, so each position depends on the cursor
 * values set just before it. The tax rows are sub-reports whose data is assigned only at print
 * time by BeforePrint handlers reading ZusHeader.PreisTax.
 */
using System.ComponentModel;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.SubReports
{
    [DesignerCategory("")]
    public sealed class ReportZusammenstellungSingleEnd : ReportZusammenstellungSingle
    {
        /// <summary>
        /// Number of currency strings printed beside the tax prices; they line up row by row only
        /// when it equals the number of entries in ZusHeader.PreisTax.
        /// </summary>
        private readonly int _taxCount;


        #region Constructors

        public ReportZusammenstellungSingleEnd(AvaReportParams avaRp, int levelCount, int taxCount,
            LayoutParamsZusammenstellung layout, AvaResource resource, AvaError ae) :
            base(avaRp, levelCount, layout, resource, ae)
        {
            _taxCount = taxCount;
        }

        #endregion

        #region Public

        /// <summary>
        /// With PrintSkontoVonNetto the Skonto block comes before the tax block, otherwise after
        /// it; with PrintSkonto and PrintTax both false the footer gets no sub-band.
        /// </summary>
        protected override void InitFooterContent(GroupFooterBand groupFooter)
        {
            if (Layout.PrintSkonto && Layout.PrintSkontoVonNetto)
                groupFooter.SubBands.Add(PrintSkontoSection());
            if (Layout.PrintTax)
                groupFooter.SubBands.Add(PrintTaxSection());
            if (Layout.PrintSkonto && !Layout.PrintSkontoVonNetto)
                groupFooter.SubBands.Add(PrintSkontoSection());
        }

        #endregion

        #region Protected

        protected override void InitLabelTitle(XRLabel labelTitle)
        {
            base.InitLabelTitle(labelTitle);
            // Grows the title to one and a half times its base height plus SpacingY above and
            // below, e.g. height 50 and SpacingY 10 give 50*1.5+20 = 95, truncated to int.
            labelTitle.Height = (int)(labelTitle.Height * 1.5 + Layout.SpacingY * 2);
            labelTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // The new size is scaled from Layout.FontInfo rather than from the label's current
            // font, and only the font name is kept from the base label.
            labelTitle.Font = new DevExpress.Drawing.DXFont(labelTitle.Font.Name, Layout.FontInfo.Font.FontValue.Size * 1.5f);
            labelTitle.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
        }

        private SubBand PrintTaxSection()
        {
            var section = InitTextSubBand();

            CurrentYPosition = Layout.SpacingY;
            // The price column is right-aligned to the workspace edge, e.g. WorkspaceWidth 1900
            // and LengthPreisleiste 300 put it at x 1600.
            CurrentXPosition = Layout.WorkspaceWidth - Layout.LengthPreisleiste;

            var subReportStringList = InitSubReportStringList(Layout.LengthPreisleiste, DevExpress.XtraPrinting.TextAlignment.MiddleRight,
                                                              Layout.FontInfoPreis, Layout.SpacingY);
            subReportStringList.BeforePrint += SrTaxContentOnBeforePrint;

            // The currency column sits SpacingX left of the prices; with SpacingX 20 and
            // LengthCurrency 100 it starts at 1600-120 = 1480.
            CurrentXPosition -= Layout.SpacingX + Layout.LengthCurrency;
            var srCurrency = InitSubReportStringList(Layout.LengthCurrency, DevExpress.XtraPrinting.TextAlignment.MiddleLeft,
                                                     Layout.FontInfoPreis, Layout.SpacingY);
            srCurrency.BeforePrint += ReportTaxCurrencyOnBeforePrint;

            // xEnd is the left edge of the currency column; the title column runs from 0 to
            // SpacingX before it, 1460 wide in the example.
            var xEnd = CurrentXPosition;
            CurrentXPosition = 0;
            var srTax = InitSubReportStringList(xEnd - Layout.SpacingX, DevExpress.XtraPrinting.TextAlignment.MiddleRight, Layout.FontInfo,
                                                Layout.SpacingY);
            srTax.BeforePrint += SrTaxTitleOnBeforePrint;

            section.Controls.AddRange([subReportStringList, srCurrency, srTax]);

            CurrentYPosition += Layout.HeightStandardLine + Layout.SpacingY;
            // The separator spans the currency, gap and price columns, from 1480 to 1900 in the
            // example, placed one standard line plus spacing below the first row.
            CurrentXPosition = Layout.WorkspaceWidth - Layout.LengthPreisleiste - Layout.SpacingX - Layout.LengthCurrency;
            section.Controls.Add(InitSolidLine(CurrentYPosition, Layout.LengthPreisleiste + Layout.LengthCurrency + Layout.SpacingX,
                                          CurrentXPosition));
            CurrentYPosition += Layout.SpacingY;
            // The total row reuses the tax rows' x positions so the Angebotssumme sits under the
            // per-tax prices.
            CurrentXPosition = Layout.WorkspaceWidth - Layout.LengthPreisleiste;
            section.Controls.Add(InitDynamicLabel("EndPreis", Layout.FontInfoPreis, Layout.LengthPreisleiste, DevExpress.XtraPrinting.TextAlignment.MiddleRight));
            CurrentXPosition -= Layout.SpacingX + Layout.LengthCurrency;
            section.Controls.Add(InitDynamicLabel("Currency", Layout.FontInfoPreis, Layout.LengthCurrency, DevExpress.XtraPrinting.TextAlignment.MiddleRight));

            CurrentXPosition = 0;
            // The title comes from the second-language resource when PrintSecondLanguage is set,
            // otherwise from the first.
            section.Controls.Add(InitStaticLabel(Resource.GetString("Zusammenstellung_Angebotssumme", 
                                 Layout.PrintSecondLanguage
                                 ? PrintResourceLanguage.Second
                                 : PrintResourceLanguage.First),
                                 Layout.FontInfoStichwort, xEnd - Layout.SpacingX, DevExpress.XtraPrinting.TextAlignment.MiddleRight));

            return section;
        }

        /// <summary>
        /// Fills the currency column with ZusHeader.Currency once per entry counted by _taxCount;
        /// with _taxCount 0 the list is empty.
        /// </summary>
        private void ReportTaxCurrencyOnBeforePrint(object sender, CancelEventArgs e)
        {
            var report = (XRSubreport)sender;
            var contentReport = (ReportStringList)report.ReportSource;

            var values = new List<string>();

            for (var i = 0; i < _taxCount; i++)
                values.Add(ZusHeader.Currency);

            contentReport.AssignDataSource(values, false);
        }

        private void SrTaxContentOnBeforePrint(object sender, CancelEventArgs e)
        {
            var report = (XRSubreport)sender;
            var contentReport = (ReportStringList)report.ReportSource;

            // For LvAusschreibung output each row shows ZusHeader.Preisleiste instead of an
            // amount; otherwise each PreisTax value formats its Gesamtpreis with the current
            // layout. Both give one string per entry in Values order.
            if (Resource.Ptt == PrintOutputType.LvAusschreibung)
                contentReport.AssignDataSource(ZusHeader.PreisTax.Values.Select(_ => ZusHeader.Preisleiste).ToList(), false);
            else
                contentReport.AssignDataSource(
                    ZusHeader.PreisTax.Values.Select(p => p.GetGesamtpreisString(Layout)).ToList(), false);
        }

        private void SrTaxTitleOnBeforePrint(object sender, CancelEventArgs e)
        {
            var report = (XRSubreport)sender;
            var contentReport = (ReportStringList)report.ReportSource;

            // Titles are the PreisTax keys, enumerated in the same order as Values, so each title
            // sits beside its amount.
            contentReport.AssignDataSource(ZusHeader.PreisTax.Keys.ToList(), false);
        }

        /// <summary>
        /// Builds the Skonto row and a separator line, then the final sum including Skonto under
        /// the ENDSUMME label, using the same column geometry as the tax block.
        /// </summary>
        private SubBand PrintSkontoSection()
        {
            var section = InitTextSubBand();

            CurrentYPosition = Layout.SpacingY;
            CurrentXPosition = Layout.WorkspaceWidth - Layout.LengthPreisleiste;

            section.Controls.Add(InitDynamicLabel("SkontoPreis", Layout.FontInfoPreis, Layout.LengthPreisleiste, DevExpress.XtraPrinting.TextAlignment.MiddleRight));
            CurrentXPosition -= Layout.SpacingX + Layout.LengthCurrency;
            section.Controls.Add(InitDynamicLabel("Currency", Layout.FontInfoPreis, Layout.LengthCurrency, DevExpress.XtraPrinting.TextAlignment.MiddleRight));


            var xEnd = CurrentXPosition;
            CurrentXPosition = 0;
            section.Controls.Add(InitDynamicLabel("SkontoTitle", Layout.FontInfo, xEnd - Layout.SpacingX, DevExpress.XtraPrinting.TextAlignment.MiddleRight));

            CurrentYPosition += Layout.HeightStandardLine + Layout.SpacingY;
            CurrentXPosition = Layout.WorkspaceWidth - Layout.LengthPreisleiste - Layout.SpacingX - Layout.LengthCurrency;
            section.Controls.Add(InitSolidLine(CurrentYPosition, Layout.LengthPreisleiste + Layout.LengthCurrency + Layout.SpacingX, CurrentXPosition));
            CurrentYPosition += Layout.SpacingY;
            // Resets the cursor to the price column after the currency label moved it left, so the
            // final row reuses the first row's x positions.
            CurrentXPosition = Layout.WorkspaceWidth - Layout.LengthPreisleiste;
            section.Controls.Add(InitDynamicLabel("EndPreisIncludingSkonto", Layout.FontInfoPreis, Layout.LengthPreisleiste, DevExpress.XtraPrinting.TextAlignment.MiddleRight));
            CurrentXPosition -= Layout.SpacingX + Layout.LengthCurrency;
            section.Controls.Add(InitDynamicLabel("Currency", Layout.FontInfoPreis, Layout.LengthCurrency, DevExpress.XtraPrinting.TextAlignment.MiddleRight));

            CurrentXPosition = 0;
            section.Controls.Add(InitStaticLabel(Resource.GetString("Zusammenstellung_ENDSUMME", Layout.PrintSecondLanguage
                                                                         ? PrintResourceLanguage.Second
                                                                         : PrintResourceLanguage.First),
                                                 Layout.FontInfoStichwort, xEnd - Layout.SpacingX, DevExpress.XtraPrinting.TextAlignment.MiddleRight));

            return section;
        }

        /// <summary>
        /// Empty override: this class adds nothing to the report footer band and does not call the
        /// base implementation.
        /// </summary>
        protected override void InitReportFooter(ReportFooterBand reportFooterBand)
        {
        }

        #endregion
    }
}
