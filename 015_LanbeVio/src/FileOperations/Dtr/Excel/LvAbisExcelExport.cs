/*
 * Builds an Excel workbook from a bill-of-quantities project. The workbook has an optional cover
 * sheet imported from a Word document, then sheets for position prices, project and bidder data,
 * discounts, bidder gaps and a price summary. The constructor ensures a calculated project exists
 * and fixes the column layouts. Run then creates the sheets in a set order: project data,
 * discounts and gaps first, then position prices, then the summary. The order matters because the
 * position-price group-sum formulas look up the discount rows recorded while the discount sheet is
 * written. The summary sheet then lists the sum-cell addresses collected while the position-price
 * sheet is written. Every sheet writer shares the engine's current row, which each method advances
 * before or after writing cells that name only a column.
 */
namespace LanbeVio.FileOperations.Dtr.Excel;

using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Config.Settings;
using DataTypes.Error;
using DataTypes.Pos;
using DataTypes.Pos.Attributes;
using DataTypes.Pos.Enums;
using DataTypes.Pos.Text.Luecke;
using DataTypes.Preis;
using DataTypes.Preis.Angebot;
using DataTypes.Project;
using DataTypes.Project.Enums;
using Logics;
using Logics.Calculations;
using Logics.Excel;
using Logics.Parser;
using static AbisExcelBase;
using LvType = DataTypes.Project.Enums.LvType;

public class LvAbisExcelExport : LvExporter
{
    /// <summary>
    /// Spreadsheet engine that every sheet writer shares; cell writes that name only a column land
    /// on its CurrentRow, so each method must leave that row where the next step expects it.
    /// </summary>
    private readonly ExcelEngine _ee;
    /// <summary>
    /// Set by Run, not the constructor; every Angebot-only branch (prices, skonto, discounts, gap
    /// texts, bidder contact data) reads it.
    /// </summary>
    private LvType _lvType;
    /// <summary>
    /// True when the unit price is split into Lohn and Sonstiges columns with a sum formula; false
    /// when a single unit price value is written.
    /// </summary>
    private readonly bool _showPreisanteile;
    /// <summary>
    /// Column indexes for each sheet, computed once in the constructor relative to the engine's
    /// StartColumn and reused by every writer of that sheet.
    /// </summary>
    private readonly ColumnsTableOne _excelColumnsTableOne;
    private readonly ColumnsTableTwo _excelColumnsTableTwo;
    private readonly ColumnsTableThree _excelColumnsTableThree;
    private readonly ColumnsTableFour _excelColumnsTableFour;
    private readonly ColumnsTableFive _excelColumnsTableFive;
    /// <summary>
    /// PosIndex lists per group level (Hg, Og, Lg, Ulg) from LogicProject.GetEinheitGroups; a
    /// position in one of these lists gets a group-sum formula on the price sheet and a row on the
    /// discount sheet.
    /// </summary>
    private readonly List<string> _einheitHgs;
    private readonly List<string> _einheitOgs;
    private readonly List<string> _einheitLgs;
    private readonly List<string> _einheitULgs;
    /// <summary>
    /// Maps a group's PosIndex to its row address on the Nachlässe sheet; filled by SetNachlass3
    /// and read by the group-sum methods, so the discount sheet must be written before the price
    /// sheet or the indexer throws KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<string, int> _nachlassIndexToRowMap;
    /// <summary>
    /// Group-sum cells gathered while the price sheet is written, with flags for listing and for
    /// the grand total; consumed by the summary sheet.
    /// </summary>
    private readonly List<ZusammenstellungExcelExportItem> _zusammenstellungItems;
    /// <summary>
    /// Row address of the heading row of the group currently open at each level; zero means no
    /// group of that level has been seen yet, so no sum is written for it.
    /// </summary>
    private int _lastUlgRow;
    private int _lastLgRow;
    private int _lastOgRow;
    private int _lastHgRow;
    /// <summary>
    /// Row address of the last row that got a price formula; it ends the Positionspreis range
    /// summed by the Ulg and Lg sums.
    /// </summary>
    private int _lastPreisRow;
    /// <summary>
    /// Group heading whose sum is still pending at each level; the next heading of the same level,
    /// or the final calls after the row loop, writes its sum.
    /// </summary>
    private Position _currentUlg;
    private Position _currentLg;
    private Position _currentOg;
    private Position _currentHg;
    /// <summary>
    /// Sheet names; ThirdSheetName is also embedded in the group-sum formulas, and
    /// SetEndZusammenstellung spells the same name literally, so both places must change together.
    /// </summary>
    private const string CoverSheetName = "Deckblatt";
    private const string FirstSheetName = "Positionspreise";
    private const string SecondSheetName = "Projektdaten";
    private const string ThirdSheetName = "Nachlässe";
    private const string FourthSheetName = "Bieterlücken";
    private const string FifthSheetName = "Zusammenstellung";

    /// <summary>
    /// Prepares everything the sheet writers read: a calculated project, the price-share mode,
    /// group index lists, column layouts and the global text variables.
    /// </summary>
    public LvAbisExcelExport(DataControl dc,
        LvProjectData project,
        CalculatedLeistungsverzeichnisProjekt clv,
        ExportParamsLv ep,
        AvaError ae) : base(dc, project, clv, ep, ae)
    {
        Ae = ae;
        // UseClosedXmlApi from the program configuration selects which engine implementation
        // InitExcelEngine returns.
        _ee = ExcelEngine.InitExcelEngine(dc.ConfigPrg.UseClosedXmlApi, Ae);
        // Without a passed calculation, an offer is computed here with a fresh BieterClass and the
        // configured Mro, because the discount sheet reads group totals from Clv.
        if (Clv == null)
        {
            Clv = LogicProject.CalculateAngebot(project, dc.Config, new BieterClass(), new(){Mro = dc.Config.Mro}, ae);
        }

        _showPreisanteile = ep.ExcelExportPreisanteile;
        // The configuration overrides the export option: when the project has no price shares, the
        // Lohn and Sonstiges columns are never used.
        if ((dc.Config.Preisanteile == PreisanteileMode.KeinePreisanteile))
        {
            _showPreisanteile = false;
        }

        // Fills the four readonly group lists through out parameters; they are not changed
        // afterwards.
        LogicProject.GetEinheitGroups(Project.Positions, out _einheitHgs, out _einheitOgs, out _einheitLgs, out _einheitULgs);
        _nachlassIndexToRowMap = new();
        _zusammenstellungItems = new();
        // The layout of the price sheet depends on whether Langtext and price-share columns are
        // exported, so column letters shift with these two options.
        _excelColumnsTableOne =
            ColumnsTableOne.SetColumnsIndexes(ep.ExcelExportLangtext, _showPreisanteile, _ee.StartColumn);
        _excelColumnsTableTwo = ColumnsTableTwo.SetColumnsIndexes(_ee.StartColumn);
        _excelColumnsTableThree = ColumnsTableThree.SetColumnsIndexes(_ee.StartColumn);
        _excelColumnsTableFour = ColumnsTableFour.SetColumnsIndexes(_ee.StartColumn);
        _excelColumnsTableFive = ColumnsTableFive.SetColumnsIndexes(_ee.StartColumn);
        // Zero marks each level as having no open group before the first heading row is met.
        _lastUlgRow = 0;
        _lastLgRow = 0;
        _lastOgRow = 0;
        _lastHgRow = 0;
        _lastPreisRow = 0;
        // Text variables are registered before any sheet is written, so the text conversion done
        // later runs with this project's values.
        TextVariables.SetLvVariables(Globals.Tv, project.Kenndaten, project.Vergabe, Dc.Config);
        TextVariables.SetCalculatedLv(Globals.Tv, Clv, project.LocalBieter.Company, project.LocalBieter.Person, Dc.Config, ep.CurrentVg);
    }

    /// <summary>
    /// Stores the type first because every sheet writer branches on it, then builds and saves the
    /// whole workbook.
    /// </summary>
    public override void Run(LvType lvType)
    {
        _lvType = lvType;
        MakeExcelFile();
    }

