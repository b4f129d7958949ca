/*
 * Builds the printed K2 sheet ("Gesamtzuschläge") as a DevExpress report: a multi-row header table
 * followed by one table row per surcharge carrier. The constructor stores the layout parameters
 * and the print header data. InitializeReport takes the K2ReportingData from its first argument.
 * InitMainReport then assembles a DetailReportBand: its group header holds the header table and
 * its detail band holds the content table. Both tables are built cell by cell through InitCell
 * from the same LayoutParamsK2 width properties, so the eighteen lettered columns A to R line up
 * between header and body; without data, InitMainReport adds no K2 bands.
 */
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.MainReports;
using AVAKalkulation.Reporting.DataTypes;
using AVAKalkulation.Reporting.Layout;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using System.Drawing;

namespace AVAKalkulation.Reporting
{
  /// <summary>
  /// An empty designer category keeps Visual Studio from opening the class in a component designer,
  /// since its bands are built in code below.
  /// </summary>
  [DesignerCategory("")]
  public class ReportK2 : ReportSingle
  {
    /// <summary>
    /// Supplies widths, fonts and heights for every table; both table builders read it again at
    /// build time, not only through the width fields below.
    /// </summary>
    private readonly LayoutParamsK2 _layout;
    /// <summary>
    /// Holds the lines for the content rows and the page number. It is null until InitializeReport
    /// receives an argument, and InitMainReport builds no tables while it stays null.
    /// </summary>
    private K2ReportingData _k2Data;

    // Column width fields
    private readonly int _nrColWidth;
    /// <summary>
    /// These readonly widths are copied from _layout once, in the constructor. The builders below
    /// read _layout directly, except for the Nr cell of header row 2, so a width changed on the
    /// layout object after construction reaches the tables but not these fields.
    /// </summary>
    private readonly int _zuschlagstraegerColWidth;
    private readonly int _basisColWidth;
    private readonly int _zFColWidth;
    private readonly int _bFGeschaeftsColWidth;
    private readonly int _zFGeschaeftsColWidth;
    private readonly int _bFFinanzierungsColWidth;
    private readonly int _zFFinanzierungsColWidth;
    private readonly int _bFWagnisColWidth;
    private readonly int _zFWagnisColWidth;
    private readonly int _zFGewinnColWidth;
    private readonly int _basisGesamtColWidth;
    private readonly int _gesamtzuschlagColWidth;

    /// <summary>
    /// Print header values shown in the upper header rows: project, company, print date, the two Gz
    /// figures and the price information text.
    /// </summary>
    private readonly CalcPrintHeaderData _cp;

    /// <summary>
    /// Constructor
    /// </summary>
    public ReportK2(HeaderData hd, LayoutParamsK2 layout, CalcPrintHeaderData cp)
      : base(hd)
    {
      // Layout and header data are stored as given with no null check; a null layout fails a few
      // lines below, when the widths are copied from it.
      _layout = layout;
      _cp = cp;

      // Initialize column width fields
      _nrColWidth = _layout.WidthColNr;
      _zuschlagstraegerColWidth = _layout.WidthColZuschlagstrager;
      _basisColWidth = _layout.WidthColBasis;
      _zFColWidth = _layout.WidthColZuschlagFur;
      _bFGeschaeftsColWidth = _layout.WidthColBasisFurGeschafts;
      _zFGeschaeftsColWidth = _layout.WidthColZuschlagFurGeschafts;
      _bFFinanzierungsColWidth = _layout.WidthColBasisFurFinanzierungs;
      _zFFinanzierungsColWidth = _layout.WidthColZuschlagFurFinanzierungs;
      _bFWagnisColWidth = _layout.WidthColBasisFurWagnis;
      _zFWagnisColWidth = _layout.WidthColZuschlagFurWagnis;
      _zFGewinnColWidth = _layout.WidthColZuschlagFurGewinn;
      _basisGesamtColWidth = _layout.WidthColBasisGesamtzuschlag;
      _gesamtzuschlagColWidth = _layout.WidthColGesamtzuschlag;
    }

    /// <summary>
    /// Initialize Report
    /// </summary>
    public override void InitializeReport(params object[] args)
    {
      // Only the first argument is used, and it must be a K2ReportingData or the cast throws
      // InvalidCastException. A null first argument sets _k2Data to null; with no arguments,
      // _k2Data keeps whatever value it already had.
      if (args.Length > 0)
        _k2Data = (K2ReportingData)args[0];

      // The field is set before the arguments go on to the base, so any band building started from
      // there already sees the new data.
      base.InitializeReport(args);
    }

