using System.Globalization;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Logics;
using LanbeVio.Logics.Excel;

namespace LanbeVio.FileOperations.Dtr.Excel
{
  public class ExcelImportItem : IAvaCollectionItem, IAvaSortOrder
  {
    public string Hg;
    public string Og;
    public string Positionsnummer;

    public string PositionsnummerProcessed;
    public int LengthPositionsnummer;

    public string Kurztext;
    public string KurztextZweiteSprache;
    public string Langtext;
    public string LangtextZweiteSprache;
    public string Kommentar;
    public string KommentarZweiteSprache;

    public string Einheit;
    public string EinheitZweiteSprache;

    public decimal Menge;

    public decimal Einheitspreis;
    public decimal Preisanteil1;
    public decimal Preisanteil2;
    public decimal Preisanteil3;
    public decimal Preisindex1;
    public decimal Preisindex2;
    public decimal Preisindex3;

    public string Index
    {
      // Key joins main group, subgroup and position number without a separator, so different
      // splits can produce the same key.
      get { return Hg + Og + Positionsnummer; }
    }

    public string AlternativeSortOrder
    {
      // Two-digit zero padding keeps sorting by length numeric for lengths up to 99.
      get { return LengthPositionsnummer.ToString("00"); }
    }

    public bool IsEqual(IAvaCollectionItem item)
    {
      var source = item as ExcelImportItem;
      if (source == null) { return false; }

      return this.Positionsnummer == source.Positionsnummer;
    }

    public bool IsPriceAvailable()
    {
      return (Einheitspreis != 0 || Preisanteil1 != 0 || Preisanteil2 != 0 || Preisanteil3 != 0);
    }
  }

  public class ExcelImportList : AvaCollection<ExcelImportItem>
  {
    protected override AvaCollection<ExcelImportItem> GetCollectionConstructor()
    {
      return new ExcelImportList();
    }

    protected override ExcelImportItem Copy(ExcelImportItem item)
    {
      // Items are not meant to be copied; any copy of the list throws.
      throw new InvalidOperationException();
    }

    public ExcelImportList() : base(true) { }
  }

  public class ExcelRowData
  {
    private readonly int _index;
    private readonly string _value;
    private readonly bool _forceString;

    public ExcelRowData(int i, string value, bool forceString = false)
    {
      _index = i;
      _value = value;
      _forceString = forceString;
    }

    /// <summary>
    /// Values that parse as numbers are written as numeric cells, all others as text; forceString
    /// keeps values such as position numbers as text even when they look numeric.
    /// </summary>
    public static void ApplyRowData(ExcelEngine ee, List<ExcelRowData> rd, int row)
    {
      ee.CurrentRow = row;
      foreach (var item in rd)
      {
        if (item._forceString)
        {
          ee.SetCellText(item._value, item._index);
        }
        else
        {
          bool isNumber;
          ConvertUtils.StringToDecimal(item._value, out isNumber);
          if (isNumber)
          {
            ee.SetCellNumberValue(ConvertUtils.StringToDecimalInternal(item._value), item._index);
          }
          else
          {
            ee.SetCellText(item._value, item._index);
          }
        }
      }
    }
  }

  /// <summary>
  /// Static base class for functions that are needed for the SYDANIX-Excel.
  /// </summary>
  public static class AbisExcelBase
  {
    /// <summary>
    /// Erzeugt einen Formatstring für das Runden eines Wertes auf 2 Nach-kommastellen.
    /// </summary>
    /// <returns>Formatstring für das aktuelle Rundungsformat.</returns>
    public static string NumberFormat2Decimal()
    {
      // Uses the current culture's decimal separator, for example "#0,00" under German settings.
      return "#" + "0" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "00";
    }

    public static string NumberFormat2DecimalPercent()
    {
      return "#" + "0" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "00" + "%";
    }

