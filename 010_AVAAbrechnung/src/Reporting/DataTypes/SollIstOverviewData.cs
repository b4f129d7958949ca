/*
 * Holds one row of a Soll/Ist overview as preformatted strings: title, Betrag, percentages and
 * Differenzbetrag.
 */
namespace AVAAbrechnung.Reporting.DataTypes
  {
    public class SollIstOverviewData
      {
        public string Title { get; set; }
        public string Betrag { get; set; }
        public string Percent { get; set; }
        public string Differenzbetrag { get; set; }
        public string Gesamtprozent { get; set; }
      }
  }
