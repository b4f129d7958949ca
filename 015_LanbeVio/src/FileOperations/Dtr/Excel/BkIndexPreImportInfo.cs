/*
 * Carries one sheet's table, import month, price basis year and Wechselblatt flag into the import.
 */
using System.Data;

namespace LanbeVio.FileOperations.Dtr.Excel;

public class BkIndexPreImportInfo
{
    public string? FilePath;
    public DataTable? Dt;
    public DateTime? ImportMonth;
    public int PreisbasisYear;
    public bool IsWechselblatt;
}
