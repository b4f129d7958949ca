/*
 * Builds the K3 "Personalpreis" print form as a DevExpress report out of bordered XRTable rows.
 * InitializeReport unpacks a K3ReportingData argument into Lohn lines, Arbeitszeit lines and
 * additional values. InitMainReport then adds one detail report band: its group header holds a
 * single large table, filled in order by PrintHeader, PrintLines, PrintRow3To17 and
 * PrintRow18To22, and its detail band holds a second, sized table. Each of these methods appends
 * rows to the same table, so the call order is the printed order. Every row's cell widths add up
 * to 1000, which keeps the columns lined up from row to row. When no data was passed, only an
 * empty form is produced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.MainReports;
using AVAKalkulation.Reporting.DataTypes;
using AVAKalkulation.Reporting.Layout;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace AVAKalkulation.Reporting {
    /// <summary>
    /// Report for the K3 personnel price sheet; layout settings and print header data come in
    /// through the constructor, and row data comes in through InitializeReport.
    /// </summary>
    [DesignerCategory("")]
    public class ReportK3 : ReportSingle {
        /// <summary>
        /// Supplies fonts, row heights, workspace width and the states of the
        /// LOHN/GEHALT/MONTAGE/VORFERTIGUNG/REGIE checkboxes.
        /// </summary>
        private LayoutParamsK3 _layout;
        /// <summary>
        /// Holds the values printed in the header, such as project, company, Gz UN/Gz AG, print
        /// date and price information.
        /// </summary>
        private CalcPrintHeaderData _printHeader;

        /// <summary>
        /// Holds the whole argument from InitializeReport; the three fields below are taken from it
        /// and are read again directly for the header and total texts.
        /// </summary>
        private K3ReportingData _reportingData;
        /// <summary>
        /// Stays null when InitializeReport got no arguments, which InitMainReport treats as a
        /// blank form.
        /// </summary>
        private List<K3ReportingLohnLineData> _lohnLines;
        private List<K3ReportingArbeitszeitLineData> _arbeitszeitLines;
        /// <summary>
        /// Supplies the percentage inputs and the K3ReportingColB list that fills the B column of
        /// rows 3 to 22.
        /// </summary>
        private K3ReportingAdditionalData _additionalData;

        /// <summary>
        /// Stores layout and print header only; no row data is known until InitializeReport runs.
        /// </summary>
        public ReportK3(HeaderData hd, LayoutParamsK3 layout, CalcPrintHeaderData cp) : base(hd) {
            _layout = layout;
            _printHeader = cp;
        }

        /// <summary>
        /// Takes the first argument as K3ReportingData, so a different type throws an
        /// InvalidCastException. The fields are assigned before the base call, which means they are
        /// already set when the base initialization runs.
        /// </summary>
        public override void InitializeReport(params object[] args) {
            if (args.Length > 0) {
                _reportingData = (K3ReportingData)args[0];
                _lohnLines = _reportingData.LohnLines;
                _arbeitszeitLines = _reportingData.ArbeitszeitLines;
                _additionalData = _reportingData.KeValues;
            }

            base.InitializeReport(args);
        }

        /// <summary>
        /// Sets the report Name from the "Title_PersonalPreis" resource in the first print
        /// language, after the base fields are set up.
        /// </summary>
        protected override void InitReportFields() {
            base.InitReportFields();
            Name = Resource.GetString("Title_PersonalPreis", PrintEnums.PrintResourceLanguage.First);
        }

        /// <summary>
        /// The header content is drawn as table rows by PrintHeader inside the group header band,
        /// not by a separate header.
        /// </summary>
        protected override void InitHeader() {
            // Don't call base!
        }

        /// <summary>
        /// With null Lohn lines, only the base main report is built and no band is added. Otherwise
        /// a detail report band is built whose group header carries the whole K3 form and whose
        /// detail band carries the content table.
        /// </summary>
        protected override void InitMainReport() {
            base.InitMainReport();

            if(_lohnLines == null) {
                // Leeres Formblatt
                return;
            }

            // The group header and the detail band have to be added to this band before it is
            // added to the report's Bands, so the form sits in one detail report.
            DetailReportBand detailReportBand = AvaReport.InitDetailReportBand("", null, true);
            GroupHeaderBand groupHeaderBand = AvaReport.InitGroupHeader();
            groupHeaderBand.Controls.Add(InitK3Table());
            groupHeaderBand.HeightF = 60;

            DetailBand detailBand = AvaReport.InitDetailBand();
            XRTable table = InitTableContent();
            detailBand.Controls.Add(table);

            detailReportBand.Controls.AddRange(new XRControl[] { groupHeaderBand, detailBand });

            Bands.Add(detailReportBand);
        }

        /// <summary>
        /// Creates the table that holds the entire form and fills it with four methods, each of
        /// which appends rows. Rows 1 to 8 come first, then the Lohn/Arbeitszeit block with its
        /// total, then rows 3 to 17, then rows 18 to 22.
        /// </summary>
        private XRTable InitK3Table() {
            int headerRowHeight = _layout.HeightHeaderRow;
            int headerRowCount = _layout.HeaderRowCount;

            // Adjusted table height when there are more than 10 lines in the body
            int bodyOffset = 0;
            // The body has room for 10 lines, and the longer of the two lists decides the extra
            // rows. For example, 12 Lohn and 8 Arbeitszeit lines give an offset of 2, and 5 Lohn
            // and 14 Arbeitszeit lines give 4. When both lists have the same length, the Lohn
            // branch gives the same result.
            if (_lohnLines.Count >= _arbeitszeitLines.Count) {
                if (_lohnLines.Count > 10) bodyOffset = _lohnLines.Count - 10;
            }
            else {
                // _lohnLines.Count < _arbeitszeitLines .Count
                if (_arbeitszeitLines.Count > 10) bodyOffset = _arbeitszeitLines.Count - 10;
            }

            // The height is the header row height times (header row count plus offset minus 1).
            // For example, a header row height of 30, a row count of 40 and an offset of 2 give 30
            // × 41 = 1230.
            XRTable table = InitTable(new Size(_layout.WorkspaceWidth, headerRowHeight * ((headerRowCount + bodyOffset) - 1)));
            table.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right | BorderSide.Bottom;

            table.BeginInit();
            PrintHeader(table);
            // PrintLines reads _lohnLines[0] directly, so it runs only when at least one Lohn line
            // exists. With an empty list, the whole Lohn/Arbeitszeit block and its total line are
            // left out, including any Arbeitszeit lines.
            if (_lohnLines.Count > 0) PrintLines(table);
            PrintRow3To17(table);
            PrintRow18To22(table);

            table.EndInit();

            return table;
        }

        /// <summary>
        /// Appends one body row that pairs a Lohn line (left columns) with an Arbeitszeit line
        /// (right columns). The extra border is ORed onto every data cell but not the index cell,
        /// so the caller can close the block with a bottom line. The euro argument fills both
        /// currency columns. The widths add up to 1000 and match row 9.
        /// </summary>
        private void AddCellsToTable(XRTable table, string index, BorderSide border, string kvGruppe,
            string kvEntgelt, string anteil, string gewichtWert, string euro, string bezeichnung,
            string zuschlag, string stunden) {
            BorderSide leftAndRightBorder = BorderSide.Left | BorderSide.Right;

            XRTableRow row = InitTableRow(30, "row");
            row.Cells.AddRange(new XRTableCell[] {
                InitCell("", index, 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleRight, leftAndRightBorder),
                InitCell("", kvGruppe, 240, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleLeft, leftAndRightBorder | border),
                InitCell("", euro, 40, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.Left | border),
                InitCell("", kvEntgelt, 70, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.Right | border),
                InitCell("", anteil, 80, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, leftAndRightBorder | border),
                InitCell("", euro, 40, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.Left | border),
                InitCell("", gewichtWert, 90, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.Right | border),
                InitCell("", bezeichnung, 270, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, leftAndRightBorder | border),
                InitCell("", zuschlag, 68, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, leftAndRightBorder | border),
                InitCell("", stunden, 67, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, leftAndRightBorder | border) });
            table.Rows.Add(row);
        }

        /// <summary>
        /// Builds body labels from "1" plus a lowercase letter that repeats once more for every 26
        /// steps. For example, i=1 gives "1b", i=25 gives "1z", i=26 gives "1aa" and i=27 gives
        /// "1bb". Index 0 would be "1a", which row 9 writes as a fixed label.
        /// </summary>
        static string SetIndex(int i) {
            string index = "1";
            int charNum = 97 + (i % 26);
            for (int j = 0; j < (i / 26) + 1; j++) {
                index += ((char)charNum);
            }

            return index;
        }

        /// <summary>
        /// Appends the nine header rows: title and project, equipment name and number, Gz values,
        /// the five category checkboxes, collective agreement data and the column headings of the
        /// body.
        /// </summary>
        private void PrintHeader(XRTable table) {
            BorderSide leftAndRightBorder = BorderSide.Left | BorderSide.Right;

            // Row 1
            XRTableRow row1 = InitTableRow(40, "headerRow1");
            // The big title takes 250 of the 1000 width units, and the project text takes the
            // other 750.
            row1.Cells.AddRange(new XRTableCell[] {
                InitCell("bigTitle", "K3 Personalpreis", 250, _layout.FontInfoBigTitle, 1, TextAlignment.MiddleLeft, BorderSide.All),
                InitCell("projekt", "Projekt: " + _printHeader.Projekt, 750, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All) });

            // Row 2
            XRTableRow row2 = InitTableRow(30, "headerRow2");
            // The company label and its value use RowSpan 4, so they cover this row, row2New, row3
            // and row4. Those rows therefore carry empty cells of the same widths (150 and 255) in
            // that position.
            row2.Cells.AddRange(new XRTableCell[] {
                InitCell("", "", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleLeft, leftAndRightBorder),
                InitCell("bezeichnung", "Bezeichnung bzw", 240, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Left),
                InitCell("", _reportingData.BmBezeichnung, 320, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleLeft, BorderSide.Right),
                InitCell("unternehmen", "Unternehmen (UN):", 150, _layout.FontInfoTitle, 4, TextAlignment.TopLeft, BorderSide.Left),
                InitCell("unternehmen", _printHeader.Unternehmen, 255, _layout.FontInfoTitleItalic, 4, TextAlignment.TopRight, BorderSide.Right) });

            // Row 2 new
            XRTableRow row2New = InitTableRow(30, "headerRow2New");
            row2New.Cells.AddRange(new XRTableCell[] {
                InitCell("", "", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleLeft, leftAndRightBorder),
                InitCell("", "Betriebsmittelnummer:", 240, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom | BorderSide.Left),
                InitCell("", "", 320, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom | BorderSide.Right),
                InitCell("", "", 150, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Left),
                InitCell("", "", 255, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Right) });

            // Row 3
            XRTableRow row3 = InitTableRow(30, "headerRow3");
            // The Gz UN and Gz AG pairs split the 240+320 width of the row above into
            // 120+120+160+160, so the left part of the row still ends at the same column.
            row3.Cells.AddRange(new XRTableCell[] {
                InitCell("", "", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleLeft, leftAndRightBorder),
                InitCell("gzUn", "Gz UN: ", 120, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom | BorderSide.Left),
                InitCell("gzUn", _printHeader.GzUn, 120, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleRight, BorderSide.Bottom | BorderSide.Right),
                InitCell("gzAg", "Gz AG: ", 160, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom | BorderSide.Left),
                InitCell("gzAg", _printHeader.GzAg, 160, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleRight, BorderSide.Bottom | BorderSide.Right),
                InitCell("", "", 150, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Left),
                InitCell("", "", 255, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Right) });

            // Row 4
            XRTableRow row4 = InitTableRow(30, "headerRow4");
            row4.Borders = leftAndRightBorder;
            // The LOHN/MONTAGE checkbox states come from the layout and not from the reporting
            // data. The label and its checkbox share one bottom border across two cells.
            row4.Cells.AddRange(new XRTableCell[] {
                InitCell("", "", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleLeft, leftAndRightBorder),
                InitCell("lohn", "LOHN", 190, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom | BorderSide.Left),
                InitCheckboxCell(_layout.LohnChecked, 50, BorderSide.Bottom | BorderSide.Right),
                InitCell("furMontage", "FÜR MONTAGE", 270, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom | BorderSide.Left),
                InitCheckboxCell(_layout.MontageChecked, 50, BorderSide.Bottom | BorderSide.Right),
                InitCell("", "", 150, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom | BorderSide.Left),
                InitCell("", "", 255, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom | BorderSide.Right) });

            // Row 5
            XRTableRow row5 = InitTableRow(30, "headerRow5");
            row5.Borders = leftAndRightBorder;
            // The "Erstellt am." block starts here with a top border and shows the print date in
            // the short date format of the current culture.
            row5.Cells.AddRange(new XRTableCell[] {
                InitCell("", "", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleLeft, leftAndRightBorder),
                InitCell("gehalt", "GEHALT", 190, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom | BorderSide.Left),
                InitCheckboxCell(_layout.GehaltChecked, 50, BorderSide.Bottom | BorderSide.Right),
                InitCell("furVorfertigung", "FÜR VORFERTIGUNG", 270, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom | BorderSide.Left),
                InitCheckboxCell(_layout.VorfertigungChecked, 50, BorderSide.Bottom | BorderSide.Right),
                InitCell("erstellt", "Erstellt am.", 135, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top),
                InitCell("datum", _printHeader.Druckdatum.ToShortDateString(), 270, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleRight, BorderSide.Top | BorderSide.Right) });

            // Row 6
            XRTableRow row6 = InitTableRow(30, "headerRow6");
            row6.Borders = leftAndRightBorder | BorderSide.Bottom;
            // There are only five cells here; the 240-wide KV label is followed directly by the
            // REGIE block. The 405-wide price information cell covers the columns of the
            // created-date block above.
            row6.Cells.AddRange(new XRTableCell[] {
                InitCell("", "", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleLeft, leftAndRightBorder),
                InitCell("", "Kollektivvertrag (KV): ", 240, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, leftAndRightBorder),
                InitCell("furRegie", "FÜR REGIE", 270, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom | BorderSide.Left),
                InitCheckboxCell(_layout.RegieChecked, 50, BorderSide.Bottom | BorderSide.Right),
                InitCell("", _printHeader.Preisinformation, 405, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All) });

            // Row 7
            XRTableRow row7 = InitTableRow(30, "headerRow7");
            // The collective agreement name spans 695 width units, and the KV date uses the short
            // date format of the current culture.
            row7.Cells.AddRange(new XRTableCell[] {
                InitCell("", "", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleLeft, leftAndRightBorder),
                InitCell("", _reportingData.KvBezeichnung, 695, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleLeft, leftAndRightBorder | BorderSide.Bottom),
                InitCell("", "KV-Datum: " + _reportingData.KvDatum.ToShortDateString(), 270, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All) });

            // Row 8
            XRTableRow row8 = InitTableRow(30, "headerRow8");
            // These headings mark the columns of the body rows below. "KV-Entgelt" (110) and
            // "gewicht. Wert" (130) each cover a 40-wide euro cell plus a value cell in those
            // rows. The weekly working time from the reporting data is printed inside the heading
            // text.
            row8.Cells.AddRange(new XRTableCell[] {
                InitCell("", "", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleLeft, leftAndRightBorder),
                InitCell("gruppe", "KV-Gruppe u. Bezeichnung", 240, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All),
                InitCell("kvEntgelt", "KV-Entgelt", 110, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("anteil", "Anteil", 80, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("gewichtWert", "gewicht. Wert", 130, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("wochenar", "Arbeitszeit gem KV (Std/Woche): " + _reportingData.KvArbeitszeit, 405, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All) });

            // The order in this array is the printed order. row2New has to stay right after row2
            // so that the RowSpan-4 company cells cover the intended rows.
            table.Rows.AddRange(new XRTableRow[] { row1, row2, row2New, row3, row4, row5, row6, row7, row8 });
        }

        private void PrintLines(XRTable table) {
            BorderSide leftAndRightBorder = BorderSide.Left | BorderSide.Right;

            // Row 9
            XRTableRow row9 = InitTableRow(30, "headerRow9");
            // The first Lohn line goes in this fixed row labeled "1a". Its right side holds the
            // headings "Mehrarbeits-, Überstunden", "Zuschlag" and "Anzahl" and not an Arbeitszeit
            // line.
            row9.Cells.AddRange(new XRTableCell[] {
                InitCell("", "1a", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleRight, leftAndRightBorder),
                InitCell("", _lohnLines[0].Gruppe + "  " + _lohnLines[0].Bezeichnung, 240, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleLeft, leftAndRightBorder),
                InitCell("", "€", 40, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.Left),
                InitCell("", _lohnLines[0].KvEntgelt, 70, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.Right),
                InitCell("", _lohnLines[0].Anteil + "%", 80, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, leftAndRightBorder),
                InitCell("", "€", 40, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.Left),
                InitCell("", _lohnLines[0].GewichtWert, 90, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.Right),
                InitCell("mehrar", "Mehrarbeits-, Überstunden:", 270, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All),
                InitCell("zuschlag", "Zuschlag", 68, _layout.FontInfoTitleSmaller, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("anzahl", "Anzahl", 67, _layout.FontInfoTitleSmaller, 1, TextAlignment.MiddleCenter, BorderSide.All) });

            table.Rows.Add(row9);

            // Add lines
            int nrOfRows = 10;
            // This repeats the offset rule of InitK3Table, so the block has 10 rows (row 9 plus 9
            // loop rows) or more when a list has over 10 lines. For example, 12 Lohn lines give 12
            // rows.
            if (_lohnLines.Count >= _arbeitszeitLines.Count) {
                if (_lohnLines.Count > 10) nrOfRows += (_lohnLines.Count - 10);
            }
            else {
                // _lohnLines.Count < _arbeitszeitLines .Count
                if (_arbeitszeitLines.Count > 10) nrOfRows += (_arbeitszeitLines.Count - 10);
            }
            if (_arbeitszeitLines.Count >= nrOfRows) nrOfRows = _arbeitszeitLines.Count + 1;

            for (int i = 1; i < nrOfRows; i++) {
                string index = SetIndex(i);

                BorderSide border = BorderSide.None;
                if (i == nrOfRows - 1)
                    border = BorderSide.Bottom;

                // There are four cases: both sides have data, only Lohn is left, only Arbeitszeit
                // is left, or neither is left. Rows without data are still printed empty with
                // their index, so the form always shows the full block height.
                if (i < _lohnLines.Count && (i - 1) < _arbeitszeitLines.Count) {
                    AddCellsToTable(table, index, border,
                        _lohnLines[i].Gruppe + "  " + _lohnLines[i].Bezeichnung,
                        _lohnLines[i].KvEntgelt,
                        _lohnLines[i].Anteil + "%",
                        _lohnLines[i].GewichtWert,
                        "€",
                        _arbeitszeitLines[i - 1].Bezeichnung,
                        _arbeitszeitLines[i - 1].Zuschlag,
                        _arbeitszeitLines[i - 1].Stunden);
                }
                else if (i < _lohnLines.Count) {
                    AddCellsToTable(table, index, border,
                        _lohnLines[i].Gruppe + "  " + _lohnLines[i].Bezeichnung,
                        _lohnLines[i].KvEntgelt,
                        _lohnLines[i].Anteil + "%",
                        _lohnLines[i].GewichtWert,
                        "€",
                        "", "", "");
                }
                else if ((i - 1) < _arbeitszeitLines.Count) {
                    // With only Arbeitszeit data, the Lohn side is left completely empty,
                    // including the euro sign.
                    AddCellsToTable(table, index, border,
                        "", "", "", "", "",
                        _arbeitszeitLines[i - 1].Bezeichnung,
                        _arbeitszeitLines[i - 1].Zuschlag,
                        _arbeitszeitLines[i - 1].Stunden);
                }
                else {
                    AddCellsToTable(table, SetIndex(i), border, "", "", "", "", "", "", "", "");
                }
            }

            // Last line:
            XRTableRow lastLine = InitTableRow(30, "row");
            lastLine.Cells.AddRange(new XRTableCell[] {
                InitCell("", "2", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleRight, leftAndRightBorder),
                InitCell("", "Gewichtetes kollektivvertragliches Entgelt", 350, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All),
                InitCell("", _reportingData.TotalAnteil + "%", 80, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "€", 40, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom),
                InitCell("", _reportingData.TotalGewichtWert, 90, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.Top | BorderSide.Right | BorderSide.Bottom),
                InitCell("", "Kalkulierte Wochenarbeitszeit", 338, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All),
                InitCell("", _reportingData.KalkulierteArbeitszeit.ToString(), 67, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All) });

            table.Rows.Add(lastLine);
        }

        /// <summary>
        /// Appends the A/B column header, the fourteen cost rows 3 to 16, the surcharge heading row
        /// 17 and rows 17a to 17c. It reads K3ReportingColB entries 0 to 17 by position, so that
        /// list must hold them in form order.
        /// </summary>
        private void PrintRow3To17(XRTable table) {
            // Entries 0 to 13 fill rows 3 to 16, entry 14 fills row 17 and entries 15 to 17 fill
            // rows 17a to 17c. Entries 18 to 22 are read by PrintRow18To22, so the list needs at
            // least 23 items.
            List<string> colBValues = _additionalData.K3ReportingColB;

            // Row 3
            BorderSide leftAndRightBorder = BorderSide.Left | BorderSide.Right;

            XRTableRow row3 = InitTableRow(30, "row");
            row3.Cells.AddRange(new XRTableCell[] {
                InitCell("", "", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleLeft, leftAndRightBorder),
                InitCell("", "", 695, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All),
                InitCell("", "A", 135, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "B", 135, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All)});
            table.Rows.Add(row3);

            // titleRow, aCol, aColInput and additionalBorders are parallel arrays of 14 entries,
            // and entry i belongs to form row i+3. Changing the number of entries in one of them
            // requires the same change in the others and in the loop bound.
            string[] titleRow = {"Gewichtetes kollektivvertragliches Entgelt", "Anteil für unproduktive Zeiten",
                "KV-Entgelt inkl. unproduktiver Zeiten", "Außerkollektivvertragliches Entgelt", "Zulagen",
                "Arbeitszeitzuschläge", "Abgabepflichtige Aufwandsentschädigungen",
                "Abgabepflichtige Personalkosten", "Nicht abgabepflichtige Personalkosten",
                "Direkte Personalnebenkosten", "Umgelegte Personalnebenkosten", "Weitere Personalnebenkosten",
                "Personalkosten vor Zurechnungen", "Personalgemeinkosten"};
            // Column A either explains how column B is derived, for example "Σ B5 bis B9" on row
            // 10, or names the base of the percentage entered in the next column.
            string[] aCol = {"", "% auf B3", "Σ B3 und B4", "% auf B5", "% auf B5", "% auf B5", "", "Σ B5 bis B9",
                "", "in % auf B10", "in % auf B10", "in % auf B10", "Σ B10 bis B14", "in % auf B15"};

            string percSign = "%";
            // Whether L4AnteilUnproduktive is empty decides the sign for every percentage input
            // below, not only for L4. When it is empty, none of the inputs gets a "%".
            if (_additionalData.L4AnteilUnproduktive == "") percSign = "";

            string[] aColInput = {"" + "", _additionalData.L4AnteilUnproduktive + percSign, "",
                _additionalData.L6Ausserkollektivvertragliches + percSign, _additionalData.L7Zulagen + percSign,
                _additionalData.L8Arbeitszeitzuschlage + percSign, "", "", "",
                _additionalData.L12DirektePersonalnebenkosten + percSign, _additionalData.L13UmgelegtePersonalnebenkosten + percSign,
                _additionalData.L14WeiterePersonalnebenkosten + percSign, "", _additionalData.L16Personalgemeinkosten + percSign};

            // These are the borders of the input cell for each row. Rows with an entered
            // percentage get a full box, and the other rows only get top and/or bottom lines.
            BorderSide[] additionalBorders = {BorderSide.Bottom, BorderSide.All, BorderSide.Bottom, BorderSide.All, BorderSide.All, 
                BorderSide.All, BorderSide.Bottom, BorderSide.Top | BorderSide.Bottom, BorderSide.Bottom, BorderSide.All, 
                BorderSide.All, BorderSide.All, BorderSide.Top | BorderSide.Bottom, BorderSide.All};

            // Newly calculated rows
            for (int i = 0; i < 14; i++) {
                // i=0 maps to form row 3 and i=13 maps to form row 16.
                int index = i + 3;

                PrintFormatObject fontInfo = _layout.FontInfoTitle;
                string colBValue = colBValues[i];
                string euro = "€";

                BorderSide opt = BorderSide.None;

                int[] colEuroBorders = new int[] { 3, 5, 10, 15 };
                // Rows 3, 5, 10 and 15 are subtotals. They get a bold title, bold B value and euro
                // sign through markup, and a bottom line. The markup works because InitCell
                // enables AllowMarkupText.
                if (colEuroBorders.Contains(index)) {
                    fontInfo = _layout.FontInfoTitleBold;
                    colBValue = "<b>" + colBValue + "</b>";
                    euro = "<b>€</b>";
                    opt = BorderSide.Bottom;
                }

                // The rows just above a subtotal (4, 9 and 14) and row 16 also get a bottom line,
                // so each subtotal block is separated from the rows around it.
                if (colEuroBorders.Any(el => el == (index + 1)) || (index == 16) || (index == 17))
                    opt = BorderSide.Bottom;

                XRTableRow row = InitTableRow(30, "row");
                // The seven widths add up to 1000. The euro cell and the value cell close with
                // left and right borders, so the B amount is boxed as one unit.
                row.Cells.AddRange(new XRTableCell[] {
                    InitCell("", index.ToString(), 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleRight, leftAndRightBorder),
                    InitCell("", titleRow[i], 350, fontInfo, 1, TextAlignment.MiddleLeft, opt),
                    InitCell("", aCol[i], 210, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleLeft, opt),
                    InitCell("", aColInput[i], 135, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, additionalBorders[i]),
                    InitCell("", "", 135, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, opt),
                    InitCell("", euro, 45, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.Left | opt),
                    InitCell("", colBValue, 90, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleRight, BorderSide.Right | opt)});
                table.Rows.Add(row);
            }

            // Row 17
            XRTableRow row17 = InitTableRow(40, "row");
            row17.Cells.AddRange(new XRTableCell[] {
                InitCell("", "17", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleRight, leftAndRightBorder),
                InitCell("", "Umlage von Kosten für:", 350, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom),
                InitCell("", "", 210, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleLeft, BorderSide.Bottom),
                InitCell("", "Umlage in % (U%)\nauf B15", 135, _layout.FontInfoTitleSmaller, 1, TextAlignment.MiddleCenter, BorderSide.All),
                InitCell("", "Umlage in €/Std\nbzw U% x B15", 135, _layout.FontInfoTitleSmaller, 1, TextAlignment.MiddleCenter, BorderSide.Bottom),
                InitCell("", colBValues[14], 135, _layout.FontInfoTitleItalic, 4, TextAlignment.MiddleLeft, leftAndRightBorder)});
            table.Rows.Add(row17);

            // Rows 17a to 17c are cost allocation lines with empty description and percentage
            // cells. Only their B value comes from the data list, at entries 15, 16 and 17.
            string[] index17 = {"17a", "17b", "17c"};
            for (int i = 0; i < 3; i++) {
                BorderSide opt = leftAndRightBorder;
                // Only 17c gets a bottom line, which closes the allocation block.
                if (i == 2) opt = leftAndRightBorder | BorderSide.Bottom;

                XRTableRow row = InitTableRow(30, "row");
                row.Cells.AddRange(new XRTableCell[] {
                    InitCell("", index17[i], 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter, leftAndRightBorder),
                    InitCell("", "", 560, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, opt),
                    InitCell("", "", 135, _layout.FontInfoTitleSmaller, 1, TextAlignment.MiddleCenter, opt),
                    InitCell("", "", 135, _layout.FontInfoTitleSmaller, 1, TextAlignment.MiddleCenter, opt),
                    InitCell("", colBValues[i + 15], 135, _layout.FontInfoTitle, 4, TextAlignment.MiddleLeft, opt)});
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Appends the final rows: the costs in row 18, total personnel costs in row 19, the K2
        /// surcharge split over two table rows, prices in row 21 and the average wage price in row
        /// 22. Their values come from K3ReportingColB entries 18 to 22.
        /// </summary>
        private void PrintRow18To22(XRTable table) {
            List<string> colBValues = _additionalData.K3ReportingColB;

            BorderSide leftAndRightBorder = BorderSide.Left | BorderSide.Right;
            BorderSide topAndBottomBorder = BorderSide.Top | BorderSide.Bottom;

            // Row 18
            XRTableRow row18 = InitTableRow(30, "row");
            // The column A cell of row 18 stays empty, and only the B sum is printed from the data
            // list.
            row18.Cells.AddRange(new XRTableCell[] {
                InitCell("", "18", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter, leftAndRightBorder),
                InitCell("", "<b>Kosten</b> (Umlagen Spalte A bzw Personal Spalte B)", 425, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom | BorderSide.Left),
                InitCell("", "ΣA17i bzw Σ B15 und B16", 270, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleLeft, BorderSide.Right | BorderSide.Bottom),
                InitCell("", "", 135, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All), 
                InitCell("", colBValues[18], 135, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All) });

            // Row 19
            XRTableRow row19 = InitTableRow(30, "row");
            // The total in row 19 spans 270 width units and puts the euro sign and value in one
            // bold markup string.
            row19.Cells.AddRange(new XRTableCell[] {
                InitCell("", "19", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter, leftAndRightBorder),
                InitCell("", "Personalkosten gesamt", 560, _layout.FontInfoTitleBold, 1, TextAlignment.MiddleLeft, BorderSide.All),  
                InitCell("", "Σ A18 u B18", 135, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.Right | BorderSide.Bottom),  
                InitCell("", "<b>€       " + colBValues[19] + "</b>", 270, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.All) }); 

            // Row 20
            XRTableRow row20 = InitTableRow(30, "row");
            // The row number and title use RowSpan 2 and share the space with row20New. In this
            // row, the right side only carries the headings "in % auf A18" and "in % auf B18".
            row20.Cells.AddRange(new XRTableCell[] {
                InitCell("", "20", 35, _layout.FontInfoItalicSmall, 2, TextAlignment.MiddleCenter, leftAndRightBorder),
                InitCell("", "Gesamtzuschlag gemäß Formblatt K2", 425, _layout.FontInfoTitle, 2, TextAlignment.MiddleLeft, BorderSide.All), // Downwards merged
                InitCell("", "in % auf A18", 135, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.All), 
                InitCell("", "in % auf B18", 135, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.All), 
                InitCell("", "", 270, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All) }); 

            // This row carries the surcharge percentage under the B18 heading and the resulting
            // euro amount from entry 20. Its placeholder cells take the space covered by the
            // merged cells above.
            XRTableRow row20New = InitTableRow(30, "row");
            row20New.Cells.AddRange(new XRTableCell[] {
                InitCell("", "", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleLeft, BorderSide.All),
                InitCell("", "", 425, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.All), // Upwards merged
                InitCell("", "", 135, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All), 
                InitCell("", _additionalData.L20GesamtzuschlagGemass + "%", 135, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.All), 
                InitCell("", "", 135, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All), 
                InitCell("", "€", 45, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, topAndBottomBorder | BorderSide.Left), 
                InitCell("", colBValues[20], 90, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, topAndBottomBorder | BorderSide.Right) }); 
             
            // Row 21
            XRTableRow row21 = InitTableRow(30, "row");
            // The euro sign and the value are split into two cells, 45 and 90 wide, that share top
            // and bottom borders so they read as one boxed B amount.
            row21.Cells.AddRange(new XRTableCell[] {
                InitCell("", "21", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter, leftAndRightBorder),
                InitCell("", "<b>Preise</b> (Umlagen Spalte A bzw Personal Spalte B)", 425, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Bottom | BorderSide.Left), 
                InitCell("", "Σ A18 u A20 bzw Σ B18 u B20", 270, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.Right | BorderSide.Bottom), 
                InitCell("", "", 135, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, BorderSide.All), 
                InitCell("", "<b>€</b>", 45, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, topAndBottomBorder | BorderSide.Left), 
                InitCell("", "<b>" + colBValues[21] + "</b>", 90, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, topAndBottomBorder | BorderSide.Right) }); 

            // Row 22
            XRTableRow row22 = InitTableRow(30, "row");
            row22.Cells.AddRange(new XRTableCell[] {
                InitCell("", "22", 35, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter, leftAndRightBorder | BorderSide.Bottom),
                InitCell("", "Personalkosten gesamt (Mittellohnpreis)", 560, _layout.FontInfoTitleBold, 1, TextAlignment.MiddleLeft, BorderSide.All), 
                InitCell("", "Σ A21 u B21", 135, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.All), 
                InitCell("", "<b>€       " + colBValues[22] + "</b>", 270, _layout.FontInfoTitleItalic, 1, TextAlignment.MiddleCenter, BorderSide.All) }); 

            // This order is the printed order. row20New has to follow row20 directly so that the
            // RowSpan-2 cells merge correctly.
            table.Rows.AddRange(new [] { row18, row19, row20, row20New, row21, row22 });
        }

        /// <summary>
        /// Builds the detail band table with a height of the content row height times the number of
        /// Lohn lines. For example, a height of 20 and 5 lines give 100. No rows are added between
        /// BeginInit and EndInit.
        /// </summary>
        private XRTable InitTableContent() {
            int totalHeight = _layout.HeightContentRow * _lohnLines.Count;
            XRTable ret = InitTable(new Size(_layout.WorkspaceWidth, totalHeight));
            ret.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right | BorderSide.Bottom; 

            ret.BeginInit();
            ret.EndInit();

            return ret;
        }

        /// <summary>
        /// Wraps InitTableCell and then sets the alignment, borders and RowSpan of each cell.
        /// Multiline allows "\n" breaks, and AllowMarkupText makes the "&lt;b&gt;" tags in the cell
        /// texts print as bold. Any cell added later therefore interprets angle brackets in its
        /// data as markup.
        /// </summary>
        private XRTableCell InitCell(string name, string title, int colWidth, PrintFormatObject fontInfo, int rowSpan = 1, 
            TextAlignment alignment = TextAlignment.MiddleLeft, BorderSide borders = BorderSide.All) {

            // MiddleLeft is only the starting value here; it is always replaced by the alignment
            // argument in the next step.
            XRTableCell cell = InitTableCell(name, title, colWidth, fontInfo, TextAlignment.MiddleLeft);
            cell.TextAlignment = alignment;
            cell.Multiline = true;
            cell.AllowMarkupText = true;
            cell.RowSpan = rowSpan;
            cell.Borders = borders;

            return cell;
        }
        
        /// <summary>
        /// Puts a borderless XRCheckBox, 20 high and as wide as the column, at the top of a cell
        /// that does not grow or shrink. In the 30-high header rows, the box therefore sits at the
        /// top and not in the middle. The checked state is fixed when the report is built and is
        /// not bound to data.
        /// </summary>
        private static XRTableCell InitCheckboxCell(bool isChecked, int colWidth, BorderSide borders) {
            XRTableCell ret = new XRTableCell {
                WidthF = colWidth,
                Borders = borders,
                TextAlignment = TextAlignment.MiddleCenter
            };

            XRCheckBox checkBox = new XRCheckBox {
                Checked = isChecked,
                BoundsF = new RectangleF(0, 0, colWidth, 20),
                AnchorVertical = VerticalAnchorStyles.Top,
                AnchorHorizontal = HorizontalAnchorStyles.None,
                CanShrink = false,
                CanGrow = false,
                Borders = BorderSide.None
            };

            ret.Controls.Add(checkBox);

            return ret;
        }
    }
}
