/*
 * Reads an Excel sheet through an ExcelEngine into a DataTable, turns its rows into
 * ExcelImportItem entries, and builds position-number structures and position texts from those
 * items. The usual path is OpenExcelFileIntoDataTable, then PopulateImportItems with the table
 * rows. That step reads cells through ImportData.Map, cleans each position number and strips the
 * group digits in ProcessPositionsnumber. It keeps the first item per Index and only warns about
 * later duplicates. ImportData and ImportItemCollection are shared state that Reset replaces.
 * HgIsInNumber and OgIsInNumber must be set before PopulateImportItems runs.
 */
using System.Buffers;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Logics;
using LanbeVio.Logics.Excel;
using Preis = LanbeVio.DataTypes.Preis;

namespace LanbeVio.FileOperations.Dtr.Excel;

public partial class ExcelImportBase
{
  /// <summary>
  /// Warnings and errors found while importing are reported here and processing carries on with an
  /// empty or default value.
  /// </summary>
  private readonly AvaError _ae;
  private readonly ExcelEngine _ee;

  public ExcelImportDataModel ImportData;
  public ExcelImportList ImportItemCollection;

  public int StartRow => _ee.StartRow;

  /// <summary>
  /// Both flags are read only by PopulateImportItems and passed to ProcessPositionsnumber, so
  /// setting them afterwards does not change items already built.
  /// </summary>
  public bool OgIsInNumber = false;
  public bool HgIsInNumber = false;

  /// <summary>
  /// The engine is created for the given flag and initialised once; ProfileName is the enum name of
  /// type, e.g. "Mengen".
  /// </summary>
  public ExcelImportBase(AvaError ae, bool microsoft, ExcelImportType type)
  {
    _ae = ae;
    _ee = ExcelEngine.InitExcelEngine(microsoft, _ae);

    _ee.InitEngine();
    ImportData = new ExcelImportDataModel(type) { ProfileName = type.ToString() };
    ImportItemCollection = new ExcelImportList();
  }

  /// <summary>
  /// Only the two models are replaced; the engine and the Hg/Og flags keep their current values.
  /// </summary>
  public void Reset(ExcelImportType type)
  {
    ImportData = new ExcelImportDataModel(type) { ProfileName = type.ToString() };
    ImportItemCollection = new ExcelImportList();
  }

  /// <summary>
  /// With structureCheck given, each distinct length is only tested and the given structure is
  /// returned as is, with a warning per length that does not fit. Without it, a new structure is
  /// built from the lengths and content types. The array holds one entry per run of equal lengths,
  /// so the list should be sorted by length to avoid repeats.
  /// </summary>
  public LbStructure SetLbPosStructureFromNumberInput(List<ExcelImportItem> sortedList, LbStructure structureCheck)
  {
    var structure = new LbStructure();
    var structureArray = MakeLengthsAndTypesArray(sortedList);
    if (structureCheck != null)
    {
      foreach (var nsi in structureArray)
      {
        if (nsi == null)
          continue;
        if (!structureCheck.IsValidLength(nsi.Length))
        {
          _ae.OnError("LB-Struktur", ErrorType.Warning,
            "Positionsnummerlänge ({0}) passt nicht in Struktur von Leistungsbuch", nsi.Length);
          continue;
        }
      }

      structure = structureCheck;
    }
    else
      structure.InitFromFullLengthTypeArray(structureArray, _ae);

    return structure;
  }

  /// <summary>
  /// Only consecutive equal lengths are merged: lengths 3,3,5,3 give three entries (3, 5, 3). The
  /// content rule comes from the last character of the processed number, which is '\0' when that
  /// number is empty.
  /// </summary>
  private static PosNumberStructureItem[] MakeLengthsAndTypesArray(List<ExcelImportItem> sortedList)
  {
    var result = new List<PosNumberStructureItem>();
    var lastLength = -1;

    foreach (var item in sortedList)
    {
      if (item.LengthPositionsnummer == lastLength)
        continue;

      lastLength = item.LengthPositionsnummer;

      var structItem = new PosNumberStructureItem { Length = Math.Abs(lastLength) };
      structItem.SetContentRulesByContent(item.PositionsnummerProcessed.LastOrDefault().ToString());
      lastLength = item.LengthPositionsnummer;

      result.Add(structItem);
    }

    return result.ToArray();
  }