    #region InitReport
    /// <summary>
    /// Initializes the Report with Fields (Settings)
    /// </summary>
    protected override void InitReportFields()
    {
      base.InitReportFields();
      // The report Name comes from the resource table in the first print language, while the big
      // title cell in the header table uses a fixed German text.
      Name = Resource.GetString("Title_Gesamtzuschlaege", PrintResourceLanguage.First); // K2 Gesamtzuschläge
    }

    /// <summary>
    /// Add header
    /// </summary>
    protected override void InitHeader()
    {
    }

    /// <summary>
    /// Adds one DetailReportBand with a group header holding the column header table and a detail
    /// band holding the content table. The base bands are set up first, and the K2 part is skipped
    /// when no data was supplied.
    /// </summary>
    protected override void InitMainReport()
    {
      base.InitMainReport();

      // Both builders dereference _k2Data (PageNumber in the header, Lines in the body), so
      // returning here leaves only what the base set up.
      if (_k2Data == null)
        return;

      DetailReportBand detailReportBand = InitDetailReportBand();

      // Group header band with table header
      var groupHeaderBand = InitGroupHeader();
      // InitHeader adds nothing, so this table is the only header content the class itself
      // supplies; it sits in the group header above the detail rows.
      groupHeaderBand.Controls.Add(InitTableHeader());
      // The band height is fixed at 60 after the table is added; the table's own size comes from
      // the layout in InitTableHeader.
      groupHeaderBand.HeightF = 60;

      // Detail band with main K2 table
      var detailBand = InitDetailBand();
      // All K2 lines go into a single table, so every row shares the column widths used by the
      // header.
      var dataTable = InitTableContent();

      detailBand.Controls.Add(dataTable);


      // Both bands belong to the detail report band, which is then added to the report's own band
      // collection.
      detailReportBand.Controls.AddRange([groupHeaderBand, detailBand]);

      Bands.Add(detailReportBand);

    }

