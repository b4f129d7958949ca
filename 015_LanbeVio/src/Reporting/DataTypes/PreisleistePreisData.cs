/*
 * Holds the printed strings for one position's price line. The first constructor formats each
 * Preisanteil and the total from a PreisClass twice, once with factor 1M for the unit strings and
 * once with menge for the Pp strings and Positionspreis. The second constructor fills the same
 * fields with dotted leader lines sized to the print font, taken from the Leiste settings in dp.
 */
using System.Drawing;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.DataTypes
{
    public class PreisleistePreisData
    {
        public int PosId { get; set; }
        public bool IsOptional { get; set; }
        public string Preisanteil1 { get; set; }
        public string Preisanteil2 { get; set; }
        public string Preisanteil3 { get; set; }
        public string Preisanteil1Pp { get; set; }
        public string Preisanteil2Pp { get; set; }
        public string Preisanteil3Pp { get; set; }
        public string Gesamtpreis { get; set; }
        public string Positionspreis { get; set; }
        public string Currency { get; set; }

        public PreisleistePreisData(
            int posId,
            PreisClass p,
            decimal menge,
            bool optional,
            DruckParams dp,
            string currency)
        {
            PosId = posId;
            IsOptional = optional;
            // The factor 1M gives the unit strings. The Pp lines below pass menge in its place, so
            // with menge 3 they are formatted with factor 3.
            Preisanteil1 = p.GetPreisanteilString(1, dp, 1M);
            Preisanteil2 = p.GetPreisanteilString(2, dp, 1M);
            Preisanteil3 = p.GetPreisanteilString(3, dp, 1M);
            Preisanteil1Pp = p.GetPreisanteilString(1, dp, menge);
            Preisanteil2Pp = p.GetPreisanteilString(2, dp, menge);
            Preisanteil3Pp = p.GetPreisanteilString(3, dp, menge);
            Gesamtpreis = p.GetGesamtpreisString(dp, 1M);
            Positionspreis = p.GetGesamtpreisString(dp, menge);
            Currency = currency;
        }

        public PreisleistePreisData(
            int posId,
            bool optional,
            DruckParamsPositionLvAusschreibung dp,
            PrintFormatObject pfo,
            string currency)
        {
            PosId = posId;
            IsOptional = optional;
            // The dot-part length is computed once from the font and reused for every line.
            var lengthDotPart =
                PreisleisteCalculation.GetDotPartLength(pfo.Font);
            Preisanteil1 = PreisleisteCalculation.GetStringLine(dp.Preisanteil1Leiste, lengthDotPart, pfo.Font);
            Preisanteil2 = PreisleisteCalculation.GetStringLine(dp.Preisanteil2Leiste, lengthDotPart, pfo.Font);
            Preisanteil3 = PreisleisteCalculation.GetStringLine(dp.Preisanteil3Leiste, lengthDotPart, pfo.Font);
            // All three Pp fields and Positionspreis use PositionspreisLeiste, while Gesamtpreis
            // uses EinheitspreisLeiste.
            Preisanteil1Pp = PreisleisteCalculation.GetStringLine(dp.PositionspreisLeiste, lengthDotPart, pfo.Font);
            Preisanteil2Pp = PreisleisteCalculation.GetStringLine(dp.PositionspreisLeiste, lengthDotPart, pfo.Font);
            Preisanteil3Pp = PreisleisteCalculation.GetStringLine(dp.PositionspreisLeiste, lengthDotPart, pfo.Font);
            Gesamtpreis = PreisleisteCalculation.GetStringLine(dp.EinheitspreisLeiste, lengthDotPart, pfo.Font);
            Positionspreis = PreisleisteCalculation.GetStringLine(dp.PositionspreisLeiste, lengthDotPart, pfo.Font);
            Currency = currency;
        }
    }
}
