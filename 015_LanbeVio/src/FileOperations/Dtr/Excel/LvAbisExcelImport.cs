/*
 * Imports a bidder's Excel workbook into the open project. It reads unit prices, contact data,
 * discounts and position gaps, one sheet each. RunPreImport opens the file, detects a leading
 * cover sheet and decides whether rows map to positions directly or through the united relation
 * map. It does this by checking which reading matches more of the project's priced positions, and
 * then it fills the short info. Run reopens the file and reads the four sheets in a fixed order.
 * The price sheet must come first, because it builds the column layout and the
 * Position-to-PosIndex map that the discount and gap sheets depend on. Every reader moves the
 * engine's shared CurrentRow cursor.
 */
namespace LanbeVio.FileOperations.Dtr.Excel;

using DataTypes.Error;
using DataTypes.Pos;
using DataTypes.Pos.Attributes;
using DataTypes.Pos.Structure;
using DataTypes.Pos.Text;
using DataTypes.Pos.Text.Luecke;
using DataTypes.Preis;
using DataTypes.Preis.Discount;
using DataTypes.Project;
using Logics;
using Logics.Excel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public class LvAbisExcelImport : LvImporter
{
    /// <summary>
    /// The project's local bidder; every imported price, contact field, discount and gap text is
    /// written into this object.
    /// </summary>
    private readonly BieterClass _bieter;
    /// <summary>
    /// Not readonly because SetExcelColumnsIndexes1 rebuilds it from the price sheet's header row
    /// on each call.
    /// </summary>
    private AbisExcelBase.ColumnsTableOne _excelColumnsTableOne;
    private readonly AbisExcelBase.ColumnsTableTwo _excelColumnsTableTwo;
    private readonly AbisExcelBase.ColumnsTableThree _excelColumnsTableThree;
    private readonly AbisExcelBase.ColumnsTableFour _excelColumnsTableFour;
    /// <summary>
    /// Becomes true as soon as a "Lohn" or "Sonstiges" header is seen; from then on prices are read
    /// as separate shares instead of a single unit price.
    /// </summary>
    private bool _showPreisanteile;
    /// <summary>
    /// Price assembled from the current row by PriceDataValid1 and later copied into the bidder by
    /// AddPreisanteileToBieter1.
    /// </summary>
    private PreisClass _inputPreis;
    /// <summary>
    /// Parsed unit price cell of the current row, set as a side effect of EinheitspreisDataValid1
    /// and used as the target for share adjustment.
    /// </summary>
    private decimal _einheitspreis;
    /// <summary>
    /// Maps the Position text of a price-sheet row to its PosIndex cell; TryAdd keeps the first
    /// index seen. The discount and gap sheets identify positions only through this map.
    /// </summary>
    private readonly Dictionary<string, string> _posToPosIndexMap;
    /// <summary>
    /// When true, GetPosColFromPosIndex resolves an index through OgUnitedRelationMap first, so one
    /// row can stand for several positions.
    /// </summary>
    private bool _unitedImport;
    private readonly ExcelEngine _ee;

    /// <summary>
    /// Picks the Excel backend from the program configuration. Column layouts for sheets two to
    /// four are fixed offsets from the engine's start column, while the price sheet layout is only
    /// known after its header is read.
    /// </summary>
    public LvAbisExcelImport(DataControl dc, LvProjectData project, ImportParams importParams, AvaError ae) : base(dc, project, importParams, ae)
    {
        var useClosedXmlApi = dc.ConfigPrg.UseClosedXmlApi;
        _ee = ExcelEngine.InitExcelEngine(useClosedXmlApi, ae);

        _bieter = project.LocalBieter;

        _showPreisanteile = false;

        _posToPosIndexMap = new();

        _excelColumnsTableTwo = AbisExcelBase.ColumnsTableTwo.SetColumnsIndexes(_ee.StartColumn);
        _excelColumnsTableThree = AbisExcelBase.ColumnsTableThree.SetColumnsIndexes(_ee.StartColumn);
        _excelColumnsTableFour = AbisExcelBase.ColumnsTableFour.SetColumnsIndexes(_ee.StartColumn);
    }

    /// <summary>
    /// Disposes the engine at the end, so Run must initialise and load the document again. Short
    /// info is gathered only when the chosen mapping matched at least one priced position.
    /// </summary>
    public override void RunPreImport()
    {
        _ee.InitEngine();
        _ee.LoadDocument(ImportParams.FilePath);
        _ee.CreateSelectWorksheet(0);

        var unitedCount = SetUnitedImport();
        if (unitedCount > 0)
        {
            SetShortInfo();
        }
        _ee.Dispose();
    }


    public override void Done()
    {
        _ee.Dispose();
    }

    /// <summary>
    /// i shifts every sheet index by one when a cover sheet was detected during the pre-import. The
    /// sheet order is fixed: prices, contact data, discounts, gaps. The first three readers leave
    /// the column map and the position map in place for the later ones.
    /// </summary>
    public override void Run()
    {
        _unitedImport = ImportParams.UnitedImportExcel;

        _ee.InitEngine();
        _ee.LoadDocument(ImportParams.FilePath);
        _ee.CreateSelectWorksheet(0);
        var i = ImportParams.ExcelHasCoverSheet ? 1 : 0;
        if (i == 1) _ee.CreateSelectWorksheet(i);

        Import1Positionspreise();

        _ee.CreateSelectWorksheet(1 + i);
        Import2Kontaktdaten();

        _ee.CreateSelectWorksheet(2 + i);
        Import3Nachlaesse();

        _ee.CreateSelectWorksheet(3 + i);
        Import4Luecken();
    }

    /// <summary>
    /// Scans the price sheet twice per row, once in united mode and once in direct mode. It chooses
    /// the mode whose count of positions with a set unit is closer to the project's count. For
    /// example, with 40 such project positions, 38 united matches and 12 direct matches, |40-38|
    /// &lt; |40-12| gives united mode. A tie selects direct mode because the comparison is strict.
    /// Returns the count of the chosen mode.
    /// </summary>
    private int SetUnitedImport()
    {
        var unitedPosCount = Dc.Project.Positions.Count(p => EinheitClass.IsSet(p.Einheit));
        var pres = 0;
        var ogs = 0;

        // Pre-Import because of OgUnitedRelation
        ImportParams.ExcelHasCoverSheet = _ee.GetCellValue(_ee.StartColumn) != "Position" && _ee.GetWorksheetName() != "Positionspreise";
        if(ImportParams.ExcelHasCoverSheet) _ee.CreateSelectWorksheet(1);

        if (SetExcelColumnsIndexes1())
        {
            while (HasNextRow())
            {
                // Toggling the flag around the two calls makes the same row be resolved both ways;
                // the flag ends false, and Run later sets it from ImportParams. Missing positions
                // are not reported here, because one of the two modes is expected to fail.
                _unitedImport = true;
                pres += GetCurrentPosPre(reportMissing: false).Count(p => EinheitClass.IsSet(p.Einheit));
                _unitedImport = false;
                ogs += GetCurrentPosPre(reportMissing: false).Count(p => EinheitClass.IsSet(p.Einheit));
            }
        }

        ImportParams.UnitedImportExcel = Math.Abs(unitedPosCount - pres) < Math.Abs(unitedPosCount - ogs);

        #region Error No valid OG or Pre Rows

        // The chosen mode matching zero positions means the workbook does not belong to this
        // project, which is raised as a fatal error.
        var smaller = ImportParams.UnitedImportExcel ? pres : ogs;
        if (smaller == 0)
        {
            Ae.OnError(ImportParams.FilePath, ErrorType.Fatal, "Excel-Bieter-Datei passt nicht zum geöffneten Projekt");
        }

        #endregion
        return smaller;
    }

    /// <summary>
    /// Rewinding CurrentRow to StartRow lets the first HasNextRow land on the first data row. This
    /// pass resolves rows in the chosen mode with missing-position reporting on, so unresolved rows
    /// already produce errors during the pre-import.
    /// </summary>
    private void SetShortInfo()
    {
        _unitedImport = ImportParams.UnitedImportExcel;

        ImportParams.ShortInfo.ProgramSystem = "Abis-Excel-Datei";
        ImportParams.ShortInfo.Datum = new(new FileInfo(ImportParams.FilePath).LastWriteTime, true);
        ImportParams.ShortInfo.PosCount = 0;
        ImportParams.ShortInfo.PreisCount = 0;
        _ee.CurrentRow = _ee.StartRow;
        while (HasNextRow())
        {
            var positions = GetCurrentPosPre().ToList();
            // PosCount counts resolved positions, not rows; in united mode one row can add
            // several.
            ImportParams.ShortInfo.PosCount += positions.Count;

            // A row counts as priced when any price cell is filled; share cells only count once
            // share columns were detected.
            if (LohnValueExists1() || SonstigesValueExists1() || EinheitspreisValueExists1()) ImportParams.ShortInfo.PreisCount++;
        }

        if (ImportParams.ShortInfo.PreisCount > 0) ImportParams.ShortInfo.LvType = "Angebot";
        if (_unitedImport) ImportParams.ShortInfo.LvType += " [" + string.Format(Properties.Resources.StructureUnited, VersionSpecific.OgShort) + "]";
    }

    /// <summary>
    /// Resolves the current price-sheet row to project positions and records its
    /// Position-to-PosIndex pair. An empty index or a project without positions gives an empty
    /// collection. The result is never null, so callers can enumerate it directly.
    /// </summary>
    private PositionCollection GetCurrentPosPre(bool reportMissing = true)
    {
        var posIndex = _ee.GetCellValue(_excelColumnsTableOne.PosIndex);

        var posAbi = GetPosition1();
        _posToPosIndexMap.TryAdd(posAbi, posIndex);

        PositionCollection pCol = null;

        if (!string.IsNullOrEmpty(posIndex) && Project.Positions.Count > 0)
        {
            pCol = GetPosColFromPosIndex(posIndex);

            if (pCol is null && reportMissing)
            {
                #region Error Pos not found for index

                var pos = TextIndexClass.PrintPrefix(GetPosition1());
                Ae.OnErrorXml(pos, ErrorType.Error, Properties.Resources.LvAbisExcelImport_InvalidPosPriceDueToNotFoundPosition);

                #endregion
            }
        }

        return pCol ?? [];
    }

    /// <summary>
    /// Same resolution as GetCurrentPosPre, but an unresolved index is always reported as an error;
    /// used by the real import.
    /// </summary>
    private PositionCollection GetCurrentPos1()
    {
        var posIndex = _ee.GetCellValue(_excelColumnsTableOne.PosIndex);

        var posAbi = GetPosition1();
        _posToPosIndexMap.TryAdd(posAbi, posIndex);

        PositionCollection pCol = null;

        if (!string.IsNullOrEmpty(posIndex) && Project.Positions.Count > 0)
        {
            pCol = GetPosColFromPosIndex(posIndex);

            if (pCol is null)
            {
                #region Error Pos not found for index

                var pos = TextIndexClass.PrintPrefix(GetPosition1());
                Ae.OnErrorXml(pos, ErrorType.Error, Properties.Resources.LvAbisExcelImport_InvalidPosPriceDueToNotFoundPosition);

                #endregion
            }
        }

        return pCol ?? [];
    }

    /// <summary>
    /// In united mode, the index is first turned into a united index and looked up in
    /// OgUnitedRelationMap. Otherwise, or if that fails, the index is looked up directly in the
    /// project. Returns null when neither lookup succeeds, which callers map to an empty
    /// collection.
    /// </summary>
    private PositionCollection GetPosColFromPosIndex(string posIndex)
    {
        var lg = new PositionsIndexClass(Project, posIndex, Ae);

        if (_unitedImport && OgUnitedRelationMap.TryGetValue(lg.UnitedPosIndex, out var value)) return value;
        if (Project.Positions.Contains(posIndex)) return [Project.Positions[posIndex]];
        return null;
    }

    /// <summary>
    /// An empty quantity cell yields zero, so the position price check then compares against zero.
    /// </summary>
    private decimal GetMenge1()
    {
        if (!_ee.GetCellValueExists(_excelColumnsTableOne.Menge)) return decimal.Zero;
        return ConvertUtils.StringToDecimalInternal(_ee.GetCellValue(_excelColumnsTableOne.Menge));
    }

    private string GetPosition1()
    {
        return _ee.GetCellValue(_excelColumnsTableOne.Position);
    }

    /// <summary>
    /// Starts a fresh price for every row. Without share columns the unit price goes into share 1.
    /// With share columns, Lohn fills share 1 and Sonstiges share 2, and an empty share cell leaves
    /// that share unset. Any filled cell that does not parse makes the whole row invalid.
    /// </summary>
    private bool PriceDataValid1()
    {
        _inputPreis = new();
        decimal value;
        if (!_showPreisanteile)
        {
            value = ConvertUtils.StringToDecimal(_ee.GetCellValue(_excelColumnsTableOne.Einheitspreis), out var decimalConvertable);
            if (!decimalConvertable)
            {
                return false;
            }

            _inputPreis.SetPreisanteil(1, value);
            return true;
        }

        if (LohnValueExists1())
        {
            value = ConvertUtils.StringToDecimal(_ee.GetCellValue(_excelColumnsTableOne.Lohn), out var decimalConvertable);
            if (!decimalConvertable)
            {
                return false;
            }

            _inputPreis.SetPreisanteil(1, value);
        }

        if (SonstigesValueExists1())
        {
            value = ConvertUtils.StringToDecimal(_ee.GetCellValue(_excelColumnsTableOne.Sonstiges), out var decimalConvertable);
            if (!decimalConvertable)
            {
                return false;
            }

            _inputPreis.SetPreisanteil(2, value);
        }

        return true;
    }

    /// <summary>
    /// Always false when the sheet has no share columns, so the empty-row check in InsertRowValues1
    /// then depends on the unit price cell alone.
    /// </summary>
    private bool LohnValueExists1()
    {
        if (!_showPreisanteile)
        {
            return false;
        }

        return _ee.GetCellValueExists(_excelColumnsTableOne.Lohn) ? true : false;
    }

    private bool SonstigesValueExists1()
    {
        if (!_showPreisanteile)
        {
            return false;
        }

        return _ee.GetCellValueExists(_excelColumnsTableOne.Sonstiges) ? true : false;
    }

    private bool EinheitspreisValueExists1()
    {
        return _ee.GetCellValueExists(_excelColumnsTableOne.Einheitspreis);
    }

    /// <summary>
    /// Parses the unit price into _einheitspreis and compares it with the total of the entered
    /// shares, both rounded to two decimals away from zero. For example, a total of 15.005 rounds
    /// to 15.01 and matches a unit price of 15.01. A missing or unparsable unit price counts as a
    /// mismatch.
    /// </summary>
    private bool EinheitspreisDataValid1()
    {
        if (!EinheitspreisValueExists1())
        {
            return false;
        }

        _einheitspreis = ConvertUtils.StringToDecimal(_ee.GetCellValue(_excelColumnsTableOne.Einheitspreis), out var decimalConvertable);
        if (!decimalConvertable)
        {
            return false;
        }

        return Math.Round(_inputPreis.Gesamtpreis, 2, MidpointRounding.AwayFromZero) == Math.Round(_einheitspreis, 2, MidpointRounding.AwayFromZero)
            ? true
            : false;
    }

    /// <summary>
    /// Checks that unit price times quantity equals the position price cell, rounded to whole
    /// units. For example, 12.345 × 8 = 98.76 rounds to 99 and matches a cell of 98.80. A position
    /// price of exactly zero is also accepted. A missing or unparsable cell counts as a mismatch.
    /// </summary>
    private bool PositionspreisDataValid1()
    {
        if (!_ee.GetCellValueExists(_excelColumnsTableOne.Positionspreis))
        {
            return false;
        }

        var value = ConvertUtils.StringToDecimal(_ee.GetCellValue(_excelColumnsTableOne.Positionspreis), out var decimalConvertable);
        if (!decimalConvertable)
        {
            return false;
        }

        if (Math.Round(ConvertUtils.StringToDecimalInternal(_ee.GetCellValue(_excelColumnsTableOne.Einheitspreis)) * GetMenge1(), 0, MidpointRounding.AwayFromZero) ==
            Math.Round(value, 0, MidpointRounding.AwayFromZero))
        {
            return true;
        }

        if (value == decimal.Zero)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The first three columns are always Position, PosIndex and Stichwort. Further headers are
    /// read left to right up to the first empty cell. One unknown header aborts with false, and
    /// then no prices are imported at all.
    /// </summary>
    private bool SetExcelColumnsIndexes1()
    {
        _excelColumnsTableOne = new();
        var currentCt = _ee.StartColumn;
        _excelColumnsTableOne.Position = currentCt++;
        _excelColumnsTableOne.PosIndex = currentCt++;
        _excelColumnsTableOne.Stichwort = currentCt++;

        while (_ee.GetCellValueExists(currentCt))
        {
            var isSuccessfull = SetColumnIndex1(_ee.GetCellValue(currentCt), currentCt);

            if (!isSuccessfull)
            {
                return false;
            }

            currentCt++;
        }

        return true;
    }

    /// <summary>
    /// Alternative header names (for example "ULG - Summe" or "UT - Summe") map to the same column.
    /// Seeing Lohn or Sonstiges switches the whole import to share mode.
    /// </summary>
    private bool SetColumnIndex1(string name, int i)
    {
        switch (name)
        {
            case "Langtext":
                _excelColumnsTableOne.Langtext = i;
                break;

            case "Menge":
                _excelColumnsTableOne.Menge = i;
                break;

            case "Einheit":
                _excelColumnsTableOne.Einheit = i;
                break;

            case "Lohn":
                _excelColumnsTableOne.Lohn = i;
                _showPreisanteile = true;
                break;

            case "Sonstiges":
                _excelColumnsTableOne.Sonstiges = i;
                _showPreisanteile = true;
                break;

            case "Einheitspreis":
                _excelColumnsTableOne.Einheitspreis = i;
                break;

            case "Positionspreis":
                _excelColumnsTableOne.Positionspreis = i;
                break;

            case "ULG - Summe":
            case "UT - Summe":
                _excelColumnsTableOne.UlgSumme = i;
                break;

            case "LG - Summe":
            case "TE - Summe":
                _excelColumnsTableOne.LgSumme = i;
                break;

            case "OG - Summe":
            case "BT - Summe":
                _excelColumnsTableOne.OgSumme = i;
                break;

            case "LO - Summe":
            case "HG - Summe":
                _excelColumnsTableOne.HgSumme = i;
                break;

            default:

                #region Error ColumnName not available

                Ae.OnError(Properties.Resources.LvAbisExcelImport_ColumnMapping, ErrorType.Warning, Properties.Resources.LvAbisExcelImport_InvalidColumnNameX, name);
                return false;

                #endregion
        }
        return true;
    }

    /// <summary>
    /// Removes any existing bidder price for the position, so an empty or invalid row leaves the
    /// position unpriced instead of keeping an earlier value.
    /// </summary>
    private void ResetPreise1(Position lp)
    {
        var index = lp.PosIndex;
        _bieter.ProjectPreise.Remove(index);
    }

    /// <summary>
    /// Creates the bidder price entry on first use, then overwrites both shares with the values
    /// just read.
    /// </summary>
    private void AddPreisanteileToBieter1(Position lp)
    {
        var posIndex = lp.PosIndex;
        if (!_bieter.ProjectPreise.Contains(posIndex))
        {
            _bieter.ProjectPreise.Add(new PositionPreis(lp));
        }

        _bieter.ProjectPreise[posIndex].SetPreisanteil(1, _inputPreis.GetPreisanteil(1, 2));
        _bieter.ProjectPreise[posIndex].SetPreisanteil(2, _inputPreis.GetPreisanteil(2, 2));
    }

    /// <summary>
    /// Steps run in a fixed order: reject an empty row, parse and validate the price, align shares
    /// with a differing unit price, then store the price. Each rejection clears the stored price
    /// and stops.
    /// </summary>
    private void InsertRowValues1(Position pos)
    {
        var text = pos.PrintPrefix(false, "Z");
        if (!LohnValueExists1() && !SonstigesValueExists1() && !EinheitspreisValueExists1())
        {
            #region Warning Empty Price Field

            Ae.OnError(text, ErrorType.Warning, Properties.Resources.LvAbisExcelImport_EmptyPriceEntry, text);
            ResetPreise1(pos);

            #endregion
            return;
        }

        if (!PriceDataValid1())
        {
            #region Error Invalid Price Entry

            Ae.OnError(text, ErrorType.Error, Properties.Resources.LvAbisExcelImport_InvalidPriceEntry, text);
            ResetPreise1(pos);

            #endregion
            return;
        }

        // The adjustment runs only in share mode and only when a unit price was entered.
        if (_showPreisanteile && EinheitspreisValueExists1() && (!EinheitspreisDataValid1() || !PositionspreisDataValid1()))
        {
            // The warning appears only when both shares were given, but the adjustment below runs
            // in every mismatch case. It relies on _einheitspreis having been set by
            // EinheitspreisDataValid1 in the condition above.
            if (LohnValueExists1() && SonstigesValueExists1())
            {
                #region Warning Overwriting wrong Price with Preisanteile

                Ae.OnError(text, ErrorType.Warning, Properties.Resources.LvAbisExcelImport_WarningProductOfAmountAndPriceIsNotSumTakingSum, text);

                #endregion
            }

            LogicSpiegel.AdeptPreisanteileToEinheitspreis(_inputPreis, _einheitspreis);
        }

        AddPreisanteileToBieter1(pos);
    }

    /// <summary>
    /// Reads one field per row down the person column, so the field order must match the sheet
    /// layout exactly. The cursor ends on the additional-info row; Import2Kontaktdaten restores it
    /// afterwards.
    /// </summary>
    private void ImportKontaktPerson2()
    {
        _bieter.Person.Vorname = _ee.GetCellValue(_excelColumnsTableTwo.PersonenDaten);
        _ee.CurrentRow++;

        _bieter.Person.Nachname = _ee.GetCellValue(_excelColumnsTableTwo.PersonenDaten);
        _ee.CurrentRow++;

        _bieter.Person.Adressdaten.Strasse = _ee.GetCellValue(_excelColumnsTableTwo.PersonenDaten);
        _ee.CurrentRow++;

        _bieter.Person.Adressdaten.Land = LandInputToLand(_excelColumnsTableTwo.PersonenDaten);
        _ee.CurrentRow++;

        _bieter.Person.Adressdaten.Postleitzahl = _ee.GetCellValue(_excelColumnsTableTwo.PersonenDaten);
        _ee.CurrentRow++;

        _bieter.Person.Adressdaten.Ort = _ee.GetCellValue(_excelColumnsTableTwo.PersonenDaten);
        _ee.CurrentRow++;

        _bieter.Person.Adressdaten.TelefonNummer = _ee.GetCellValue(_excelColumnsTableTwo.PersonenDaten);
        _ee.CurrentRow++;

        _bieter.Person.Adressdaten.FaxNummer = _ee.GetCellValue(_excelColumnsTableTwo.PersonenDaten);
        _ee.CurrentRow++;

        _bieter.Person.Adressdaten.EmailAdresse = _ee.GetCellValue(_excelColumnsTableTwo.PersonenDaten);
        _ee.CurrentRow++;

        _bieter.Person.Adressdaten.WebsiteAdresse = _ee.GetCellValue(_excelColumnsTableTwo.PersonenDaten);
        _ee.CurrentRow++;

        _bieter.Person.Adressdaten.Zusatzinfo = _ee.GetCellValue(_excelColumnsTableTwo.PersonenDaten);
    }

    /// <summary>
    /// Normalises a country cell to a three-letter ISO region code, with "" when the cell is empty
    /// or nothing matches. Once the input starts with "OE", every "OE" in it becomes "Ö", so a name
    /// typed without umlauts can match. Matching accepts ISO codes that contain the input, or
    /// display or English names that start with it. The first region in culture enumeration order
    /// wins, so short inputs can match several regions.
    /// </summary>
    private string LandInputToLand(int ct)
    {
        var input = _ee.GetCellValue(ct).ToUpper();
        if (string.IsNullOrEmpty(input))
        {
            return "";
        }

        if (input.StartsWith("OE"))
        {
            input = input.Replace("OE", "Ö");
        }

        var regionInfo = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
            .Where(x => !x.IsNeutralCulture && !x.Name.StartsWith("x-"))
            .Select(x => new RegionInfo(x.Name))
            .FirstOrDefault(reg =>
                reg.ThreeLetterISORegionName.Contains(input) ||
                reg.TwoLetterISORegionName.Contains(input) ||
                (reg.DisplayName != null && reg.DisplayName.StartsWith(input, StringComparison.CurrentCultureIgnoreCase)) ||
                reg.EnglishName.StartsWith(input, StringComparison.CurrentCultureIgnoreCase));
        return regionInfo is null ? "" : regionInfo.ThreeLetterISORegionName;
    }

    /// <summary>
    /// The second increment skips the row after the company name, keeping street and the following
    /// fields on the same rows as in the person block.
    /// </summary>
    private void ImportKontaktFirma2()
    {
        _bieter.Company.FirmenName = _ee.GetCellValue(_excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow++;
        _ee.CurrentRow++;

        _bieter.Company.Adressdaten.Strasse = _ee.GetCellValue(_excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow++;

        _bieter.Company.Adressdaten.Land = LandInputToLand(_excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow++;

        _bieter.Company.Adressdaten.Postleitzahl = _ee.GetCellValue(_excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow++;

        _bieter.Company.Adressdaten.Ort = _ee.GetCellValue(_excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow++;

        _bieter.Company.Adressdaten.TelefonNummer = _ee.GetCellValue(_excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow++;

        _bieter.Company.Adressdaten.FaxNummer = _ee.GetCellValue(_excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow++;

        _bieter.Company.Adressdaten.EmailAdresse = _ee.GetCellValue(_excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow++;

        _bieter.Company.Adressdaten.WebsiteAdresse = _ee.GetCellValue(_excelColumnsTableTwo.FirmenDaten);
        _ee.CurrentRow++;

        _bieter.Company.Adressdaten.Zusatzinfo = _ee.GetCellValue(_excelColumnsTableTwo.FirmenDaten);
    }

    /// <summary>
    /// Discounts and Skonto are cleared before reading, so importing again replaces them instead of
    /// adding to them.
    /// </summary>
    private void ClearNachlaesse3()
    {
        _bieter.Discounts.Clear();
        _bieter.SkontoData = new();
    }

    private void GetSkonto3()
    {
        var value = ConvertUtils.StringToDecimal(_ee.GetCellValue(_excelColumnsTableThree.Value), out var decimalConvertable);
        if (decimalConvertable)
        {
            _bieter.SkontoData.Value = value;
            return;
        }

        #region Error Invalid Value String for Skonto

        Ae.OnError(Properties.Resources.LvAbisExcelImport_Skonto, ErrorType.Error, Properties.Resources.LvAbisExcelImport_InvalidDataValue);

            #endregion
    }

    /// <summary>
    /// A discount without a position applies to the whole bill of quantities.
    /// </summary>
    private void GetGesamtnachlass3()
    {
        var number = ConvertUtils.StringToDecimal(_ee.GetCellValue(_excelColumnsTableThree.Value), out var decimalConvertable);
        if (decimalConvertable)
        {
            AddNachlassToBieter3(null, number);
            return;
        }

        #region Error Invalid Value String for LvEndDiscount

        Ae.OnError(Properties.Resources.LvAbisExcelImport_LvEndDiscount, ErrorType.Error, Properties.Resources.LvAbisExcelImport_InvalidDataValue);

        #endregion
    }

    private bool NextNachlassExists3()
    {
        return _ee.GetCellValueExists(_excelColumnsTableThree.Value);
    }

    private void InsertNextNachlass3(LeistungsPosition lp)
    {
        var number = ConvertUtils.StringToDecimal(_ee.GetCellValue(_excelColumnsTableThree.Value), out var decimalConvertable);
        if (decimalConvertable)
        {
            AddNachlassToBieter3(lp, number);
            return;
        }

        #region Error Invalid Value String for GroupDiscount

        Ae.OnError(lp.PrintPrefix(false, "Z"), ErrorType.Error, Properties.Resources.LvAbisExcelImport_GroupDiscountInvalidData);

        #endregion
    }

    /// <summary>
    /// If an equal discount is already present, the new one is merged into the existing entry found
    /// through its Index instead of being added twice.
    /// </summary>
    private void AddNachlassToBieter3(LeistungsPosition lp, decimal number)
    {
        var discount = new Nachlass(lp, number);
        if (!_bieter.Discounts.Contains(discount))
        {
            _bieter.Discounts.Add(discount);
            return;
        }

        _bieter.Discounts[discount.Index].Merge(discount);
    }

    /// <summary>
    /// Each gap of the position consumes one sheet row in the position's own gap order. A row is
    /// accepted when its type matches and its running number continues that type's counter; Ab, Bl
    /// and Bo each count from 1. For example, gaps Ab, Ab, Bl expect rows Ab 1, Ab 2, Bl 1. A
    /// failed check stops the position, so its later gaps are not read.
    /// </summary>
    private void InsertLueckenForPosition(LeistungsPosition lp)
    {
        var i = new Dictionary<LueckenType, int>
        {
            { LueckenType.Ab, 0 },
            { LueckenType.Bl, 0 },
            { LueckenType.Bo, 0 }
        };
        var startRow = _ee.CurrentRow;

        if (lp.Positionsluecken.Count == 0)
        {
            return;
        }

        foreach (var pl in lp.Positionsluecken)
        {
            if (!i.ContainsKey(pl.Typ))
            {
                continue;
            }

            // The current gap's text is cleared before the checks, so a gap whose row fails ends
            // up empty.
            pl.Text = (LargeString)string.Empty;
            if (_ee.GetCellValueExists(_excelColumnsTableFour.Position))
            {
                var positionNumber = _ee.GetCellValue(_excelColumnsTableFour.Position);
                if (!TypValid(pl, positionNumber))
                {
                    return;
                }

                if (!CountValid(pl, positionNumber, i))
                {
                    return;
                }

                InsertLuecke(pl);
            }
            else
            {
                #region Warning Missing Positionsluecken in Excel Table

                Ae.OnError(Properties.Resources.LvAbisExcelImport_PosLueckenCheck, ErrorType.Warning, Properties.Resources.LvAbisExcelImport_MissingPoslueckenInFile);

                #endregion
            }
        }

        // Stepping back one row compensates for the caller's HasNextRow, which advances before it
        // reads the next position's row.
        if (_ee.CurrentRow > startRow) _ee.CurrentRow--;
    }

    /// <summary>
    /// Reports and rejects a type cell that is null, unknown (GetType returns Al for it), or
    /// different from the type the position expects at this point.
    /// </summary>
    private bool TypValid(Positionsluecke pl, string positionNumber)
    {
        var poslueckenTyp = _ee.GetCellValue(_excelColumnsTableFour.PosTyp);
        if (poslueckenTyp is null || GetType(poslueckenTyp) == LueckenType.Al)
        {
            #region Warning Type Invalid

            Ae.OnError(TextIndexClass.PrintPrefix(positionNumber), ErrorType.Warning, Properties.Resources.LvAbisExcelImport_PoslueckenTypeXInvalid, poslueckenTyp);
            return false;

            #endregion
        }

        var type = GetType(poslueckenTyp);
        if (pl.Typ != type)
        {
            #region Warning Type Invalid

            Ae.OnError(TextIndexClass.PrintPrefix(positionNumber), ErrorType.Warning, Properties.Resources.LvAbisExcelImport_PoslueckenTypeXInvalid, poslueckenTyp);
            return false;

            #endregion
        }

        return true;
    }

    /// <summary>
    /// The cell must be an integer exactly one above the count of gaps of that type read so far.
    /// The counter only advances on success.
    /// </summary>
    private bool CountValid(Positionsluecke pl, string positionNumber, Dictionary<LueckenType, int> lNumbers)
    {
        var cellValue = _ee.GetCellValue(_excelColumnsTableFour.Anzahl);
        if (!int.TryParse(cellValue, out var gapNumber))
        {
            #region Warning Number Invalid

            Ae.OnError(TextIndexClass.PrintPrefix(positionNumber), ErrorType.Warning, Properties.Resources.LvAbisExcelImport_PoslueckenNumberXInvalid, cellValue);
            return false;

            #endregion
        }
        if (lNumbers[pl.Typ] + 1 != gapNumber)
        {
            #region Warning Number invalid

            Ae.OnError(TextIndexClass.PrintPrefix(positionNumber), ErrorType.Warning, Properties.Resources.LvAbisExcelImport_PoslueckenNumberXInvalid, cellValue);
            return false;

            #endregion
        }

        lNumbers[pl.Typ]++;
        return true;
    }

    /// <summary>
    /// Advancing the row here is what moves InsertLueckenForPosition on to the next gap row.
    /// </summary>
    private void InsertLuecke(Positionsluecke pl)
    {
        pl.Text = (LargeString)_ee.GetCellValue(_excelColumnsTableFour.Positionsluecke);
        _ee.CurrentRow++;
    }

    private static LueckenType GetType(string type)
    {
        switch (type)
        {
            case "Ab": return LueckenType.Ab;
            case "Bl": return LueckenType.Bl;
            case "Bo": return LueckenType.Bo;
            default: return LueckenType.Al;
        }
    }

    /// <summary>
    /// Moves the cursor before checking, so the first call after a reset lands one row below it.
    /// Iteration stops at the first row whose column 1 is empty.
    /// </summary>
    private bool HasNextRow()
    {
        _ee.CurrentRow++;
        return _ee.GetCellValueExists(1);
    }
    
    /// <summary> Reads data from the Leistungsverzeichnis austausch table</summary>
    private void Import1Positionspreise() // Here keine Spalten überspringen bzw. ausblenden/löschen/ grouping
    {
        // Without a valid header row the sheet is skipped entirely. Only resolved positions with a
        // set unit receive prices.
        if (!SetExcelColumnsIndexes1()) return;
        
        while (HasNextRow())
        {
            var positions = GetCurrentPos1().Where(p => EinheitClass.IsSet(p.Einheit)).ToList();
            if (positions.Count <= 0) continue;
            foreach (var pos in positions)
            {
                InsertRowValues1(pos);
            }
        }
    }
    
    /// <summary> Reads the contact data sheet</summary>
    private void Import2Kontaktdaten()
    {
        var found = false;
        // Jump to the cell where the sheet has meta info
        _ee.CurrentRow = _ee.StartRow + 2;
        while (_ee.GetCellValueExists(_excelColumnsTableTwo.InfoPersonen))
        {
            _ee.CurrentRow++;
        }
        _ee.CurrentRow += 3;

        // Both blocks start on the same row, so the cursor is restored before the company block is
        // read.
        var lastRow = _ee.CurrentRow;
        if (_ee.GetCellValueExists(_excelColumnsTableTwo.PersonenDaten))
        {
            ImportKontaktPerson2();
            found = true;
        }
        _ee.CurrentRow = lastRow;
        if (_ee.GetCellValueExists(_excelColumnsTableTwo.FirmenDaten))
        {
            ImportKontaktFirma2();
            found = true;
        }

        if (!found)
        {
            #region Error No Contact Data inside File

            Ae.OnError(Properties.Resources.LvAbisExcelImport_ContactData, ErrorType.Error, Properties.Resources.LvAbisExcelImport_ContactDataEmpty);

            #endregion
        }
    }
    
    /// <summary> Reads the discounts sheet</summary>
    private void Import3Nachlaesse()
    {
        // The layout is fixed: the total discount is on the row after StartRow and Skonto on the
        // next one. After += 3, HasNextRow advances once more. For example, with StartRow 1 the
        // total is on row 2, Skonto on row 3, and group discounts start on row 7.
        _ee.CurrentRow = _ee.StartRow + 1;
        ClearNachlaesse3();
        if (NextNachlassExists3())
        {
            GetGesamtnachlass3();
        }
        _ee.CurrentRow++;
        if (NextNachlassExists3())
        {
            GetSkonto3();
        }
        _ee.CurrentRow += 3;

        while (HasNextRow())
        {
            if (!_ee.GetCellValueExists(_excelColumnsTableThree.Value))
            {
                continue;
            }

            var item = _ee.GetCellValue(_excelColumnsTableThree.Position);
            // A position text not seen on the price sheet gives only a warning. A known text whose
            // index no longer resolves gives an error. Discounts are applied only to
            // LeistungsPosition entries.
            if (!_posToPosIndexMap.TryGetValue(item, out var index))
            {
                #region Warning Invalid Nachlass Because Position Not Found For Index

                var pos = TextIndexClass.PrintPrefix(item);
                Ae.OnError(pos, ErrorType.Warning, Properties.Resources.LvAbisExcelImport_InvalidNachlassDueToNotFoundPosition);

                #endregion
            }
            else
            {
                var list = GetPosColFromPosIndex(index) ?? [];
                if (list.Count == 0)
                {
                    #region Error Invalid Nachlass Because Position Not Found For Index

                    var pos = TextIndexClass.PrintPrefix(item);
                    Ae.OnError(pos, ErrorType.Error, Properties.Resources.LvAbisExcelImport_InvalidNachlassDueToNotFoundPosition);

                    #endregion
                }

                foreach (var position in list)
                {
                    if (position is LeistungsPosition lp)
                    {
                        InsertNextNachlass3(lp);
                    }
                }
            }

        }
    }

    /// <summary> Reads the Positionslücken sheet</summary>
    private void Import4Luecken()
    {
        // One row is read per position that has no gaps. A matched position with gaps consumes one
        // row per gap. For example, a position with two gaps on row 5 reads rows 5 and 6, the
        // cursor steps back to 6, and HasNextRow moves to row 7.
        _ee.CurrentRow = _ee.StartRow;

        while (HasNextRow())
        {
            var item = _ee.GetCellValue(_excelColumnsTableFour.Position);
            if (!_posToPosIndexMap.TryGetValue(item, out var index))
            {
                #region Warning Invalid Poslücken Because Position Not Found For Index

                var pos = TextIndexClass.PrintPrefix(item);
                Ae.OnError(pos, ErrorType.Warning, Properties.Resources.LvAbisExcelImport_InvalidPoslueckenDueToNotExistingPosition);

                #endregion
            }
            else
            {
                var list = GetPosColFromPosIndex(index) ?? [];
                if (list.Count == 0)
                {
                    #region Error Invalid Poslücken Because Position Not Found For Index

                    var pos = TextIndexClass.PrintPrefix(item);
                    Ae.OnError(pos, ErrorType.Error, Properties.Resources.LvAbisExcelImport_InvalidPoslueckenDueToNotExistingPosition);

                    #endregion
                }

                foreach (var position in list)
                {
                    if (position is LeistungsPosition lp)
                    {
                        InsertLueckenForPosition(lp);
                    }
                }
            }
        }
    }
}