    #region Methods
    /// <summary>
    /// Converts a column number to its xls compliant character representation (A-Z, AA, AB, etc.).
    /// </summary>
    /// <param name="columnNumber">Column number, for example 1, 2, 3, 12, 27, etc.</param>
    /// <param name="startColumn">Start column, normally zero.</param>
    /// <returns>Character representation.</returns>
    public static string GetColumnNameExcel(int columnNumber, int startColumn)
    {
      int dividend = columnNumber - startColumn + 1;
      string columnName = string.Empty;

      while (dividend > 0)
      {
        var modulo = (dividend - 1) % 26;
        var c = Convert.ToChar(65 + modulo);
        columnName = $"{c}{columnName}";
        dividend = (dividend - modulo) / 26;
      }

      return (columnName);
    }
    #endregion
    /// <summary>
    /// Controls how the pricing column for the LV will be printed.<br/>
    /// </summary>
    public enum LvType
    {
      /// <summary>The LV will have Ordnungsziffern, Stichwort, Langtext, Menge, Einheit, no prices.</summary>
      Ausschreibung,

      /// <summary>Ausschreibung with additional textboxes and space for the bidders price.</summary>
      Angebot
    }


    /// <summary>
    /// Helps to collect all column indexes in Table 1 and position them correctly in the Excel spreadsheet on creation of the new or manipulated existing Excel file.
    /// </summary>
    public class ColumnsTableOne
    {
      public int Position;
      public int PosIndex;
      public int Stichwort;
      public int Langtext;
      public int Menge;
      public int Einheit;
      public int Lohn;
      public int Sonstiges;
      public int Einheitspreis;
      public int Positionspreis;
      public int UlgSumme;
      public int LgSumme;
      public int OgSumme;
      public int HgSumme;

      /// <summary>
      /// Initialize the column layout for table 1.
      /// </summary>
      /// <param name="showLangtext">Indicating to add the Langtext column.</param>
      /// <param name="startColumn">Set the column index with which the column layout begins.</param>
      /// <returns>Returns pre-set (i.e. initialized) column layout.</returns>
      public static ColumnsTableOne SetColumnsIndexes(bool showLangtext, bool showPreisanteile, int startColumn )
      {
        ColumnsTableOne ci = new ColumnsTableOne();
        int i = startColumn;
        ci.Position = i++;
        ci.PosIndex = i++;
        ci.Stichwort = i++;
        ci.Langtext = showLangtext ? i++ : 20;
        ci.Menge = i++;
        ci.Einheit = i++;
        if (showPreisanteile)
        {
          ci.Lohn = i++;
          ci.Sonstiges = i++;
        }
        else
        {
          // disabled.
          ci.Lohn = 99;
          ci.Sonstiges = 99;
        }
        ci.Einheitspreis = i++;
        ci.Positionspreis = i++;
        ci.UlgSumme = i++;
        ci.LgSumme = i++;
        ci.OgSumme = i++;
        ci.HgSumme = i;

        return ci;
      }
    }


    public class ColumnsTableTwo
    {
      public int InfoPersonen;
      public int PersonenDaten;
      public int Firmen;
      public int FirmenDaten;

      public static ColumnsTableTwo SetColumnsIndexes(int startColumn)
      {
        ColumnsTableTwo ci = new ColumnsTableTwo();
        int i = startColumn;
        ci.InfoPersonen = i++;
        ci.PersonenDaten = i++;
        ci.Firmen = i++;
        ci.FirmenDaten = i;
        return ci;
      }
    }

    public class ColumnsTableThree
    {
      public int Position;
      public int Stichwort;
      public int Value;

      public static ColumnsTableThree SetColumnsIndexes(int startColumn)
      {
        ColumnsTableThree ci = new ColumnsTableThree();
        int i = startColumn;
        ci.Position = i++;
        ci.Stichwort = i++;
        ci.Value = i;
        return ci;
      }
    }

    public class ColumnsTableFour
    {
      public int Position;
      public int PosTyp;
      public int Anzahl;
      public int Positionsluecke;

      public static ColumnsTableFour SetColumnsIndexes(int startColumn)
      {
        ColumnsTableFour ci = new ColumnsTableFour();
        int i = startColumn;
        ci.Position = i++;
        ci.PosTyp = i++;
        ci.Anzahl = i++;
        ci.Positionsluecke = i;
        return ci;
      }
    }

    public class ColumnsTableFive
    {
      public int Position;
      public int Stichwort;
      public int Preis;

      public static ColumnsTableFive SetColumnsIndexes(int startColumn)
      {
        ColumnsTableFive ci = new ColumnsTableFive();
        int i = startColumn;
        ci.Position = i++;
        ci.Stichwort = i++;
        ci.Preis = i;
        return ci;
      }
    }
  }
}
