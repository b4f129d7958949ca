/*
 * Builds a DevExpress report for the K6 device-price sheet. It has a heading table with the
 * project, company, reference numbers, date, price information and columns labelled A to N,
 * followed by three rows for each device line. The constructor keeps the layout parameters and the
 * print header. InitializeReport takes the line data from its first argument and stores it before
 * handing over to the base initialisation. InitMainReport puts the heading and the line table into
 * one detail report band, and builds nothing when no data was stored. Every cell goes through
 * InitCell, which sets alignment, borders, row span and background.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.MainReports;
using AVAKalkulation.Reporting.DataTypes;
using AVAKalkulation.Reporting.Layout;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing;

namespace AVAKalkulation.Reporting
{
    /// <summary>
    /// An empty DesignerCategory keeps the Visual Studio designer from opening this class as a
    /// design surface; the whole report is built in code.
    /// </summary>
    [System.ComponentModel.DesignerCategory("")]
    public class ReportK6 : ReportSingle
    {
        #region Internal Variables

        LayoutParamsK6 _layout;
        /// <summary>
        /// Source of the heading values: project, company, the two reference numbers (Gz UN, Gz
        /// AG), print date and the price information text.
        /// </summary>
        CalcPrintHeaderData _printHeader;

        #endregion

        #region Private Variables

        /// <summary>
        /// Stays null until InitializeReport receives at least one argument. InitMainReport checks
        /// it before building any band, and both table builders read it without further checks.
        /// </summary>
        private K6ReportingData _reportingData;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores its arguments; the reporting data arrives later through InitializeReport.
        /// </summary>
        public ReportK6(HeaderData hd, LayoutParamsK6 layout, CalcPrintHeaderData cp) : base(hd)
        {
            _layout = layout;
            _printHeader = cp;
        }

        #endregion

        #region Initialisation

        /// <summary>
        /// Takes the first argument as the K6 data and ignores any further ones. An argument of
        /// another type makes the cast throw an InvalidCastException. With no arguments the field
        /// keeps its previous value, so a first call without data leaves the report without content
        /// bands.
        /// </summary>
        public override void InitializeReport(params object[] args)
        {
            if (args.Length > 0)
            {
                _reportingData = (K6ReportingData)args[0];
            }
            // The field is assigned before the base call, so any of the overridden Init methods
            // reached from there already sees the data.
            base.InitializeReport(args);
        }

        /// <summary>
        /// Initialisierung der Report Felder
        /// </summary>
        protected override void InitReportFields()
        {
            // Base fields are set first, then the name. InitTableHeader prints Name as the big
            // title in the first heading row, so changing this text also changes the printed
            // title.
            base.InitReportFields();
            //Allgemeine Felder für den Report
            Name = "K6 Gerätepreise";
        }

        /// <summary>
        /// Initialisierung des Haupt-Report
        /// </summary>
        protected override void InitMainReport()
        {
            // Without data only the base main report is built. Both table builders dereference
            // _reportingData and would fail on null.
            base.InitMainReport();

            if (_reportingData == null)
            {
                return;
            }

            // The heading table goes into the group header and the line table into the detail
            // band. Both sit inside the same detail report band, so the heading is laid out above
            // the lines of that band.
            DetailReportBand dRep1 = InitDetailReportBand();
            GroupHeaderBand header = InitGroupHeader();
            header.Controls.Add(InitTableHeader());
            header.HeightF = 60;
            DetailBand content = InitDetailBand();

            XRTable tableContent = InitTableContent();
            content.Controls.Add(tableContent);
            dRep1.Controls.AddRange(new XRControl[] { header, content });

            // The detail report band becomes part of the report only here, after the header and
            // content bands were attached to it.
            Bands.Add(dRep1);
        }

        /// <summary>
        /// Initialisierung des K6 Headers
        /// </summary>
        protected override void InitHeader()
        {
        }

        /// <summary>
        /// Builds the seven heading rows. Rows 1 to 3 form an info block whose cell widths add up
        /// to 970 in each row (280+470+220; 20+150+110+131+151+308+100; 20+150+110+131+151+408).
        /// Rows 4 to 7 use the layout column widths so they line up with the content table. Row 4
        /// holds the column titles, row 5 the units, row 6 the formulas and row 7 the letters A to
        /// N that the formulas refer to.
        /// </summary>
        private XRTable InitTableHeader()
        {
            int height = _layout.HeightHeaderRow;
            int heightRows = _layout.HeaderRowCount;

            // Border sets for cells that open toward a neighbour. The top-left-right set leaves
            // the bottom edge open. The other two leave the right or left edge open, so "Erstellt
            // am:" and the date read as one box.
            BorderSide bordersTopLeftRight = BorderSide.Top | BorderSide.Left | BorderSide.Right;
            BorderSide bordersTopLeftBottom = BorderSide.Top | BorderSide.Left | BorderSide.Bottom;
            BorderSide bordersTopRightBottom = BorderSide.Top | BorderSide.Right | BorderSide.Bottom;

            // Table height is the heading row height times the configured row count, plus 100. For
            // example, a row height of 20 and a count of 7 give 20 * 7 + 100 = 240.
            XRTable table = InitTable(new Size(_layout.WorkspaceWidth, height * heightRows + 100));
            table.Borders = BorderSide.All;
            // Rows are added between BeginInit and EndInit, which holds back the table layout
            // until all rows are in.
            table.BeginInit();

            XRTableRow headerRow1 = InitTableRow(30, "headerRow1");
            // The page cell is the only named cell in this row ("seite"). Its text is built once,
            // from PageNumber of the data, when this table is created.
            headerRow1.Cells.AddRange(new XRTableCell[] { InitCell("", Name, 280, _layout.FontInfoBigTitle, 1, TextAlignment.MiddleLeft, BorderSide.All),
                InitCell("", "Projekt: " + _printHeader.Projekt, 470, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All),
                InitCell("seite", "Seite: " + _reportingData.PageNumber, 220, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All)

            });
            XRTableRow headerRow2 = InitTableRow(30, "headerRow2");
            // The first three cells span two rows and cover the three empty cells at the start of
            // row 3. "Gz UN:" and "Gz AG:" have only a left border, so they join the values below
            // them in row 3, which have left and bottom borders.
            headerRow2.Cells.AddRange(new XRTableCell[] { InitCell("", "", 20, _layout.FontInfoTitle, 2, TextAlignment.MiddleLeft, BorderSide.All),
                InitCell("", "Unternehmen ", 150, _layout.FontInfoTitle, 2, TextAlignment.TopLeft,  BorderSide.Left | BorderSide.Bottom),
                InitCell("", _printHeader.Unternehmen, 110, _layout.FontInfoItalicTitle, 2, TextAlignment.TopRight,  BorderSide.Bottom | BorderSide.Right),
                InitCell("", "Gz UN: ", 131, _layout.FontInfoTitle, 1, TextAlignment.TopLeft,  BorderSide.Left),
                InitCell("", "Gz AG: ", 151, _layout.FontInfoTitle, 1, TextAlignment.TopLeft,  BorderSide.Left),
                InitCell("", "Erstellt am: ", 308, _layout.FontInfoTitle, 1, TextAlignment.TopLeft,  bordersTopLeftBottom),
                InitCell("", _printHeader.Druckdatum.ToShortDateString(), 100, _layout.FontInfoItalicTitle, 1, TextAlignment.TopRight,  bordersTopRightBottom),
            });
            XRTableRow headerRow3 = InitTableRow(30, "headerRow3");
            headerRow3.Cells.AddRange(new XRTableCell[] { InitCell("", "", 20, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "", 150, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "", 110, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", _printHeader.GzUn, 131, _layout.FontInfoTitle, 1, TextAlignment.TopLeft, BorderSide.Left | BorderSide.Bottom),
                InitCell("", _printHeader.GzAg, 151, _layout.FontInfoTitle, 1, TextAlignment.TopLeft, BorderSide.Left | BorderSide.Bottom),
                InitCell("", _printHeader.Preisinformation, 408, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All)

            });
            XRTableRow headerRow4 = InitTableRow(80, "headerRow4");
            headerRow4.Cells.AddRange(new XRTableCell[] { InitCell("", "Nr", _layout.WidthColA, _layout.FontInfoBoldTitle, 3, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "Gerätebezeichnung,\nPreisquelle (ev. ÖBGL-Nr)", _layout.WidthColB, _layout.FontInfoBoldTitle, 3, TextAlignment.MiddleLeft,BorderSide.All),
                InitCell("", "Einheit", _layout.WidthColC, _layout.FontInfoBoldTitle, 2, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "Preisanteil", _layout.WidthColD, _layout.FontInfoBoldTitle, 3, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "Abschreibung und Verzinsung\n(AV)", _layout.WidthColE, _layout.FontInfoBoldTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "Gerätegemeinkosten\nauf AV", _layout.WidthColF + _layout.WidthColG, _layout.FontInfoBoldTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "Reparatur\nund Instand-\nhaltung (Rep)", _layout.WidthColG, _layout.FontInfoBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "Gerätegemeinkosten\nauf Rep", _layout.WidthColF + _layout.WidthColG, _layout.FontInfoBoldTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "Andere\nKosten", _layout.WidthColG, _layout.FontInfoBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "Gerätekosten", _layout.WidthColG, _layout.FontInfoBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "Gesamt-\nzuschlag\ngemäß K2-\nBlatt", _layout.WidthColM, _layout.FontInfoBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "Gerätepreis", _layout.WidthColN, _layout.FontInfoBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All)
            });
            XRTableRow headerRow5 = InitTableRow(30, "headerRow5");
            headerRow5.Cells.AddRange(new XRTableCell[] { InitCell("", "", _layout.WidthColA, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "", _layout.WidthColB, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "", _layout.WidthColC, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "", _layout.WidthColD, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                 InitCell("", "Betrag/EH", _layout.WidthColE, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter,bordersTopLeftRight),
                 InitCell("", "%", _layout.WidthColF, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, bordersTopLeftRight),
                 InitCell("", "Betrag/EH", _layout.WidthColG, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, bordersTopLeftRight),
                 InitCell("", "Betrag/EH", _layout.WidthColG, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, bordersTopLeftRight),
                 InitCell("", "%", _layout.WidthColF, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, bordersTopLeftRight),
                 InitCell("", "Betrag/EH", _layout.WidthColG, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, bordersTopLeftRight),
                 InitCell("", "Betrag/EH", _layout.WidthColG, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter,bordersTopLeftRight),
                 InitCell("", "Betrag/EH", _layout.WidthColG, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter,bordersTopLeftRight),
                 InitCell("", "%-Satz", _layout.WidthColM, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, bordersTopLeftRight),
                 InitCell("", "Betrag/EH", _layout.WidthColN, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter,bordersTopLeftRight)
            });
            // Formula row stating how the derived columns follow from the lettered columns.
            // Example: E = 100 and F = 10 give G = 100 * 10 / 100 = 10; H = 50 and I = 20 give J =
            // 10; with K = 5, L = 100 + 10 + 50 + 10 + 5 = 175; with M = 8, N = 175 + 175 * 8 /
            // 100 = 189. Nothing is computed here; the content rows print the values as delivered
            // in the line data.
            XRTableRow headerRow6 = InitTableRow(25, "headerRow6");
            headerRow6.Cells.AddRange(new XRTableCell[] { InitCell("", "", _layout.WidthColA, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "", _layout.WidthColB, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "EH", _layout.WidthColC, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "", _layout.WidthColD, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "", _layout.WidthColE, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "auf E", _layout.WidthColF, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "E * F / 100", _layout.WidthColG, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "", _layout.WidthColG, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "auf H", _layout.WidthColF, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "H * I / 100", _layout.WidthColG, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "", _layout.WidthColG, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "E + G + H + J + K", _layout.WidthColG, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "auf L", _layout.WidthColM, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "L + L * M / 100", _layout.WidthColN, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All)

            });
            XRTableRow headerRow7 = InitTableRow(25, "headerRow7");
            headerRow7.Cells.AddRange(new XRTableCell[] { InitCell("", "A" , _layout.WidthColA, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "B", _layout.WidthColB, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "C", _layout.WidthColC, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "D", _layout.WidthColD, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "E", _layout.WidthColE, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "F", _layout.WidthColF, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "G", _layout.WidthColG, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "H", _layout.WidthColG, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "I", _layout.WidthColF, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "J", _layout.WidthColG, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "K", _layout.WidthColG, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "L", _layout.WidthColG, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "M", _layout.WidthColM, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All),
                InitCell("", "N", _layout.WidthColN, _layout.FontInfoItalicBoldTitle, 1, TextAlignment.MiddleCenter,BorderSide.All)

            });

            // The order in this array is the printed order from top to bottom.
            table.Rows.AddRange(new XRTableRow[] {
            headerRow1,
            headerRow2,
            headerRow3,
            headerRow4,
            headerRow5,
            headerRow6,
            headerRow7,
        });
            table.EndInit();
            return table;
        }



        /// <summary>
        /// Builds one table for all lines, with three rows per line. "Lohn" holds the wage values
        /// for repair, surcharge, other costs, device cost, total surcharge and price. "Sonstiges"
        /// adds depreciation and the other shares. "Summe" holds only the totals in L and N. Cells
        /// without a value in a row are shaded light gray.
        /// </summary>
        private XRTable InitTableContent()
        {
            // The height is the content row height times the line count times two; for example, 10
            // lines at height 15 give 15 * 10 * 2 = 300. With an empty Lines list the height is
            // zero and the loop adds no rows.
            XRTable table = InitTable(new Size(_layout.WorkspaceWidth, _layout.HeightContentRow * _reportingData.Lines.Count * 2));
            table.Borders = BorderSide.All;
            table.BeginInit();

            // Each line produces its three rows in the order Lohn, Sonstiges, Summe before the
            // next line starts, so the rows of one device stay together.
            foreach (K6ReportingLineData line in _reportingData.Lines)
            {

                XRTableRow row = InitTableRow(_layout.HeightContentRow, "Row");
                // Nr, name and unit span all three rows of the line. The Lohn row has no
                // depreciation share, so E to G are left empty and gray. Percentage values get a
                // "%" appended to their text.
                row.Cells.AddRange(new XRTableCell[] { InitCell("a", line.ZaNr, _layout.WidthColA, _layout.FontInfoContent, 3, TextAlignment.MiddleCenter,BorderSide.All),
                    InitCell("b", line.ZbBezeichnung, _layout.WidthColB, _layout.FontInfoContent, 3, TextAlignment.MiddleLeft,BorderSide.All),
                    InitCell("c", line.ZcEinheit, _layout.WidthColC, _layout.FontInfoContent, 3, TextAlignment.MiddleCenter,BorderSide.All),
                    InitCell("d", "Lohn", _layout.WidthColD, _layout.FontInfoContent, 1, TextAlignment.MiddleLeft,BorderSide.All),
                    InitCell("e", "", _layout.WidthColE, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All, Color.LightGray),
                    InitCell("f", "", _layout.WidthColF, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All, Color.LightGray),
                    InitCell("g", "", _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All, Color.LightGray),
                    InitCell("h", line.ZhLohnReparaturInstandhaltung, _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All),
                    InitCell("i", line.ZiLohnZuschlagReparaturInstandhaltung+"%", _layout.WidthColF, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All),
                    InitCell("j", line.ZjLohnZuschlagReparaturInstandhaltungOnBase, _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All),
                    InitCell("k", line.ZkLohnAndereKosten, _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All),
                    InitCell("l", line.ZlLohnGerateKosten, _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All),
                    InitCell("m", line.ZmLohnGesamtzuschlag+"%", _layout.WidthColM, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All),
                    InitCell("n", line.ZnLohnGeraetepreis, _layout.WidthColN, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All)
                });
                // Empty A to C cells sit under the spanned cells of the first row, so each of the
                // three rows keeps fourteen cells in the same column order.
                XRTableRow row2 = InitTableRow(_layout.HeightContentRow, "Row");
                row2.Cells.AddRange(new XRTableCell[] {
                    InitCell("a", "", _layout.WidthColA, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All),
                    InitCell("b", "", _layout.WidthColB, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All),
                    InitCell("c", "", _layout.WidthColC, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All),
                    InitCell("d", "Sonstiges", _layout.WidthColD, _layout.FontInfoContent, 1, TextAlignment.MiddleLeft,BorderSide.All),
                    InitCell("e", line.ZeAbschreibungUndVerzinsung, _layout.WidthColE, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All),
                    InitCell("f", line.ZfZuschlagAbschreibungUndVerzinsung+"%", _layout.WidthColF, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All),
                    InitCell("g", line.ZgZuschlagAbschreibungUndVerzinsungOnBase, _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All),
                    InitCell("h", line.ZhSonstigesReparaturInstandhaltung, _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All),
                    InitCell("i", line.ZiSonstigesZuschlagReparaturInstandhaltung+"%", _layout.WidthColF, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All),
                    InitCell("j", line.ZjSonstigesZuschlagReparaturInstandhaltungOnBase, _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All),
                    InitCell("k", line.ZkSonstigesAndereKosten, _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All),
                    InitCell("l", line.ZlSonstigesGerateKosten, _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All),
                    InitCell("m", line.ZmSonstigesGesamtzuschlag+"%", _layout.WidthColM, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All),
                    InitCell("n", line.ZnSonstigesGeraetepreis, _layout.WidthColN, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All)
                });
                // Only the totals in L and N are shown; every other value column in this row is
                // empty and gray.
                XRTableRow row3 = InitTableRow(_layout.HeightContentRow, "Row");
                row3.Cells.AddRange(new XRTableCell[] {
                    InitCell("a", "", _layout.WidthColA, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All),
                    InitCell("b", "", _layout.WidthColB, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All),
                    InitCell("c", "", _layout.WidthColC, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All),
                    InitCell("d", "Summe", _layout.WidthColD, _layout.FontInfoContent, 1, TextAlignment.MiddleLeft,BorderSide.All),
                    InitCell("e", "", _layout.WidthColE, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All, Color.LightGray),
                    InitCell("f", "", _layout.WidthColF, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All, Color.LightGray),
                    InitCell("g", "", _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All, Color.LightGray),
                    InitCell("h", "", _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All, Color.LightGray),
                    InitCell("i", "", _layout.WidthColF, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All, Color.LightGray),
                    InitCell("j", "", _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All, Color.LightGray),
                    InitCell("k", "", _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All, Color.LightGray),
                    InitCell("l", line.ZlSumme, _layout.WidthColG, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All),
                    InitCell("m", "", _layout.WidthColM, _layout.FontInfoContent, 1, TextAlignment.MiddleCenter,BorderSide.All, Color.LightGray),
                    InitCell("n", line.ZnSumme, _layout.WidthColN, _layout.FontInfoContent, 1, TextAlignment.MiddleRight,BorderSide.All)
                });
                // The three rows of a line are appended together, which keeps the Lohn, Sonstiges,
                // Summe order for every device.
                table.Rows.AddRange(new XRTableRow[] { row, row2, row3});
                
            }

            
            // Closes the BeginInit above once the rows of the last line are in.
            table.EndInit();
            return table;
        }
        #endregion

        #region Private Init Methods


        /// <summary>
        /// Initialisierung einer Tabellen Zelle eines K6 Reports
        /// </summary>
        private XRTableCell InitCell(string name,
            string title, int colWidth, PrintFormatObject fontInfo,
            int rowSpan = 1,
                TextAlignment alignment = TextAlignment.MiddleCenter,
                BorderSide borders = BorderSide.All, Color? backColor = null)
        {
            // The base InitTableCell gets the name, text, width and font. The lines after it then
            // set alignment, line breaks, markup, span, borders and background for every K6 cell.
            XRTableCell cell = InitTableCell(name, title, colWidth, fontInfo);
            cell.TextAlignment = alignment;
            // Multiline lets the "\n" in the heading titles break into separate lines;
            // AllowMarkupText makes the cell interpret markup tags in its text.
            cell.Multiline = true;
            cell.AllowMarkupText = true;
            cell.RowSpan = rowSpan;
            cell.Borders = borders;
            // The background parameter is nullable because Color.White is not a compile-time
            // constant and so cannot be a default parameter value. A null therefore means white.
            cell.BackColor = backColor ?? Color.White;
            return cell;
        }


        #endregion
    }
}