  public Positionstext SetPtFromExcelImportItem(ExcelImportItem item, Leistungsbuch lb, bool fromLb)
  {
    // Herkunft is Projektzusatz for items not taken from the Leistungsbuch, otherwise Standard or
    // Zusatz depending on NewLbPosIsStandardPos.
    var pt = new Positionstext(new TextIndexClass(item.Positionsnummer, false, lb, _ae))
    {
      Herkunft = fromLb ? ImportData.NewLbPosIsStandardPos ? PosHerkunft.Standard : PosHerkunft.Zusatz : PosHerkunft.Projektzusatz
    };
    pt.SetEinheit(new EinheitClass(item.Einheit.Trim()), 0);
    pt.SetKurztext(item.Kurztext, 0);
    pt.SetLangtext((LargeString)ConvertUtils.ExcelCellTextToXml(item.Langtext), 0);

    pt.SetKommentar((LargeString)ConvertUtils.ExcelCellTextToXml(item.Kommentar), Kommentar.Mode.Full, 0);
    // A Grundposition that ends up with a non-empty unit is flagged as UngeteiltePosition.
    if (pt.Typ == (AvaEnumType)PosTyp.Grundposition)
      if (!string.IsNullOrEmpty(pt.GetEinheit().ToString()))
        pt.UngeteiltePosition = true;

    // This is the same condition under which PopulateImportItems fills the second-language fields,
    // so the translation is only set when those fields were read.
    if (ImportData.UseSecondLanguage && ImportData.SecondLanguage != null)
      pt.SetTranslation((LargeString)ConvertUtils.ExcelCellTextToXml(item.LangtextZweiteSprache), item.KurztextZweiteSprache, new EinheitClass(item.EinheitZweiteSprache), (LargeString)ConvertUtils.ExcelCellTextToXml(item.KommentarZweiteSprache), 0, ImportData.SecondLanguage.Id);
    return pt;
  }

  /// <summary>
  /// An empty file name leaves workSheetName as "" and does not touch the engine; otherwise the
  /// engine is disposed after the name is read.
  /// </summary>
  public void OpenExcelFile(string fileName, out string workSheetName)
  {
    workSheetName = "";
    if (string.IsNullOrEmpty(fileName))
      return;
    _ee.LoadDocument(fileName);

    workSheetName = _ee.GetWorksheetName();
    _ee.Dispose();
  }

  /// <summary>
  /// BeginLoadData/EndLoadData suspend notifications, index upkeep and constraints while the engine
  /// fills the table.
  /// </summary>
  public DataTable OpenExcelFileIntoDataTable(string fileName)
  {
    var dataTable = new DataTable();
    dataTable.BeginLoadData();
    _ee.ConvertFileToDataTable(ref dataTable, fileName);
    dataTable.EndLoadData();

    return dataTable;
  }

