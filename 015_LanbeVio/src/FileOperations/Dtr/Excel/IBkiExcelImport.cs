/*
 * Two line types that the BKI sheet import collects and pivots. Each reports a code, a value, a
 * price basis year and an "MM-yyyy" month, and that month string must match the importer's month
 * keys.
 */
using System.Text;
using LanbeVio.Config.Output;
using LanbeVio.Logics;

namespace LanbeVio.FileOperations.Dtr.Excel
{
    public class BkiExcelImportHochbau(string preisanteil, string region, string sachgebiet, decimal value, DateTime date, int preisbasis) : IBkiExcelImportLine
    {
        public string GetCode()
        {
            var sb = new StringBuilder("BKI_HB_");
            sb.Append(sachgebiet);
            // Only the exact upper-case text SONSTIGES gives the _S suffix; anything else becomes
            // _L- plus the region, as in "BKI_HB_Erdarbeiten_L-Bayern".
            if (preisanteil == "SONSTIGES")
            {
                sb.Append("_S");
            }
            else
            {
                sb.Append("_L-");
                sb.Append(region);
            }

            return sb.ToString();
        }

        public decimal GetValue()
        {
            return value;
        }

        public int GetPreisbasis()
        {
            return preisbasis;
        }

        public string GetValueDate()
        {
            return date.ToString("MM-yyyy");
        }

        public override string ToString()
        {
            return GetCode();
        }
    }

    public class BkiExcelImportSonderbauvorhaben(string sachgebiet, decimal value, DateTime date, int preisbasis) : IBkiExcelImportLine
    {
        public string GetCode()
        {
            // Every Sonderbauvorhaben code ends in _S, as in "BKI_SBV_Tunnelbau_S".
            var sb = new StringBuilder("BKI_SBV_");
            sb.Append(sachgebiet);
            sb.Append("_S");
            return sb.ToString();
        }

        public decimal GetValue()
        {
            return value;
        }

        public int GetPreisbasis()
        {
            return preisbasis;
        }

        public string GetValueDate()
        {
            return date.ToString("MM-yyyy");
        }
    }
}
