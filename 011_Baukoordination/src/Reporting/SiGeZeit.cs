/*
 * Holds a time period as ready-formatted strings; PositionDataSiGe fills these, and the
 * Fristenliste prints them unchanged. For the total row, Bauteil holds the heading text instead of
 * a component name.
 */
namespace Baukoordination.Reporting
{
    public class SiGeZeit
    {
        public SiGeZeit(string start, string ende, string tage,string bauteil,string anmerkung)
        {
            Start = start;
            Ende = ende;
            Tage = tage;
            Bauteil = bauteil;
            Anmerkung = anmerkung;
        }

        public string Start { get; set; }
        public string Ende { get; set; }
        public string Tage { get; set; }

        public string Bauteil { get; set; }
        public string Anmerkung { get; set; }
    }
}