  public void PopulateImportItems(DataRowCollection rows)
  {
    // The collection is rebuilt on every call, so items from an earlier call are dropped.
    ImportItemCollection = new ExcelImportList();
    var startRow = ImportData.IgnorierteZeilen;
    var i = 0;
    foreach (DataRow dr in rows)
    {
      var eii = new ExcelImportItem();

      // The counter runs before the check, so IgnorierteZeilen = 2 skips rows 0 and 1.
      if (i++ < startRow)
        continue;

      eii.Positionsnummer = GetPosNumber(dr);
      if (eii.Positionsnummer == string.Empty)
        continue;
      eii.Kurztext = GetColumnString(dr, ExcelImportIndexes.Kurztext);
      eii.Langtext = GetColumnString(dr, ExcelImportIndexes.Langtext);
      eii.Kommentar = GetColumnString(dr, ExcelImportIndexes.Kommentar);
      eii.Einheit = GetColumnString(dr, ExcelImportIndexes.Einheit);

      if (ImportData.Type == ExcelImportType.Mengen)
      {
        eii.Menge = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.Menge);

        // A mapped combined column such as "12,5 lfm" overrides both values: the number is taken
        // from "12,5" and the unit from the text after the last digit, " lfm".
        if (ImportData.Map.Contains(ExcelImportIndexes.MengeEinheit))
        {
          eii.Menge = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.MengeEinheit);
          eii.Einheit = GetColumnStringFromMixedString(dr, ExcelImportIndexes.MengeEinheit);
        }

        eii.Preisanteil1 = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.Preisanteil1);
        eii.Preisanteil2 = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.Preisanteil2);
        eii.Preisanteil3 = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.Preisanteil3);
        eii.Einheitspreis = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.EinheitsPreis);
      }
      else if (ImportData.Type == ExcelImportType.Preis)
      {
        eii.Preisanteil1 = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.Preisanteil1);
        eii.Preisanteil2 = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.Preisanteil2);
        eii.Preisanteil3 = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.Preisanteil3);
        eii.Einheitspreis = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.EinheitsPreis);

        // PreisindexEinheitspreis is the default for all three indexes; each separately mapped
        // index column then overrides its own value.
        eii.Preisindex1 = eii.Preisindex2 = eii.Preisindex3 = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.PreisindexEinheitspreis); // treat as default

        if (ImportData.Map.Contains(ExcelImportIndexes.Preisindex1))
          eii.Preisindex1 = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.Preisindex1);
        if (ImportData.Map.Contains(ExcelImportIndexes.Preisindex2))
          eii.Preisindex2 = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.Preisindex2);
        if (ImportData.Map.Contains(ExcelImportIndexes.Preisindex3))
          eii.Preisindex3 = GetColumnDecimalFromMixedString(dr, ExcelImportIndexes.Preisindex3);
      }

      if (ImportData.UseSecondLanguage && ImportData.SecondLanguage != null)
      {
        eii.KurztextZweiteSprache = GetColumnString(dr, ExcelImportIndexes.KurztextZweiteSprache);
        eii.LangtextZweiteSprache = GetColumnString(dr, ExcelImportIndexes.LangtextZweiteSprache);
        eii.KommentarZweiteSprache = GetColumnString(dr, ExcelImportIndexes.KommentarZweiteSprache);
        eii.EinheitZweiteSprache = GetColumnStringFromMixedString(dr, ExcelImportIndexes.EinheitZweiteSprache);
      }

      // This can shorten Positionsnummer by the Og part, or blank it for rows that hold only
      // groups.
      ProcessPositionsnumber(eii, HgIsInNumber, OgIsInNumber);

      // Längen Positionsnummer Gesamt
      eii.LengthPositionsnummer = eii.PositionsnummerProcessed.Length;
      eii.LengthPositionsnummer = GetLengthFromPositionsnummer(eii.Positionsnummer);

      if (string.IsNullOrEmpty(eii.Index))
        continue;

      // The first row for an Index wins; a later row with the same Index is not merged and only
      // raises a warning for each field that differs.
      if (!ImportItemCollection.Contains(eii.Index))
      {
        ImportItemCollection.Add(eii);
        continue;
      }

      var np = Globals.NfpPreise;
      var nm = Globals.NfpMengen;

      var itemPresent = ImportItemCollection[eii.Index];

      if (eii.Kurztext != itemPresent.Kurztext)
        _ae.OnError(TextIndexClass.PrintPrefix(eii.Positionsnummer), ErrorType.Warning,
          "Position bereits mit anderem Kurztext vorhanden!\r\nVorhanden: {1}\r\nIgnoriert: {2}", eii.Positionsnummer,
          itemPresent.Kurztext, eii.Kurztext);
      if (eii.Einheit != itemPresent.Einheit)
        _ae.OnError(TextIndexClass.PrintPrefix(eii.Positionsnummer), ErrorType.Warning,
          "Position bereits mit anderer Einheit vorhanden!\r\nVorhanden: {1}\r\nIgnoriert: {2}", eii.Positionsnummer,
          itemPresent.Einheit, eii.Einheit);
      if (eii.Menge != itemPresent.Menge)
        _ae.OnError(TextIndexClass.PrintPrefix(eii.Positionsnummer), ErrorType.Warning,
          "Position bereits mit anderer Menge vorhanden!\r\nVorhanden: {1}\r\nIgnoriert: {2}", eii.Positionsnummer,
          ConvertUtils.DecimalToString(itemPresent.Menge, nm), ConvertUtils.DecimalToString(eii.Menge, nm));
      if (eii.Einheitspreis != itemPresent.Einheitspreis)
        _ae.OnError(TextIndexClass.PrintPrefix(eii.Positionsnummer), ErrorType.Warning,
          "Position bereits mit anderem Einheitspreis vorhanden!\r\nVorhanden: {1}\r\nIgnoriert: {2}",
          eii.Positionsnummer, ConvertUtils.DecimalToString(itemPresent.Einheitspreis, np),
          ConvertUtils.DecimalToString(eii.Einheitspreis, np));
    }
  }

  /// <summary>
  /// Non-separator characters are collected into sb. start records the position of the first
  /// separator that follows a digit or letter, and third the second one. A separator right after
  /// another separator moves the latest recorded position forward, so "01. 02" gives start 3. Trace
  /// "01.02.0010" with both flags: start 2, third 5, sb "01020010". Hg becomes "01" and start
  /// becomes 5. Og becomes "02" and Positionsnummer becomes "0010", which is also the processed
  /// number.
  /// </summary>
  private static void ProcessPositionsnumber(ExcelImportItem item, bool includesHg, bool includesOg)
  {
    var pns = new[] { '.', ' ', ',' };
    var start = 0;
    var third = 0;
    var sb = new StringBuilder();
    var posnumberchars = item.Positionsnummer.ToCharArray();
    var hadLetter = false;
    for (var i = 0; i < posnumberchars.Length; i++)
    {
      var c = posnumberchars[i];
      if (!pns.Contains(c))
      {
        sb.Append(c);
        hadLetter = true;
        continue;
      }

      if (!hadLetter)
      {
        if (third != 0) third++;
        else if (start != 0) start++;
        continue;
      }

      hadLetter = false;

      if (start == 0)
        start = i;
      else if (third == 0)
        third = i;
    }

    // After removing the Hg digits, the Og separator is the second one, so start is moved to
    // third.
    if (includesHg && sb.Length >= 2)
    {
      item.Hg = sb.ToString(0, 2);
      sb.Remove(0, 2);
      start = third;
    }

    if (includesOg && sb.Length >= 2)
    {
      {
        item.Og = sb.ToString(0, 2);
        // Cutting at start + 1 leaves only the part after the Og separator in the visible number.
        if (item.Positionsnummer.Length > start)
          item.Positionsnummer = item.Positionsnummer.Substring(start + 1);
        sb.Remove(0, 2);
      }
    }

    // A row of the groups alone (the program's own export writes "01" and "01.01") keeps no item
    // number of its own.
    if (sb.Length == 0)
      item.Positionsnummer = "";

    item.PositionsnummerProcessed = sb.ToString();
  }

  /// <summary>
  /// An unmapped column gives "". A mapped index beyond the row's cell count reports an error and
  /// also gives "". DBNull cells become "" after ToString.
  /// </summary>
  private string GetColumnString(DataRow dr, ExcelImportIndexes col)
  {
    if (!ImportData.Map.Contains(col))
      return "";
    if (dr.ItemArray.Length <= ImportData.Map[col])
    {
      _ae.OnError(col.ToString(), ErrorType.Error, "Spalte existiert nicht!");
      return "";
    }

    return dr[ImportData.Map[col]]?.ToString()?.Trim() ?? "";
  }

  /// <summary>
  /// Only the first occurrence of each marker is removed, and " Zz" is handled before " Z" so no
  /// stray 'z' remains. Any whitespace left is then dropped, e.g. "01.02.0010 Zz" gives
  /// "01.02.0010".
  /// </summary>
  private string GetPosNumber(DataRow dr)
  {
    var p = new StringBuilder(GetColumnString(dr, ExcelImportIndexes.Positionsnummer));
    if (p.ToString().Contains(" Zz"))
      p.Remove(p.ToString().IndexOf(" Zz", StringComparison.Ordinal), 3);
    if (p.ToString().Contains(" Z"))
      p.Remove(p.ToString().IndexOf(" Z", StringComparison.Ordinal), 2);
    if (p.ToString().Contains(" z"))
      p.Remove(p.ToString().IndexOf(" z", StringComparison.Ordinal), 2);
    if (p.ToString().Contains(" E"))
      p.Remove(p.ToString().IndexOf(" E", StringComparison.Ordinal),2);
    if (p.ToString().Contains(" +"))
      p.Remove(p.ToString().IndexOf(" +", StringComparison.Ordinal), 2);
    return string.Concat(p.ToString().Where(c => !char.IsWhiteSpace(c)));
  }

  private decimal GetColumnDecimalFromMixedString(DataRow dr, ExcelImportIndexes col)
  {
    return FormattedExcelStringToDecimal(GetColumnString(dr, col));
  }

  private string GetColumnStringFromMixedString(DataRow dr, ExcelImportIndexes col)
  {
    return FormattedExcelStringToEinheit(GetColumnString(dr, col));
  }

  /// <summary>
  /// Splitting on runs of characters other than digits, '.' and ',' leaves candidate number pieces.
  /// </summary>
  private static readonly Regex _numberString = new(@"[^0-9\.,]+");
  private static Regex NumberString() => _numberString;

  /// <summary>
  /// The first piece that contains a digit and is not only the decimal separator is used. If
  /// splitting that piece at the current culture's separator gives more than two parts, every
  /// separator except the last is removed. With "," this turns "1,234,56" into "1234,56".
  /// </summary>
  private static decimal FormattedExcelStringToDecimal(string fullString)
  {
    if (string.IsNullOrEmpty(fullString))
      return decimal.Zero;

    var numberString = NumberString().Split(fullString)
      .FirstOrDefault(c => c != Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator && c.Trim()!= "" && c.Any(char.IsDigit));
    if (string.IsNullOrEmpty(numberString))
      return decimal.Zero;

    if (numberString.Split(new[] { Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator }, StringSplitOptions.RemoveEmptyEntries)
        .Length > 2)
    {
      // Wenn mehr als 1 Komma gefunden wird, muss vor dem letzten Komma etwas kaputt sein
      // -> Kaputtmachen aka Selber format
      int commaIndex = numberString.LastIndexOf(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, StringComparison.Ordinal);
      numberString = numberString.Substring(0, commaIndex).Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, "") + numberString.Substring(commaIndex);
    }

    return string.IsNullOrEmpty(numberString)
      ? decimal.Zero
      : ConvertUtils.StringToDecimalInternal(numberString);
  }

  /// <summary>
  /// Digits are matched to find where the unit text starts.
  /// </summary>
  private static readonly char[] SearchValues = "0123456789".ToCharArray();
  /// <summary>
  /// The unit is whatever follows the last digit; "Stk" with no digit is kept whole, and "m2"
  /// yields "". Any result containing "SUMME", in any case, is cleared so total rows carry no unit.
  /// </summary>
  private static string FormattedExcelStringToEinheit(string fullString)
  {
    if (string.IsNullOrEmpty(fullString))
      return "";

    var result = "";

    int letterStartIndex = fullString.AsSpan().LastIndexOfAny(SearchValues);

    // Einheits-Zeichen sind die letzten Zeichen, danach Keine Zahlen
    if (letterStartIndex == -1)
    {
      // Wenn keine Zahlen gefunden wurden muss der gesamte string die Einheit sein!
      result = fullString;
    }
    else if (fullString.Length > letterStartIndex + 1)
    {
      result = fullString.Substring(letterStartIndex + 1);
    }

    // Sonderregeln
    if (result.Contains("SUMME", StringComparison.InvariantCultureIgnoreCase))
    {
      result = "";
    }

    return result;
  }

  /// <summary>
  /// Dots are subtracted first and spaces only when there are no dots; commas always count.
  /// "01.02.0010" gives 10 - 2 = 8, and "01 02" gives 4.
  /// </summary>
  private static int GetLengthFromPositionsnummer(string p)
  {
    var dotParts = p.Split('.').Length;
    var spaceParts = p.Split(' ').Length;
    if (dotParts > 1)
      return p.Length - (dotParts - 1);
    return spaceParts > 1 ? p.Length - (spaceParts - 1) : p.Length;
  }

  /// <summary>
  /// The highest mapped price column decides the mode. If none of Preisanteil3, Preisanteil2 or
  /// EinheitsPreis is mapped, prjConfig is left unchanged.
  /// </summary>
  public void SetPreisanteilModel(ProjectConfig prjConfig)
  {
    if (ImportData.Map.Contains(ExcelImportIndexes.Preisanteil3))
      prjConfig.Preisanteile = Preis.PreisanteileMode.DreiPreisanteile;
    else if (ImportData.Map.Contains(ExcelImportIndexes.Preisanteil2))
      prjConfig.Preisanteile = Preis.PreisanteileMode.ZweiPreisanteile;
    else if (ImportData.Map.Contains(ExcelImportIndexes.EinheitsPreis))
      prjConfig.Preisanteile = Preis.PreisanteileMode.KeinePreisanteile;
  }
}
