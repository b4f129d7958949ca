/*
 * Holds one summary row for Excel output: the printed position number, the Stichwort, a
 * sheet-qualified reference to the position's price cell, and two flags. Comparer orders rows by
 * the printed position number, ignoring case and using the current culture.
 */
using LanbeVio.DataTypes.Pos;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace LanbeVio.FileOperations.Dtr.Excel
{
  public class ZusammenstellungExcelExportItem
  {
    public string Position;
    public string Stichwort;
    public string FieldInTableAddress;
    public bool IsInEndSumme;
    public bool ShowInZusammenstellung;

    public ZusammenstellungExcelExportItem(Position pos, string address, bool isInEndSumme, bool show)
    {
      Position = pos.PrintPosNumber(false, "Z");
      Stichwort = pos.Stichwort;
      // Prefixes the sheet name, so an address of "H12" becomes "Positionspreise!H12".
      FieldInTableAddress = "Positionspreise!" + address;
      IsInEndSumme = isInEndSumme;
      ShowInZusammenstellung = show;
    }

    public class Comparer : IComparer<ZusammenstellungExcelExportItem>
    {
      public int Compare(ZusammenstellungExcelExportItem x, ZusammenstellungExcelExportItem y)
      {
        // A null row sorts before any other row.
        if (x == null) return -1;
        if (y == null) return 1;

        return StringComparer.Create(CultureInfo.CurrentCulture, true).Compare(x.Position, y.Position);
      }
    }
  }
}
