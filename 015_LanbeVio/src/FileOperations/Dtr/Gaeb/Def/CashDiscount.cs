using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    //
    // Group 258
    //
    public class CashDiscount
    {
        // group259
        public CashDiscDays cashdiscdays;

        // Frist: Tage im Skontoformat, Datum im Zahlungsformat
        public Date cashdiscdate;

        // Skontosatzwert in %
        public decimal? discountpcnt;
    }
}
