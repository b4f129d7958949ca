/*
 * Builds the printed summary sheet of an invoice as a DevExpress report. The page header holds the
 * invoice title, number and date rows. Below it, a vertical stack of sub-bands lists order totals,
 * net surcharges, retention, tax, earlier invoices, gross surcharges, cash discount and the
 * closing totals. InitReportFields reads the computed sums from the report data and turns them
 * into index-aligned caption and value string lists kept in fields. InitTableContent later reads
 * those lists and the layout flags to decide which sections appear and in what order. Single
 * totals are data-bound labels picked by binding name, multi-row sections are tables or
 * side-by-side string-list subreports, and all placement goes through the shared CurrentXPosition
 * and CurrentYPosition cursors.
 */
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.Logics;
using LanbeVio.Reporting;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.SubReports;
using AVAAbrechnung.Reporting.ReportData;
using AVAAbrechnung.Reporting.Layout;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Logics.Calculation;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.MainReports
{
    /// <summary>
    /// An empty designer category makes Visual Studio open this class in the code editor rather
    /// than in the report designer.
    /// </summary>
    [System.ComponentModel.DesignerCategory("")]
    public class ReportSummenblatt : LanbeVio.Reporting.MainReports.ReportSingle
    {
        /// <summary>
        /// Source of the computed sums, order list, resources, closing-text path and discount text
        /// read throughout the report.
        /// </summary>
        private ReportDataSummenblatt _reportData;
        private readonly LayoutParamsRechnungSummenblatt _layout;
        private readonly LanbeVio.DataTypes.Abre.AvaResourceAbre _resource;
        /// <summary>
        /// When set, every price cell, spacer and total in this report uses the layout's
        /// original-specific price font instead of the normal or bold one.
        /// </summary>
        private readonly bool _isOriginal;

        /// <summary>
        /// Assigned at the start of InitReportFields and read by InitAuftragssummeSection, so it
        /// must be set before that method runs.
        /// </summary>
        private CalculatedRechnungSummen _summen;

        /// <summary>
        /// The cast of the layout assumes the report data carries a summary-sheet layout; any other
        /// layout type makes the constructor throw an InvalidCastException.
        /// </summary>
        public ReportSummenblatt(ReportDataSummenblatt reportData) : base(reportData)
        {
            _reportData = reportData;
            // ReportDataSummenblatt.InitLayout builds the summary sheet's layout.
            _layout = (LayoutParamsRechnungSummenblatt)reportData.Layout;
            _resource = reportData.Resource;
            _isOriginal = reportData.IsOriginal;
        }

        /// <summary>
        /// Each caption list below is index-aligned with its value list, because PrintValueTable
        /// and PrintValueSection pair them row by row.
        /// </summary>
        private List<string> _auftragssummeValues;
        private List<string> _auftragssummeCaptions;

        private List<string> _aufschlagNettoValues;
        private List<string> _aufschlagNettoCaptions;

        private List<string> _taxValues;
        private List<string> _taxCaptions;

        /// <summary>
        /// Null when the layout does not print net amounts of earlier invoices; PrintValueTable
        /// then omits the extra net column and the header row.
        /// </summary>
        private List<string>? _bisherigeRechnungNettoValues;
        private List<string> _bisherigeRechnungBruttoValues;
        private List<string> _bisherigeRechnungSkontoValues;
        private List<string> _bisherigeRechnungCaptions;
        
        private List<string> _aufschlagBruttoValues;
        private List<string> _aufschlagBruttoCaptions;

        /// <summary>
        /// Puts all summary sections into one detail band as sub-bands in print order, followed by
        /// a report footer that may carry the closing text.
        /// </summary>
        protected override void InitMainReport()
        {
            base.InitMainReport();

            var mainDetails = AvaReport.InitDetailReportBand();
            var detailsBand = AvaReport.InitDetailBand();
            // InitTableContent reads the caption and value lists filled in InitReportFields, so
            // those must already be filled when this runs.
            detailsBand.SubBands.AddRange(InitTableContent().ToArray());
            mainDetails.Controls.Add(detailsBand);
            var reportFooterBand = AvaReport.InitReportFooter();
            // The closing text is added inline only when printing is on, no page break is
            // requested and the file exists; in any other case nothing is added to the footer
            // here.
            if (_layout.PrintSchlusstext && !_layout.PrintSchlusstextPageBreak && File.Exists(_reportData.SchlusstextPath))
            {
                reportFooterBand.SubBands.Add(PrintSchlusstext(_reportData.SchlusstextPath, _layout.FontInfo));
            }

            Bands.AddRange(new Band[] { mainDetails, reportFooterBand });
        }

        /// <summary>
        /// Converts the computed sums into formatted caption and value strings. The sections are
        /// filled in the same order in which InitTableContent later prints them.
        /// </summary>
        protected override void InitReportFields()
        {
            base.InitReportFields();

            PrintTextblockHeader.Value = _layout.PrintHeaderTextblock;

            // Must precede InitAuftragssummeSection, which reads the partial final amounts from
            // _summen.
            _summen = _reportData.Cre.Summen;

            InitAuftragssummeSection();

            // Each net surcharge or discount component becomes one caption and one formatted
            // price, in the order the components are enumerated.
            _aufschlagNettoCaptions = new List<string>();
            _aufschlagNettoValues = new List<string>();
            foreach (var (caption, value) in _summen.RechnungNettoAufschlagAbschlagComponents)
            {
                _aufschlagNettoCaptions.Add(caption);
                _aufschlagNettoValues.Add(value.GetGesamtpreisString(_layout));
            }

            // Maps a tax key to its formatted taxable portion, so that each tax caption can show
            // the base amount it applies to.
            var taxPreisAnteile = new Dictionary<int, string>();
            
            // The retention flag picks the direct-claim sums when retention is deducted on net
            // amounts and the total-claim sums otherwise; the tax amounts below use the same
            // choice so captions and values match.
            foreach (var (key, value) in
                     _layout.RuecklassNetto
                         ? _reportData.Cre.Summen.RechnungssummeDirektanspruchNetto.TaxPreisanteile
                         : _reportData.Cre.Summen.RechnungGesamtanspruchNetto.TaxPreisanteile)
            {
                // A repeated tax key would make Dictionary.Add throw.
                taxPreisAnteile.Add(key, value.GetGesamtpreisString(_layout));
            }
            
            var taxList = new List<string>();
            foreach (var (taxkey, value) in _layout.RuecklassNetto
                         ? _reportData.Cre.Summen.RechnungssummeDirektanspruchTax
                         : _reportData.Cre.Summen.RechnungGesamtanspruchTax)
            {
                // One caption per tax key, built from the contract's tax definitions and the
                // portion map above, using the default print language.
                taxList.Add(Resource.GetTaxTitleString(_reportData.Cre.Co.Taxes, taxkey, taxPreisAnteile, _layout.NfpMengen, default(PrintResourceLanguage)));
            }

            _taxCaptions = taxList;
            // Enumerates the same tax collection as the caption loop, so the n-th value belongs to
            // the n-th caption.
            _taxValues = _layout.RuecklassNetto
                ? _reportData.Cre.Summen.RechnungssummeDirektanspruchTax.Select(t => t.Value.GetGesamtpreisString(_layout)).ToList()
                : _reportData.Cre.Summen.RechnungGesamtanspruchTax.Select(t => t.Value.GetGesamtpreisString(_layout)).ToList();

            // Yields one entry per earlier invoice as an invoice number paired with its gross, net
            // and cash-discount amounts.
            var rechnungsbetraege = _reportData.Cre.CdRe.GetPreviousRechnungsbetraege(_reportData.Rechnung, _reportData.Cre.Co);
            _bisherigeRechnungCaptions = new List<string>();
            _bisherigeRechnungBruttoValues = new List<string>();
            // Creating the net list only when it is printed lets the null-conditional Add below
            // skip it and lets PrintValueTable decide on the extra column.
            _bisherigeRechnungNettoValues = _layout.PrintBisherigeRechnungsbetraegeNetto ? new List<string>() : null;
            _bisherigeRechnungSkontoValues = new List<string>();


            // All three amounts of an earlier invoice are formatted with the price number format,
            // so one row lines up across the gross, net and discount lists.
            foreach (var (rnr, rechnungsbetrag) in rechnungsbetraege)
            {
                _bisherigeRechnungCaptions.Add(rnr);
                _bisherigeRechnungBruttoValues.Add(rechnungsbetrag.Brutto.DecimalToString(_layout.NfpPreise));
                _bisherigeRechnungNettoValues?.Add(rechnungsbetrag.Netto.DecimalToString(_layout.NfpPreise));
                _bisherigeRechnungSkontoValues.Add(rechnungsbetrag.Skonto.DecimalToString(_layout.NfpPreise));
            }

            // Gross surcharge components are collected the same way as the net ones, for the
            // section printed after the earlier-invoice block.
            _aufschlagBruttoCaptions = new List<string>();
            _aufschlagBruttoValues = new List<string>();
            foreach (var (caption, value) in _summen.RechnungBruttoAufschlagAbschlagComponents)
            {
                _aufschlagBruttoCaptions.Add(caption);
                _aufschlagBruttoValues.Add(value.GetGesamtpreisString(_layout));
            }
        }

        /// <summary>
        /// Fills the order-sum rows in one of three shapes: detailed per order, a short three-row
        /// comparison, or a single total. A partial final amount may then be appended.
        /// </summary>
        private void InitAuftragssummeSection()
        {
            // Returning early leaves both order-sum lists null; InitTableContent reads them only
            // under this same flag.
            if (!_layout.PrintAuftragssummen)
            {
                return;
            }

            // clt is computed over the orders in AuftragList, while cltTotal comes from the
            // parameterless call; the two are compared for the volume change below.
            var clt = _reportData.Clv.GetCalculatedZusammenstellung(_reportData.AuftragList);
            var cltTotal = _reportData.Clv.GetCalculatedZusammenstellung();

            // Net or gross is chosen once by PrintAuftragssummenNetto, and the same choice holds
            // for every value in this section.
            var valueMainList = _layout.PrintAuftragssummenNetto
                ? clt.AngebotspreisNetto.GetGesamtpreisString(_layout)
                : clt.AngebotspreisBrutto.GetGesamtpreisString(_layout);

            // The detailed layout applies only with more than one order; with a single order every
            // mode falls through to the single-total branch.
            if (_reportData.AuftragList.Count > 1 &&
                _layout.AuftragsSumDisplay == AuftragssummeDisplayMode.Detailed)
            {
                _auftragssummeCaptions = new List<string>();
                _auftragssummeValues = new List<string>();

                var captionHauptAuftrag = _layout.PrintAuftragssummenNetto
                    ? Resource.GetString("Rechnung_HauptauftragNetto")
                    : Resource.GetString("Rechnung_Hauptauftrag");

                var valueUmsetzung = _layout.PrintAuftragssummenNetto
                    ? cltTotal.AngebotspreisNetto.GetGesamtpreisString(_layout)
                    : cltTotal.AngebotspreisBrutto.GetGesamtpreisString(_layout);
                
                // The first detailed row pairs the main-order caption with the value from the
                // parameterless calculation.
                _auftragssummeCaptions.Add(captionHauptAuftrag);
                _auftragssummeValues.Add(valueUmsetzung);

                foreach (var calculationCalcGroup in _reportData.AuftragList)
                {
                    // Null entries in the order list are skipped, so they produce no row.
                    if (calculationCalcGroup != null)
                    {
                        var cltUms = _reportData.Clv.GetCalculatedZusammenstellung(calculationCalcGroup);

                        // Row caption is the order's index, a colon and its description, for
                        // example "2: " followed by the description.
                        var captionList = calculationCalcGroup.Index.ToString() + ": " +
                                              calculationCalcGroup.GetBezeichnung();

                        var valueList = _layout.PrintAuftragssummenNetto
                            ? cltUms.AngebotspreisNetto.GetGesamtpreisString(_layout)
                            : cltUms.AngebotspreisBrutto.GetGesamtpreisString(_layout);

                        _auftragssummeCaptions.Add(captionList);
                        _auftragssummeValues.Add(valueList);
                    }
                }

                var captionSum = _layout.PrintAuftragssummenNetto
                    ? Resource.GetString("Rechnung_AlleAuftraegeNetto")
                    : Resource.GetString("Rechnung_AlleAuftraege");

                // The all-orders row reuses the value computed over AuftragList.
                var valueSum = valueMainList;

                _auftragssummeCaptions.Add(captionSum);
                _auftragssummeValues.Add(valueSum);

                // The percentage always compares gross prices, even when net sums are printed.
                // Example: clt 110 and cltTotal 100 give (110 / 100 - 1) * 100 = 10. A zero
                // cltTotal yields 100.
                var diffPercent = ((cltTotal.AngebotspreisBrutto.Gesamtpreis != 0
                                       ? clt.AngebotspreisBrutto.Gesamtpreis / cltTotal.AngebotspreisBrutto.Gesamtpreis - 1
                                       : 1) * 100);

                _auftragssummeCaptions.Add(_resource.GetAuftragsvolumenChange(diffPercent, Layout));
                // An empty value keeps the lists aligned, and PrintValueTable prints no currency
                // sign for an empty value.
                _auftragssummeValues.Add("");
            }
            else if (_reportData.AuftragList.Count > 1 &&
                     _layout.AuftragsSumDisplay == AuftragssummeDisplayMode.Umsetzung)
            {
                var valueTotal = _layout.PrintAuftragssummenNetto
                    ? cltTotal.AngebotspreisNetto.GetGesamtpreisString(_layout)
                    : cltTotal.AngebotspreisBrutto.GetGesamtpreisString(_layout);

                var captionMainList = _layout.PrintAuftragssummenNetto
                    ? Resource.GetString("Rechnung_HauptauftragNetto")
                    : Resource.GetString("Rechnung_Hauptauftrag");
                var captionSum = _layout.PrintAuftragssummenNetto
                    ? Resource.GetString("Rechnung_AlleAuftraegeNetto")
                    : Resource.GetString("Rechnung_AlleAuftraege");

                var diffPercent = ((cltTotal.AngebotspreisBrutto.Gesamtpreis != 0
                                        ? clt.AngebotspreisBrutto.Gesamtpreis /
                                          cltTotal.AngebotspreisBrutto.Gesamtpreis - 1
                                        : 1) * 100);

                _auftragssummeCaptions = new List<string>
                    { captionMainList, captionSum, _resource.GetAuftragsvolumenChange(diffPercent, Layout) };
                _auftragssummeValues = new List<string> { valueTotal, valueMainList, "" };
            }
            else
            {
                var captionTotal = _layout.PrintAuftragssummenNetto
                    ? Resource.GetString("Rechnung_AuftragssummeNetto")
                    : Resource.GetString("Rechnung_Auftragssumme");

                _auftragssummeCaptions = new List<string>{ captionTotal };
                _auftragssummeValues = new List<string>{ valueMainList };
            }

            // The partial final amount is appended only when it is non-zero, in the same net or
            // gross form as the rest of the section.
            if (_layout.PrintAuftragssummenNetto && _summen.TeilschlussbetragNetto.Gesamtpreis != 0)
            {
                _auftragssummeCaptions.Add(Resource.GetString("Rechnung_TeilschlussbetragNetto"));
                _auftragssummeValues.Add(_summen.TeilschlussbetragNetto.GetGesamtpreisString(_layout));
            }
            else if (!_layout.PrintAuftragssummenNetto && _summen.TeilschlussbetragBrutto.Gesamtpreis != 0)
            {
                _auftragssummeCaptions.Add(Resource.GetString("Rechnung_Teilschlussbetrag"));
                _auftragssummeValues.Add(_summen.TeilschlussbetragBrutto.GetGesamtpreisString(_layout));
            }
        }

        /// <summary>
        /// Base header first, then the address block, then the invoice rows. The invoice rows are
        /// placed from the cursor position the earlier calls leave behind.
        /// </summary>
        protected override void InitHeader()
        {
            base.PrintBaseHeader();
            base.PrintAdressHeader(_reportData, Layout.FontInfo);
            PrintRechnungsHeader();
        }

        /// <summary>
        /// Builds a table of two or three rows for the page header, then a separator line, and sets
        /// the header height from the cursor.
        /// </summary>
        private void PrintRechnungsHeader()
        {
            // Every header row is one standard line plus vertical spacing high.
            var h1Row = this.InitTableRow(_layout.HeightStandardLine + _layout.SpacingY, "headerRow1");

            // First row: static title from the resource, a bound invoice number cell, an empty
            // filler and a bound invoice date cell.
            h1Row.Cells.AddRange(new XRTableCell[] {
                InitTableStaticHeaderCell(
                    h1Row,
                    _layout.AbreHeader.LengthH1Title,
                    _resource.GetTitle(_reportData.Rechnung),
                    true,
                    TextAlignment.MiddleLeft),
                InitTableHeaderCell(h1Row, _layout.AbreHeader.LengthH1Number, "RnNr", true),
                InitTableStaticHeaderCell(h1Row, _layout.AbreHeader.LengthH1Fill, "", true),
                InitTableHeaderCell(h1Row, _layout.AbreHeader.LengthH1Date, "Rechnungsdatum", true) });

            var h2Row = this.InitTableRow(_layout.HeightStandardLine + _layout.SpacingY, "headerRow2");

            h2Row.Cells.AddRange(new XRTableCell[] {
                InitTableStaticHeaderCell(
                    h2Row,
                    _layout.AbreHeader.LengthH2Caption,
                    _reportData.Resource.GetRechnungsTitleString(_reportData.Cre.Co.Rr),
                    true,
                    TextAlignment.MiddleLeft),
                InitTableStaticHeaderCell(h2Row, _layout.AbreHeader.LengthH2Fill, "", true)
            });
            // The second row's number cell exists only when the layout gives it a positive width.
            if (_layout.AbreHeader.LengthH2Number > 0)
            {
                h2Row.Cells.Add(InitTableHeaderCell(h2Row, _layout.AbreHeader.LengthH2Number, "RNr1", true));
            }

            // Height counts two rows plus one when the third row is printed. With a line height of
            // 20 and spacing of 4 this gives 24 * 3 = 72.
            var table = base.InitTable(
                new Size(
                    _layout.WorkspaceWidth,
                    (_layout.HeightStandardLine + _layout.SpacingY) * (2 + (_layout.AbreHeader.PrintHeaderRow3 ? 1 : 0))
                )
            );
            table.Top = CurrentYPosition;

            // Rows are added in print order; the optional third row is appended after these.
            table.Rows.AddRange([h1Row, h2Row]);

            if (_layout.AbreHeader.PrintHeaderRow3)
            {
                var h3Row = this.InitTableRow(_layout.HeightStandardLine + _layout.SpacingY, "headerRow3");
                
                // Rich-text box for the invoice comment, sized to the third row's filler width and
                // one standard line high.
                var xrRichText = AvaReport.InitRichTextBox(
                    "Rechnungskommentar",
                    ReportUtils.RichTextContent.Manual,
                    new Point(0, 0),
                    new Size(_layout.AbreHeader.LengthH3Fill, _layout.HeightStandardLine),
                    _layout.AbreHeader.FontInfoRechnungskommentar,
                    false
                );

                var c1 = base.InitTableHeaderCell(
                    h3Row,
                    _layout.AbreHeader.LengthH3Fill,
                    "",
                    TextAlignment.MiddleLeft,
                    false);

                // Top-left alignment keeps this bound cell's text at the top when the comment cell
                // next to it grows.
                var c2 = InitTableHeaderCell(h3Row, _layout.AbreHeader.LengthH3Number, "RNr2", true);
                c2.TextAlignment = TextAlignment.TopLeft;
                c1.Controls.Add(xrRichText);
                
                h3Row.Cells.AddRange(new XRTableCell[] { c1, c2 });
                table.Rows.Add(h3Row);
                
                // Cell, row and table all grow only when the comment is printed; otherwise the
                // third row keeps its fixed height.
                if (_layout.AbreHeader.PrintRechnungskommentar)
                {
                    ((XRControl)c1).CanGrow = h3Row.CanGrow = table.CanGrow = true;
                }
            }

            table.EndInit();

            // Advancing the cursor by the table height, then by spacing, places the separator line
            // below the table.
            CurrentYPosition += table.Height;
            PageHeader.Controls.Add(table);

            CurrentYPosition += _layout.SpacingY;

            PageHeader.Controls.Add(AvaReport.InitSolidLine(CurrentYPosition, Layout.WorkspaceWidth));
            // The header height is taken from the cursor minus one spacing.
            PageHeader.Height = CurrentYPosition - _layout.SpacingY;
        }
        
        /// <summary>
        /// Returns the summary sections as sub-bands in print order; which ones appear depends on
        /// the layout flags.
        /// </summary>
        private List<SubBand> InitTableContent()
        {
            // Resets the vertical cursor because the sub-bands are laid out from their own top
            // edge, not below the page header.
            this.CurrentYPosition = 0;
            
            var result = new List<SubBand>();

            if (_layout.PrintAuftragssummen)
            {
                // Requires the order-sum lists from InitAuftragssummeSection, which fills them
                // under the same flag.
                result.Add(PrintValueTable(_auftragssummeCaptions, _auftragssummeValues, _layout.BgColorAuftragssumme));
            }
            
            // The net sum line is always printed, whatever the other flags are.
            result.Add(PrintSumLine(
                "SummeNettoTitle",
                "SummeNetto",
                Color.White,
                LineType.SumLine,
                true));

            // Net surcharges print as a component table, then the bold surcharge total, then the
            // net sum including surcharges.
            if (_layout.PrintAufschlagNetto)
            {
                result.Add(PrintValueTable(
                    _aufschlagNettoCaptions,
                    _aufschlagNettoValues,
                    _layout.BgColorNettoAufAbschlag));
                result.Add(PrintSumLine(
                    "SummeNettoAufAbschlagTitle",
                    "SummeNettoAufAbschlag",
                    Color.White,
                    LineType.SumLine,
                    true,
                    true));
                result.Add(PrintSumLine(
                    "SummeNettoAufschlagNettoTitle",
                    "SummeNettoAufschlagNetto",
                    Color.White,
                    LineType.SumLine,
                    true));
            }

            // With retention on net amounts, the retention lines come before tax and are followed
            // by a net payable total. Only one of the two retention blocks can run.
            if (_layout.PrintRuecklass && _layout.RuecklassNetto)
            {
                PrintRuecklassSection(result);

                result.Add(PrintSumLine(
                    "SummeAnweisbarNettoTitle",
                    "SummeAnweisbarNetto",
                    Color.White,
                    LineType.SumLine,
                    true));
            }

            // Tax sits between the two possible retention positions, so the flag RuecklassNetto
            // decides whether retention is deducted before or after tax.
            PrintTaxSection(result);

            // With retention on gross amounts, the retention lines follow tax and end in a gross
            // payable total.
            if (_layout.PrintRuecklass && !_layout.RuecklassNetto)
            {
                PrintRuecklassSection(result);

                result.Add(PrintSumLine(
                    "SummeAnweisbarBruttoTitle",
                    "SummeAnweisbarBrutto",
                    Color.White,
                    LineType.SumLine,
                    true));
            }

            if (_layout.PrintBisherigeRechnungsbetraege)
            {
                // The per-invoice breakdown is optional; the earlier-invoice total and the payable
                // amount follow in both cases.
                if (_layout.PrintBisherigeRechnungsbetraegeComponents)
                {
                    result.Add(PrintValueTable(
                        _bisherigeRechnungCaptions,
                        _bisherigeRechnungBruttoValues,
                        _layout.BgColorAngewiesen,
                        _bisherigeRechnungNettoValues,
                        _bisherigeRechnungNettoValues == null ? null :
                        ["", "", "Netto", "Brutto"]
                    ));
                }

                result.Add(PrintSumLine(
                    "BisherigeRechnungTitle",
                    "BisherigeRechnung",
                    Color.White,
                    LineType.SumLine));
                result.Add(PrintSumLine(
                    "AnweisbarerBetragTitle",
                    "AnweisbarerBetrag",
                    Color.White,
                    LineType.SumLine,
                    true,
                    true));
            }

            // Gross surcharges print after the earlier invoices, followed by their total and the
            // final invoice amount, both bold.
            if (_layout.PrintAufschlagBrutto)
            {
                result.Add(PrintValueTable(
                        _aufschlagBruttoCaptions,
                        _aufschlagBruttoValues,
                        _layout.BgColorBruttoAufAbschlag));
                result.Add(PrintSumLine(
                    "SummeBruttoAufAbschlagTitle",
                    "SummeBruttoAufAbschlag",
                    Color.White,
                    LineType.SumLine,
                    true,
                    true));
                result.Add(PrintSumLine(
                    "RechnungsbetragTitle",
                    "Rechnungsbetrag",
                    Color.White,
                    LineType.SumLine,
                    true,
                    true));
            }

            // The explanation line is indented as a subset component; the discount and the payable
            // amount after discount print as sum lines.
            if (_layout.PrintSkonto)
            {
                if (_layout.PrintSkontoExplanation)
                {
                    result.Add(PrintSumLine(
                        "SkontoExplanationTitle",
                        "SkontoExplanation",
                        Color.White,
                        LineType.SubsetComponent));
                }
                result.Add(PrintSumLine(
                    "SkontoTitle",
                    "Skonto",
                    Color.White,
                    LineType.SumLine));
                result.Add(PrintSumLine(
                    "AnweisbarerBetragMitSkontoTitle",
                    "AnweisbarerBetragMitSkonto",
                    Color.White,
                    LineType.SumLine,
                    true));
            }

            // The closing fee and tax-amount lines are always printed, indented as subset
            // components.
            result.Add(PrintSumLine(
                "EntgeltTitle",
                "Entgelt",
                Color.White,
                LineType.SubsetComponent));
            result.Add(PrintSumLine(
                "SteuerbetragTitle",
                "Steuerbetrag",
                Color.White,
                LineType.SubsetComponent));
            // Adds a separator inside the last band, the tax-amount line, one price line plus
            // spacing below its top.
            result.Last().Controls.Add(AvaReport.InitSolidLine(_layout.HeightPreisLine + _layout.SpacingY, _layout.WorkspaceWidth));
            
            // Appends the current invoice to the earlier-invoice caption and discount lists, which
            // changes those fields, so each call of this method adds one more row.
            if (_layout.PrintSkontoOverview)
            {
                _bisherigeRechnungCaptions.Add("Aktuelle Rechnung");
                _bisherigeRechnungSkontoValues.Add(_reportData.Skonto);
                result.Add(PrintValueTable(
                    _bisherigeRechnungCaptions, 
                    _bisherigeRechnungSkontoValues, 
                    _layout.BgColorSkonto, 
                    null,
                    ["Skonto-Übersicht", "","","Betrag"]
                ));
            }

            return result;
        }

        /// <summary>
        /// Adds the tax rows and the gross total; with no tax values neither is printed.
        /// </summary>
        private void PrintTaxSection(List<SubBand> result)
        {
            if (_taxValues.Count <= 0)
            {
                return;
            }

            // Tax rows use string-list subreports instead of a table. Caption and value lists come
            // from the same tax collection and so have the same length.
            result.Add(PrintValueSection(_taxCaptions, _taxValues, Color.White, LineType.SumLine));

            result.Add(PrintSumLine(
                "SummeNettoAufschlagBruttoTitle",
                "SummeNettoAufschlagBrutto",
                Color.White,
                LineType.SumLine,
                true));
        }

        /// <summary>
        /// Adds the retention line, and the security line when the layout asks for it.
        /// </summary>
        private void PrintRuecklassSection(List<SubBand> result)
        {
            if (!_layout.PrintRuecklass)
            {
                return;
            }

            result.Add(PrintSumLine(
                "RuecklassTitle",
                "Ruecklass",
                Color.White,
                LineType.SumLine));

            if (_layout.PrintSicherstellung)
            {
                result.Add(PrintSumLine(
                    "SicherstellungTitle",
                    "Sicherstellung",
                    Color.White,
                    LineType.SumLine));
            }
        }

        /// <summary>
        /// Builds a bordered table with one row per caption and an optional header row. The columns
        /// are caption, currency, an optional pre-value column and the value.
        /// </summary>
        private SubBand PrintValueTable(
            List<string> caption,
            List<string> values,
            Color color,
            List<string>? valuesPre = null,
            List<string>? headerLine = null)
        {
            // The currency sign is printed only beside non-empty values, so blank rows such as the
            // volume-change line show no sign.
            var valueCurrencies = values.Select(val => !string.IsNullOrEmpty(val) ? _layout.CurrencyPrint : "").ToList();
            
            var resultBand = AvaReport.InitTextSubBand();
            // Row count includes the header row when given. The width ends one price-line gap
            // before the sum-price offset.
            var table = this.InitTable(
                caption.Count + (headerLine != null ? 1 : 0),
                _layout.OffsetSumPriceLine - _layout.SpacingBetweenPriceLine,
                _layout.HeightPreisLine + 2 * _layout.SpacingY);
            table.BackColor = color;
            table.Borders = BorderSide.None;
            table.BorderColor = Color.DarkGray;
            table.BorderWidth = 1f;

            table.BeginInit();
            // headerLine must hold four entries; entry 2 is read only when the pre-value column
            // exists.
            if (headerLine != null)
            {
                var headerRow = this.InitTableRow(_layout.HeightPreisLine + 2 * _layout.SpacingY);
                headerRow.CanShrink = false;

                // With a pre-value column the caption shrinks by one price-line width and gap, so
                // the total width stays the same. For example, a caption of 300, a price line of
                // 80 and a gap of 10 leave 210.
                headerRow.Cells.Add(InitTableCell("HeaderCaption", headerLine[0],
                    (_layout.LengthCaption +
                     (valuesPre == null ? 0 : -_layout.LengthPriceLine - _layout.SpacingBetweenPriceLine)),
                    _layout.FontInfoBold,
                    TextAlignment.MiddleLeft));
                headerRow.Cells.Add(InitTableCell("HeaderCurrency", headerLine[1], _layout.LengthCurrency + 2 * _layout.SpacingX,
                    _layout.FontInfoBold, TextAlignment.MiddleRight));
                if (valuesPre != null)
                {
                    headerRow.Cells.Add(InitTableCell("HeaderValuePre", headerLine[2], _layout.LengthPriceLine + _layout.SpacingX,
                        _layout.FontInfoBold, TextAlignment.MiddleRight));
                }

                headerRow.Cells.Add(InitTableCell("HeaderValue", headerLine[3], _layout.LengthPriceLine + _layout.SpacingX,
                    _layout.FontInfoBold, TextAlignment.MiddleRight));
                table.Rows.Add(headerRow);
            }

            // Rows are driven by the caption count, so values, currencies and any pre-values must
            // have at least as many entries as there are captions.
            for (int i = 0; i < caption.Count; i++)
            {
                var currentRow = this.InitTableRow(_layout.HeightPreisLine + 2 * _layout.SpacingY);
                currentRow.CanShrink = false;

                currentRow.Cells.Add(InitTableCell("Caption", caption[i],
                    (_layout.LengthCaption +
                     (valuesPre == null ? 0 : -_layout.LengthPriceLine - _layout.SpacingBetweenPriceLine)),
                    _layout.FontInfo, TextAlignment.MiddleLeft));
                currentRow.Cells.Add(InitTableCell("Currency", valueCurrencies[i], _layout.LengthCurrency + 2 * _layout.SpacingX,
                    _layout.FontInfoPreis, TextAlignment.MiddleRight));
                if (valuesPre != null)
                {
                    currentRow.Cells.Add(InitTableCell("ValuePre", valuesPre[i], _layout.LengthPriceLine + _layout.SpacingX,
                        _layout.FontInfoPreis, TextAlignment.MiddleRight));
                }

                currentRow.Cells.Add(InitTableCell("Value", values[i], _layout.LengthPriceLine + _layout.SpacingX, _layout.FontInfoPreis,
                    TextAlignment.MiddleRight));

                table.Rows.Add(currentRow);
            }

            table.EndInit();

            resultBand.Controls.Add(table);
            resultBand.Borders = BorderSide.All;

            return resultBand;
        }

        /// <summary>
        /// Lays out four parallel string-list subreports side by side with two spacer columns:
        /// caption, spacer, currency, spacer, value. Each list feeds one column.
        /// </summary>
        private SubBand PrintValueSection(List<string> caption, List<string> values, Color color, LineType lineType)
        {
            var currencyList = new List<string>();
            var spacingList = new List<string>();

            // Currency signs go only beside non-empty values; the spacing list holds one blank
            // entry per value, to give the spacer columns their rows.
            foreach (var val in values)
            {
                currencyList.Add(!string.IsNullOrEmpty(val) ? _layout.CurrencyPrint : "");
                spacingList.Add("");
            }

            // Pads the caption list with blanks up to the value count. This changes the list
            // passed in, so a field passed here keeps the padding.
            for (int i = caption.Count; i < spacingList.Count; i++)
            {
                caption.Add("");
            }
            for (int i = values.Count; i < spacingList.Count; i++)
            {
                values.Add("");
            }

            var resultSection = AvaReport.InitTextSubBand();

            // The currency column starts at the line type's price offset, then the cursor moves
            // past it and one spacer to the value column.
            CurrentXPosition = LineTypeToOffset(lineType);
            var subReportCurrency = InitSubReportStringList(
                _layout.LengthCurrency,
                TextAlignment.MiddleRight,
                _isOriginal ? _layout.FontInfoPreisOriginal : _layout.FontInfoPreis,
                Layout.SpacingY,
                color);
            // Data is assigned in BeforePrint, so each subreport reads its list when it prints,
            // not when this method builds it.
            subReportCurrency.BeforePrint += (s, _) => ((ReportStringList)((XRSubreport)s).ReportSource).AssignDataSource(currencyList, false);
            CurrentXPosition += _layout.LengthCurrency;

            var subReportCurrencySpacing = InitSubReportSpace(
                _layout.SpacingX,
                color);
            subReportCurrencySpacing.BeforePrint += (s, _) => ((ReportStringList)((XRSubreport)s).ReportSource).AssignDataSource(spacingList, false);
            CurrentXPosition += _layout.SpacingX;

            var subReportValue = InitSubReportStringList(
                _layout.LengthPriceLine,
                TextAlignment.MiddleRight,
                _isOriginal ? _layout.FontInfoPreisOriginal : _layout.FontInfoPreis,
                Layout.SpacingY,
                color);
            subReportValue.BeforePrint += (s, _) => ((ReportStringList)((XRSubreport)s).ReportSource).AssignDataSource(values, false);

            // Moves the cursor back so the second spacer ends exactly at the price offset, between
            // the caption and the currency column.
            CurrentXPosition = LineTypeToOffset(lineType) - Layout.SpacingX;
            var subReportValueSpacing = InitSubReportSpace(
                _layout.SpacingX,
                color);
            subReportValueSpacing.BeforePrint += (s, _) => ((ReportStringList)((XRSubreport)s).ReportSource).AssignDataSource(spacingList, false);
            CurrentXPosition += _layout.SpacingX;

            // The caption column runs from the subset indent to one spacer before the price
            // offset. Example: offset 400, spacing 5 and no indent give a width of 395.
            CurrentXPosition = GetSubsetOffset(lineType);
            var subReportCaption = InitSubReportStringList(
                LineTypeToOffset(lineType) - Layout.SpacingX - GetSubsetOffset(lineType),
                TextAlignment.MiddleLeft,
                Layout.FontInfo,
                Layout.SpacingY,
                color);
            subReportCaption.BeforePrint += (s, _) => ((ReportStringList)((XRSubreport)s).ReportSource).AssignDataSource(caption, false);

            resultSection.Controls.AddRange(new XRControl[] { subReportValue, subReportCurrency, subReportCaption, subReportCurrencySpacing, subReportValueSpacing });
            resultSection.Borders = BorderSide.All;

            return resultSection;
        }

        /// <summary>
        /// Builds one total line from three data-bound labels (currency, value, caption) plus a
        /// spacer, with an optional rule under the price columns.
        /// </summary>
        private SubBand PrintSumLine(string dataBindCaption, string dataBindValue, Color bgColor, LineType lineType, bool solidLine = false, bool bold = false)
        {
            var resultSection = AvaReport.InitTextSubBand();

            // The original flag wins over bold: an original always uses its own price font, even
            // for bold lines.
            var pfo = _isOriginal ? _layout.FontInfoPreisOriginal : bold ? _layout.FontInfoPreisBold : _layout.FontInfoPreis;

            // Labels sit one spacing below the band top; the cursor is reset to 0 at the end so
            // later builders start from the top again.
            CurrentYPosition = Layout.SpacingY;
            CurrentXPosition = LineTypeToOffset(lineType);
            resultSection.Controls.Add(InitDynamicLabel("Currency", pfo, _layout.LengthCurrency, bgColor, TextAlignment.MiddleRight));
            CurrentXPosition += _layout.LengthCurrency;
            resultSection.Controls.Add(InitSpacingLabel(_layout.SpacingX, bgColor));
            CurrentXPosition += Layout.SpacingX;
            resultSection.Controls.Add(InitDynamicLabel(dataBindValue, pfo, _layout.LengthPriceLine, bgColor, TextAlignment.MiddleRight));

            // The caption label spans from the subset indent to one spacer before the price
            // offset, the same geometry as PrintValueSection.
            CurrentXPosition = GetSubsetOffset(lineType);
            resultSection.Controls.Add(InitDynamicLabel(dataBindCaption, Layout.FontInfo, LineTypeToOffset(lineType) - Layout.SpacingX - GetSubsetOffset(lineType), bgColor, TextAlignment.MiddleLeft));

            // The rule is drawn one standard line plus spacing below the first label row, starting
            // at the price offset.
            CurrentYPosition += Layout.HeightStandardLine + Layout.SpacingY;
            CurrentXPosition = LineTypeToOffset(lineType);
            if (solidLine)
            {
                // The rule's width covers the currency, the spacer and the value columns.
                resultSection.Controls.Add(AvaReport.InitSolidLine(CurrentYPosition, _layout.LengthPriceLine + _layout.LengthCurrency + Layout.SpacingX, CurrentXPosition));
            }

            CurrentYPosition = 0;

            return resultSection;
        }
        
        /// <summary>
        /// A subreport used only as a blank column. It is placed at the current cursor, so the
        /// caller sets CurrentXPosition first.
        /// </summary>
        protected XRSubreport InitSubReportSpace(int length, Color bgColor)
        {
            var subRep = InitStringListReport(length, TextAlignment.MiddleLeft, _isOriginal ? _layout.FontInfoPreisOriginal : _layout.FontInfoPreis,
                            _layout.HeightPreisLine + _layout.SpacingY, 0);
            subRep.BgColor = bgColor;

            XRSubreport xrSubreport = AvaReport.InitSubReport(subRep);
            xrSubreport.Location = new Point(CurrentXPosition, CurrentYPosition);
            return xrSubreport;
        }

        /// <summary>
        /// A string-list subreport whose row height is the price-line height plus the given
        /// spacing, placed at the current cursor.
        /// </summary>
        protected XRSubreport InitSubReportStringList(int length, TextAlignment ta, LanbeVio.Config.Datatypes.PrintFormatObject pfo,
            int spacingY, Color bgColor)
        {
            var subRep = InitStringListReport(length, ta, pfo, _layout.HeightPreisLine + spacingY, 0);
            subRep.BgColor = bgColor;
            XRSubreport xrSubreport = AvaReport.InitSubReport(subRep);
            xrSubreport.Location = new Point(CurrentXPosition, CurrentYPosition);
            return xrSubreport;
        }

        /// <summary>
        /// The label height comes from the font's string height, not from the layout line height,
        /// so larger fonts give taller labels.
        /// </summary>
        protected XRLabel InitDynamicLabel(string dataBindName, LanbeVio.Config.Datatypes.PrintFormatObject pfo, int length, Color bgColor,
            TextAlignment ta = TextAlignment.MiddleRight)
        {
            var label = InitDynamicLabel(dataBindName, new Size(length, PrintUtils.GetStringHeight(pfo.Font)), pfo, ta);
            label.Location = new Point(CurrentXPosition, CurrentYPosition);
            label.BackColor = bgColor;
            return label;
        }

        /// <summary>
        /// Blank label one price line high, used as the gap between the currency and value labels.
        /// </summary>
        protected XRLabel InitSpacingLabel(int length, Color bgColor)
        {
            var label = InitStaticLabel("", new Size(length, _layout.HeightPreisLine), _isOriginal ? _layout.FontInfoPreisOriginal : _layout.FontInfoPreis, TextAlignment.MiddleLeft);
            label.BackColor = bgColor;
            label.Location = new Point(CurrentXPosition, CurrentYPosition);
            return label;
        }

        /// <summary>
        /// Adds alignment, borders and a tag to a bound content cell; permanent header cells get
        /// the tag "headerPermanent", all others "Header".
        /// </summary>
        private XRTableCell InitTableHeaderCell(XRTableRow row, int length, string dataBinding, bool permanent,
            TextAlignment alignment = TextAlignment.MiddleLeft, 
            LanbeVio.Config.Datatypes.PrintFormatObject? fontInfo = null, BorderSide borders = BorderSide.None)
        {
            var dynText = this.InitTableContentCell(row, length, dataBinding, alignment, fontInfo);
            dynText.TextAlignment = alignment;
            dynText.Borders = borders;
            dynText.Tag = permanent ? "headerPermanent" : "Header";
            return dynText;
        }
        
        /// <summary>
        /// Component and subset lines share one price offset; any other value maps to 0.
        /// </summary>
        private int LineTypeToOffset(LineType lt) =>
            lt switch
            {
                LineType.SumLine => _layout.OffsetSumPriceLine,
                LineType.ComponentLine => _layout.OffsetComponentPriceLine,
                LineType.SubsetComponent => _layout.OffsetComponentPriceLine,
                _ => 0
            };

        /// <summary>
        /// Only subset components get a caption indent, which is what sets them apart from
        /// component lines.
        /// </summary>
        private int GetSubsetOffset(LineType lt) =>
            lt switch
            {
                LineType.SubsetComponent => _layout.OffsetCaptionSubset,
                _ => 0
            };

        /// <summary>
        /// Picks the price offset and caption indent of a line in PrintSumLine and
        /// PrintValueSection.
        /// </summary>
        private enum LineType
        {
            SumLine,
            ComponentLine,
            SubsetComponent,
        }
    }
}