    /// <summary>
    /// Builds the seven-row header table: title row, company and date rows, column titles, a unit
    /// row (%-Wert or %-Satz), a formula legend and the column letters A to R. Rows join the table
    /// only in the final AddRange, so a new row must be added there as well as built.
    /// </summary>
    private XRTable InitTableHeader()
    {
      // The height derives from the layout. For example, with HeightHeaderRow 20 and
      // HeaderRowCount 3 it is 20 * 3 * 2 + 120 = 240, while the rows below carry their own
      // heights of 30, 30, 20, 60, 20, 20 and 20.
      int tableHeight = _layout.HeightHeaderRow * _layout.HeaderRowCount * 2 + 120;


      // Each data column reads the same layout property here and in InitTableContent, which is
      // what keeps header and body columns aligned.
      int colNrWidth = _layout.WidthColNr;
      int colZSchlagWidth = _layout.WidthColZuschlagstrager;
      int colBasisWidth = _layout.WidthColBasis;
      int colZuschlagFuerWidth = _layout.WidthColZuschlagFur;
      int colBasisFuerGeschWidth = _layout.WidthColBasisFurGeschafts;
      int colZuschlagFuerGeschWidth = _layout.WidthColZuschlagFurGeschafts;
      int colBasisFuerFinWidth = _layout.WidthColBasisFurFinanzierungs;
      int colZuschlagFuerFinWidth = _layout.WidthColZuschlagFurFinanzierungs;
      int colBasisFuerWagWidth = _layout.WidthColBasisFurWagnis;
      int colZuschlagFuerWagWidth = _layout.WidthColZuschlagFurWagnis;
      int colZuschlagFuerGewinnWidth = _layout.WidthColZuschlagFurGewinn;
      int colBasisGesamZWidth = _layout.WidthColBasisGesamtzuschlag;
      int colGesamtzuschlagWidth = _layout.WidthColGesamtzuschlag;
      // The Gz UN, Gz AG and Erstellt-am widths apply only to the company and date rows at the
      // top.
      int colGzUN = _layout.WidthColGzUN;
      int colGzAG = _layout.WidthColGzAG;
      int colErstelltAm = _layout.WidthColErstelltAm;


      // Height of the first two header rows.
      int minHeit = 30;

      // Cells using this border draw left, top and right edges but no bottom line of their own.
      // The unit row uses it, and the legend row below, drawn with all sides, supplies the line
      // underneath.
      BorderSide normalBorder = BorderSide.Left | BorderSide.Top | BorderSide.Right;


      // The table spans the full workspace width and gets all four outer borders.
      XRTable headerTable = InitTable(new Size(_layout.WorkspaceWidth, tableHeight));
      headerTable.Borders = normalBorder | BorderSide.Bottom;  
      // BeginInit and EndInit bracket the row building so the table applies its layout after all
      // rows and cells are in place.
      headerTable.BeginInit();
      // The upper four rows give their cells this empty name; the lower three rows name each cell
      // after its column letter instead.
      string bufferName = "";

      // Header row 1

      XRTableRow headerRow1 = InitTableRow(minHeit, "headerRow1");

      // Row 1 holds the fixed title, the project name and the page number taken from the K2 data,
      // so the page shown is the value stored in the data.
      XRTableCell projektHeader = InitCell(
        bufferName,
        $"K2 Gesamtzuschläge",
        _layout.WidthColBigTitle,
        _layout.FontInfoBigTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleLeft,
        borders: BorderSide.All);

      XRTableCell headerTextCell = InitCell(
        bufferName,
        $"Projekt: {_cp.Projekt}",
        _layout.WidthColProjekt,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleLeft,
        borders: BorderSide.All);

      XRTableCell spalteCell = InitCell(
        bufferName,
        $"Seite: {_k2Data.PageNumber}",
        _layout.WidthColSeite,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleLeft,
        borders: BorderSide.All);

      headerRow1.Cells.AddRange(projektHeader, headerTextCell, spalteCell);


      // Header row 2

      XRTableRow headerRow2 = InitTableRow(minHeit, "headerRow2");

      // Row 2 starts with an empty cell over the Nr column set to span two rows. Its width comes
      // from the field rather than the local copy; both were read from WidthColNr.
      XRTableCell nrSpaltenHeaderCell = InitCell(
        bufferName,
        $"",
        _nrColWidth,
        _layout.FontInfoTitle,
        rowSpan: 2,
        alignment: TextAlignment.MiddleLeft,
        borders: BorderSide.All);

      // The company label and value use the fixed widths 150 and 225. The blank cells under them
      // in row 3 use the same literals, so a change to one pair must be made to the other to keep
      // the vertical lines aligned.
      XRTableCell unOaHeaderCell1 = InitCell(
        bufferName,
        "Unternehmen ",
        150,
        _layout.FontInfoTitle,
        rowSpan: 2,
        alignment: TextAlignment.TopLeft,
        borders: BorderSide.Left | BorderSide.Bottom);

      // The company name is right-aligned in italics next to its label and also spans two rows.
      XRTableCell unternehmenCell = InitCell(
        bufferName,
        $"{_cp.Unternehmen}",
        225,
        _layout.FontInfoItalicTitle,
        rowSpan: 2,
        alignment: TextAlignment.TopRight,
        borders: BorderSide.Right | BorderSide.Bottom);

      // The Gz UN and Gz AG labels have only a left border; their values sit directly below in row
      // 3, in cells of the same layout width.
      XRTableCell gzUnHeaderCell = InitCell(
        bufferName,
        $"Gz UN: ",
        colGzUN,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.TopLeft,
        borders: BorderSide.Left);

      XRTableCell gzAgHeaderCell = InitCell(
        bufferName,
        $"Gz AG: ",
        colGzAG,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.TopLeft,
        borders: BorderSide.Left);

      // The date label and value together are 150 + 100 = 250 units wide. The price information
      // cell under them in row 3 takes WidthColErstelltAm, so the edges line up only when that
      // layout value is 250.
      XRTableCell erstelltHeaderCell = InitCell(
        bufferName,
        $"Erstellt am: ",
        150,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.TopLeft,
        borders: BorderSide.Left | BorderSide.Bottom);

      // The print date is formatted with ToShortDateString, so its form follows the current
      // culture of the printing thread.
      XRTableCell erstelltCell = InitCell(
        bufferName,
        $"{_cp.Druckdatum.ToShortDateString()}",
        100, 
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.TopRight,
        borders: BorderSide.Right | BorderSide.Bottom);


      headerRow2.Cells.AddRange(nrSpaltenHeaderCell, unOaHeaderCell1, unternehmenCell, gzUnHeaderCell, gzAgHeaderCell, erstelltHeaderCell, erstelltCell);


      // Header row 3

      XRTableRow headerRow3 = InitTableRow(20, "headerRow3");

      // Row 3 leaves the Nr, carrier and company areas blank, then prints the two Gz values and
      // the price information text.
      XRTableCell zeile3_nrSpalte = InitCell(
        bufferName,
        "",
        colNrWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell zeile3_sTraegerSpalte = InitCell(
        bufferName,
        "",
        150,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell zeile3_UnOrtAreaSpalte = InitCell(
        bufferName,
        "",
        225,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      // The Gz values are interpolated with no format specifier, each under its label from row 2.
      XRTableCell zeile3_gzUnSpalte = InitCell(
        bufferName,
        $"{_cp.GzUn}",
        colGzUN,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.TopLeft,
        borders: BorderSide.Left | BorderSide.Bottom);

      XRTableCell zeile3_gzAgSpalte = InitCell(
        bufferName,
        $"{_cp.GzAg}",
        colGzAG,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.TopLeft,
        borders: BorderSide.Left | BorderSide.Bottom);

      XRTableCell zeile3_erstelltSpalte = InitCell(
        bufferName,
        $"{_cp.Preisinformation}",
        colErstelltAm,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);


      headerRow3.Cells.AddRange(zeile3_nrSpalte, zeile3_sTraegerSpalte, zeile3_UnOrtAreaSpalte, zeile3_gzUnSpalte, zeile3_gzAgSpalte, zeile3_erstelltSpalte);


      // Row 4 holds the column titles. Nr. and Zuschlagsträger are set to span three rows,
      // reaching over the unit and legend rows.
      XRTableRow headerRow4 = InitTableRow(60, "headerRow4");

      XRTableCell nrSpaltenCell = InitCell(
        bufferName,
        "Nr.",
        colNrWidth,
        _layout.FontInfoTitle,
        rowSpan: 3,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell zuschlagstraegerCell = InitCell(
        bufferName,
        "Zuschlagsträger",
        colZSchlagWidth,
        _layout.FontInfoTitle,
        rowSpan: 3,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      // "Basis" heads column C, which is the starting value of the chain described in the legend
      // row.
      XRTableCell basGesamtzSpalte4 = InitCell(
        bufferName,
        "Basis",
        colBasisWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      // Each "Zuschlag für" title covers a full-width column here, while the three rows below
      // split the same width into a %-Satz half and a %-Wert half.
      XRTableCell zuschlagFuerSpalte4 = InitCell(
        bufferName,
        "Zuschlag für\n......",
        colZuschlagFuerWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);


      // The line breaks inside the titles are literal \n characters, which print as separate lines
      // because InitCell turns on Multiline. The three "Basis für" titles use FontInfoContent
      // instead of the title font.
      XRTableCell bGScol = InitCell(
        bufferName,
        "Basis für Geschäfts-\ngemein-\nkosten",
        colBasisFuerGeschWidth,
        _layout.FontInfoContent,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell zFGScol = InitCell(
        bufferName,
        "Zuschlag für Geschäfts-\ngemeinkosten",
        colZuschlagFuerGeschWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell bFKFcol = InitCell(
        bufferName,
        "Basis für Finan-\nzierungs-\nkosten",
        colBasisFuerFinWidth,
        _layout.FontInfoContent,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell zFKFcol = InitCell(
        bufferName,
        "Zuschlag für Finanzierungs-\nkosten",
        colZuschlagFuerFinWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell bFWFcol = InitCell(
        bufferName,
        "Basis für\nWagnis und\nGewinn",
        colBasisFuerWagWidth,
        _layout.FontInfoContent,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell zFWFcol = InitCell(
        bufferName,
        "Zuschlag für Wagnis",
        colZuschlagFuerWagWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      // Gewinn has its own column next to Wagnis, though the legend computes both from basis L.
      XRTableCell zFWGcol = InitCell(
        bufferName,
        "Zuschlag für Gewinn",
        colZuschlagFuerGewinnWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      // Column Q ("Basis + Gesamtzuschlag") ends the chain before R removes the basis again.
      XRTableCell bZFGZcol = InitCell(
        bufferName,
        "Basis +\nGesamt-\nzuschlag",
        colBasisGesamZWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      // The Gesamtzuschlag column is light gray in every header row and in the content rows,
      // marking the final column R.
      XRTableCell gZcol = InitCell(
        bufferName,
        "Gesamt-\nzuschlag",
        colGesamtzuschlagWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All,
      backColor: Color.LightGray);


      headerRow4.Cells.AddRange(nrSpaltenCell, zuschlagstraegerCell, basGesamtzSpalte4, zuschlagFuerSpalte4, bGScol, zFGScol, bFKFcol, zFKFcol, bFWFcol, zFWFcol, zFWGcol, bZFGZcol, gZcol);

      // In the unit row, basis columns are marked %-Wert and each surcharge column splits into
      // %-Satz and %-Wert. The halves use integer division, so an odd width such as 75 gives 37 +
      // 37 = 74, one unit narrower than the title above.
      XRTableRow headerRow4_5 = InitTableRow(20, "headerRow5");
      
      // From here on, cells are named a to r after the column letters printed in the last header
      // row; the same names repeat in each of the three lower rows.
      XRTableCell emptyCell5_5_0 = InitCell(
        "a",
        "",
        colNrWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_5_1 = InitCell(
        "b",
        "",
        colZSchlagWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_5_2 = InitCell(
        "c",
        "%-Wert",
        colBasisWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);

      XRTableCell rowCell5 = InitCell(
        "d",
        "%-Satz",
        colZuschlagFuerWidth / 2,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);

      XRTableCell rowCell6 = InitCell(
        "e",
        "%-Wert",
        colZuschlagFuerWidth / 2,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);


      XRTableCell rowCell7 = InitCell(
        "f",
        "%-Wert",
        colBasisFuerGeschWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);

      XRTableCell rowCell8 = InitCell(
        "g",
        "%-Satz",
        colZuschlagFuerGeschWidth / 2,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);

      XRTableCell rowCell9 = InitCell(
        "h",
        "%-Wert",
        colZuschlagFuerGeschWidth / 2,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);


      XRTableCell rowCell10 = InitCell(
        "i",
        "%-Wert",
        colBasisFuerFinWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);

      XRTableCell rowCell11 = InitCell(
        "j",
        "%-Satz",
        colZuschlagFuerFinWidth / 2,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);

      XRTableCell rowCell12 = InitCell(
        "k",
        "%-Wert",
        colZuschlagFuerFinWidth / 2,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);

      XRTableCell rowCell13 = InitCell(
        "l",
        "%-Wert",
        colBasisFuerWagWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);

      XRTableCell rowCell14 = InitCell(
        "m",
        "%-Satz",
        colZuschlagFuerWagWidth / 2,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);

      XRTableCell rowCell15 = InitCell(
        "n",
        "%-Wert",
        colZuschlagFuerWagWidth / 2,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);

      XRTableCell rowCell16 = InitCell(
        "o",
        "%-Satz",
        colZuschlagFuerGewinnWidth / 2,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);



      XRTableCell rowCell16_1 = InitCell(
        "p",
        "%-Wert",
        colZuschlagFuerGewinnWidth / 2,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);

      XRTableCell rowCell17 = InitCell(
        "q",
        "%-Wert",
        colBasisGesamZWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder);

      // Column R has a single %-Satz cell over its full width; it is the only surcharge column
      // here not split in two.
      XRTableCell rowCell18 = InitCell(
        "r",
        "%-Satz",
        colGesamtzuschlagWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: normalBorder,
      backColor: Color.LightGray);


      headerRow4_5.Cells.AddRange(emptyCell5_5_0, emptyCell5_5_1, emptyCell5_5_2, rowCell5, rowCell6, rowCell7, rowCell8, rowCell9, rowCell10, rowCell11, rowCell12, rowCell13, rowCell14, rowCell15, rowCell16, rowCell16_1, rowCell17, rowCell18);

      // The legend row states how each column is derived, using the letters from the last row. For
      // example, with C = 100 and D = 10 the chain gives E = 10 and F = 110; then G = 8 gives H =
      // 8.8 and I = 118.8; then J = 2 gives K = 2.376 and L = 121.176.
      XRTableRow headerRow4_55 = InitTableRow(20, "headerRow5.5");

      XRTableCell emptyCell4_1 = InitCell(
        "a",
        "",
        colNrWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_2 = InitCell(
        "b",
        "",
        colZSchlagWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_3 = InitCell(
        "c",
        "",
        colBasisWidth,
        _layout.FontInfoTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_4 = InitCell(
        "d",
        "auf C",
        colZuschlagFuerWidth / 2,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_5 = InitCell(
        "e",
        "C * D / 100",
        colZuschlagFuerWidth / 2,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_6 = InitCell(
        "f",
        "C + E",
        colBasisFuerGeschWidth,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_7 = InitCell(
        "g",
        "auf F",
        colZuschlagFuerGeschWidth / 2,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_8 = InitCell(
        "h",
        "F * G / 100",
        colZuschlagFuerGeschWidth / 2,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_9 = InitCell(
        "i",
        "F + H",
        colBasisFuerFinWidth,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_10 = InitCell(
        "j",
        "auf I",
        colZuschlagFuerFinWidth / 2,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_11 = InitCell(
        "k",
        "I * J / 100",
        colZuschlagFuerFinWidth / 2,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_12 = InitCell(
        "l",
        "I + K",
        colBasisFuerWagWidth,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_13 = InitCell(
        "m",
        "auf L",
        colZuschlagFuerWagWidth / 2,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_14 = InitCell(
        "n",
        "L * M / 100",
        colZuschlagFuerWagWidth / 2,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      // Wagnis (M, N) and Gewinn (O, P) are both computed on L, not one on top of the other.
      // Continuing the example with M = 3 and O = 5: N = 3.63528, P = 6.0588, Q = L + N + P =
      // 130.87008 and R = Q - 100 = 30.87008 percent.
      XRTableCell emptyCell4_15 = InitCell(
        "o",
        "auf L",
        colZuschlagFuerGewinnWidth / 2,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);





      XRTableCell emptyCell4_2151 = InitCell(
        "p",
        "L * O / 100",
        colZuschlagFuerGewinnWidth / 2,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell4_16 = InitCell(
        "q",
        "L + N + P",
        colBasisGesamZWidth,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      // R subtracts the 100 percent basis from Q, which leaves the total surcharge alone.
      XRTableCell emptyCell4_17 = InitCell(
        "r",
        "Q - 100%",
        colGesamtzuschlagWidth,
        _layout.FontInfoSmallItalic,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All,
      backColor: Color.LightGray);


      headerRow4_55.Cells.AddRange(emptyCell4_1, emptyCell4_2, emptyCell4_3, emptyCell4_4, emptyCell4_5, emptyCell4_6, emptyCell4_7, emptyCell4_8, emptyCell4_9, emptyCell4_10, emptyCell4_11, emptyCell4_12, emptyCell4_13, emptyCell4_14, emptyCell4_15, emptyCell4_2151, emptyCell4_16, emptyCell4_17);

      // The last header row prints the column letters A to R that the legend refers to, in the
      // italic title font.
      XRTableRow headerRow5 = InitTableRow(20, "headerRow6");

      XRTableCell emptyCell5_1 = InitCell(
        "a",
        "A",
        colNrWidth,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_2 = InitCell(
        "b",
        "B",
        colZSchlagWidth,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_3 = InitCell(
        "c",
        "C",
        colBasisWidth,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_4 = InitCell(
        "d",
        "D",
        colZuschlagFuerWidth / 2,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_5 = InitCell(
        "e",
        "E",
        colZuschlagFuerWidth / 2,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_6 = InitCell(
        "f",
        "F",
        colBasisFuerGeschWidth,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_7 = InitCell(
        "g",
        "G",
        colZuschlagFuerGeschWidth / 2,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_8 = InitCell(
        "h",
        "H",
        colZuschlagFuerGeschWidth / 2,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_9 = InitCell(
        "i",
        "I",
        colBasisFuerFinWidth,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_10 = InitCell(
        "j",
        "J",
        colZuschlagFuerFinWidth / 2,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_11 = InitCell(
        "k",
        "K",
        colZuschlagFuerFinWidth / 2,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_12 = InitCell(
        "l",
        "L",
        colBasisFuerWagWidth,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_13 = InitCell(
        "m",
        "M",
        colZuschlagFuerWagWidth / 2,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_14 = InitCell(
        "n",
        "N",
        colZuschlagFuerWagWidth / 2,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_15 = InitCell(
        "o",
        "O",
        colZuschlagFuerGewinnWidth / 2,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_16 = InitCell(
        "p",
        "P",
        colZuschlagFuerGewinnWidth / 2,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_17 = InitCell(
        "q",
        "Q",
        colBasisGesamZWidth,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All);

      XRTableCell emptyCell5_18 = InitCell(
        "r",
        "R",
        colGesamtzuschlagWidth,
        _layout.FontInfoItalicTitle,
        rowSpan: 1,
        alignment: TextAlignment.MiddleCenter,
        borders: BorderSide.All,
      backColor: Color.LightGray);

      headerRow5.Cells.AddRange(emptyCell5_1, emptyCell5_2, emptyCell5_3, emptyCell5_4, emptyCell5_5, emptyCell5_6, emptyCell5_7, emptyCell5_8, emptyCell5_9, emptyCell5_10, emptyCell5_11, emptyCell5_12, emptyCell5_13, emptyCell5_14, emptyCell5_15, emptyCell5_16, emptyCell5_17, emptyCell5_18);


      // Rows stack in this order. Variable names and row names differ (headerRow4_5 is named
      // headerRow5, headerRow5 is named headerRow6), so match rows by position, not by name.
      headerTable.Rows.AddRange([headerRow1, headerRow2, headerRow3, headerRow4, headerRow4_5, headerRow4_55, headerRow5]);

      // EndInit closes the BeginInit bracket opened before the first row.
      headerTable.EndInit();

      return headerTable;
    }

    /// <summary>
    /// Builds the body table with one row of eighteen cells per K2 line, in the same column order
    /// and widths as the lettered header row. The values come as prepared on each line; this method
    /// turns them into cell text but computes none of them.
    /// </summary>
    private XRTable InitTableContent()
    {
      int colNrWidth = _layout.WidthColNr;
      int colZSchlagWidth = _layout.WidthColZuschlagstrager;
      int colBasisWidth = _layout.WidthColBasis;
      int colZuschlagFuerWidth = _layout.WidthColZuschlagFur;
      int colBasisFuerGeschWidth = _layout.WidthColBasisFurGeschafts;
      int colZuschlagFuerGeschWidth = _layout.WidthColZuschlagFurGeschafts;
      int colBasisFuerFinWidth = _layout.WidthColBasisFurFinanzierungs;
      int colZuschlagFuerFinWidth = _layout.WidthColZuschlagFurFinanzierungs;
      int colBasisFuerWagWidth = _layout.WidthColBasisFurWagnis;
      int colZuschlagFuerWagWidth = _layout.WidthColZuschlagFurWagnis;
      int colZuschlagFuerGewinnWidth = _layout.WidthColZuschlagFurGewinn;
      int colBasisGesamZWidth = _layout.WidthColBasisGesamtzuschlag;
      int colGesamtzuschlagWidth = _layout.WidthColGesamtzuschlag;
      // The table height is the content row height times the number of lines: 12 lines of height
      // 20 give 240, and with no lines the height is 0 and the table has no rows.
      int rowHeight = _layout.HeightContentRow;
      int rowCount = _k2Data.Lines.Count;

      int tableHeight = rowHeight * rowCount;

      XRTable dataTable = InitTable(new Size(_layout.WorkspaceWidth, tableHeight));
      // All four outer borders are set in one assignment, matching the header table's outline.
      dataTable.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right | BorderSide.Bottom;
      dataTable.BeginInit();

      // Lines print in the order the collection yields them. Index is shown as given, so the
      // numbering comes from the data, not from the loop.
      foreach (K2ReportingLineData line in _k2Data.Lines)
      {
        var row = InitTableRow(_layout.HeightContentRow, "Row");

        // Index goes in as the cell text unchanged, in the italic title font used for the Nr
        // column.
        XRTableCell emptyCell5_2 = InitCell(
          "a",
          line.Index,
          colNrWidth,
          _layout.FontInfoItalicTitle,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All);

        XRTableCell emptyCell5_3 = InitCell(
          "b",
          line.Name,
          colZSchlagWidth,
          _layout.FontInfoContent,
          rowSpan: 1,
          alignment: TextAlignment.MiddleLeft,
          borders: BorderSide.All);

        // Column C is the fixed text "100,00%" with a comma decimal, the same in every row and
        // independent of the line data.
        XRTableCell emptyCell5_4 = InitCell(
          "c",
          "100,00%",
          colBasisWidth,
          _layout.FontInfoItalicTitle,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All);

        // Rate columns D, G, J, M, O and R are gray with the italic title font, while value
        // columns are white with the content font. Each interpolated value gets a percent sign
        // appended with no format specifier, so its digits depend on how the value converts to
        // text.
        XRTableCell emptyCell5_5 = InitCell(
          "d",
          $"{line.SatzD}%",
          colZuschlagFuerWidth / 2,
          _layout.FontInfoItalicTitle,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All,
        backColor: Color.LightGray);

        XRTableCell emptyCell5_6 = InitCell(
          "e",
          $"{line.WertE}%",
          colZuschlagFuerWidth / 2,
          _layout.FontInfoContent,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All);


        // F, I, L and Q are the running bases described in the legend, filled from WertF, WertI,
        // WertL and WertQ.
        XRTableCell rowCell6 = InitCell(
          "f",
          $"{line.WertF}%",
          colBasisFuerGeschWidth,
          _layout.FontInfoContent,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All);

        XRTableCell rowCell7 = InitCell(
          "g",
          $"{line.SatzG}%",
          colZuschlagFuerGeschWidth / 2,
          _layout.FontInfoItalicTitle,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All,
        backColor: Color.LightGray);

        XRTableCell rowCell8 = InitCell(
          "h",
          $"{line.WertH}%",
          colZuschlagFuerGeschWidth / 2,
          _layout.FontInfoContent,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All);


        XRTableCell rowCell9 = InitCell(
          "i",
          $"{line.WertI}%",
          colBasisFuerFinWidth,
          _layout.FontInfoContent,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All);

        XRTableCell rowCell10 = InitCell(
          "j",
          $"{line.SatzJ}%",
          colZuschlagFuerFinWidth / 2,
          _layout.FontInfoItalicTitle,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All,
        backColor: Color.LightGray);

        XRTableCell rowCell11 = InitCell(
          "k",
          $"{line.WertK}%",
          colZuschlagFuerFinWidth / 2,
          _layout.FontInfoContent,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All);

        XRTableCell rowCell12 = InitCell(
          "l",
          $"{line.WertL}%",
          colBasisFuerWagWidth,
          _layout.FontInfoContent,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All);

        XRTableCell rowCell13 = InitCell(
          "m",
          $"{line.SatzM}%",
          colZuschlagFuerWagWidth / 2,
          _layout.FontInfoItalicTitle,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All,
        backColor: Color.LightGray);

        XRTableCell rowCell14 = InitCell(
          "n",
          $"{line.WertN}%",
          colZuschlagFuerWagWidth / 2,
          _layout.FontInfoContent,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All);

        XRTableCell rowCell15 = InitCell(
          "o",
          $"{line.SatzO}%",
          colZuschlagFuerGewinnWidth / 2,
          _layout.FontInfoItalicTitle,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All,
        backColor: Color.LightGray);

        // P sits in the second half of the Gewinn column next to rate O, mirroring the split in
        // the header.
        XRTableCell rowCell15_1 = InitCell(
          "p",
          $"{line.WertP}%",
          colZuschlagFuerGewinnWidth / 2,
          _layout.FontInfoContent,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All);

        XRTableCell rowCell16 = InitCell(
          "q",
          $"{line.WertQ}%",
          colBasisGesamZWidth,
          _layout.FontInfoContent,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All);

        XRTableCell rowCell17 = InitCell(
          "r",
          $"{line.SatzR}%",
          colGesamtzuschlagWidth,
          _layout.FontInfoItalicTitle,
          rowSpan: 1,
          alignment: TextAlignment.MiddleCenter,
          borders: BorderSide.All,
        backColor: Color.LightGray);

        // Cells are added in column order A to R. Adding, dropping or reordering one here without
        // the same change in the header rows shifts every column after it.
        row.Cells.AddRange(emptyCell5_2, emptyCell5_3, emptyCell5_4, emptyCell5_5, emptyCell5_6, rowCell6, rowCell7, rowCell8, rowCell9, rowCell10, rowCell11, rowCell12, rowCell13, rowCell14, rowCell15, rowCell15_1, rowCell16, rowCell17);

        // Each row joins the table as soon as its cells are complete.
        dataTable.Rows.Add(row);
      }

      dataTable.EndInit();

      return dataTable;
    }

    /// <summary>
    /// Creates a table cell through InitTableCell, then applies the settings shared by both tables:
    /// alignment, multiline text, markup, row span, borders and background.
    /// </summary>
    private XRTableCell InitCell(string name, string title, int colWidth, PrintFormatObject fontInfo,
      int rowSpan = 1, TextAlignment alignment = TextAlignment.MiddleCenter, BorderSide borders = BorderSide.All,
      Color? backColor = null)
    {
      // Cell with multiline text
      XRTableCell cell = InitTableCell(name, title, colWidth, fontInfo, TextAlignment.MiddleLeft);
      // InitTableCell is always called with MiddleLeft; the requested alignment replaces that
      // here, so the alignment parameter decides.
      cell.TextAlignment = alignment;
      // Multiline lets the \n breaks in the header titles print as separate lines; AllowMarkupText
      // makes the cell interpret markup tags in its text.
      cell.Multiline = true;
      cell.AllowMarkupText = true;
      // A row span of 1 is the default; larger values let a cell reach into the rows below, as the
      // Nr. and Zuschlagsträger titles do.
      cell.RowSpan = rowSpan;
      cell.Borders = borders;
      // Without a given color the cell is set to white explicitly, so shading comes only from the
      // LightGray passed for column R and the rate columns.
      cell.BackColor = backColor ?? Color.White;

      return cell;
    }
    #endregion
  }
}
