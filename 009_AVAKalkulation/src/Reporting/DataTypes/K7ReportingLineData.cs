/*
 * Builds one printable report row from a single K7 calculation line, copying its identity and text
 * fields and turning its numbers into strings with the formats from the print parameters. Only
 * calculation, variable and subtotal lines get a result. Only calculation-row and subtotal lines
 * get unit, surcharge and Lohn/Sonstiges/Gesamt cost and price values, and for every other line
 * type those stay null.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.Logics;

namespace AVAKalkulation.Reporting.DataTypes
{
    public class K7ReportingLineData
    {
        public string Id;
        public CalcLineType Typ;
        /// <summary>
        /// T exposes the short display form of the line type and is read from Typ on each access.
        /// </summary>
        public string T => this.Typ.ShortDisplay;
        public string PosIndex { get; set; }
        public string Ref { get; set; }
        public string Text { get; set; }
        public string Ansatz { get; set; }
        public string KostenEh { get; set; }
        public string PreisEh { get; set; }
        public string Zuschlag { get; set; }
        public string Result { get; set; }
        public string LohnPreis { get; set; }
        public string SonstigesPreis { get; set; }
        public string GesamtPreis { get; set; }
        public string LohnKosten { get; set; }
        public string SonstigesKosten { get; set; }
        public string GesamtKosten { get; set; }

        //Constructor
        public K7ReportingLineData(CalcLine line, string posIndex, DruckParams dp)
        {

            Id = line.LineNumber.ToString();
            Typ = line.LType;
            Ref = line.Ref;
            Text = line.Text;
            Ansatz = line.Ansatz;

            //result
            Result = (line.LType == CalcLineType.Rechenzeile
                      || line.LType == CalcLineType.Variable
                      || line.LType == CalcLineType.Zwischensumme)
                ? ConvertUtils.DecimalToString(line.Result, dp.NfpMengen, KalkGlobals.DigitsK7Rechenzeile)
                : "";

            PosIndex = posIndex;

            // The two type checks are separate ifs, not else-if. A line that matches a pattern
            // gets all nine money strings set through the typed pattern variable.
            if (line is CalcLineRechenzeile line1)
            {
                LohnPreis = ConvertUtils.DecimalToString(line1.PreisLohn, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                SonstigesPreis = ConvertUtils.DecimalToString(line1.PreisSonstiges, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                GesamtPreis = ConvertUtils.DecimalToString(line1.PreisGesamt, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                LohnKosten = ConvertUtils.DecimalToString(line1.KostenLohn, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                SonstigesKosten = ConvertUtils.DecimalToString(line1.KostenSonstiges, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                GesamtKosten = ConvertUtils.DecimalToString(line1.KostenGesamt, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                KostenEh = ConvertUtils.DecimalToString(line1.KostenEh, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                PreisEh = ConvertUtils.DecimalToString(line1.PreisEh, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                // Zuschlag shows one combined figure: the Lohn and Sonstiges surcharges are added
                // before formatting, so 12.5 and 7.5 are formatted as the single value 20.
                Zuschlag = ConvertUtils.DecimalToString(line1.ZuschlagLohn + line1.ZuschlagSonstiges, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
            }
            // Subtotal lines fill the same fields from the same-named members of
            // CalcLineZwischensumme.
            if (line is CalcLineZwischensumme line2)
            {
                LohnPreis = ConvertUtils.DecimalToString(line2.PreisLohn, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                SonstigesPreis = ConvertUtils.DecimalToString(line2.PreisSonstiges, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                GesamtPreis = ConvertUtils.DecimalToString(line2.PreisGesamt, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                LohnKosten = ConvertUtils.DecimalToString(line2.KostenLohn, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                SonstigesKosten = ConvertUtils.DecimalToString(line2.KostenSonstiges, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                GesamtKosten = ConvertUtils.DecimalToString(line2.KostenGesamt, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                KostenEh = ConvertUtils.DecimalToString(line2.KostenEh, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                PreisEh = ConvertUtils.DecimalToString(line2.PreisEh, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
                Zuschlag = ConvertUtils.DecimalToString(line2.ZuschlagLohn + line2.ZuschlagSonstiges, dp.NfpPreise, KalkGlobals.DigitsK7Preis);
            }
        }

    }
}