    /// <summary>
    /// Creates, fills and saves the workbook; the engine is disposed in the finally block whichever
    /// way the try block is left.
    /// </summary>
    private void MakeExcelFile()
    {
        CheckCancellationPending();
        _ee.InitEngine();
        try
        {
            // Zero, or one when a cover sheet is inserted; all later sheet indexes are offset by
            // it, so the price sheet sits at 0 or 1.
            var shiftIndex = 0;
            var coverPagePath = AvaText.Documents.RichTextDocumentHandler.
                GetDeckblattPath(_lvType == LvType.Ausschreibung
                    ? AvaText.Documents.RichTextDocumentTarget.Ausschreibung
                    : AvaText.Documents.RichTextDocumentTarget.Angebot);
            // A missing cover file is reported as an error but the export continues, and no sheet
            // slot is used for it.
            if (Ep.ExcelExportDeckblatt)
            {
                if (File.Exists(coverPagePath))
                {
                    _ee.CreateSelectWorksheet(shiftIndex);
                    _ee.SetWorksheetName(CoverSheetName);
                    _ee.ImportWord(coverPagePath);
                    shiftIndex++;
                }
                else
                {
                    Ae.OnError(CoverSheetName, ErrorType.Error, "Es wurde kein Deckblatt zum Einfügen gefunden!");
                }
            }

            // The price-sheet slot is created first and left empty so it precedes the others; the
            // project data sheet follows it and is filled right away.
            _ee.CreateSelectWorksheet(shiftIndex);
            _ee.CreateSelectWorksheet(shiftIndex + 1);
            MakeSecondTable();
            CheckCancellationPending();
            // The discount sheet must be filled before the price sheet, since the group sums there
            // read _nachlassIndexToRowMap.
            _ee.CreateSelectWorksheet(shiftIndex + 2);
            MakeThirdTable();
            CheckCancellationPending();
            _ee.CreateSelectWorksheet(shiftIndex + 3);
            MakeFourthTable();
            CheckCancellationPending();
            // Back to the reserved slot; the price sheet is filled now that all discount rows are
            // known.
            _ee.CreateSelectWorksheet(shiftIndex);
            MakeFirstTable();
            CheckCancellationPending();
            // The summary sheet comes after the price sheet because it needs the sum cells
            // collected there.
            _ee.CreateSelectWorksheet(shiftIndex + 4);
            MakeFifthTable();
            CheckCancellationPending();
            // The price sheet is selected again before saving.
            _ee.CreateSelectWorksheet(shiftIndex);
            try
            {
                _ee.SaveDocument(FilePath);
            }
            catch (COMException e)
            {
                Ae.Report("Schnittstelle Excel", MsgTypeId.Fatal, e.Message);
            }
        }
        finally
        {
            _ee.Dispose();
        }
    }

    #region First Table

    /// <summary>
    /// Writes a header and one row per project position, then calls each sum method once more with
    /// the row past the last position so the last open group at every level gets its sum, and
    /// finally clears helper column 20.
    /// </summary>
    private void MakeFirstTable()
    {
        _ee.SetWorksheetName(FirstSheetName);
        _ee.CurrentRow = _ee.StartRow;
        SetColumnNamesAndFormats1();
        foreach (var pos in Project.Positions)
        {
            CheckCancellationPending();
            Positionstext pt = null;
            // Only positions typed above Og fetch a position text; group rows pass null, which
            // SetLangtext1 ignores because it returns early for them.
            if (pos.Typ > PosTyp.Og)
            {
                pt = Dc.Ptm.GetPositionstext(Project, pos, Ae);
            }

            MakeRow1(pos, pt);
            _ee.CurrentRow++;
        }

        SetHgSum1();
        SetOgSum1();
        SetLgSum1();
        SetUlgSum1();
        ClearHelpColumn1();
    }

    /// <summary>
    /// Writes the cells of one row; prices are filled only for an Angebot, and colours and formulas
    /// come last so they refer to the values already in place.
    /// </summary>
    private void MakeRow1(Position pos, Positionstext pt)
    {
        SetPosition1(pos);
        SetPosIndex1(pos);
        SetStichwort1(pos, pt);
        if (Ep.ExcelExportLangtext)
        {
            SetLangtext1(pos, pt);
        }

        SetMenge1(pos);
        SetEinheit1(pos);
        if (_lvType == LvType.Angebot)
        {
            SetPreis1(pos);
        }

        MarkPriceCells1(pos);
        SetFormulas1(pos);
    }

    /// <summary>
    /// Appends " E" to the printed number when the position is outside the current calculation
    /// group; the discount and gap sheets use the same rule.
    /// </summary>
    private void SetPosition1(Position pos)
    {
        _ee.SetCellText(pos.PrintPosNumber(false, "Z", false) +
                        (pos.IsPosInCalcGroup(Ep.CurrentVg) ? "" : " E"),
            _excelColumnsTableOne.Position);
    }

    private void SetPosIndex1(Position pos)
    {
        _ee.SetCellText(pos.PosIndex, _excelColumnsTableOne.PosIndex);
    }

    private void SetStichwort1(Position pos, Positionstext pt)
    {
        _ee.SetCellText(LogicItemLoad.GetKurztext(pos, pt), _excelColumnsTableOne.Stichwort);
    }

    /// <summary>
    /// Rows without a unit get no quantity; the summed quantity is rounded away from zero to two
    /// places, so 12.345 becomes 12.35 and -0.005 becomes -0.01.
    /// </summary>
    private void SetMenge1(Position pos)
    {
        if (!pos.Einheit.IsSet())
        {
            return;
        }

        var value = Math.Round(pos.Menge.GetSum(pos.Einheit, Dc.Config.Mro, Project.CurrentVariantengruppe),
            2, MidpointRounding.AwayFromZero);
        _ee.SetCellNumberValue(value, _excelColumnsTableOne.Menge);
    }

    private void SetEinheit1(Position pos)
    {
        if (pos.Einheit.IsSet())
        {
            _ee.SetCellText(EinheitClass.ToString(pos.Einheit, false), _excelColumnsTableOne.Einheit);
        }
    }

    /// <summary>
    /// Looks up the bidder's price by PosIndex and falls back to a new PreisClass when none exists;
    /// without price shares the unit price is written as a value, otherwise the two shares are
    /// written and the unit price comes from SetEinheitspreisFormula1.
    /// </summary>
    private void SetPreis1(Position pos)
    {
        if (!pos.Einheit.IsSet())
        {
            return;
        }

        var preis = Project.LocalBieter.ProjectPreise.Contains(pos.PosIndex)
            ? Project.LocalBieter.ProjectPreise[pos.PosIndex]
            : new PreisClass();
        if (!_showPreisanteile)
        {
            _ee.SetCellNumberValue(
                preis.GetGesamtpreis(1),
                _excelColumnsTableOne.Einheitspreis);
        }
        else
        {
            _ee.SetCellNumberValue(
                preis.GetPreisanteil(1),
                _excelColumnsTableOne.Lohn);
            _ee.SetCellNumberValue(
                preis.GetPreisanteil(2),
                _excelColumnsTableOne.Sonstiges);
        }
    }

    /// <summary>
    /// Converts the stored long text to plain text with the position's gaps in ParseParams; when pt
    /// is null an empty string is still written to the cell.
    /// </summary>
    private void SetLangtext1(Position pos, Positionstext pt)
    {
        if (pos.Typ <= PosTyp.Og)
        {
            return;
        }

        var langtext = string.Empty;
        if (pt != null)
        {
            langtext = pt.GetLangtext(pos.ContentId);
            if (pos is LeistungsPosition lp)
            {
                // For a tender the gap list handed to the converter goes through
                // LogicProject.RemoveBieterLuecken; for an offer the full list is used.
                ParseParams.ListLuecken = _lvType == LvType.Ausschreibung
                    ? LogicProject.RemoveBieterLuecken(lp.Positionsluecken)
                    : lp.Positionsluecken;
            }

            langtext = AvaText.Global.InternalToPlainText(langtext, ParseParams);
            // A text such as "==Beton" is reduced to "Beton" by dropping leading equals signs one
            // at a time.
            while (langtext.StartsWith("=")) // Formulas don't work anyways
            {
                langtext = langtext[1..];
            }
        }

        _ee.SetCellText(langtext, _excelColumnsTableOne.Langtext);
    }

