/*
 * Holds one position's price figures as strings, filled from a data row.
 */
using System.Data;

namespace LanbeVio.Reporting.DataTypes
{
    public class GetPositionData
    {
        public string Positionsnummer;
        public string Ep;
        public string Lohn;
        public string Material;
        public string Sonstiges;

        public GetPositionData()
        {
            Positionsnummer="";
            Ep="";
            Lohn="";
            Material="";
            Sonstiges="";
        }

        /// <summary>
        /// Each named column must exist in the row or the indexer throws. A DBNull value becomes an
        /// empty string through ToString.
        /// </summary>
        public void DataRowToObject(DataRow row)
        {
            Positionsnummer=row["Positionsnummer"].ToString();
            Ep=row["Ep"].ToString();
            Lohn=row["Lohn"].ToString();
            Material=row["Material"].ToString();
            Sonstiges=row["Sonstiges"].ToString();
        }
    }
}
