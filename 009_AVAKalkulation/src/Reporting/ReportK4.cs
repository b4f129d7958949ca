/*
 * Builds a printable DevExpress report that lists material prices line by line, with a framed
 * heading table above a data table that has one row per entry. The constructor stores the layout
 * parameters and the print header data, and InitializeReport stores the report data before handing
 * over to the base class. InitMainReport then assembles one detail report band. Its group header
 * holds the table from InitTableHeader, and its detail band holds the table from InitTableContent.
 * Both table builders read all three fields and create every cell through InitCell, so the data
 * must arrive through InitializeReport before the bands are built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.MainReports;
using AVAKalkulation.Reporting.DataTypes;
using AVAKalkulation.Reporting.Layout;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace AVAKalkulation.Reporting;

/// <summary>
/// Erzeugt den Bericht "K4 Materialpreise" aus den gegebenen Daten
/// </summary>
[DesignerCategory("")]
public class ReportK4 : ReportSingle
{
    #region fields

    /// <summary>
    /// Supplies every width, height and font used below, so header and content columns line up only
    /// as long as these values stay consistent.
    /// </summary>
    private LayoutParamsK4 _layout; // dedicated layout parameters

    /// <summary>
    /// Source of the project, company, print date, the two reference values and the price
    /// information printed in the first three header rows.
    /// </summary>
    private CalcPrintHeaderData _printHeader;

    /// <summary>
    /// Stays null until InitializeReport receives a first argument, and InitMainReport builds no
    /// table while it is null.
    /// </summary>
    private K4ReportingData _reportingData;

    #endregion fields

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="ReportK4"/> Klasse, 
    /// indem notwendige Metadaten übergeben werden.
    /// </summary>
    /// <param name="hd">Beinhaltet Parameter, welche im Seitenkopf dargestellt werden. 
    /// Dazu zählen Projekt- und Firmendetails.</param>
    /// <param name="layout">Beinhaltet Layoutinformationen</param>
    /// <param name="cp">Beinhaltet individuelle Metadaten zur Kalkulation wie etwa die Bezeichnung des Projekts oder die Bezeichnung des Unternehmens.</param>
    public
    ReportK4(HeaderData hd, LayoutParamsK4 layout, CalcPrintHeaderData cp) : base(hd)
    {
        // Both references are kept as given and read later when the tables are built, so they must
        // not be null by then.
        _layout = layout;
        _printHeader = cp;
    }

    #region init

    /// <summary>
    /// Holt das Reporting Datenobjekt ab bzw. ruft das Baseimplementierung auf.
    /// </summary>
    /// <param name="args">Argumente zur Initialisierung des Berichts</param>
    public override void InitializeReport(params object[] args)
    {
        // With no arguments the field keeps its previous value, which is null on a fresh instance.
        // A first argument of another type makes the cast throw an InvalidCastException, while a
        // null first argument leaves the field null.
        if (args.Length > 0)
            _reportingData = (K4ReportingData)args[0];

        // The field is assigned before the base call, so it is already set for whatever the base
        // initialisation runs.
        base.InitializeReport(args);
    }

    /// <summary>
    /// Datenfelder des Berichts um Berichteigene Felder erweitern
    /// </summary>
    protected override void InitReportFields()
    {
        // Base fields are set first and the name afterwards, so this title replaces any name the
        // base assigns; the header table later prints Name in its top-left cell.
        base.InitReportFields();

        Name = "K4 Materialpreise";
    }

    /// <summary>
    /// Die Haupteinheit des Berichts in der die gesamten Hauptdaten dargestellt werden.
    /// </summary>
    protected override void InitMainReport()
    {
        // The base content is added even when there is no data; the early return only skips the K4
        // tables.
        base.InitMainReport();
        if (_reportingData is null) return;

        // Bericht
        var rpt = AvaReport.InitDetailReportBand("", null, true);

        // Seitenkopf
        var hdr = AvaReport.InitGroupHeader();
        // The heading table goes into the group header rather than a page header, because
        // InitHeader is left empty.
        hdr.Controls.Add(InitTableHeader());
        // Fixed band height, independent of the table height computed in InitTableHeader.
        hdr.HeightF = 60f;

        // Inhalt
        var dtl = AvaReport.InitDetailBand();
        // Builds one row per data line, so the detail band receives all lines at once inside a
        // single table.
        XRTable tblDtl = InitTableContent();
        dtl.Controls.Add(tblDtl);

        // Header before detail, so the column titles appear above the data rows in the detail
        // report band.
        rpt.Controls.AddRange(hdr, dtl);
        Bands.Add(rpt);
    }

    /// <summary>
    /// Der Seitenkopf wird in dieser Klasse nicht genutzt.
    /// </summary>
    protected override void InitHeader()
    {
    }

    /// <summary>
    /// Initialisiert die Kopftabelle des Berichts mit den Spaltentiteln.
    /// </summary>
    /// <returns>erzeugt und gibt ein XRTable Object mit formatierten Kopfdaten zurück</returns>
    private XRTable InitTableHeader()
    {
        // Both values only feed the overall table size; each row below sets its own height
        // explicitly.
        int rowHeight = _layout.HeightHeaderRow;
        int rowCount = _layout.HeaderRowCount;

        // Border sets that leave out one side. border1 leaves the bottom open, and border2 and
        // border3 leave out the right and left sides so the creation-date label and its value read
        // as one box.
        BorderSide border1 = BorderSide.Left | BorderSide.Top | BorderSide.Right;
        BorderSide border2 = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
        BorderSide border3 = BorderSide.Top | BorderSide.Right | BorderSide.Bottom;

        // Table height is the layout row height times the row count plus 150; for example, 20 and
        // 5 give 250.
        var tbl = InitTable(new Size(_layout.WorkspaceWidth, rowHeight * rowCount + 150));
        tbl.Borders = BorderSide.All;
        // Rows are added between BeginInit and EndInit, which bracket the whole construction of
        // the table.
        tbl.BeginInit();

        // rows for table header
        var r1 = InitTableRow(30, "headerRow1");
        // Title row: the widths 130, 720 and 100 add up to 950, the same total as rows 2 and 3.
        // The page number is taken from the data as text when the table is built.
        r1.Cells.AddRange(InitCell("", Name, 130, _layout.FontInfoBigTitle, 1, TextAlignment.MiddleLeft),
            InitCell("", "Projekt: " + _printHeader.Projekt, 720, _layout.FontInfo, 1, TextAlignment.MiddleLeft),
            InitCell("seite", "Seite: " + _reportingData.PageNumber, 100, _layout.FontInfoTitle, 1, TextAlignment.MiddleLeft));
        var r2 = InitTableRow(30, "headerRow2");
        // The first three cells have a row span of 2 and so also cover the third row. The rest of
        // this row adds up to 146+138+100+120, which the third row matches with 146, 138 and one
        // 220 cell.
        r2.Cells.AddRange(InitCell("", "", 20, _layout.FontInfoTitle, 2, TextAlignment.MiddleLeft),
            InitCell("", "Unternehmen ", 150, _layout.FontInfoTitle, 2, TextAlignment.TopLeft, BorderSide.Left | BorderSide.Bottom),
            InitCell("", _printHeader.Unternehmen, 276, _layout.FontInfoItalicTitle, 2, TextAlignment.TopRight, BorderSide.Right | BorderSide.Bottom),
            InitCell("", "Gz UN:", 146, _layout.FontInfoTitle, 1, TextAlignment.TopLeft, BorderSide.Left),
            InitCell("", "Gz AG:", 138, _layout.FontInfoTitle, 1, TextAlignment.TopLeft, BorderSide.Left),
            InitCell("", "Erstellt am: ", 100, _layout.FontInfoTitle, 1, TextAlignment.TopLeft, border2),
            InitCell("", _printHeader.Druckdatum.ToShortDateString(), 120, _layout.FontInfoItalicTitle, 1, TextAlignment.TopRight, border3));

        // The three empty cells sit under the cells of the row above that span two rows. The last
        // cell, 220 wide, spans the width of the creation-date label and value (100 + 120) and
        // keeps the default centred alignment and full borders.
        var r3 = InitTableRow(30, "headerRow3");
        r3.Cells.AddRange(InitCell("", "", 20, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "", 150, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "", 276, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", _printHeader.GzUn, 146, _layout.FontInfoTitle, 1, TextAlignment.TopLeft, BorderSide.Left | BorderSide.Bottom),
            InitCell("", _printHeader.GzAg, 138, _layout.FontInfoTitle, 1, TextAlignment.TopLeft, BorderSide.Left | BorderSide.Bottom),
            InitCell("", _printHeader.Preisinformation, 220, _layout.FontInfoTitle));
        // Column-title row with 13 cells against 17 in the rows below. Nr and Materialbezeichnung
        // span three rows, and each surcharge title is WidthColRegular + WidthColSmall wide so
        // that it sits over one percentage column and one amount column.
        var r4 = InitTableRow(80, "headerRow4");
        r4.Cells.AddRange(InitCell("", "Nr", _layout.WidthColA, _layout.FontInfoTitle, 3, TextAlignment.MiddleCenter),
            InitCell("", "Materialbezeichnung\nPreisquelle", _layout.WidthColB, _layout.FontInfoTitle, 3, TextAlignment.MiddleCenter),
            InitCell("", "Ein-\nheit", _layout.WidthColC, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "Preis ab\nLieferer", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "Trans-\nportkosten", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "Material-\nkosten\nfrei Bau", _layout.WidthColRegular, _layout.FontInfoBoldTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "Material-\ngemeinkosten", _layout.WidthColRegular + _layout.WidthColSmall, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "Ladearbeit und\nManipulation", _layout.WidthColRegular + _layout.WidthColSmall, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "Nebenmaterial", _layout.WidthColRegular + _layout.WidthColSmall, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "Verlust", _layout.WidthColRegular + _layout.WidthColSmall, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "Material-\nkosten", _layout.WidthColRegular, _layout.FontInfoBoldTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "Gesamt-\nzuschlag\ngemäß K2", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "Material-\npreis", _layout.WidthColRegular, _layout.FontInfoBoldTitle, 1, TextAlignment.MiddleCenter)
        );
        // Unit row: the empty A and B cells fill the space under the spanning titles, and border1
        // leaves each cell open at the bottom. The P percentage here is WidthColRegular, not
        // WidthColSmall, matching column P in the letter row.
        var r5 = InitTableRow(40, "headerRow5");
        r5.Cells.AddRange(InitCell("", "", _layout.WidthColA, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "", _layout.WidthColB, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "EH", _layout.WidthColC, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "Betrag / EH", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "Betrag / EH", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "Betrag / EH", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "%", _layout.WidthColSmall, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "Betrag / EH", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "%", _layout.WidthColSmall, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "Betrag / EH", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "%", _layout.WidthColSmall, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "Betrag / EH", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "%", _layout.WidthColSmall, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "Betrag / EH", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "Betrag / EH", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "%", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1),
            InitCell("", "Betrag / EH", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter, border1, Color.LightGray));
        // Formula row that prints how each column relates to the lettered columns of the next row,
        // for example F = D + E and Q = O + O * P / 100. These are printed labels only: with D =
        // 10 and E = 2, F reads 12, and G = 10 % gives H = 1.2. This class computes none of these
        // values itself.
        var r6 = InitTableRow(40, "headerRow5");
        r6.Cells.AddRange(InitCell("", "", _layout.WidthColA, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "", _layout.WidthColB, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "", _layout.WidthColC, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "", _layout.WidthColRegular, _layout.FontInfoTitle, 1, TextAlignment.MiddleCenter),
            InitCell("", "D + E", _layout.WidthColRegular, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter),
            InitCell("", "auf F", _layout.WidthColSmall, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter),
            InitCell("", "F * G / 100", _layout.WidthColRegular, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter),
            InitCell("", "auf F", _layout.WidthColSmall, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter),
            InitCell("", "F * I / 100", _layout.WidthColRegular, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter),
            InitCell("", "auf F", _layout.WidthColSmall, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter),
            InitCell("", "F * K / 100", _layout.WidthColRegular, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter),
            InitCell("", "auf F", _layout.WidthColSmall, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter),
            InitCell("", "(F + H + J + L)\n* M / 100", _layout.WidthColRegular, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter),
            InitCell("", "F + H + J + L + N", _layout.WidthColRegular, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter),
            InitCell("", "auf O", _layout.WidthColRegular, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter),
            InitCell("", "O + O * P / \n100", _layout.WidthColRegular, _layout.FontInfoItalicSmall, 1, TextAlignment.MiddleCenter, BorderSide.All, Color.LightGray));
        // Letter row whose cell names "a" to "q" are also used for the content cells. The 17
        // widths here must stay in the same order as the content row for the columns to align.
        var r7 = InitTableRow(30, "headerRow6");
        r7.Cells.AddRange(InitCell("a", "A", _layout.WidthColA, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("b", "B", _layout.WidthColB, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("c", "C", _layout.WidthColC, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("d", "D", _layout.WidthColRegular, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("e", "E", _layout.WidthColRegular, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("f", "F", _layout.WidthColRegular, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("g", "G", _layout.WidthColSmall, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("h", "H", _layout.WidthColRegular, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("i", "I", _layout.WidthColSmall, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("j", "J", _layout.WidthColRegular, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("k", "K", _layout.WidthColSmall, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("l", "L", _layout.WidthColRegular, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("m", "M", _layout.WidthColSmall, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("n", "N", _layout.WidthColRegular, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("o", "O", _layout.WidthColRegular, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("p", "P", _layout.WidthColRegular, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter),
            InitCell("q", "Q", _layout.WidthColRegular, _layout.FontInfoItalicTitle, 1, TextAlignment.MiddleCenter, BorderSide.All, Color.LightGray));
        // The order of the arguments fixes the top-to-bottom order of the rows, and the rows that
        // span others rely on it.
        tbl.Rows.AddRange(r1, r2, r3, r4, r5, r6, r7);
        // Closes the BeginInit above, after every row has been added.
        tbl.EndInit();
        return tbl;
    }
    /// <summary>
    /// Daten Tabelle des Berichts.
    /// </summary>
    /// <returns>erzeugt und gibt ein XRTable Objekt mit formatierten Daten zurück</returns>
    private XRTable InitTableContent()
    {
        // Height is one content row per data line; for example, 12 × 25 lines gives 300. An empty
        // Lines collection gives a table with height 0 and no rows, and a null collection throws a
        // NullReferenceException here.
        var tbl = InitTable(new Size(_layout.WorkspaceWidth, _layout.HeightContentRow * _reportingData.Lines.Count));
        tbl.Borders = BorderSide.All;
        tbl.BeginInit();
        // Rows follow the order of Lines exactly, with no sorting or filtering.
        foreach (var data in _reportingData.Lines)
        {
            // Every content row gets the same name and the same fixed height from the layout.
            var r = InitTableRow(_layout.HeightContentRow, "Row");
            // Number, name and unit keep the default centred alignment, while amounts are
            // right-aligned. Percentage columns get "%" appended by string concatenation, so a
            // null value shows only the percent sign. Column Q repeats the light grey background
            // of the header's final-price column.
            r.Cells.AddRange(InitCell("a", data.ZaNr, _layout.WidthColA, _layout.FontInfoItalicTitle),
                InitCell("b", data.ZbName, _layout.WidthColB, _layout.FontInfoContent),
                InitCell("c", data.ZcEinheit, _layout.WidthColC, _layout.FontInfoContent),
                InitCell("d", data.ZdPreisAbLieferer, _layout.WidthColRegular, _layout.FontInfoContent, 1, TextAlignment.MiddleRight),
                InitCell("e", data.ZeTransportkosten, _layout.WidthColRegular, _layout.FontInfoContent, 1, TextAlignment.MiddleRight),
                InitCell("f", data.ZfMaterialkostenFreiBau, _layout.WidthColRegular, _layout.FontInfoContent, 1, TextAlignment.MiddleRight),
                InitCell("g", data.ZgZuschlagMaterialgemeinkosten + "%", _layout.WidthColSmall, _layout.FontInfoContent),
                InitCell("h", data.ZhZuschlagMaterialgemeinkostenOnBase, _layout.WidthColRegular, _layout.FontInfoContent, 1, TextAlignment.MiddleRight),
                InitCell("i", data.ZiZuschlagLadearbeitManipulation + "%", _layout.WidthColSmall, _layout.FontInfoContent),
                InitCell("j", data.ZjZuschlagLadearbeitManipulationOnBase, _layout.WidthColRegular, _layout.FontInfoContent, 1, TextAlignment.MiddleRight),
                InitCell("k", data.ZkZuschlagNebenmaterial + "%", _layout.WidthColSmall, _layout.FontInfoContent),
                InitCell("l", data.ZlZuschlagNebenmaterialOnBase, _layout.WidthColRegular, _layout.FontInfoContent, 1, TextAlignment.MiddleRight),
                InitCell("m", data.ZmZuschlagVerlust + "%", _layout.WidthColSmall, _layout.FontInfoContent),
                InitCell("n", data.ZnZuschlagVerlustOnBase, _layout.WidthColRegular, _layout.FontInfoContent, 1, TextAlignment.MiddleRight),
                InitCell("o", data.ZoMaterialkosten, _layout.WidthColRegular, _layout.FontInfoContent, 1, TextAlignment.MiddleRight),
                InitCell("p", data.ZpZuschlag + "%", _layout.WidthColRegular, _layout.FontInfoContent),
                InitCell("q", data.ZqMaterialpreis, _layout.WidthColRegular, _layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.All, Color.LightGray)
            );
            // One table row per data line; no totals row is added.
            tbl.Rows.Add(r);
        }
        // Closes the BeginInit above, after every data row has been added.
        tbl.EndInit();
        return tbl;
    }
    /// <summary>
    /// Initialisiert ein XRTableCell mit dem gegebenen Text und notwendigen Metadaten.
    /// </summary>
    /// <param name="name">Dieser Parameter bestimmt wie die nun instantiierte Zelle im XRDesigner bezeichnet wird.</param>
    /// <param name="title">Dieser Parameter bestimmt den tatsächlichen Text, der in der Zelle im Bericht angezeigt wird.</param>
    /// <param name="colWidth">Dieser Parameter bestimmt die Spaltenbreite.</param>
    /// <param name="fontInfo">Dieser Parameter bestimmt die Schriftgröße und -attribut von title.</param>
    /// <param name="rowSpan">Dieser Parameter bestimmt die Zeilenspanne/LängeHöhe</param>
    /// <param name="alignment">Dieser Parameter bestimmt die vertikale und horizontale Ausrichtung des Textes, welcher in der Zelle dargestellt wird.</param>
    /// <param name="borders">Dieser Parameter bestimmt die Rahmen der Zelle (Oben, Links, Rechts, Unten, Alles, Nichts). Enums.</param>
    /// <param name="backColor">Dieser Parameter bestimmt die Hintergrundfarbe der Zelle</param>
    /// <returns>Gibt die instantiierte Zelle zurück</returns>
    private XRTableCell InitCell(string name, string title, int colWidth, PrintFormatObject fontInfo, int rowSpan = 1
        , TextAlignment alignment = TextAlignment.MiddleCenter, BorderSide borders = BorderSide.All, Color? backColor = null)
    {
        // The alignment handed to InitTableCell is always MiddleLeft, and it is replaced on the
        // next line, so the alignment parameter is what the cell finally shows.
        var cell = InitTableCell(name, title, colWidth, fontInfo, TextAlignment.MiddleLeft);
        cell.TextAlignment = alignment;
        // Needed so that the "\n" breaks in the header titles, such as in "Ein-\nheit", appear as
        // separate lines.
        cell.Multiline = true;
        // Lets DevExpress read markup tags inside the cell text as formatting instead of printing
        // them literally.
        cell.AllowMarkupText = true;
        // Values above 1 make the cell cover the cells at the same position in the following rows,
        // which is why those rows carry empty placeholder cells.
        cell.RowSpan = rowSpan;
        cell.Borders = borders;
        // The colour parameter is nullable because a Color cannot be a compile-time default; a
        // missing colour falls back to white.
        cell.BackColor = backColor ?? Color.White;

        return cell;
    }

    #endregion init
}