    /// <summary>
    /// For a row with a unit, writes the price formulas and records it as the last price row; a
    /// group heading row then closes the previous group of its level and opens a new range starting
    /// at itself.
    /// </summary>
    private void SetFormulas1(Position pos)
    {
        if (pos.Einheit.IsSet())
        {
            SetEinheitspreisFormula1();
            if (pos.IsPosInCalcGroup(Ep.CurrentVg))
            {
                SetPositionspreisFormula1();
            }
            else
            {
                // Positions outside the current calculation group get a literal zero instead of
                // the quantity-times-price formula, so they add nothing to group sums.
                _ee.SetCellNumberValue(decimal.Zero, _excelColumnsTableOne.Positionspreis);
            }

            _lastPreisRow = _ee.CurrentRowAddress;
        }

        // Ulg is handled before Lg, Og and Hg, so when one row heads several levels the
        // lower-level sum and row tracker are updated before the higher level reads them.
        if (_einheitULgs.Contains(pos.PosIndex))
        {
            SetUlgSum1();
            _currentUlg = pos;
        }

        if (_einheitLgs.Contains(pos.PosIndex))
        {
            SetLgSum1();
            _currentLg = pos;
        }

        if (_einheitOgs.Contains(pos.PosIndex))
        {
            SetOgSum1();
            _currentOg = pos;
        }

        if (_einheitHgs.Contains(pos.PosIndex))
        {
            SetHgSum1();
            _currentHg = pos;
        }
    }

