/*
 * Builds the K7 printout of a calculation from a list of per-position data, which InitializeReport
 * receives as its first argument. The page header shows a "page x/y" counter and a four-row table
 * with the project, company, reference numbers, date and column titles. InitMainReport then adds
 * one detail band per position, with an optional grey title band and a table of calculation lines
 * followed by optional cost, surcharge and sum rows. The layout switches decide which columns
 * appear, and both the header and the content check them in the same order so the titles stay
 * above their values. IsKostenkalkulation picks cost or price labels and values throughout.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.Logics;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.MainReports;
using AVAKalkulation.Reporting.DataTypes;
using AVAKalkulation.Reporting.Layout;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;

namespace AVAKalkulation.Reporting
{
    /// <summary>
    /// Represents the report 'K7' which will be printed to the paper for
    /// results of calculation of all positions. Part of 'Kostenkalkulation /
    /// Preiskalkulation'
    /// Outputformat is DIN A4 (portrait)
    /// </summary>
    [DesignerCategory("")]
    class ReportK7 : ReportSingle
    {
        #region Abbreviations
        /// <summary>
        /// layout parameters
        /// </summary>
        private LayoutParamsK7 _layout;

        /// <summary>
        /// Supplies the project, company, reference numbers, print date and price information shown
        /// in the page header table.
        /// </summary>
        private CalcPrintHeaderData _printHeader;
        #endregion

        #region Fields
        /// <summary>
        /// Holds one entry per position, in print order. It stays null until InitializeReport
        /// receives an argument.
        /// </summary>
        private List<K7ReportingData> _reportingData;
        #endregion

        #region Constructor

        public ReportK7(HeaderData hd, LayoutParamsK7 layout, CalcPrintHeaderData cp) : base(hd)
        {
            _layout = layout;
            _printHeader = cp;
        }

        #endregion



        #region public methods

        public override void InitializeReport(params object[] args)
        {
            // Without arguments the field keeps its previous value, so InitMainReport adds no
            // position bands if no list was ever passed.
            if (args.Length > 0)
            {
                // The cast throws if the first argument is not a List<K7ReportingData>, and a null
                // argument leaves the field null.
                _reportingData = (List<K7ReportingData>)args[0];
            }
            // The data is stored before the call to the base, so it is already set when the base
            // method runs.
            base.InitializeReport(args);
        }


        #endregion



        #region Abstract Voids

        protected override void InitReportFields()
        {
            base.InitReportFields();
            //Overview name for report in Collection
            Name = Resource.GetString("Title_Preisermittlung", PrintResourceLanguage.First);
        }

        protected override void InitHeader()
        {
            #region InitUseablePageinfo()
            // Dpi 254 makes the control's units tenths of a millimetre. The format appends "
            // {0}/{1}", which NumberOfTotal fills with the current and the total page number, and
            // the label switches to the second language when the layout asks for it.
            XRPageInfo pageInfo = new XRPageInfo
            {
                Dpi = 254f,
                Format = Resource.GetString("PageHeader_Seite", Layout.PrintSecondLanguage? PrintResourceLanguage.Second : PrintResourceLanguage.First) + " {0}/{1}",
                PageInfo = PageInfo.NumberOfTotal,
                CanGrow = false,
                Font = (DXFont)Layout.FontInfo.Font.FontValue,
                ForeColor = Layout.FontInfo.Color,
                Location = new Point(Layout.WorkspaceWidth - Layout.LengthPageInfo, 0),
                StartPageNumber = Layout.FirstPage,
                TextAlignment = TextAlignment.MiddleRight,
                Size = new Size(Layout.LengthPageInfo, Layout.HeightStandardLine),
                Tag = "Header"
            };
            #endregion

            PageHeader.Controls.Add(pageInfo);
            PageHeader.Controls.Add(InitPageHeaderTable());
        }

        protected override void InitMainReport()
        {
            base.InitMainReport();


            // When no data was passed, the report keeps only what the base created and adds no
            // position sections.
            if (_reportingData == null)
            {
                return;
            }

            bool isFirstPosition = true;
            foreach (K7ReportingData data in _reportingData)
            {
                // Each position gets its own detail report band, so a page break can be set for
                // each position separately.
                DetailReportBand drb = InitDetailReportBand("");

                if (_layout.PrintPosInfoTitle)
                {
                    GroupHeaderBand gHeader = InitGroupHeader();
                    gHeader.Controls.Add(InitTableHeader(data));
                    // The title band height is a fixed 60, independent of the layout's header row
                    // height.
                    gHeader.HeightF = 60;
                    drb.Controls.Add(gHeader);
                }

                DetailBand db = InitDetailBand();

                XRTable tb = InitTableContent(data);

                db.Controls.Add(tb);
                drb.Controls.Add(db);

                // The first position is left out, so page breaks fall only between positions when
                // a new page per position is requested.
                if (_layout.PageBreakEveryPosition && !isFirstPosition)
                {
                    drb.PageBreak = PageBreak.BeforeBand;
                }

                isFirstPosition = false;
                Bands.Add(drb);
            }





        }
        #endregion



        #region Initializing

        /// <summary>
        /// inits data table for printing of report's page header
        /// </summary>
        /// <returns>data table</returns>
        private XRTable InitPageHeaderTable()
        {
            // The table is sized for four header rows, but the rows themselves are created below
            // with fixed heights of 30, 20, 20 and 20.
            int rowHeight = _layout.HeightHeaderRow;
            int rowCount = 4;

            XRTable t = InitTable(new Size(_layout.WorkspaceWidth, rowHeight * rowCount));
            t.Borders = BorderSide.All;

            t.BeginInit();

            XRTableRow firstRow = InitTableRow(30, "headerRow1");
            // The first row holds two cells of 450 each: the report title, which reads
            // "Kostenermittlung" or "Preisermittlung" depending on the calculation kind, and the
            // project.
            firstRow.Cells.AddRange([
                InitCell("", _layout.IsKostenkalkulation ? "K7 Darstellung der Kostenermittlung" : "K7 Darstellung der Preisermittlung", 450, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft),
                InitCell("", "Projekt: " + _printHeader.Projekt, 450, _layout.FontInfo, 1, TextAlignment.MiddleLeft)
                ]);

            XRTableRow secondRow = InitTableRow(20, "headerRow2");
            // These two cells span two rows and cover the first two cells of the third row. That
            // is why the third row starts with empty cells of the same widths, 150 and 300.
            secondRow.Cells.AddRange([
                InitCell("", "Unternehmen", 150, _layout.FontInfo, 2, TextAlignment.TopLeft, BorderSide.Left | BorderSide.Bottom),
                InitCell("", _printHeader.Unternehmen, 300, _layout.FontInfoItalic, 2, TextAlignment.TopRight, BorderSide.Right | BorderSide.Bottom)
                ]);
            secondRow.Cells.Add(InitCell("", "GZ UN: ", 150, _layout.FontInfo, 1, TextAlignment.TopLeft, BorderSide.Left));
            secondRow.Cells.Add(InitCell("", "GZ AG: ", 150, _layout.FontInfo, 1, TextAlignment.TopLeft, BorderSide.Left));
            // The date label and value together are 125 + 125 = 250 wide, matching the price
            // information cell below them. The two 150-wide reference labels sit above their
            // values in the third row.
            secondRow.Cells.Add(InitCell("", "Erstellt am:", 125, _layout.FontInfo, 1, TextAlignment.TopLeft, BorderSide.Left | BorderSide.Bottom));
            // ToShortDateString formats the date with the current culture.
            secondRow.Cells.Add(InitCell("", _printHeader.Druckdatum.ToShortDateString(), 125, _layout.FontInfoItalic, 1, TextAlignment.TopRight, BorderSide.Right | BorderSide.Bottom));

            XRTableRow thirdRow = InitTableRow(20, "headerRow3");
            thirdRow.Cells.Add(InitCell("", "", 150, _layout.FontInfo, 1, TextAlignment.MiddleLeft));
            thirdRow.Cells.Add(InitCell("", "", 300, _layout.FontInfo, 1, TextAlignment.MiddleLeft));
            thirdRow.Cells.Add(InitCell("", _printHeader.GzUn, 150, _layout.FontInfo, 1, TextAlignment.TopLeft, BorderSide.Left | BorderSide.Bottom));
            thirdRow.Cells.Add(InitCell("", _printHeader.GzAg, 150, _layout.FontInfo, 1, TextAlignment.TopLeft, BorderSide.Left | BorderSide.Bottom));
            thirdRow.Cells.Add(InitCell("", _printHeader.Preisinformation, 250, _layout.FontInfo, 1, TextAlignment.MiddleCenter));

            XRTableRow fourthRow = InitTableRow(20, "headerRow4");
            // The column titles depend on the same switches, in the same order, as the cells in
            // InitTableContent. Adding or moving a column in one place without the other shifts
            // the titles away from their values.
            fourthRow.Cells.Add(InitCell("", "Nr", _layout.WidthColNr, _layout.FontInfo, 1, TextAlignment.MiddleCenter));
            fourthRow.Cells.Add(InitCell("", "Typ", _layout.WidthColTyp, _layout.FontInfo, 1, TextAlignment.MiddleCenter));
            fourthRow.Cells.Add(InitCell("", "Ref", _layout.WidthColRef, _layout.FontInfo, 1, TextAlignment.MiddleCenter));
            fourthRow.Cells.Add(InitCell("", "Text", _layout.WidthColText, _layout.FontInfo, 1, TextAlignment.MiddleCenter));
            if (_layout.PrintColAnsatz)
            {
                fourthRow.Cells.Add(InitCell("", "Ansatz", _layout.WidthColAnsatz, _layout.FontInfo, 1, TextAlignment.MiddleCenter));
            }

            fourthRow.Cells.Add(InitCell("", "Ergebnis", _layout.WidthColResult, _layout.FontInfo, 1, TextAlignment.MiddleCenter));
            if (_layout.PrintColPreisEinheit)
            {
                fourthRow.Cells.Add(InitCell("", _layout.IsKostenkalkulation ? "Kosten/EH" : "Preis/EH", _layout.WidthColPreisEh, _layout.FontInfo, 1, TextAlignment.MiddleCenter));
            }
            if (_layout.PrintColZuschlag)
            {
                fourthRow.Cells.Add(InitCell("", "Zuschlag", _layout.WidthColZuschlag, _layout.FontInfo, 1, TextAlignment.MiddleCenter));
            }
            if (_layout.PrintColPreisanteil)
            {
                fourthRow.Cells.Add(InitCell("", "Lohn", _layout.WidthColLohn, _layout.FontInfo, 1, TextAlignment.MiddleCenter));
                fourthRow.Cells.Add(InitCell("", "Sonstiges", _layout.WidthColSonstiges, _layout.FontInfo, 1, TextAlignment.MiddleCenter));
            }
            if (_layout.PrintColPreis)
            {
                fourthRow.Cells.Add(InitCell("", _layout.IsKostenkalkulation ? "Kosten" : "Preis", _layout.WidthColPreis, _layout.FontInfo, 1, TextAlignment.MiddleCenter));
            }


            // The rows are added in display order between BeginInit and EndInit, so the table is
            // laid out once with all rows present.
            t.Rows.AddRange([firstRow, secondRow, thirdRow, fourthRow]);

            t.EndInit();

            return t;
        }

        /// <summary>
        /// inits table header for printing of position info
        /// </summary>
        /// <param name="data">position info</param>
        /// <returns>table header</returns>
        private XRTable InitTableHeader(K7ReportingData data)
        {
            int rowHeight = _layout.HeightHeaderRow;
            XRTable t = InitTable(new Size(_layout.WorkspaceWidth, rowHeight));
            t.Borders = BorderSide.All;

            t.BeginInit();

            XRTableRow headerRow = InitTableRow(20, "headerRow");
            // A single light grey cell spans the full workspace width and shows the position title
            // built by GetSumTitle.
            headerRow.Cells.Add(InitCell("Header_PosInfo", GetSumTitle(data), _layout.WorkspaceWidth, _layout.FontInfo, 1, TextAlignment.MiddleLeft, BorderSide.All, Color.LightGray));

            t.Rows.Add(headerRow);
            t.EndInit();

            return t;
        }


        private XRTable InitTableContent(K7ReportingData data)
        {
            // The height is the line count times the content row height plus the sum rows. For
            // example, 5 lines of 50 and 2 sum rows of 60 give 370. The text and Ansatz cells can
            // grow, so the printed table can be taller than this.
            XRTable t = InitTable(new Size(_layout.WorkspaceWidth, _layout.HeightContentRow * data.Lines.Count + (_layout.HeightSumRow * _layout.SumRowCount)));
            t.Borders = BorderSide.All;
            t.BeginInit();

            foreach (K7ReportingLineData lineData in data.Lines)
            {
                XRTableRow r = InitTableRow(_layout.HeightContentRow, "row");
                r.Cells.AddRange([
                    InitCell("Nr", lineData.Id, _layout.WidthColNr, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter),
                    InitCell("Typ", lineData.Typ.ShortDisplay, _layout.WidthColTyp, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter),
                    InitCell("Ref", lineData.Ref, _layout.WidthColRef, _layout.FontInfoContent, 1, TextAlignment.MiddleLeft),
                    InitCell("Text", lineData.Text, _layout.WidthColText, _layout.FontInfoContent, 1, TextAlignment.MiddleLeft, BorderSide.All, null, true)]);

                if (_layout.PrintColAnsatz)
                {
                    r.Cells.Add(InitCell("Ansatz", lineData.Ansatz, _layout.WidthColAnsatz, _layout.FontInfoContent, 1, TextAlignment.MiddleLeft, BorderSide.All, null, true));
                }

                // Subtotal lines leave the result cell empty but keep the cell, so the columns to
                // the right stay aligned.
                if (lineData.Typ == LanbeVio.DataTypes.Kalkulation.K7Calc.CalcLineType.Zwischensumme)
                {
                    r.Cells.Add(InitCell("Result", "", _layout.WidthColResult, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                }
                else
                {
                    r.Cells.Add(InitCell("Result", lineData.Result, _layout.WidthColResult, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                }

                if (_layout.PrintColPreisEinheit)
                {
                    // In cost mode this column shows the cost per unit; otherwise it shows the
                    // price per unit. The same switch picks wage, other and total values below.
                    r.Cells.Add(InitCell("", _layout.IsKostenkalkulation ? lineData.KostenEh : lineData.PreisEh, _layout.WidthColPreisEh, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                }

                if (_layout.PrintColZuschlag)
                {
                    r.Cells.Add(InitCell("", lineData.Zuschlag, _layout.WidthColZuschlag, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                }

                if (_layout.PrintColPreisanteil)
                {
                    r.Cells.Add(InitCell("", _layout.IsKostenkalkulation ? lineData.LohnKosten : lineData.LohnPreis, _layout.WidthColLohn, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                    r.Cells.Add(InitCell("", _layout.IsKostenkalkulation ? lineData.SonstigesKosten : lineData.SonstigesPreis, _layout.WidthColSonstiges, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                }

                if (_layout.PrintColPreis)
                {
                    r.Cells.Add(InitCell("", _layout.IsKostenkalkulation ? lineData.GesamtKosten : lineData.GesamtPreis, _layout.WidthColPreis, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                }


                t.Rows.Add(r);
            }

            // The summary block adds a cost row only in cost mode and a surcharge row only when
            // that row is enabled. The final sum row is always added whenever summary rows are
            // printed at all.
            if (_layout.PrintRowSum)
            {
                if (_layout.IsKostenkalkulation)
                {
                    XRTableRow rKosten = InitTableRow(_layout.HeightSumRow, "rowKosten");
                    // The label cell uses the combined sum width, so it covers the columns to the
                    // left of the amount columns.
                    rKosten.Cells.Add(InitCell("", "Kosten", _layout.WidthColSum, _layout.FontInfoContent, 1, TextAlignment.MiddleLeft));

                    if (_layout.PrintColPreisanteil)
                    {
                        rKosten.Cells.Add(InitCell("", data.TotalKostenLohn, _layout.WidthColLohn, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                        rKosten.Cells.Add(InitCell("", data.TotalKostenSonstiges, _layout.WidthColSonstiges, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                    }

                    rKosten.Cells.Add(InitCell("", data.TotalKostenGesamt, _layout.WidthColPreis, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));

                    t.Rows.Add(rKosten);
                }

                if (_layout.PrintRowZuschlag)
                {
                    XRTableRow rZuschlag = InitTableRow(_layout.HeightSumRow, "rowZuschlag");
                    // The same row is labelled "Zuschlag" in cost mode and "davon Zuschlag" in
                    // price mode.
                    rZuschlag.Cells.Add(InitCell("", _layout.IsKostenkalkulation ? "Zuschlag" : "davon Zuschlag", _layout.WidthColSum, _layout.FontInfoContent, 1, TextAlignment.MiddleLeft));

                    if (_layout.PrintColPreisanteil)
                    {
                        rZuschlag.Cells.Add(InitCell("", data.TotalZuschlagLohn, _layout.WidthColLohn, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                        rZuschlag.Cells.Add(InitCell("", data.TotalZuschlagSonstiges, _layout.WidthColSonstiges, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                    }

                    rZuschlag.Cells.Add(InitCell("", data.TotalZuschlagGesamt, _layout.WidthColPreis, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));

                    t.Rows.Add(rZuschlag);
                }

                XRTableRow rSum = InitTableRow(_layout.HeightSumRow, "rowSum");
                // The label chooses the position title when PrintPosInfoInSum is set; otherwise it
                // reads "Preis" in cost mode and "Summe" in price mode.
                rSum.Cells.Add(InitCell("", _layout.PrintPosInfoInSum ? GetSumTitle(data) : _layout.IsKostenkalkulation ? "Preis" : "Summe", _layout.WidthColSum, _layout.FontInfoContent, 1, TextAlignment.MiddleLeft, BorderSide.All, Color.LightGray));

                if (_layout.PrintColPreisanteil)
                {
                    rSum.Cells.Add(InitCell("", data.TotalPreisLohn, _layout.WidthColLohn, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                    rSum.Cells.Add(InitCell("", data.TotalPreisSonstiges, _layout.WidthColSonstiges, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                }

                if (_layout.PrintColPreis)
                {
                    rSum.Cells.Add(InitCell("", data.TotalPreisGesamt, _layout.WidthColPreis, _layout.FontInfoContent, 1, TextAlignment.MiddleRight));
                }

                t.Rows.Add(rSum);
            }


            t.EndInit();

            return t;
        }


        /// <summary>
        /// create position title string for sum/suma positions rows
        /// </summary>
        /// <param name="data">k7 reporting data</param>
        /// <returns>position title string</returns>
        private string GetSumTitle(K7ReportingData data)
        {
            // Builds "number: keyword" and adds either " je unit" for unit-quantity prints or ":
            // quantity unit". For example, number 01.02, keyword "Wall", unit m and quantity 12
            // give "01.02: Wall je m" or "01.02: Wall: 12 m".
            StringBuilder title = new("");
            title.Append($"{data.Positionsnummer}: {data.Stichwort}");
            if (_layout.IsEinheitsmengePrint)
            {
                title.Append($" je {data.Einheit}");

            }
            else
            {
                title.Append($": {data.Menge} {data.Einheit}");
            }

            return title.ToString();
        }

        /// <summary>
        /// Initiates XRTableRow: for quick layout-creation - specifically
        /// for this type of report (style)
        /// </summary>
        protected override XRTableRow InitTableRow(int height = -1, string name = null)
        {
            return base.InitTableRow(height, name);
        }

        /// <summary>
        /// gets a table cell pre-formatted in once coded style
        /// </summary>
        private XRTableCell InitCell(string name,
                                    string title,
                                    int colWidth,
                                    PrintFormatObject fontInfo,
                                    int rowSpan = 1,
                                    TextAlignment alignment = TextAlignment.MiddleLeft, BorderSide borders = BorderSide.All, Color? backColor = null,
                                    bool canGrow = false)
        {
            // The base cell is created left-aligned and then given the requested alignment, row
            // span, borders and growth. Multiline and markup text are always on, and a missing
            // background colour becomes white.
            XRTableCell cell = InitTableCell(name, title, colWidth, fontInfo, TextAlignment.MiddleLeft);
            cell.TextAlignment = alignment;
            cell.Multiline = true;
            cell.AllowMarkupText = true;
            cell.RowSpan = rowSpan;
            cell.Borders = borders;
            cell.BackColor = backColor ?? Color.White;
            cell.CanGrow = canGrow;

            return cell;
        }
        #endregion
    }
}
