/*
 * Builds a bidder overview sub-report from three data sets: variant header records, bidder
 * position rows and bidder comments. For each header record, a hidden label reads the record's Var
 * value, and its AfterPrint handler stores that value in the report parameter Var. The nested
 * position band filters its rows with "[Var] like ?Var", so it prints the rows that belong to the
 * variant just printed. Each header record can also print a bar chart from its ChartData column
 * and a variant note. Layout switches decide which table columns exist, and the caption row and
 * the content row test the same switches in the same order so that their cells line up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using static LanbeVio.Reporting.Logics.ReportUtils;
using LanbeVio.Reporting.MainReports;
using LanbeVio.Reporting.ReportData;
using LanbeVio.UiControls.ChartControl;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.SubReports
{
    /// <summary>
    /// Erstellt die Bieteruebersicht.
    /// </summary>
    [DesignerCategory("")] // Nicht den Borg-Builder fuer diese Klasse nutzen.
    internal class ReportSpiegelBieterOverview : ReportSingle
    {
        #region class members

        /// <summary>
        /// Vertical offset inside the table's group header. InitTableHeader sets it to the bottom
        /// of the header table, and the separator line below the header is drawn at that offset.
        /// </summary>
        private int _currentYPosition;
        private readonly LayoutParamsSpiegelOverview _layout;
        /// <summary>
        /// Supplies the three band data sources: HeaderData, BieterPositionData and
        /// BieterKommentarData.
        /// </summary>
        private readonly SpiegelReportOverviewData _data;

        /// <summary>
        /// Carries the current header record's Var value from the hidden label to the position
        /// band's filter. It stays null until InitReportFields runs, and XrLabelVarOnAfterPrint
        /// writes to it.
        /// </summary>
        private Parameter _var;
        #endregion

        #region class constructor

        public ReportSpiegelBieterOverview(HeaderData hd, SpiegelReportOverviewData data, LayoutParamsSpiegelOverview layout)
            : base(hd)
        {
            // The report name and the page header title in InitHeader come from the same resource
            // key.
            Name = Resource.GetString("Title_Preisspiegel_Uebersicht", PrintResourceLanguage.First);
            _data = data;
            _layout = layout;
        }

        #endregion

        #region report methods

        /// <summary>
        /// Initialisert den Berich inkl. der Seitenumrandung.
        /// </summary>
        protected override void InitReportFields()
        {
            base.InitReportFields();

            // The parameter starts empty and gets a new value each time the hidden Var label
            // prints.
            _var = new Parameter { Name = "Var", Value = "" };
            Parameters.Add(_var);

        }

        protected override void InitMainReport()
        {
            base.InitMainReport();

            // Outer band that iterates the header records. The header content and the filtered
            // position band are nested inside it.
            DetailReportBand reportBieterOverview = AvaReport.InitDetailReportBand("", _data.HeaderData);
            DetailBand bieterOverviewHeader = AvaReport.InitDetailBand();

            // The label is zero-sized and hidden; its only job is to hand the Var field of the
            // current header record to _var through its AfterPrint handler.
            XRLabel groupLabel = InitDynamicLabel("Var", new Size(0, 0), _layout.FontInfoOverviewTitle, TextAlignment.MiddleLeft);
            groupLabel.Visible = false;
            groupLabel.AfterPrint += XrLabelVarOnAfterPrint;

            // The variant title occupies the top two standard lines of the header band.
            XRLabel groupTitle = InitDynamicLabel("VarTitle", new Size(_layout.WorkspaceWidth, _layout.HeightStandardLine * 2), _layout.FontInfoOverviewTitle, TextAlignment.MiddleLeft);

            // The note starts three standard lines down, which leaves one blank line below the
            // two-line title. Its BeforePrint handler cancels it when PrintVariantenNotiz is off.
            XRRichText varNotiz = AvaReport.InitRichTextBox("VarNotiz", RichTextContent.Rtf, new Point(0, _layout.HeightStandardLine * 3), new Size(_layout.WorkspaceWidth, 0), _layout.FontInfo);
            varNotiz.BeforePrint += XrRichTextLangtextOnBeforePrint;

            if (_layout.PrintOverviewGraphic)
            {
                SubBand saGraphic = AvaReport.InitTextSubBand();
                // Tagged as content so that the empty-page cleanup keeps the overview's page.
                XRChart graphic = new XRChart { Dpi = 254f, Width = _layout.WorkspaceWidth, Height = _layout.HeightChart, Tag = "Content" };
                graphic.BeforePrint += XrChartOnBeforePrint;

                saGraphic.Controls.Add(graphic);
                // The chart lives in a sub-band of the header detail band, and
                // XrChartOnBeforePrint depends on exactly this nesting when it walks up the parent
                // chain.
                bieterOverviewHeader.SubBands.Add(saGraphic);
            }

            bieterOverviewHeader.Controls.AddRange(new XRControl[] { groupLabel, groupTitle, varNotiz });

            // Prints only the position rows whose Var matches the parameter. For example, once a
            // header record with Var "A" prints, ?Var holds "A" and the rows with Var "A" follow
            // it.
            DetailReportBand bieterOverview = AvaReport.InitDetailReportBand("[Var] like ?Var", _data.BieterPositionData, true);

            if (_layout.PrintOverviewTable)
            {
                GroupHeaderBand bieterOverviewGroupHeader = AvaReport.InitGroupHeader();
                // Reset before the header table is built; InitTableHeader on the next line
                // overwrites it with the table height.
                _currentYPosition = 0;
                bieterOverviewGroupHeader.Controls.Add(InitTableHeader());
                // This argument is evaluated after InitTableHeader has run, so the line sits below
                // both header rows. With HeightStandardLine 45, for example, it is drawn at 90.
                bieterOverviewGroupHeader.Controls.Add(AvaReport.InitSolidLine(_currentYPosition, _layout.WorkspaceWidth));

                DetailBand bieterOverviewGroupDetail = AvaReport.InitDetailBand();
                bieterOverviewGroupDetail.Controls.Add(InitTableContent());

                GroupFooterBand bieterOverviewGroupFooter = AvaReport.InitGroupFooter();
                // The footer draws a closing line at its top, right after the last position row of
                // each group.
                bieterOverviewGroupFooter.Controls.Add(AvaReport.InitSolidLine(0, _layout.WorkspaceWidth));
                // When PrintOverviewTable is off, the filtered position band gets no header,
                // detail or footer bands of its own.
                bieterOverview.Controls.AddRange(new XRControl[] { bieterOverviewGroupHeader, bieterOverviewGroupDetail, bieterOverviewGroupFooter });
            }

            // A separate band bound to the bidder comments. It is added after the overview band,
            // so the comments follow all the variants.
            DetailReportBand reportcontent = AvaReport.InitDetailReportBand("", _data.BieterKommentarData, true);
            DetailBand kommentar = AvaReport.InitDetailBand();
            kommentar.KeepTogether = true; // versuch den seitenumbruch zu verhindern.

            if (_layout.PrintBieterNotiz)
            {
                // An empty group header goes ahead of the comment detail band inside the comment
                // band.
                GroupHeaderBand test = AvaReport.InitGroupHeader();
                reportcontent.Bands.AddRange(new XRControl[] { test, kommentar });

                XRLabel titleLabel = InitDynamicLabel("BieterTitle", new Size(_layout.WorkspaceWidth, _layout.HeightStandardLine * 2), _layout.FontInfoOverviewTitle, TextAlignment.MiddleLeft);
                titleLabel.KeepTogether = true;
                // Placed two standard lines down, below the title above that is two lines high, so
                // the two controls do not overlap.
                XRRichText bieterNotiz = AvaReport.InitRichTextBox("BieterNotiz", RichTextContent.Rtf, new Point(0, _layout.HeightStandardLine * 2), new Size(_layout.WorkspaceWidth, 0), _layout.FontInfo);

                kommentar.Controls.Add(titleLabel);
                kommentar.Controls.AddRange(new XRControl[] { bieterNotiz });
            }

            // The header detail band comes first and the filtered position band second. Each
            // variant's title, note and chart therefore print before that variant's position rows.
            reportBieterOverview.Bands.AddRange(new XRControl[] { bieterOverviewHeader, bieterOverview });

            Bands.AddRange(new XRControl[] { reportBieterOverview, reportcontent });
        }

        /// <summary>
        /// Blendet die Variantennotiz aus, wenn diese nicht gedruckt werden soll.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XrRichTextLangtextOnBeforePrint(object sender, CancelEventArgs e)
        {
            // Cancelling here suppresses only the note control; the title and the chart still
            // print.
            if (!_layout.PrintVariantenNotiz)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Erstellt die Balkengrafik.
        /// </summary>
        private void XrChartOnBeforePrint(object sender, CancelEventArgs printEventArgs)
        {
            // Walks up from the chart to its sub-band, then to the detail band, then to the detail
            // report band, which is the outer band bound to HeaderData. ChartData is therefore
            // read from the current header record. If the chart is moved elsewhere in the band
            // tree, one of these casts throws InvalidCastException.
            DetailReportBand followingBand = (DetailReportBand)((DetailBand)((SubBand)((XRChart)sender).Parent).Parent).Parent;
            AvaChartControlDevX chartContr = new AvaChartControlDevX();
            // ChartData must hold a List<SummaryBarChart>, or the cast throws. The chart control
            // fills the sender XRChart using the sizes in _layout.
            chartContr.Draw((List<SummaryBarChart>)followingBand.GetCurrentColumnValue("ChartData"), (XRChart)sender, _layout, true);
        }

        /// <summary>
        /// Nach dem Drucken des Varianten Namens wird die Ams dem global speicher hinzugefuegt.
        /// </summary>
        private void XrLabelVarOnAfterPrint(object sender, EventArgs printEventArgs)
        {
            XRLabel xrLabelVarName = (XRLabel)sender;
            // Copying the printed text into the parameter is what drives the "[Var] like ?Var"
            // filter for this header record's positions.
            _var.Value = xrLabelVarName.Text;
        }

        protected override void InitHeader()
        {
            base.InitHeader();
            // The title gets its own group header band at report level.
            GroupHeaderBand reportHeader = AvaReport.InitGroupHeader();

            XRLabel xrLabelAufstellungPreisspiegel = InitHeaderFooterLabelStatic(Resource.GetString("Title_Preisspiegel_Uebersicht", PrintResourceLanguage.First), new Point(0, 0), Layout.WorkspaceWidth);
            // Creates a bold font from the label's current font, so the font family and size stay
            // the same.
            xrLabelAufstellungPreisspiegel.Font = new DevExpress.Drawing.DXFont(xrLabelAufstellungPreisspiegel.Font, DevExpress.Drawing.DXFontStyle.Bold);
            reportHeader.Controls.Add(xrLabelAufstellungPreisspiegel);

            Bands.Add(reportHeader);
        }

        #endregion

        #region table report methods

        /// <summary>
        /// Erstellt einen neuen Table Header.
        /// </summary>
        /// <returns>Table Header</returns>
        private XRTable InitTableHeader()
        {
            // The table is two standard lines high so that it holds both header rows.
            XRTable table = InitTable(2);
            table.BeginInit();
            // The group row sits on top and the column caption row below it.
            table.Rows.AddRange(new[] { InitTableRowHeader2(), InitTableRowHeader1() });
            table.EndInit();
            // Leaves _currentYPosition at the header's bottom edge; InitMainReport reads it to
            // place the separator line.
            _currentYPosition = 2 * _layout.HeightStandardLine;
            return table;
        }

        /// <summary>
        /// Erstellt einen neuen Table Content.
        /// </summary>
        /// <returns>XRTable inkl. der aufgenommenen Reihen.</returns>
        private XRTable InitTableContent()
        {
            // One line high, holding the single data row that repeats for each position record.
            XRTable table = InitTable(1);
            // Tagged as content so that the empty-page cleanup keeps the overview's page.
            table.Tag = "Content";
            table.BeginInit();
            table.Rows.Add(InitContentRow());
            table.EndInit();

            return table;
        }

        /// <summary>
        /// Erstellt eine neue XRTable.
        /// </summary>
        /// <param name="rowCount">Zeilenanzahl</param>
        /// <returns>Erstellte Tabelle.</returns>
        private XRTable InitTable(int rowCount)
        {
            // With Dpi 254, sizes and locations are given in tenths of a millimetre. The table
            // spans the workspace width and is rowCount standard lines high; callers add the rows
            // afterwards.
            XRTable xrTableErstbieter = new XRTable
            {
                Dpi = 254f,
                Padding = new PaddingInfo(0, 254),
                Font = (DevExpress.Drawing.DXFont)Layout.FontInfo.Font.FontValue,
                ForeColor = Layout.FontInfo.Color,
                Size = new Size(_layout.WorkspaceWidth,
                    _layout.HeightStandardLine * rowCount)
            };

            return xrTableErstbieter;
        }

        /// <summary>
        /// Erstellt den Header-Teil.(Mengenstaffel)
        /// </summary>
        /// <returns>Header Reihe.</returns>
        private XRTableRow InitTableRowHeader2()
        {
            XRTableRow tableRow = InitTableRow();

            // For example, LengthBieterNumber 150 and LengthBieterName 600 give one blank 750-wide
            // cell spanning both caption columns below it.
            int bieterBlockLength = _layout.LengthBieterNumber + _layout.LengthBieterName;
            InitTableHeaderCell(tableRow, bieterBlockLength, "", TextAlignment.MiddleCenter);

            if (_layout.PrintSummenBlattAngebotssumme)
            {
                InitTableHeaderCell(tableRow, _layout.LengthAngebotssumme, "", TextAlignment.MiddleCenter);
            }

            if (_layout.PrintSummenBlattNachlass || _layout.PrintSummenBlattNachlassProzent)
            {
                // The widths are summed so that one caption spans every printed discount column.
                // Percent 200 plus sum 300 gives a 500-wide cell; if only one of the two prints,
                // the caption covers just that column.
                int nachlassLength = 0;

                if (_layout.PrintSummenBlattNachlassProzent)
                {
                    nachlassLength += _layout.LengthNachlassPercent;
                }

                if (_layout.PrintSummenBlattNachlass)
                {
                    nachlassLength += _layout.LengthNachlassSum;
                }

                InitTableHeaderCell(tableRow, nachlassLength, Resource.GetString("ColHeader_NachlassAufschlag", PrintResourceLanguage.First), TextAlignment.MiddleCenter);
            }

            // Collects every remaining column into one blank cell, including the Skonto-from-net
            // column, which sits just before Netto in the caption row. Because the cell is blank,
            // only the summed width matters, and the row ends at the same right edge as the
            // caption row.
            int restLength = _layout.LengthNetto;

            if (_layout.PrintSummenBlattUmsatzsteuer)
            {
                restLength += _layout.LengthUmsatzsteuer;
            }

            // Brutto and Skonto are added under the same switches as in the column row.
            if (_layout.PrintSkonto && !_layout.PrintSkontoVonNetto)
            {
                if (_layout.PrintSummenBlattBruttosumme)
                {
                    restLength += _layout.LengthBrutto;
                }

                restLength += _layout.LengthSkonto;
            }

            if (_layout.PrintSummenBlattBruttosumme)
            {
                restLength += _layout.LengthSkontoinklBrutto;
            }

            if (_layout.PrintSkonto && _layout.PrintSkontoVonNetto && _layout.PrintSummenBlattSkonto) //Die Angebotssumme entspricht dem Angebotspreis, da keine Mwst.
            {
                restLength += _layout.LengthSkonto;
            }

            InitTableHeaderCell(tableRow, restLength, "", TextAlignment.MiddleCenter);

            return tableRow;
        }

        /// <summary>
        /// Erstellt den Header-Teil.(Hier werden die Bieternamen eingetragen)
        /// </summary>
        /// <returns>Header Reihe.</returns>
        private XRTableRow InitTableRowHeader1()
        {
            XRTableRow tableRow = InitTableRow();

            // The column order and widths here must match InitContentRow cell by cell, or the
            // captions will not sit above their values.
            InitTableHeaderCell(tableRow, _layout.LengthBieterNumber, Resource.GetString("ColHeader_BieterNr", PrintResourceLanguage.First), TextAlignment.MiddleLeft);
            InitTableHeaderCell(tableRow, _layout.LengthBieterName, Resource.GetString("ColHeader_Bieter", PrintResourceLanguage.First), TextAlignment.MiddleLeft);

            if (_layout.PrintSummenBlattAngebotssumme)
            {
                InitTableHeaderCell(tableRow, _layout.LengthAngebotssumme, Resource.GetString("ColHeader_Angebotssumme", PrintResourceLanguage.First));
            }

            if (_layout.PrintSummenBlattNachlassProzent)
            {
                InitTableHeaderCell(tableRow, _layout.LengthNachlassPercent, Resource.GetString("ColHeader_PreisInPercent", PrintResourceLanguage.First));
            }

            if (_layout.PrintSummenBlattNachlass)
            {
                InitTableHeaderCell(tableRow, _layout.LengthNachlassSum, string.Format(Resource.GetString("ColHeader_PreisInCurrency", PrintResourceLanguage.First), Layout.CurrencyPrint));
            }

            // When Skonto is computed from net, its column comes before Netto; otherwise the
            // branch further down places it after Brutto.
            if (_layout.PrintSkonto && _layout.PrintSkontoVonNetto && _layout.PrintSummenBlattSkonto)
            {
                InitTableHeaderCell(tableRow, _layout.LengthSkonto, Resource.GetString("ColHeader_Skonto", PrintResourceLanguage.First) + " %");
            }

            InitTableHeaderCell(tableRow, _layout.LengthNetto, Resource.GetString("ColHeader_Netto", PrintResourceLanguage.First));

            if (_layout.PrintSummenBlattUmsatzsteuer)
            {
                InitTableHeaderCell(tableRow, _layout.LengthUmsatzsteuer, Resource.GetString("ColHeader_Umsatzsteuer", PrintResourceLanguage.First));
            }

            if (_layout.PrintSkonto && !_layout.PrintSkontoVonNetto)
            {

                if (_layout.PrintSummenBlattBruttosumme)
                {
                    InitTableHeaderCell(tableRow, _layout.LengthBrutto, Resource.GetString("ColHeader_Brutto", PrintResourceLanguage.First));
                }

                InitTableHeaderCell(tableRow, _layout.LengthSkonto, Resource.GetString("ColHeader_Skonto", PrintResourceLanguage.First) + " %");
            }

            // The final-sum column uses LengthSkontoinklBrutto and matches the Angebotspreis field
            // in the content row.
            if (_layout.PrintSummenBlattBruttosumme)
            {
                InitTableHeaderCell(tableRow, _layout.LengthSkontoinklBrutto, Resource.GetString("ColHeader_Endsumme", PrintResourceLanguage.First));
            }

            return tableRow;
        }


        /// <summary>
        /// Initialisiert die Table Content Reihen.
        /// </summary>
        /// <returns>Content Reihe.</returns>
        private XRTableRow InitContentRow()
        {
            // Each cell binds the named field of the position row. The order and the switches
            // mirror InitTableRowHeader1.
            XRTableRow tableRow = InitTableRow();

            InitTableContentCell(tableRow, _layout.LengthBieterNumber, "BieterNumber", TextAlignment.MiddleLeft);
            InitTableContentCell(tableRow, _layout.LengthBieterName, "BieterName", TextAlignment.MiddleLeft);

            if (_layout.PrintSummenBlattAngebotssumme)
            {
                InitTableContentCell(tableRow, _layout.LengthAngebotssumme, "GesamtPreis");
            }

            if (_layout.PrintSummenBlattNachlassProzent)
            {
                InitTableContentCell(tableRow, _layout.LengthNachlassPercent, "NachlassPercent");
            }

            if (_layout.PrintSummenBlattNachlass)
            {
                InitTableContentCell(tableRow, _layout.LengthNachlassSum, "NachlassEur");
            }

            // Skonto appears in exactly one of two places, depending on PrintSkontoVonNetto.
            if (_layout.PrintSkonto && _layout.PrintSkontoVonNetto && _layout.PrintSummenBlattSkonto)
            {
                InitTableContentCell(tableRow, _layout.LengthSkonto, "Skonto");
            }

            InitTableContentCell(tableRow, _layout.LengthNetto, "NettoPreis");

            if (_layout.PrintSummenBlattUmsatzsteuer)
            {
                InitTableContentCell(tableRow, _layout.LengthUmsatzsteuer, "Umsatzsteuer");
            }

            if (_layout.PrintSkonto && !_layout.PrintSkontoVonNetto)
            {

                if (_layout.PrintSummenBlattBruttosumme)
                {
                    InitTableContentCell(tableRow, _layout.LengthBrutto, "BruttoPreis");
                }
                InitTableContentCell(tableRow, _layout.LengthSkonto, "Skonto");
            }

            if (_layout.PrintSummenBlattBruttosumme)
            {
                InitTableContentCell(tableRow, _layout.LengthSkontoinklBrutto, "Angebotspreis");
            }

            return tableRow;
        }


        /// <summary>
        /// Erstellt eine neue Reihe.
        /// </summary>
        private XRTableRow InitTableRow()
        {
            // Every row is one standard line high, which matches the table heights set in
            // InitTable.
            return new XRTableRow { Dpi = 254f, Height = _layout.HeightStandardLine };
        }

        /// <summary>
        /// Initialisiert einen die Zellen des Header Teiles.
        /// </summary>
        /// <param name="row">Zeile die dem Header zugeordnet wird.</param>
        /// <param name="width">Die Zellenbreite.</param>
        /// <param name="text">Der Zelleninhalt.</param>
        /// <param name="ta">Die Textausrichtung.</param>
        private void InitTableHeaderCell(XRTableRow row, int width, string text = "", TextAlignment ta = TextAlignment.MiddleRight)
        {
            // Defaults to right alignment, as the amount captions use. With CanGrow false, a long
            // caption does not enlarge the row beyond its standard line height.
            XRTableCell tableCell = new XRTableCell
            {
                Dpi = 254f,
                Padding = new PaddingInfo(0, 254),
                Width = width,
                Font = (DevExpress.Drawing.DXFont)Layout.FontInfo.Font.FontValue,
                ForeColor = Layout.FontInfo.Color,
                Text = text,
                TextAlignment = ta,
                CanGrow = false
            };
            // Cells are appended left to right, so the order of the calls decides the column
            // order.
            row.Cells.Add(tableCell);
        }
        #endregion

    }
}