    /// <summary>
    /// Writes the pending Ulg group's sum on its heading row: the Positionspreis range from that
    /// heading to _lastPreisRow, multiplied by one plus the group's discount. The formula reads the
    /// discount from column C of the Nachlässe sheet. Then this row becomes the start of the next
    /// Ulg range.
    /// </summary>
    private void SetUlgSum1()
    {
        // ExcelExportLgSums gates the sums of all four levels; when it is off no sums or summary
        // items are produced and the row trackers stay at zero.
        if (!Ep.ExcelExportLgSums)
        {
            return;
        }

        if (_lastUlgRow != 0 && _currentUlg != null)
        {
            var start =
                AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.Positionspreis, _ee.StartColumn) +
                _lastUlgRow;
            var end = AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.Positionspreis, _ee.StartColumn) +
                      _lastPreisRow;
            // With _lastUlgRow 5, _lastPreisRow 9 and discount row 7, the formula is
            // product(sum(X5:X9),sum(1,Nachlässe!C7)), where X is the Positionspreis column
            // letter; an empty C7 gives the factor 1 and -0.05 gives 0.95.
            var nachlassRow = _nachlassIndexToRowMap[_currentUlg.PosIndex];
            // The formula goes to row _lastUlgRow - 1 + StartRow, converting the stored address
            // back to the engine's row numbering; the returned cell address is kept for the
            // summary.
            var lsum = _ee.SetCellFormula(
                ProductCellFormula($"sum({start}:{end}),sum(1,{ThirdSheetName}!C{nachlassRow})"),
                _lastUlgRow - 1 + _ee.StartRow, _excelColumnsTableOne.UlgSumme);
            // The summary flags are false for the grand total and ExcelExportUlgSums for listing.
            _zusammenstellungItems.Add(new(_currentUlg, lsum, false, Ep.ExcelExportUlgSums));
        }

        _lastUlgRow = _ee.CurrentRowAddress;
    }

    /// <summary>
    /// Same pattern for Lg groups; without any Ulg groups the range runs over Positionspreis up to
    /// _lastPreisRow, otherwise it runs over the UlgSumme column, whose values already include the
    /// Ulg discounts.
    /// </summary>
    private void SetLgSum1()
    {
        if (!Ep.ExcelExportLgSums)
        {
            return;
        }

        if (_lastLgRow != 0 && _currentLg != null)
        {
            string start;
            string end;
            if (_einheitULgs.Count == 0)
            {
                start = AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.Positionspreis, _ee.StartColumn) +
                        _lastLgRow;
                end = AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.Positionspreis, _ee.StartColumn) +
                      _lastPreisRow;
            }
            else
            {
                start = AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.UlgSumme, _ee.StartColumn) +
                              _lastLgRow;
                end = AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.UlgSumme, _ee.StartColumn) +
                      (_lastUlgRow + 1 - _ee.StartColumn);
            }
            
            var nachlassRow = _nachlassIndexToRowMap[_currentLg.PosIndex];
            var lsum = _ee.SetCellFormula(
                ProductCellFormula($"sum({start}:{end}),sum(1,{ThirdSheetName}!C{nachlassRow})"),
                _lastLgRow - 1 + _ee.StartRow, _excelColumnsTableOne.LgSumme);
            // An Lg sum counts toward the grand total only when the project has no Obergruppen, or
            // when Og is united and there are no Hauptgruppen.
            _zusammenstellungItems.Add(new(_currentLg, lsum, Dc.Project.Obergruppen.Count == 0 || (Ep.OgUnited && Dc.Project.Hauptgruppen.Count == 0),
                Ep.ExcelExportLgSums));
        }

        _lastLgRow = _ee.CurrentRowAddress;
    }

    /// <summary>
    /// Same pattern for Og groups, summing the LgSumme column from the Og heading row to a row
    /// derived from _lastLgRow.
    /// </summary>
    private void SetOgSum1()
    {
        if (!Ep.ExcelExportLgSums)
        {
            return;
        }

        if (_lastOgRow != 0 && _currentOg != null)
        {
            var start = AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.LgSumme, _ee.StartColumn) +
                        _lastOgRow;
            var end = AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.LgSumme, _ee.StartColumn) +
                      (_lastLgRow + 1 - _ee.StartColumn);
            var nachlassRow = _nachlassIndexToRowMap[_currentOg.PosIndex];
            var osum = _ee.SetCellFormula(
                ProductCellFormula($"sum({start}:{end}),sum(1,{ThirdSheetName}!C{nachlassRow})"),
                _lastOgRow - 1 + _ee.StartRow, _excelColumnsTableOne.OgSumme);
            // An Og sum counts toward the grand total only when no Hauptgruppen exist.
            _zusammenstellungItems.Add(new(_currentOg, osum, Dc.Project.Hauptgruppen.Count == 0, true));
        }

        _lastOgRow = _ee.CurrentRowAddress;
    }

    /// <summary>
    /// Same pattern for Hg groups, summing the OgSumme column; an Hg sum is the top level, so it is
    /// both listed and counted in the grand total.
    /// </summary>
    private void SetHgSum1()
    {
        if (!Ep.ExcelExportLgSums)
        {
            return;
        }

        if (_lastHgRow != 0 && _currentHg != null)
        {
            var start = AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.OgSumme, _ee.StartColumn) +
                        _lastHgRow;
            var end = AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.OgSumme, _ee.StartColumn) +
                      (_lastOgRow + 1 - _ee.StartColumn);
            var nachlassRow = _nachlassIndexToRowMap[_currentHg.PosIndex];
            var hsum = _ee.SetCellFormula(
                ProductCellFormula($"sum({start}:{end}),sum(1,{ThirdSheetName}!C{nachlassRow})"),
                _lastHgRow - 1 + _ee.StartRow, _excelColumnsTableOne.HgSumme);
            _zusammenstellungItems.Add(new(_currentHg, hsum, true, true));
        }

        _lastHgRow = _ee.CurrentRowAddress;
    }

    /// <summary>
    /// Wraps the arguments in product, optionally rounded: "D5,F5" becomes
    /// "=round(product(D5,F5),2)" or "=product(D5,F5)". With removeEqual the leading equals sign is
    /// dropped so the result can be nested inside another formula.
    /// </summary>
    private string ProductCellFormula(string arguments, bool removeEqual = false)
    {
        string formula;
        if (Ep.ExcelRoundToTwoDigits)
        {
            formula = "=round(product(" + arguments + "),2)";
        }
        else
        {
            formula = "=product(" + arguments + ")";
        }

        if (removeEqual)
        {
            return formula[1..];
        }

        return formula;
    }

    /// <summary>
    /// Only in price-share mode does the unit price become the sum of the Lohn and Sonstiges cells
    /// on the same row; otherwise the cell keeps the value from SetPreis1, or stays empty in a
    /// tender.
    /// </summary>
    private void SetEinheitspreisFormula1()
    {
        if (_showPreisanteile)
        {
            var pl = AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.Lohn, _ee.StartColumn) +
                     _ee.CurrentRowAddress;
            var ps = AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.Sonstiges, _ee.StartColumn) +
                     _ee.CurrentRowAddress;
            _ee.SetCellFormula($"=sum({pl},{ps})", _ee.CurrentRow, _excelColumnsTableOne.Einheitspreis);
        }
    }

    /// <summary>
    /// Position price is quantity times unit price on the same row, for example =product(E7,H7),
    /// and is rounded when ExcelRoundToTwoDigits is set.
    /// </summary>
    private void SetPositionspreisFormula1()
    {
        var menge = AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.Menge,
                        _ee.StartColumn) +
                    _ee.CurrentRowAddress;
        var einheitspreis = AbisExcelBase.GetColumnNameExcel(_excelColumnsTableOne.Einheitspreis,
                                _ee.StartColumn) +
                            _ee.CurrentRowAddress;
        _ee.SetCellFormula(ProductCellFormula(menge + "," + einheitspreis), _ee.CurrentRow,
            _excelColumnsTableOne.Positionspreis);
    }

    /// <summary>
    /// Column index 20 is fixed and does not follow StartColumn or the computed layout.
    /// </summary>
    private void ClearHelpColumn1()
    {
        _ee.ClearColumn(20);
    }

    /// <summary>
    /// Rows with a unit get coloured price cells: SkyBlue for the two share cells when shown,
    /// LightPink for the unit price and position price.
    /// </summary>
    private void MarkPriceCells1(Position pos)
    {
        if (pos.Einheit.IsSet())
        {
            if (_showPreisanteile)
            {
                _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableOne.Lohn);
                _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableOne.Sonstiges);
            }

            _ee.SetCellBackgroundColor(Color.LightPink, _excelColumnsTableOne.Einheitspreis);
            _ee.SetCellBackgroundColor(Color.LightPink, _excelColumnsTableOne.Positionspreis);
        }
    }

    #endregion First Table

    #region Base Formats 1

    /// <summary>
    /// The "@" text format keeps position numbers such as "01.10" as text instead of letting Excel
    /// turn them into numbers.
    /// </summary>
    private void SetNumberFormats1()
    {
        _ee.SetColumnNumberFormat("@", _excelColumnsTableOne.PosIndex);
        _ee.SetColumnNumberFormat("@", _excelColumnsTableOne.Position);
        _ee.SetColumnNumberFormat(AbisExcelBase.NumberFormat2Decimal(), _excelColumnsTableOne.Menge);
        _ee.SetColumnNumberFormat(AbisExcelBase.NumberFormat2Decimal(), _excelColumnsTableOne.Lohn);
        _ee.SetColumnNumberFormat(AbisExcelBase.NumberFormat2Decimal(), _excelColumnsTableOne.Sonstiges);
        _ee.SetColumnNumberFormat(AbisExcelBase.NumberFormat2Decimal(), _excelColumnsTableOne.Einheitspreis);
        _ee.SetColumnNumberFormat(AbisExcelBase.NumberFormat2Decimal(), _excelColumnsTableOne.Positionspreis);
        _ee.SetColumnNumberFormat(AbisExcelBase.NumberFormat2Decimal(), _excelColumnsTableOne.UlgSumme);
        _ee.SetColumnNumberFormat(AbisExcelBase.NumberFormat2Decimal(), _excelColumnsTableOne.LgSumme);
        _ee.SetColumnNumberFormat(AbisExcelBase.NumberFormat2Decimal(), _excelColumnsTableOne.OgSumme);
        _ee.SetColumnNumberFormat(AbisExcelBase.NumberFormat2Decimal(), _excelColumnsTableOne.HgSumme);
    }

    /// <summary>
    /// The PosIndex and the four group-sum columns are hidden but still hold the formulas that the
    /// group sums and the summary sheet reference.
    /// </summary>
    private void SetColumnWidths1()
    {
        _ee.SetColumnWidth(20, _excelColumnsTableOne.Position);
        _ee.SetColumnWidth(60, _excelColumnsTableOne.Stichwort);
        _ee.SetColumnWidth(80, _excelColumnsTableOne.Langtext);
        _ee.SetColumnWidth(13, _excelColumnsTableOne.Einheitspreis);
        _ee.SetColumnWidth(13, _excelColumnsTableOne.Positionspreis);
        _ee.SetColumnHidden(_excelColumnsTableOne.PosIndex);
        _ee.SetColumnHidden(_excelColumnsTableOne.UlgSumme);
        _ee.SetColumnHidden(_excelColumnsTableOne.LgSumme);
        _ee.SetColumnHidden(_excelColumnsTableOne.OgSumme);
        _ee.SetColumnHidden(_excelColumnsTableOne.HgSumme);
    }

    private void SetPriceColumnsAlignment1()
    {
        _ee.SetColumnAlignment(ExcelEngine.HorizontalAlignment.Right, _excelColumnsTableOne.Lohn);
        _ee.SetColumnAlignment(ExcelEngine.HorizontalAlignment.Right, _excelColumnsTableOne.Sonstiges);
        _ee.SetColumnAlignment(ExcelEngine.HorizontalAlignment.Right, _excelColumnsTableOne.Einheitspreis);
        _ee.SetColumnAlignment(ExcelEngine.HorizontalAlignment.Right, _excelColumnsTableOne.Positionspreis);
        _ee.SetColumnAlignment(ExcelEngine.HorizontalAlignment.Right, _excelColumnsTableOne.UlgSumme);
        _ee.SetColumnAlignment(ExcelEngine.HorizontalAlignment.Right, _excelColumnsTableOne.LgSumme);
        _ee.SetColumnAlignment(ExcelEngine.HorizontalAlignment.Right, _excelColumnsTableOne.OgSumme);
        _ee.SetColumnAlignment(ExcelEngine.HorizontalAlignment.Right, _excelColumnsTableOne.HgSumme);
    }

    private void SetColumnNames1()
    {
        _ee.SetCellText("Position", _excelColumnsTableOne.Position);
        _ee.SetCellText("Stichwort", _excelColumnsTableOne.Stichwort);
        _ee.SetCellText("Langtext", _excelColumnsTableOne.Langtext);
        _ee.SetCellText("Menge", _excelColumnsTableOne.Menge);
        _ee.SetCellText("Einheit", _excelColumnsTableOne.Einheit);
        _ee.SetCellText("Lohn", _excelColumnsTableOne.Lohn);
        _ee.SetCellText("Sonstiges", _excelColumnsTableOne.Sonstiges);
        _ee.SetCellText("Einheitspreis", _excelColumnsTableOne.Einheitspreis);
        _ee.SetCellText("Positionspreis", _excelColumnsTableOne.Positionspreis);
        _ee.SetCellText("ULG - Summe", _excelColumnsTableOne.UlgSumme);
        _ee.SetCellText("LG - Summe", _excelColumnsTableOne.LgSumme);
        _ee.SetCellText("OG - Summe", _excelColumnsTableOne.OgSumme);
        _ee.SetCellText("HG - Summe", _excelColumnsTableOne.HgSumme);
    }

    /// <summary>
    /// Applies to the header row, which is the current row: bold text and left alignment for the
    /// row, plus column-wide number formats, widths and right alignment for price columns.
    /// </summary>
    private void SetColumnFormats1()
    {
        _ee.SetRowBold();
        SetNumberFormats1();
        SetColumnWidths1();
        SetPriceColumnsAlignment1();
        _ee.SetRowAlignment(ExcelEngine.HorizontalAlignment.Left);
    }

    /// <summary>
    /// Header labels and formats go on the start row, then the row advances so the first position
    /// lands below the header.
    /// </summary>
    private void SetColumnNamesAndFormats1()
    {
        SetColumnNames1();
        SetColumnFormats1();
        _ee.CurrentRow += 1;
    }

    #endregion Base Formats 1

    #region Second Table

    /// <summary>
    /// Writes label and value pairs top to bottom. Every setter except SetLvCode2 advances the row
    /// before writing, so the LV code sits on the start row. Optional rows (Bearbeitungsstand,
    /// Angebotsbezug) shift everything below them when left out.
    /// </summary>
    private void MakeSecondTable()
    {
        _ee.SetWorksheetName(SecondSheetName);
        _ee.CurrentRow = _ee.StartRow;
        SetColumnsFormats2();
        SetLvCode2();
        SetLvBezeichnung2();
        SetVorhaben2();
        SetBearbeitungsstanddate2();
        SetAuftraggeber2();
        SetAngebotsBezug2();
        SetKontaktdatenCells2();
    }

    private void SetColumnsFormats2()
    {
        _ee.SetColumnWidth(20, _excelColumnsTableTwo.InfoPersonen);
        _ee.SetColumnWidth(20, _excelColumnsTableTwo.PersonenDaten);
        _ee.SetColumnWidth(20, _excelColumnsTableTwo.Firmen);
        _ee.SetColumnWidth(20, _excelColumnsTableTwo.FirmenDaten);
        _ee.SetColumnAlignment(ExcelEngine.HorizontalAlignment.Right, _excelColumnsTableTwo.PersonenDaten);
        _ee.SetColumnAlignment(ExcelEngine.HorizontalAlignment.Right, _excelColumnsTableTwo.FirmenDaten);
    }

    /// <summary>
    /// Writes at most one row: the offer deadline or the price base, depending on Angebotsbezug,
    /// and only when the matching date is valid.
    /// </summary>
    private void SetAngebotsBezug2()
    {
        if (Project.Kenndaten.Angebotsbezug == LvAngebotsbezug.Angebotsfrist &&
            Project.Kenndaten.AngebotsfristDate.IsValid())
        {
            _ee.CurrentRow += 1;
            _ee.SetCellText("Angebotsfrist", _excelColumnsTableTwo.InfoPersonen);
            _ee.SetCellBold(_excelColumnsTableTwo.InfoPersonen);
            _ee.SetCellText(Project.Kenndaten.AngebotsfristDate.ToString()!, _excelColumnsTableTwo.PersonenDaten);
        }
        else if (Project.Kenndaten.Angebotsbezug == LvAngebotsbezug.Preisbasis &&
                 Project.Kenndaten.PreisbasisDate.IsValid())
        {
            _ee.CurrentRow += 1;
            _ee.SetCellText("Preisbasis", _excelColumnsTableTwo.InfoPersonen);
            _ee.SetCellBold(_excelColumnsTableTwo.InfoPersonen);
            _ee.SetCellText(Project.Kenndaten.PreisbasisDate.ToString()!, _excelColumnsTableTwo.PersonenDaten);
        }
    }

    /// <summary>
    /// A company client is preferred; otherwise the person's first and last names are joined with a
    /// space, and the label row stays without a value when both are empty.
    /// </summary>
    private void SetAuftraggeber2()
    {
        _ee.CurrentRow += 1;
        _ee.SetCellText("Auftraggeber", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBold(_excelColumnsTableTwo.InfoPersonen);
        if (!Project.Kenndaten.AuftraggeberFirma.IsEmpty())
        {
            _ee.SetCellText(Project.Kenndaten.AuftraggeberFirma.FirmenName, _excelColumnsTableTwo.PersonenDaten);
        }
        else if (!Project.Kenndaten.AuftraggeberPerson.IsEmpty())
        {
            _ee.SetCellText(
                string.Join(" ", [Project.Kenndaten.AuftraggeberPerson.Vorname, Project.Kenndaten.AuftraggeberPerson.Nachname]),
                _excelColumnsTableTwo.PersonenDaten);
        }
    }

    /// <summary>
    /// The row is written only when the date's text form is not empty.
    /// </summary>
    private void SetBearbeitungsstanddate2()
    {
        if (Project.Kenndaten.BearbeitungsstandDate.ToString().Length != 0)
        {
            _ee.CurrentRow += 1;
            _ee.SetCellText("LV Bearbeitungsstand", _excelColumnsTableTwo.InfoPersonen);
            _ee.SetCellBold(_excelColumnsTableTwo.InfoPersonen);
            _ee.SetCellText(Project.Kenndaten.BearbeitungsstandDate.ToString(), _excelColumnsTableTwo.PersonenDaten);
        }
    }

    private void SetVorhaben2()
    {
        _ee.CurrentRow += 1;
        _ee.SetCellText("Vorhaben", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBold(_excelColumnsTableTwo.InfoPersonen);
        if (!string.IsNullOrEmpty(Project.Kenndaten.Vorhaben))
        {
            _ee.SetCellText(Project.Kenndaten.Vorhaben, _excelColumnsTableTwo.PersonenDaten);
        }
    }

    private void SetLvBezeichnung2()
    {
        _ee.CurrentRow += 1;
        _ee.SetCellText("LV Bezeichnung", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBold(_excelColumnsTableTwo.InfoPersonen);

        if (!string.IsNullOrEmpty(Project.Kenndaten.LvBezeichnung))
        {
            _ee.SetCellText(Project.Kenndaten.LvBezeichnung, _excelColumnsTableTwo.PersonenDaten);
        }
    }

    private void SetLvCode2()
    {
        _ee.SetCellText("LV Code", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBold(_excelColumnsTableTwo.InfoPersonen);

        if (!string.IsNullOrEmpty(Project.Kenndaten.LvCode))
        {
            _ee.SetCellText(Project.Kenndaten.LvCode, _excelColumnsTableTwo.PersonenDaten);
        }
    }

    /// <summary>
    /// Lays out the contact block: a heading, then one label row per field with person labels on
    /// the left and company labels on the right, and the value cells coloured SkyBlue. The company
    /// column has no label on the Nachname row. Values are filled only for an Angebot, both fill
    /// methods starting from the saved Vorname row.
    /// </summary>
    private void SetKontaktdatenCells2()
    {
        _ee.CurrentRow += 1;
        SetKontaktdatenUeberschrifte();
        // Advances first and keeps the resulting Vorname row, which is the shared start row for
        // the person and company values.
        var row = ++_ee.CurrentRow;
        _ee.SetCellText("Vorname", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.PersonenDaten);
        _ee.SetCellText("Firmenname", _excelColumnsTableTwo.Firmen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow += 1;
        _ee.SetCellText("Nachname", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.PersonenDaten);
        _ee.CurrentRow += 1;
        _ee.SetCellText("Strasse", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.PersonenDaten);
        _ee.SetCellText("Strasse", _excelColumnsTableTwo.Firmen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow += 1;
        _ee.SetCellText("Land", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.PersonenDaten);
        _ee.SetCellText("Land", _excelColumnsTableTwo.Firmen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow += 1;
        _ee.SetCellText("PLZ", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.PersonenDaten);
        _ee.SetCellText("PLZ", _excelColumnsTableTwo.Firmen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow += 1;
        _ee.SetCellText("Ort", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.PersonenDaten);
        _ee.SetCellText("Ort", _excelColumnsTableTwo.Firmen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow += 1;
        _ee.SetCellText("Telefon", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.PersonenDaten);
        _ee.SetCellText("Telefon", _excelColumnsTableTwo.Firmen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow += 1;
        _ee.SetCellText("Fax", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.PersonenDaten);
        _ee.SetCellText("Fax", _excelColumnsTableTwo.Firmen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow += 1;
        _ee.SetCellText("E-mail", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.PersonenDaten);
        _ee.SetCellText("E-mail", _excelColumnsTableTwo.Firmen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow += 1;
        _ee.SetCellText("WWW", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.PersonenDaten);
        _ee.SetCellText("WWW", _excelColumnsTableTwo.Firmen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow += 1;
        _ee.SetCellText("Zusatzinfo", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.PersonenDaten);
        _ee.SetCellText("Zusatzinfo", _excelColumnsTableTwo.Firmen);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableTwo.FirmenDaten);
        if (_lvType != LvType.Angebot)
        {
            return;
        }

        SetKontaktpersonData(row);
        SetFirmaKontaktData(row);
    }

    /// <summary>
    /// Fills the company values next to their labels; the row advances even for empty fields so
    /// each value stays on its label's row.
    /// </summary>
    private void SetFirmaKontaktData(int row)
    {
        _ee.CurrentRow = row;
        if (!Project.LocalBieter.Company.IsEmpty())
        {
            if (!string.IsNullOrEmpty(Project.LocalBieter.Company.FirmenName))
            {
                _ee.SetCellText(Project.LocalBieter.Company.FirmenName, _excelColumnsTableTwo.FirmenDaten);
            }

            // Skips two rows, the Firmenname row and the Nachname row without a company label, so
            // the address lines line up with Strasse.
            _ee.CurrentRow += 2;
            if (!Project.LocalBieter.Company.Adressdaten.IsEmpty())
            {
                if (!string.IsNullOrEmpty(Project.LocalBieter.Company.Adressdaten.Strasse))
                {
                    _ee.SetCellText(Project.LocalBieter.Company.Adressdaten.Strasse, _excelColumnsTableTwo.FirmenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Company.Adressdaten.Land))
                {
                    _ee.SetCellText(Project.LocalBieter.Company.Adressdaten.Land, _excelColumnsTableTwo.FirmenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Company.Adressdaten.Postleitzahl))
                {
                    _ee.SetCellText(Project.LocalBieter.Company.Adressdaten.Postleitzahl, _excelColumnsTableTwo.FirmenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Company.Adressdaten.Ort))
                {
                    _ee.SetCellText(Project.LocalBieter.Company.Adressdaten.Ort, _excelColumnsTableTwo.FirmenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Company.Adressdaten.TelefonNummer))
                {
                    _ee.SetCellText(Project.LocalBieter.Company.Adressdaten.TelefonNummer, _excelColumnsTableTwo.FirmenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Company.Adressdaten.FaxNummer))
                {
                    _ee.SetCellText(Project.LocalBieter.Company.Adressdaten.FaxNummer, _excelColumnsTableTwo.FirmenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Company.Adressdaten.EmailAdresse))
                {
                    _ee.SetCellText(Project.LocalBieter.Company.Adressdaten.EmailAdresse, _excelColumnsTableTwo.FirmenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Company.Adressdaten.WebsiteAdresse))
                {
                    _ee.SetCellText(Project.LocalBieter.Company.Adressdaten.WebsiteAdresse, _excelColumnsTableTwo.FirmenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Company.Adressdaten.Zusatzinfo))
                {
                    _ee.SetCellText(Project.LocalBieter.Company.Adressdaten.Zusatzinfo, _excelColumnsTableTwo.FirmenDaten);
                }
            }
        }
    }

    /// <summary>
    /// Fills the person values from the Vorname row downward, advancing one row per field even when
    /// a field is empty, so the values stay aligned with the labels.
    /// </summary>
    private void SetKontaktpersonData(int row)
    {
        _ee.CurrentRow = row;
        if (!Project.LocalBieter.Person.IsEmpty())
        {
            if (!string.IsNullOrEmpty(Project.LocalBieter.Person.Vorname))
            {
                _ee.SetCellText(Project.LocalBieter.Person.Vorname, _excelColumnsTableTwo.PersonenDaten);
            }

            _ee.CurrentRow += 1;
            if (!string.IsNullOrEmpty(Project.LocalBieter.Person.Nachname))
            {
                _ee.SetCellText(Project.LocalBieter.Person.Nachname, _excelColumnsTableTwo.PersonenDaten);
            }

            _ee.CurrentRow += 1;
            if (!Project.LocalBieter.Person.Adressdaten.IsEmpty())
            {
                if (!string.IsNullOrEmpty(Project.LocalBieter.Person.Adressdaten.Strasse))
                {
                    _ee.SetCellText(Project.LocalBieter.Person.Adressdaten.Strasse, _excelColumnsTableTwo.PersonenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Person.Adressdaten.Land))
                {
                    _ee.SetCellText(Project.LocalBieter.Person.Adressdaten.Land, _excelColumnsTableTwo.PersonenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Person.Adressdaten.Postleitzahl))
                {
                    _ee.SetCellText(Project.LocalBieter.Person.Adressdaten.Postleitzahl, _excelColumnsTableTwo.PersonenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Person.Adressdaten.Ort))
                {
                    _ee.SetCellText(Project.LocalBieter.Person.Adressdaten.Ort, _excelColumnsTableTwo.PersonenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Person.Adressdaten.TelefonNummer))
                {
                    _ee.SetCellText(Project.LocalBieter.Person.Adressdaten.TelefonNummer,
                        _excelColumnsTableTwo.PersonenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Person.Adressdaten.FaxNummer))
                {
                    _ee.SetCellText(Project.LocalBieter.Person.Adressdaten.FaxNummer, _excelColumnsTableTwo.PersonenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Person.Adressdaten.EmailAdresse))
                {
                    _ee.SetCellText(Project.LocalBieter.Person.Adressdaten.EmailAdresse,
                        _excelColumnsTableTwo.PersonenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Person.Adressdaten.WebsiteAdresse))
                {
                    _ee.SetCellText(Project.LocalBieter.Person.Adressdaten.WebsiteAdresse,
                        _excelColumnsTableTwo.PersonenDaten);
                }

                _ee.CurrentRow += 1;
                if (!string.IsNullOrEmpty(Project.LocalBieter.Person.Adressdaten.Zusatzinfo))
                {
                    _ee.SetCellText(Project.LocalBieter.Person.Adressdaten.Zusatzinfo, _excelColumnsTableTwo.PersonenDaten);
                }
            }
        }
    }

    /// <summary>
    /// Merges an empty row and a title row across all four columns, then on the next row merges the
    /// person and company sub-headings over their two-column halves.
    /// </summary>
    private void SetKontaktdatenUeberschrifte()
    {
        _ee.MergeCells(_excelColumnsTableTwo.InfoPersonen, _excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow += 1;
        _ee.MergeCells(_excelColumnsTableTwo.InfoPersonen, _excelColumnsTableTwo.FirmenDaten);
        _ee.SetCellText("Kontaktdaten Bieter", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBold(_excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellAlignment(ExcelEngine.HorizontalAlignment.Center, _excelColumnsTableTwo.InfoPersonen);
        _ee.CurrentRow += 1;
        _ee.MergeCells(_excelColumnsTableTwo.InfoPersonen, _excelColumnsTableTwo.PersonenDaten);
        _ee.SetCellText("Kontaktperson", _excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellBold(_excelColumnsTableTwo.InfoPersonen);
        _ee.SetCellAlignment(ExcelEngine.HorizontalAlignment.Center, _excelColumnsTableTwo.InfoPersonen);
        _ee.MergeCells(_excelColumnsTableTwo.Firmen, _excelColumnsTableTwo.FirmenDaten);
        _ee.SetCellText("Firma", _excelColumnsTableTwo.Firmen);
        _ee.SetCellBold(_excelColumnsTableTwo.Firmen);
        _ee.SetCellAlignment(ExcelEngine.HorizontalAlignment.Center, _excelColumnsTableTwo.Firmen);
    }


    #endregion Second Table

    #region Third Table

    /// <summary>
    /// Writes the discount sheet: a title row, the whole-LV discount on the row below it, the
    /// Skonto row, then a header and one row per group heading found in the group lists. Each group
    /// row address is recorded for the price sheet formulas.
    /// </summary>
    private void MakeThirdTable()
    {
        _ee.SetWorksheetName(ThirdSheetName);
        _ee.CurrentRow = _ee.StartRow;
        SetFirstRow();
        // Passing a null position asks Clv for the sum of the whole LV in the current calculation
        // group.
        SetGesamtnachlass3(Clv.GetSum((Position)null, [Ep.CurrentVg]));
        SetSkonto3();
        SetColumnNamesAndFormats3();
        foreach (var pos in Project.Positions)
        {
            // Relies on the enum order of PosTyp: only types from Hg through Ulg are group levels.
            if (pos.Typ < PosTyp.Hg || pos.Typ > PosTyp.Ulg)
            {
                continue;
            }

            // A group gets a discount row only when its PosIndex is in the list for its own level.
            if ((pos.Typ == PosTyp.Hg && _einheitHgs.Contains(pos.PosIndex)) ||
                (pos.Typ == PosTyp.Og && _einheitOgs.Contains(pos.PosIndex)) ||
                (pos.Typ == PosTyp.Lg && _einheitLgs.Contains(pos.PosIndex)) ||
                (pos.Typ == PosTyp.Ulg && _einheitULgs.Contains(pos.PosIndex)))
            {
                SetNachlass3(pos, Clv.GetSum(pos, [Ep.CurrentVg]));
            }
        }
    }

    /// <summary>
    /// Percent format is applied to the whole value column, so the group discount values below also
    /// display as percentages; a value is written only for an Angebot with existing skonto data.
    /// </summary>
    private void SetSkonto3()
    {
        _ee.SetCellText("Skonto", _excelColumnsTableThree.Stichwort);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableThree.Value);
        _ee.SetColumnNumberFormat(AbisExcelBase.NumberFormat2DecimalPercent(), _excelColumnsTableThree.Value);
        if (_lvType == LvType.Angebot && Project.LocalBieter.SkontoData.IsExisting)
        {
            _ee.SetCellNumberValue(Project.LocalBieter.SkontoData.Value, _excelColumnsTableThree.Value);
        }

        _ee.CurrentRow += 1;
    }

    /// <summary>
    /// The discount stored under the empty-string key stands for the whole LV. This row must stay
    /// the second row of the sheet, because the summary formula reads Nachlässe!C$2.
    /// </summary>
    private void SetGesamtnachlass3(ErgebnisPreis ep)
    {
        _ee.SetColumnWidth(35, _excelColumnsTableThree.Stichwort);
        _ee.SetCellText("Gesamt LV Aufschlag/Nachlass", _excelColumnsTableThree.Stichwort);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableThree.Value);
        if (_lvType == LvType.Angebot && Project.LocalBieter.Discounts.Contains(string.Empty))
        {
            _ee.SetCellNumberValue(GetNachlass(null, ep), _excelColumnsTableThree.Value);
        }

        _ee.CurrentRow += 1;
    }

    private void SetFirstRow()
    {
        _ee.MergeCells(_excelColumnsTableThree.Position, _excelColumnsTableThree.Stichwort);
        _ee.SetCellText("LV Aufschläge/Nachlässe", _excelColumnsTableThree.Position);
        _ee.SetCellText("Wert(%)", _excelColumnsTableThree.Value);
        _ee.SetRowBold();
        _ee.CurrentRow += 1;
    }

    /// <summary>
    /// Writes one group's number, keyword and coloured value cell; Dictionary.Add throws
    /// ArgumentException if a PosIndex appears twice.
    /// </summary>
    private void SetNachlass3(Position pos, ErgebnisPreis ep)
    {
        _ee.SetCellText(pos.PrintPosNumber(false, "Z", false) +
                        (pos.IsPosInCalcGroup(Ep.CurrentVg) ? "" : " E"),
            _excelColumnsTableThree.Position);
        _ee.SetCellText(pos.Stichwort, _excelColumnsTableThree.Stichwort);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableThree.Value);
        if (_lvType == LvType.Angebot && Project.LocalBieter.Discounts.Contains(pos.PosIndex))
        {
            _ee.SetCellNumberValue(GetNachlass(pos, ep), _excelColumnsTableThree.Value);
        }

        _nachlassIndexToRowMap.Add(pos.PosIndex, _ee.CurrentRowAddress);
        _ee.CurrentRow += 1;
    }

    /// <summary>
    /// Returns the discount as one relative value. When the summary gives zero, a warning is
    /// reported and a replacement ratio is returned: the discount result divided by the total
    /// price. A discount result of 50 on a total of 1000 gives 0.05, and a zero total gives 0.
    /// </summary>
    private decimal GetNachlass(Position pos, ErgebnisPreis ep)
    {
        // A null position looks up the whole-LV discount under the empty-string key.
        var nachlass = Project.LocalBieter.Discounts[pos?.PosIndex ?? string.Empty];
        var val = nachlass.SummarizeNachlassToOneRelativeNachlass(ep, 1).GetEqualValueIfNotZero();
        if (val != decimal.Zero)
        {
            return val;
        }

        // The message is labelled with the parent's printed prefix, or with "Gesamtsumme" when the
        // discount has no parent.
        Ae.Report(nachlass.Parent?.PrintPrefix(false, "Z") ?? "Gesamtsumme", MsgTypeId.Warning,
            "{0} : die unterschiedlichen Preisanteile können nicht als relativer Nachlass in die Tabelle geschrieben werden! Es wird stattdessen ein relativer Ersatznachlass auf den Einheitspreis geschrieben",
            nachlass.PrintNachlass(Dc.Config, true));
        var ep2 = Project.LocalBieter.Discounts[pos?.PosIndex ?? string.Empty].GetErgebnisNachlass(ep);
        if (ep.Gesamtpreis != decimal.Zero)
        {
            return ep2.Gesamtpreis / ep.Gesamtpreis;
        }

        return decimal.Zero;
    }

    /// <summary>
    /// With no positions the group header is left out; otherwise a blank row precedes a bold title
    /// row and a bold column-header row.
    /// </summary>
    private void SetColumnNamesAndFormats3()
    {
        if (Project.Positions.Count == 0)
        {
            return;
        }

        _ee.CurrentRow += 1;
        _ee.MergeCells(_excelColumnsTableThree.Position, _excelColumnsTableThree.Stichwort);
        _ee.SetCellText("Gruppennaufschläge/ -nachlässe", _excelColumnsTableThree.Position);
        _ee.SetRowBold();
        _ee.CurrentRow += 1;
        _ee.SetCellText("Gruppe", _excelColumnsTableThree.Position);
        _ee.SetCellText("Stichwort", _excelColumnsTableThree.Stichwort);
        _ee.SetRowBold();
        _ee.SetColumnNumberFormat("@", _excelColumnsTableThree.Position);
        _ee.SetColumnWidth(60, _excelColumnsTableThree.Stichwort);
        _ee.CurrentRow += 1;
    }

    #endregion Third Table

    #region Fourth Table

    /// <summary>
    /// Header row for the gap sheet; the Position columns use text format so numbers stay as
    /// written.
    /// </summary>
    private void SetColumnNamesAndFormats4()
    {
        _ee.SetCellText("Position", _excelColumnsTableFour.Position);
        _ee.SetColumnNumberFormat("@", _excelColumnsTableFour.Position);
        _ee.SetColumnWidth(20, _excelColumnsTableFour.Position);
        _ee.SetCellText("Typ", _excelColumnsTableFour.PosTyp);
        _ee.SetCellText("Nummer", _excelColumnsTableFour.Anzahl);
        _ee.SetCellText("Position", _excelColumnsTableFour.Positionsluecke);
        _ee.SetColumnWidth(20, _excelColumnsTableFour.Positionsluecke);
        _ee.SetRowBold();
        _ee.CurrentRow += 1;
    }

    /// <summary>
    /// Lists every gap of type Ab, Bl or Bo from each LeistungsPosition; gaps of other types are
    /// skipped, and the counters restart at zero for each position.
    /// </summary>
    private void MakeFourthTable()
    {
        _ee.SetWorksheetName(FourthSheetName);
        _ee.CurrentRow = _ee.StartRow;
        SetColumnNamesAndFormats4();
        foreach (var pos in Project.Positions)
        {
            if (pos is LeistungsPosition lp)
            {
                var lueckenCount = new Dictionary<LueckenType, int>
                {
                    { LueckenType.Ab, 0 },
                    { LueckenType.Bl, 0 },
                    { LueckenType.Bo, 0 }
                };
                foreach (var luecke in lp.Positionsluecken)
                {
                    if (lueckenCount.ContainsKey(luecke.Typ))
                    {
                        SetLueckeData4(lp, luecke, lueckenCount);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Pre-increment gives 1-based numbering per type within a position: gaps Ab, Bl, Ab are
    /// numbered 1, 1, 2. The gap text is filled in only for an Angebot.
    /// </summary>
    private void SetLueckeData4(LeistungsPosition lp, Positionsluecke luecke, Dictionary<LueckenType, int> lNumbers)
    {
        _ee.SetCellText(lp.PrintPosNumber(false, "Z", false) +
                        (lp.IsPosInCalcGroup(Ep.CurrentVg) ? "" : " E"),
            _excelColumnsTableFour.Position);
        _ee.SetCellText(luecke.Typ.ToString(), _excelColumnsTableFour.PosTyp);
        _ee.SetCellNumberValue(++lNumbers[luecke.Typ], _excelColumnsTableFour.Anzahl);
        _ee.SetCellBackgroundColor(Color.SkyBlue, _excelColumnsTableFour.Positionsluecke);
        if (_lvType == LvType.Angebot)
        {
            _ee.SetCellText(!string.IsNullOrEmpty((string)luecke.Text) ? (string)luecke.Text : "",
                _excelColumnsTableFour.Positionsluecke);
        }

        _ee.CurrentRow += 1;
    }

    #endregion Fourth Table

    #region Fifth Table

    /// <summary>
    /// Header row for the summary sheet with a two-decimal, right-aligned price column.
    /// </summary>
    private void SetColumnNamesAndFormats5()
    {
        _ee.SetCellText("Position", _excelColumnsTableFive.Position);
        _ee.SetColumnNumberFormat("@", _excelColumnsTableFive.Position);
        _ee.SetColumnWidth(20, _excelColumnsTableFive.Position);
        _ee.SetCellText("Stichwort", _excelColumnsTableFive.Stichwort);
        _ee.SetColumnWidth(60, _excelColumnsTableFive.Stichwort);
        _ee.SetCellText("Preis", _excelColumnsTableFive.Preis);
        _ee.SetColumnWidth(20, _excelColumnsTableFive.Preis);
        _ee.SetColumnNumberFormat(AbisExcelBase.NumberFormat2Decimal(), _excelColumnsTableFive.Preis);
        _ee.SetColumnAlignment(ExcelEngine.HorizontalAlignment.Right, _excelColumnsTableFive.Preis);
        _ee.SetRowBold();
        _ee.CurrentRow += 1;
    }

    /// <summary>
    /// Sorts the collected group sums with the item's comparer, writes one referencing row per item
    /// flagged for display, then appends the totals block.
    /// </summary>
    private void MakeFifthTable()
    {
        _ee.SetWorksheetName(FifthSheetName);
        _ee.CurrentRow = _ee.StartRow;
        var firstCurls = new int[3];
        SetColumnNamesAndFormats5();
        _zusammenstellungItems.Sort(new ZusammenstellungExcelExportItem.Comparer());
        foreach (var item in _zusammenstellungItems)
        {
            if (item.ShowInZusammenstellung)
            {
                SetZusammenstellungItem5(item);
                Array.Clear(firstCurls, 0, firstCurls.Length);
            }
        }

        SetEndZusammenstellung();
    }

    /// <summary>
    /// Builds the grand-total formula from all items counted in the end sum, whether listed or not.
    /// No such item gives an empty string. One item gives a direct reference such as "=A1". Several
    /// give "=sum(A1,A7,A12)", with the trailing comma removed before the closing bracket.
    /// </summary>
    private string FormulaEndsum()
    {
        var countSummen = _zusammenstellungItems.Count(z => z.IsInEndSumme);
        switch (countSummen)
        {
            case 0:
                return "";
            case 1:
                return "=" + _zusammenstellungItems.First(z => z.IsInEndSumme).FieldInTableAddress;
            default:
                var builder = new StringBuilder("=sum(");
                foreach (var item in _zusammenstellungItems)
                {
                    if (item.IsInEndSumme)
                    {
                        builder.Append(item.FieldInTableAddress + ",");
                    }
                }

                builder.Remove(builder.Length - 1, 1);
                builder.Append(')');
                return builder.ToString();
        }
    }

    /// <summary>
    /// The price cell is a formula pointing at the group-sum cell address recorded on the price
    /// sheet, so it follows later edits there.
    /// </summary>
    private void SetZusammenstellungItem5(ZusammenstellungExcelExportItem zeei)
    {
        _ee.SetCellText(zeei.Position, _excelColumnsTableFive.Position);
        _ee.SetCellText(zeei.Stichwort, _excelColumnsTableFive.Stichwort);
        _ee.SetCellFormula("=" + zeei.FieldInTableAddress, _ee.CurrentRow, _excelColumnsTableFive.Preis);
        _ee.SetCellBackgroundColor(Color.LightPink, _excelColumnsTableFive.Preis);
        _ee.CurrentRow += 1;
    }

    /// <summary>
    /// Writes three rows after a blank one: Gesamtsumme, the discount amount and the offer sum;
    /// each formula cell address is kept for the next row.
    /// </summary>
    private void SetEndZusammenstellung()
    {
        _ee.CurrentRow += 1;
        _ee.SetCellText("Gesamtsumme", _excelColumnsTableFive.Stichwort);
        var gssum = _ee.SetCellFormula(FormulaEndsum(), _ee.CurrentRow, _excelColumnsTableFive.Preis);
        _ee.SetCellBackgroundColor(Color.LightPink, _excelColumnsTableFive.Preis);
        _ee.SetRowBold();
        _ee.CurrentRow += 1;
        _ee.SetCellText("Nachlass/Aufschlag", _excelColumnsTableFive.Stichwort);
        // Yields 0 when the whole-LV discount cell is blank, otherwise the discount times the
        // total, so 10000 with -0.03 gives -300 and an offer sum of 9700.
        var nsum = _ee.SetCellFormula(
            $"=if(isblank({ThirdSheetName}!C$2), 0, {ProductCellFormula("Nachlässe!C$2," + gssum, removeEqual: true)})",
            _ee.CurrentRow, _excelColumnsTableFive.Preis);
        _ee.SetCellBackgroundColor(Color.LightPink, _excelColumnsTableFive.Preis);
        _ee.CurrentRow += 1;
        _ee.SetCellText("Angebotssumme", _excelColumnsTableFive.Stichwort);
        // The offer sum adds the total and the discount amount; skonto is not included.
        _ee.SetCellFormula($"=sum({gssum},{nsum})", _ee.CurrentRow, _excelColumnsTableFive.Preis);
        _ee.SetCellBackgroundColor(Color.LightPink, _excelColumnsTableFive.Preis);
        _ee.SetRowBold();
    }

    #endregion Fifth Table
}
