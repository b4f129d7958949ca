/*
 * One printable row of the Betroffenheitsliste, with trade text, company name and Betroffenheit
 * text; SectionReportDataSiGe prints these values as columns.
 */
using System.Collections.Generic;
using static Baukoordination.DataTypes.SiGeItemProjektMain;

namespace Baukoordination.Reporting
{
    public class SiGePrintGewerk
    {
        public SiGePrintGewerk(string leistung, string firma, string betroffenheit)
        {
            Leistung = leistung;
            Firma = firma;
            Betroffenheit = betroffenheit;
        }
        public string Leistung { get; set; }
        public string Firma { get; set; }

        public string Betroffenheit { get; set; }

        /// <summary>
        /// Flattens each Betroffenheit into one row per company in its Leistung's PrimaryDataList.
        /// A Leistung with two companies gives two rows that share the trade text and
        /// Betroffenheit. With no companies, one row with an empty company name is added, so no
        /// trade is lost.
        /// </summary>
        public static List<SiGePrintGewerk> InitFromSiGeBetroffenheit(List<SiGeBetroffenheit> betroffenheiten)
        {
            var list = new List<SiGePrintGewerk>();
            foreach (var betroffenheit in betroffenheiten)
            {
                var primaryDataList = betroffenheit.Leistung.PrimaryDataList;
                if (primaryDataList.Count > 0)
                {
                    foreach (var pr in primaryDataList)
                    {
                        list.Add(new SiGePrintGewerk(betroffenheit.Leistung.Text, pr.Name, betroffenheit.Betroffenheit));
                    }
                }
                else
                {
                    list.Add(new SiGePrintGewerk(betroffenheit.Leistung.Text, "", betroffenheit.Betroffenheit));
                }
            }

            return list;
        }
    }
}
