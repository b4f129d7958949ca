/*
 * Describes the columns of an Excel table and works in both directions. InitTable writes one
 * header cell, width and alignment per column into the engine's start row. AdaptIdsToImport reads
 * the header cells of an existing sheet and points each column's Id at the column where its Name
 * was found. Id is the column index on export and is rewritten on import, so one collection serves
 * both.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Excel;

namespace LanbeVio.FileOperations.Dtr.Excel
{
  public class ExcelColumnInfo : IAvaCollectionItem, IAvaSortOrder
  {
    public int Id;
    public string Name;
    public int Width;
    public bool AlignRight;
    public bool RequiredForImport;

    public ExcelColumnInfo(int i, string name, bool required, int width, bool alignRight = false)
    {
      Id = i;
      Name = name;
      Width = width;
      AlignRight = alignRight;
      RequiredForImport = required;
    }
    public string Index
    {
      get { return Name; }
    }

    public string AlternativeSortOrder
    {
      // Zero-padding to three digits keeps text order equal to numeric order up to 999. For
      // example, 7 gives "007" and 12 gives "012", so 7 sorts first.
      get { return Id.ToString("000"); }
    }

    public bool IsEqual(IAvaCollectionItem item)
    {
      var b = item as ExcelColumnInfo;
      return b != null && (Name == b.Name && Id == b.Id && Width == b.Width && AlignRight == b.AlignRight && RequiredForImport == b.RequiredForImport);
    }
  }

  public class ExcelColumnInfoCollection : AvaCollection<ExcelColumnInfo>
  {
    public void InitTable(ExcelEngine ee)
    {
      ee.CurrentRow = ee.StartRow;
      foreach (var c in GetListBySortId())
      {
        ee.SetCellText(c.Name, c.Id);
        ee.SetColumnWidth(c.Width, c.Id);
        ee.SetColumnAlignment(c.AlignRight ? ExcelEngine.HorizontalAlignment.Right : ExcelEngine.HorizontalAlignment.Left, c.Id);
      }
      ee.SetRowBold();
      ee.SetRowAlignment(ExcelEngine.HorizontalAlignment.Center);
    }

    public void AdaptIdsToImport(ExcelEngine ee, AvaError ae)
    {
      var c = ee.StartColumn;

      // Every Id is reset to -1 first, so a column missing from the file cannot keep an index from
      // an earlier layout. -1 is the "not found" marker checked below.
      foreach (var col in this) col.Id = -1;

      // The scan stops at the first column with no value. A header matched by name sets that
      // column's Id, and a name that appears twice ends up with the later column.
      while (ee.GetCellValueExists(c))
      {
        var cv = ee.GetCellValue(c);
        if (!String.IsNullOrEmpty(cv) && this.Contains(cv))
        {
          this[cv].Id = c;
        }
        c++;
      }

      // Only required columns are reported. Optional columns that were not found keep Id -1
      // without a message.
      foreach (var col in this.Where(x => x.RequiredForImport))
      {
        if (col.Id == -1)
        {
          ae.OnError("Excel-Import", ErrorType.Error, "Spalte {0} konnte in der Excel-Datei nicht gefunden werden!", col.Name);
        }
      }
    }

    #region Collection
    protected override AvaCollection<ExcelColumnInfo> GetCollectionConstructor()
    {
      return new ExcelColumnInfoCollection();
    }

    protected override ExcelColumnInfo Copy(ExcelColumnInfo item)
    {
      return item;
    }

    public ExcelColumnInfoCollection() : base(true) { }
    #endregion
  }
}
