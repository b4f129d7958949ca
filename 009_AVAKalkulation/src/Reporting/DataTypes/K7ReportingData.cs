/*
 * Turns one K7 calculation into display strings for a report: position metadata, one
 * K7ReportingLineData per calculation line, and cost, surcharge and price totals. The main
 * constructor looks the position up in the project held by the DataControl. It formats numbers
 * with the number formats from the print parameters and hands each line to K7ReportingLineData. A
 * second constructor builds an instance from an existing one.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;
using System.Collections.Generic;

namespace AVAKalkulation.Reporting.DataTypes
{

    public class K7ReportingData
    {
        public List<K7ReportingLineData> Lines;
        public string PosIndex;
        public decimal MengeValue;
        public string TotalKostenLohn { get; set; }
        public string TotalKostenSonstiges { get; set; }
        public string TotalKostenGesamt { get; set; }
        public string TotalPreisLohn { get; set; }
        public string TotalPreisSonstiges { get; set; }
        public string TotalPreisGesamt { get; set; }
        public string TotalZuschlagLohn { get; set; }
        public string TotalZuschlagSonstiges { get; set; }
        public string TotalZuschlagGesamt { get; set; }
        public string Positionsnummer { get; set; }
        public string Stichwort { get; set; }
        public string Menge { get; set; }
        public string Einheit { get; set; }

        //Constructor
        public K7ReportingData(K7Data k7Data, DruckParamsKalkulationK7 dp, DataControl dc)
        {
            //Metadaten (posNumber, Stichwort, Einheit, Menge)
            Position posIdx = dc.Project.Positions.Contains(k7Data.PosIndex) ?
                                        dc.Project.Positions[k7Data.PosIndex] : null;

            // If the position index is found in the project, the number is built from the position
            // plus its main and upper group numbers, either of which may be null. A missing
            // PosNumberFormat falls back to a default-constructed one. If the lookup gives null,
            // the raw PosNumber from the calculation is used unchanged.
            Positionsnummer =
                posIdx != null
                    ? PrintPositionNumberFormatter.FormatWithGroups(
                        posIdx,
                        posIdx.Hauptgruppe?.Nummer,
                        posIdx.Obergruppe?.Nummer,
                        true,
                        true,
                        dp.PosNumberFormat ?? new PrintPositionNumberFormat())
                    : k7Data.PosNumber;

            Stichwort = k7Data.Stichwort;
            // Menge is the formatted quantity text, while MengeValue keeps the unformatted decimal
            // from the same source.
            Menge = ConvertUtils.DecimalToString(k7Data.Menge, dp.NfpMengen, 2);
            MengeValue = k7Data.Menge;
            Einheit = k7Data.Einheit;

            //Lines
            Lines = new List<K7ReportingLineData>();
            // PosIndex is set before the loop because it is passed to every line, so each row
            // carries the index of its position.
            PosIndex = k7Data.PosIndex;
            foreach (LanbeVio.DataTypes.Kalkulation.K7Calc.CalcLine line in k7Data.Calc)
            {
                Lines.Add(new K7ReportingLineData(line, PosIndex, dp));
            }

            //K7-Auswertung - totals
            TotalKostenLohn = ConvertUtils.DecimalToString(k7Data.GetLohn(true), dp.NfpPreise);
            TotalKostenSonstiges = ConvertUtils.DecimalToString(k7Data.GetSonstiges(true), dp.NfpPreise);
            TotalKostenGesamt = ConvertUtils.DecimalToString(k7Data.GetPreis(true), dp.NfpPreise);
            TotalZuschlagLohn = ConvertUtils.DecimalToString(k7Data.ZuschlagLohn, dp.NfpPreise);
            TotalZuschlagSonstiges = ConvertUtils.DecimalToString(k7Data.ZuschlagSonstiges, dp.NfpPreise);
            TotalZuschlagGesamt = ConvertUtils.DecimalToString(k7Data.ZuschlagGesamt, dp.NfpPreise);
            TotalPreisLohn = ConvertUtils.DecimalToString(k7Data.GetLohn(false), dp.NfpPreise);
            TotalPreisSonstiges = ConvertUtils.DecimalToString(k7Data.GetSonstiges(false), dp.NfpPreise);
            TotalPreisGesamt = ConvertUtils.DecimalToString(k7Data.GetPreis(false), dp.NfpPreise);
        }

        //Copy constructor
        public K7ReportingData(K7ReportingData k7ReportingData)
        {
            Positionsnummer = k7ReportingData.Positionsnummer;
            Stichwort = k7ReportingData.Stichwort;
            Menge = k7ReportingData.Menge;
            Einheit = k7ReportingData.Einheit;
            // Lines is assigned by reference, so the copy and the source share one list, and
            // changes to its items or membership show in both.
            Lines = k7ReportingData.Lines;
            PosIndex = k7ReportingData.PosIndex;
            TotalKostenLohn = k7ReportingData.TotalKostenLohn;
            TotalKostenSonstiges = k7ReportingData.TotalKostenSonstiges;
            TotalKostenGesamt = k7ReportingData.TotalKostenGesamt;
        }
    }
}
