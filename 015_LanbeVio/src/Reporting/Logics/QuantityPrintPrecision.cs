/*
 * Tells whether rounding quantities to a given number of decimals would change them, for one value
 * or for any result row in a list.
 */
using LanbeVio.DataTypes;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.DataTypes.Mb;

namespace LanbeVio.Reporting.Logics;

public static class QuantityPrintPrecision
{
    public static bool LosesPrecision(decimal quantity, int decimalDigits)
    {
        return decimal.Round(quantity, decimalDigits) != quantity;
    }

    public static bool LosesPrecision(IEnumerable<MblData> rows, int decimalDigits)
    {
        // Component rows and rows with empty result text are skipped; 1.235 at two digits rounds
        // to 1.24, so it counts.
        return rows.Any(row =>
            (AvaEnumType)row.Type != (AvaEnumType)MbLineType.Komponente
            && !string.IsNullOrEmpty(row.Ergebnis)
            && LosesPrecision(row.ErgebnisValue, decimalDigits));
    }
}
